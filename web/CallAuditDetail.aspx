<%@ Page Language="C#" AutoEventWireup="true" Inherits="CallAuditDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Call Audit Detail</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hf_UniqueCallNo" runat="server" />
        <asp:HiddenField ID="hf_QuestionNo" runat="server" />
        <table>
            <tr><td>Call transaction ID</td><td><asp:Label ID="lbl_CallTransactionID" runat="server" /></td>
                <td>Sample</td><td><asp:Label ID="lbl_SampleNo" runat="server" /></td></tr>
            <tr><td>Report month</td><td><asp:Label ID="lbl_ReportMonth" runat="server" /></td>
                <td>Caller type</td><td><asp:Label ID="lbl_CallerType" runat="server" /></td></tr>
            <tr><td>Evaluation form</td><td><asp:Label ID="lbl_EvaluationForm" runat="server" /></td>
                <td>Call duration</td><td><asp:Label ID="lbl_CallDuration" runat="server" /></td></tr>
            <tr><td>Call time</td><td><asp:Label ID="lbl_CallTimeStamp" runat="server" /></td>
                <td>LOB</td><td><asp:Label ID="lbl_LOB" runat="server" /></td></tr>
            <tr><td>Audit type</td><td><asp:Label ID="lbl_AuditType" runat="server" /></td>
                <td>Score</td><td><asp:Label ID="lbl_Score" runat="server" /></td></tr>
            <tr><td>Entered</td><td><asp:Label ID="lbl_DateEntered" runat="server" /></td>
                <td>Closed</td><td><asp:Label ID="lbl_DateClosed" runat="server" /></td></tr>
            <tr><td>Advocate</td><td><asp:Label ID="lbl_Advocate" runat="server" /></td>
                <td>Auditor</td><td><asp:Label ID="lbl_Auditor" runat="server" /></td></tr>
            <tr><td>Supervisor</td><td><asp:Label ID="lbl_Supervisor" runat="server" /></td>
                <td>Comments</td><td><asp:Label ID="lbl_Comments" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
        <asp:Panel ID="pn_Attributes" runat="server">
            <asp:GridView ID="dgv_Question" runat="server" AutoGenerateColumns="false" DataKeyNames="QuestionNo" OnRowCommand="dgv_Question_RowCommand">
                <Columns>
                    <asp:ButtonField Text="Errors" CommandName="ShowError" />
                    <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                    <asp:BoundField DataField="Errors" HeaderText="Errors" />
                </Columns>
            </asp:GridView>
            <asp:GridView ID="dgv_ErrorAttributes" runat="server" AutoGenerateColumns="true" EmptyDataText="No error attribute." />
            <asp:GridView ID="gv_ErrorSOP" runat="server" AutoGenerateColumns="true" EmptyDataText="No SOP reference." />
            <asp:GridView ID="gv_Comments" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvComments" EmptyDataText="No comment.">
                <Columns>
                    <asp:BoundField DataField="UserName" HeaderText="User" />
                    <asp:BoundField DataField="Comments" HeaderText="Comment" />
                    <asp:BoundField DataField="DateEntered" HeaderText="Date" />
                </Columns>
            </asp:GridView>
            <asp:PhoenixSqlDataSource ID="sql_gvComments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_AuditComments" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:ControlParameter Name="UniqueCallNo" ControlID="hf_UniqueCallNo" PropertyName="Value" />
                    <asp:ControlParameter Name="QuestionNo" ControlID="hf_QuestionNo" PropertyName="Value" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
        </asp:Panel>
        <asp:Panel ID="pn_ErrorCode" runat="server">
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Export to Excel" OnClick="ibt_Excel_Click" />
            <asp:GridView ID="dgv_Error" runat="server" AutoGenerateColumns="true" ShowFooter="true" EmptyDataText="No error." />
            <asp:GridView ID="dgv_Comments" runat="server" AutoGenerateColumns="true" ShowFooter="true" EmptyDataText="No comment." />
            <asp:GridView ID="dgv_CheckList" runat="server" AutoGenerateColumns="true" ShowFooter="true" />
        </asp:Panel>
    </form>
</body>
</html>
