<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeletedAuditReport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Deleted Audit Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Deleted Audit Report</h2>
        <table>
            <tr><td>Audit stream</td><td><asp:DropDownList ID="ddl_AuditStream" runat="server" /></td></tr>
            <tr><td>Report month</td><td><asp:DropDownList ID="ddl_ReportMonth" runat="server" /></td></tr>
            <tr><td>QA supervisor</td><td><asp:DropDownList ID="ddl_QASupervisors" runat="server" /></td></tr>
            <tr><td>Skip reason</td><td>
                <asp:RadioButtonList ID="rbt_SkipReason" runat="server" RepeatDirection="Horizontal" DataSourceID="sql_rbt_SkipReason"
                    DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true">
                    <asp:ListItem Value="0" Text="All" Selected="True" />
                </asp:RadioButtonList>
                <asp:PhoenixSqlDataSource ID="sql_rbt_SkipReason" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
                    <SelectParameters>
                        <asp:Parameter Name="LookupCategory" DefaultValue="SkipReason" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
            </td></tr>
        </table>
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Export to Excel" OnClick="ibt_Excel_Click" />
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" EmptyDataText="No deleted audit found." />
    </form>
</body>
</html>
