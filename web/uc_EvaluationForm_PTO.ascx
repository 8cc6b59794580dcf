<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_EvaluationForm_PTO" %>
<asp:HiddenField ID="hf_EvaluationNo" runat="server" />
<asp:HiddenField ID="hf_FormNo" runat="server" />
<asp:HiddenField ID="hf_FormTotalPoint" runat="server" />
<asp:HiddenField ID="hf_From" runat="server" />
<asp:HiddenField ID="hf_RowIndex" runat="server" />
<asp:HiddenField ID="hf_SessionNo" runat="server" />
<asp:HiddenField ID="hf_SessionStart" runat="server" />
<asp:HiddenField ID="hf_StageNo" runat="server" />
<asp:HiddenField ID="hf_UniqueNo" runat="server" />
<p>Session: <asp:Label ID="lbl_Message" runat="server" /> <asp:Label ID="lbl_EvaluationData" runat="server" /></p>
<p>
    <asp:Button ID="btn_Start" runat="server" Text="Start" OnClick="btn_Start_Click" />
    Caller: <asp:DropDownList ID="ddl_Caller" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_Caller_SelectedIndexChanged" />
    Line of business: <asp:DropDownList ID="ddl_Lob" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_Lob_SelectedIndexChanged" />
    <asp:Label ID="lbl_UniqueCallKey" runat="server" Text="Call key:" Visible="False" />
    <asp:TextBox ID="tb_UniqueCallKey" runat="server" Visible="False" />
    <asp:Label ID="lbl_rfv_UniqueCallKey" runat="server" Text="The call key is required." Visible="False" />
</p>
<asp:GridView ID="dgv_Evaluatioin_Question" runat="server" AutoGenerateColumns="False" ShowFooter="True"
    DataKeyNames="TotalScore,UniqueNo,QuestionNo,OptionGroupNo,Weight,QuestionName,Checklist" OnRowCommand="dgv_Evaluatioin_Question_RowCommand">
    <Columns>
        <asp:BoundField DataField="No" HeaderText="No" />
        <asp:BoundField DataField="QuestionName" HeaderText="Question" />
        <asp:BoundField DataField="Weight" HeaderText="Points" />
        <asp:TemplateField HeaderText="Lost" />
        <asp:TemplateField HeaderText="Answer">
            <ItemTemplate>
                <asp:Label ID="lbl_Answer" runat="server" />
                <asp:Button ID="btn_iframe" runat="server" Text="Score" CommandName="iframe" CommandArgument='<%# Container.DataItemIndex %>' />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Errors">
            <ItemTemplate>
                <asp:GridView ID="gvErrors" runat="server" AutoGenerateColumns="False">
                    <Columns>
                        <asp:BoundField DataField="ErrorCode" HeaderText="Code" />
                        <asp:BoundField DataField="Comments" HeaderText="Comments" />
                        <asp:BoundField DataField="BusinessOwnerNo" HeaderText="Owner" />
                        <asp:BoundField DataField="ErrorCategoryNo" HeaderText="Category" />
                        <asp:BoundField DataField="SOPNo" HeaderText="SOP" />
                        <asp:BoundField DataField="SOPStep" HeaderText="Step" />
                    </Columns>
                </asp:GridView>
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="GroupNo" HeaderText="Category" />
        <asp:BoundField DataField="QuestionNo" HeaderText="Question No" />
        <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_Score" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_OptionNo" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_Transaction" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:Label ID="lbl_UniqueErrorNo" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Reset" runat="server" Text="Reset" CommandName="Reset" CommandArgument='<%# Container.DataItemIndex %>' OnPreRender="sub_SetResetVisible" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="UniqueNo" HeaderText="Line" />
        <asp:BoundField DataField="Checklist" HeaderText="Checklist" />
    </Columns>
</asp:GridView>
<p>
    <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_Click" />
    <asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" />
    <asp:Button ID="btn_SaveQuestion" runat="server" Text="Save question" OnClick="btn_SaveQuestion_Click" style="display:none" />
    <asp:Button ID="btn_CloseQuestion" runat="server" Text="Close question" OnClick="btn_CloseQuestion_Click" style="display:none" />
</p>
<asp:Panel ID="pnl_iframeView" runat="server" Visible="False">
    <asp:Button ID="btn_CloseDetail" runat="server" Text="Close" CommandName="CloseDetail" OnCommand="btn_OnCommand" />
    <asp:HtmlIframe ID="ifm_Child" runat="server" width="900" height="600" />
</asp:Panel>
<asp:Button ID="btn_PopupTarget" runat="server" Text="Popup" style="display:none" />
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="btn_PopupTarget" PopupControlID="pnl_iframeView" />
<asp:GridView ID="GridView1" runat="server" Visible="False" />
<asp:GridView ID="GridView2" runat="server" Visible="False" />
