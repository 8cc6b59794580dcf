<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_BO_OpenIntake_BO" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Open Intake Report BO</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
        <h2><asp:Label ID="Label1" runat="server" /></h2>
        <asp:Table ID="tbl_1" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="lbl_Sample" runat="server" Text="Samples" /></asp:TableCell>
                <asp:TableCell><uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Start Date</asp:TableCell>
                <asp:TableCell>
                    <asp:TextBox ID="txt_StartDate" runat="server" />
                    <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" CausesValidation="false" OnClientClick="return false;" />
                    <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" />
                    End Date <asp:TextBox ID="txt_EndDate" runat="server" />
                    <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" CausesValidation="false" OnClientClick="return false;" />
                    <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" />
                    <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Table ID="tbl_2" runat="server">
            <asp:TableRow>
                <asp:TableCell>
                    <asp:Panel ID="pnl_Excel1" runat="server" Visible="false">
                        <asp:ImageButton ID="ibt_Excel1" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel1_Click" />
                        <asp:Label ID="lbl_ViewExcel1" runat="server" Text="Export to Excel" />
                    </asp:Panel>
                    <asp:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="true"
                        EmptyDataText="No open intakes." OnDataBound="dgv_Primary_DataBound" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_OpenIntake_BO" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="SampleList" />
                <asp:Parameter Name="UserNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_StartDate" runat="server" />
        <asp:HiddenField ID="hf_EndDate" runat="server" />
        <asp:HiddenField ID="hf_SampleList" runat="server" />
        <asp:HiddenField ID="hf_SamUserNo" runat="server" />
    </form>
</body>
</html>
