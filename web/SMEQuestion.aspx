<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_SMEQuestion" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SME Question Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
        <h2><asp:Label ID="Label1" runat="server" Text="SME Question Report" /></h2>
        <asp:Table ID="tbl_Main" runat="server">
            <asp:TableRow>
                <asp:TableCell>Samples</asp:TableCell>
                <asp:TableCell><uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Start Date</asp:TableCell>
                <asp:TableCell>
                    <asp:TextBox ID="txt_StartDate" runat="server" />
                    <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" CausesValidation="false" OnClientClick="return false;" />
                    <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" Format="MM/dd/yyyy" />
                    End Date <asp:TextBox ID="txt_EndDate" runat="server" />
                    <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" CausesValidation="false" OnClientClick="return false;" />
                    <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" Format="MM/dd/yyyy" />
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>QR Team</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_QRTeam" runat="server" />
                    <asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Panel ID="pnl_Inventory" runat="server">
            <asp:Panel ID="pnl_Excel_SMEQuestion" runat="server" Visible="false">
                <asp:ImageButton ID="ibt_ExcelSMEQuestion" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelSMEQuestion_Click" />
                <asp:Label ID="lbl_ViewExcelSMEQuestion" runat="server" Text="Export to Excel" />
            </asp:Panel>
            <asp:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="true"
                Visible="false" EmptyDataText="No SME questions." OnDataBound="dgv_Primary_DataBound" />
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_SMEQuestion" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:ControlParameter Name="StartDate" ControlID="hf_StartDate" PropertyName="Value" />
                <asp:ControlParameter Name="EndDate" ControlID="hf_EndDate" PropertyName="Value" />
                <asp:Parameter Name="SampleList" />
                <asp:Parameter Name="QRTeamNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_StartDate" runat="server" />
        <asp:HiddenField ID="hf_EndDate" runat="server" />
        <asp:HiddenField ID="hf_SampleList" runat="server" />
    </form>
</body>
</html>
