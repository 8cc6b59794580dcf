<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_EvaluationReview_PTO" %>
<asp:HiddenField ID="hf_SessionNo" runat="server" />
<asp:HiddenField ID="hf_StageNo" runat="server" />
<asp:GridView ID="dgv_Evaluation_Review" runat="server" AutoGenerateColumns="False" DataKeyNames="UniqueEvaluationNo"
    OnRowCommand="dgv_Evaluation_Review_RowCommand">
    <Columns>
        <asp:BoundField DataField="EvaluationNo" HeaderText="Evaluation" />
        <asp:BoundField DataField="CallerType" HeaderText="Caller" />
        <asp:BoundField DataField="LineOfBusiness" HeaderText="Line of business" />
        <asp:BoundField DataField="CallTransactionID" HeaderText="Call key" />
        <asp:BoundField DataField="Score" HeaderText="Score" />
        <asp:ButtonField ButtonType="Button" CommandName="Open" Text="Open" />
    </Columns>
    <EmptyDataTemplate>No evaluations saved in this session</EmptyDataTemplate>
</asp:GridView>
<asp:Panel ID="pnl_Checklist" runat="server">
    <asp:GridView ID="dgv_Evaluation_SessionCheckList" runat="server" AutoGenerateColumns="False">
        <Columns>
            <asp:BoundField DataField="CheckListNo" HeaderText="No" />
            <asp:BoundField DataField="CheckList" HeaderText="Checklist" />
            <asp:TemplateField HeaderText="Done"><ItemTemplate><asp:CheckBox ID="cbx_YesNo" runat="server" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    Session notes:<br />
    <asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><br />
    <asp:Button ID="btn_Sumbit" runat="server" Text="Submit Session" OnClick="btn_Sumbit_Click" />
</asp:Panel>
