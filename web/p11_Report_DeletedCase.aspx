<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_DeletedCase" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Deleted Case Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
        <h2><asp:Label ID="Label1" runat="server" Text="Deleted Case Report" /></h2>
        <uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" />
        <p>
            Start Date <asp:TextBox ID="txt_StartDate" runat="server" />
            <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" CausesValidation="false" OnClientClick="return false;" />
            <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" />
            End Date <asp:TextBox ID="txt_EndDate" runat="server" />
            <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" CausesValidation="false" OnClientClick="return false;" />
            <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        </p>
        <asp:Panel ID="pnl_Inventory" runat="server">
            <asp:Panel ID="pnl_Excel_Auditor" runat="server" Visible="false">
                <asp:ImageButton ID="ibt_ExcelAuditor" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelAuditor_Click" />
                <asp:Label ID="lbl_ViewExcelAuditor" runat="server" Text="Export to Excel" />
            </asp:Panel>
            <asp:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="true"
                Visible="false" EmptyDataText="No deleted cases." OnDataBound="dgv_Primary_DataBound" />
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DeletedCase" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="SampleList" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_SampleList" runat="server" />
    </form>
</body>
</html>
