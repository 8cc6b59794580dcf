<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_DailyReview" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Daily Review</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <p>
            Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
            Sample Group <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" />
            <asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" />
        </p>
        <asp:PhoenixSqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_DailyReview" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="ReportMonth" />
                <asp:Parameter Name="SampleGroupNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="true" Visible="false" EmptyDataText="No audits." />
    </form>
</body>
</html>
