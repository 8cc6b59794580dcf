<%@ Page Title="SME QA Journal" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_SME_QA_Journal" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Questions" Value="0" Selected="True" />
        <asp:MenuItem Text="Case Detail" Value="1" Enabled="False" />
    </Items>
</asp:Menu>
<asp:Panel ID="pnl_Top" runat="server">
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <asp:Panel ID="One" runat="server">
            <asp:Label ID="lbl_Question" runat="server" Text="Open Questions" Font-Bold="true" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="images/excel.gif" OnClick="ibt_Excel_Click" CausesValidation="false" />
            <asp:GridView ID="dgv_Question" runat="server" DataSourceID="sql_MyQuestion" AutoGenerateColumns="false"
                DataKeyNames="UniqueQANo,UniqueInstanceNo" OnRowCommand="dgv_Question_RowCommand" OnDataBound="dgv_Question_DataBound" EmptyDataText="No open questions">
                <Columns>
                    <asp:ButtonField CommandName="Answer" Text="Answer" />
                    <asp:ButtonField CommandName="Detail" Text="Detail" />
                    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                    <asp:BoundField DataField="FieldName" HeaderText="Field" />
                    <asp:BoundField DataField="Question" HeaderText="Question" />
                    <asp:BoundField DataField="AskedBy" HeaderText="Asked By" />
                    <asp:BoundField DataField="CreatedDate" HeaderText="Asked" />
                </Columns>
            </asp:GridView>
            <asp:Panel ID="pnl_Question" runat="server" Visible="false">
                <asp:Label ID="lbl_comments" runat="server" Text="Answer" />
                <asp:TextBox ID="txt_Question" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
                <asp:RequiredFieldValidator ID="rfv_Question" runat="server" ControlToValidate="txt_Question" ErrorMessage="Enter an answer" ValidationGroup="Answer" />
                <telririx:PhoenixButton ID="btn_Submit" runat="server" Text="Submit" OnClick="btn_Submit_Click" ValidationGroup="Answer" />
            </asp:Panel>
            <br />
            <asp:Label ID="lbl_Answer" runat="server" Text="Answered Questions" Font-Bold="true" />
            <asp:ImageButton ID="ibt_Excel2" runat="server" ImageUrl="images/excel.gif" OnClick="ibt_Excel_Click2" CausesValidation="false" />
            From <asp:TextBox ID="txt_StartDate" runat="server" Width="90px" />
            <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="false" />
            <asp:CalendarExtender ID="cal_StartDate" runat="server" PopupButtonID="ibt_StartDate" TargetControlID="txt_StartDate" />
            To <asp:TextBox ID="txt_EndDate" runat="server" Width="90px" />
            <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="false" />
            <asp:CalendarExtender ID="cal_EndDate" runat="server" PopupButtonID="ibt_EndDate" TargetControlID="txt_EndDate" />
            <telririx:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:GridView ID="dgv_Answer" runat="server" DataSourceID="sql_MyAnswer" AutoGenerateColumns="false"
                DataKeyNames="UniqueInstanceNo" OnRowCommand="dgv_Answer_RowCommand" EmptyDataText="No answers">
                <Columns>
                    <asp:ButtonField CommandName="Open" Text="Open" />
                    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                    <asp:BoundField DataField="FieldName" HeaderText="Field" />
                    <asp:BoundField DataField="Question" HeaderText="Question" />
                    <asp:BoundField DataField="Answer" HeaderText="Answer" />
                    <asp:BoundField DataField="AnsweredDate" HeaderText="Answered" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <telririx:PhoenixButton ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <uc1:p11_uc_IntakeFormEdit ID="uc_CaseDetail" runat="server" />
    </asp:View>
</asp:MultiView>
</asp:Panel>
<telririx:PhoenixSqlDataSource ID="sql_MyQuestion" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_SMEQuestion">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="MyQuestion" />
        <asp:ControlParameter Name="SAMUserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
        <asp:ControlParameter Name="StartDate" ControlID="hf_StartDate" PropertyName="Value" />
        <asp:ControlParameter Name="EndDate" ControlID="hf_EndDate" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_MyAnswer" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_SMEQuestion">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="MyAnswer" />
        <asp:ControlParameter Name="SAMUserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
        <asp:ControlParameter Name="StartDate" ControlID="hf_StartDate" PropertyName="Value" />
        <asp:ControlParameter Name="EndDate" ControlID="hf_EndDate" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:Button ID="btn_CloseQuestion" runat="server" Text="Close" OnClick="btn_CloseQuestion_Click" style="display:none" CausesValidation="false" />
<asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
    <asp:LinkButton ID="lb_iFramePage" runat="server" />
    <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    <asp:Panel ID="pnl_iFramePage" runat="server">
        <asp:HtmlIframe ID="ifm_Child" runat="server" />
    </asp:Panel>
</asp:Panel>
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_StartDate" runat="server" />
<asp:HiddenField ID="hf_EndDate" runat="server" />
<asp:HiddenField ID="hf_UniqueQANo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
</asp:Content>
