<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_TAT" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>TAT Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
        <h2><asp:Label ID="Label1" runat="server" Text="TAT Report" /></h2>
        <asp:Table ID="tbl_Main" runat="server">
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
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>BO Team</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_BOTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" />
                    <asp:DropDownList ID="ddl_BOTeamMember" runat="server" />
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>QR Team</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" />
                    <asp:DropDownList ID="ddl_QRTeamMember" runat="server" />
                    <asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
            <Items>
                <asp:MenuItem Text="Overall" Value="0" Selected="true" />
                <asp:MenuItem Text="Intake" Value="1" />
                <asp:MenuItem Text="Stage" Value="2" />
            </Items>
        </asp:Menu>
        <asp:Panel ID="pnl_Inventory" runat="server">
            <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
                <asp:View ID="View0" runat="server">
                    <asp:Panel ID="pnl_Excel_Overall" runat="server" Visible="false">
                        <asp:ImageButton ID="ibt_ExcelOverall" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelOverall_Click" />
                        <asp:Label ID="lbl_ViewExcelOverall" runat="server" Text="Export to Excel" />
                    </asp:Panel>
                    <asp:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="true"
                        EmptyDataText="No closed cases." OnDataBound="dgv_Primary_DataBound" />
                </asp:View>
                <asp:View ID="View1" runat="server">
                    <asp:Panel ID="pnl_Excel_Intake" runat="server" Visible="false">
                        <asp:ImageButton ID="ibt_ExcelIntake" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelIntake_Click" />
                        <asp:Label ID="lbl_ViewExcelIntake" runat="server" Text="Export to Excel" />
                    </asp:Panel>
                    <asp:PhoenixGridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" AutoGenerateColumns="true"
                        EmptyDataText="No closed cases." OnDataBound="dgv_Secondary_DataBound" />
                </asp:View>
                <asp:View ID="View2" runat="server">
                    <asp:Panel ID="pnl_Excel_Stage" runat="server" Visible="false">
                        <asp:ImageButton ID="ibt_Stage" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelStage_Click" />
                        <asp:Label ID="lbl_Stage" runat="server" Text="Export to Excel" />
                    </asp:Panel>
                    <asp:PhoenixGridView ID="dgv_Tertiary" runat="server" DataSourceID="sql_Tertiary" AutoGenerateColumns="true"
                        EmptyDataText="No closed cases." OnDataBound="dgv_Tertiary_DataBound" />
                </asp:View>
            </asp:MultiView>
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_TAT">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Overall" />
                <asp:Parameter Name="SampleList" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="BOTeamNo" />
                <asp:Parameter Name="BONo" />
                <asp:Parameter Name="QRTeamNo" />
                <asp:Parameter Name="AuditorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_TAT">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Intake" />
                <asp:Parameter Name="SampleList" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="BOTeamNo" />
                <asp:Parameter Name="BONo" />
                <asp:Parameter Name="QRTeamNo" />
                <asp:Parameter Name="AuditorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_Tertiary" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_TAT">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Stage" />
                <asp:Parameter Name="SampleList" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="BOTeamNo" />
                <asp:Parameter Name="BONo" />
                <asp:Parameter Name="QRTeamNo" />
                <asp:Parameter Name="AuditorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_SampleList" runat="server" />
    </form>
</body>
</html>
