<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_DriverRootCauseHistory" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Driver Root Cause History" />
<asp:Table ID="tbl_Main" runat="server">
    <asp:TableRow><asp:TableCell><asp:Label ID="lbl_Sample" runat="server" Text="Samples" /></asp:TableCell>
        <asp:TableCell><uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>
        <asp:Table ID="tbl_Options1" runat="server">
            <asp:TableRow><asp:TableCell>User role</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Role" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Role_SelectedIndexChanged" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Teams</asp:TableCell><asp:TableCell><asp:ListBox ID="lb_Team" runat="server" SelectionMode="Multiple" Rows="5" />
                <asp:Button ID="btn_RefreshTeams" runat="server" Text="Apply" OnClick="btn_RefreshTeams_Click" /> <asp:Label ID="lbl_TeamList" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Users</asp:TableCell><asp:TableCell><asp:ListBox ID="lb_User" runat="server" SelectionMode="Multiple" Rows="5" />
                <asp:Button ID="btn_RefreshUsers" runat="server" Text="Apply" OnClick="btn_RefreshUsers_Click" /> <asp:Label ID="lbl_UserList" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Start date</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_StartDate" runat="server" />
                <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>End date</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_EndDate" runat="server" />
                <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" /></asp:TableCell></asp:TableRow>
        </asp:Table>
    </asp:TableCell><asp:TableCell>
        <asp:Table ID="tbl_Options2" runat="server">
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_BOOwnedToNonBOOwned" runat="server" /><asp:Label ID="Label5" runat="server" Text="BO owned to non-BO owned" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_NonBOOwnedToBOOwned" runat="server" /><asp:Label ID="Label6" runat="server" Text="Non-BO owned to BO owned" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_BOOwnedToBOOwned" runat="server" /><asp:Label ID="Label7" runat="server" Text="BO owned to BO owned" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_NonBOOwnedToNonBOOwned" runat="server" /><asp:Label ID="Label2" runat="server" Text="Non-BO owned to non-BO owned" /></asp:TableCell></asp:TableRow>
        </asp:Table>
    </asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Panel ID="pnl_Inventory" runat="server">
    <asp:Panel ID="pnl_Excel_DriverRootCause" runat="server" Visible="false">
        <asp:ImageButton ID="ibt_ExcelDriverRootCause" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelDriverRootCause_Click" />
        <asp:Label ID="lbl_ViewExcelDriverRootCause" runat="server" Text="View in Excel" />
    </asp:Panel>
    <standin:PhoenixGridView ID="dgv_Primary" runat="server" HideFooter="true" AutoGenerateColumns="false" DataSourceID="sql_Primary"
        OnDataBound="dgv_Primary_DataBound" EmptyDataText="No driver root cause changes found.">
        <Columns>
            <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
            <asp:BoundField DataField="ChangedBy" HeaderText="Changed By" />
            <asp:BoundField DataField="OldDriver" HeaderText="Old Driver" />
            <asp:BoundField DataField="OldRootCause" HeaderText="Old Root Cause" />
            <asp:BoundField DataField="OldOwnership" HeaderText="Old Ownership" />
            <asp:BoundField DataField="NewDriver" HeaderText="New Driver" />
            <asp:BoundField DataField="NewRootCause" HeaderText="New Root Cause" />
            <asp:BoundField DataField="NewOwnership" HeaderText="New Ownership" />
            <asp:BoundField DataField="ChangedDate" HeaderText="Changed" />
        </Columns>
    </standin:PhoenixGridView>
</asp:Panel>
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:HiddenField ID="hf_TeamList" runat="server" />
<asp:HiddenField ID="hf_UserList" runat="server" />
<asp:HiddenField ID="hf_UserRoleNo" runat="server" />
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DriverRootCauseHistory" CancelSelectOnNullParameter="true">
    <SelectParameters>
        <asp:Parameter Name="SampleList" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
        <asp:Parameter Name="UserRoleNo" Type="String" />
        <asp:Parameter Name="TeamList" Type="String" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="UserList" Type="String" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="BOOwnedToNonBOOwned" Type="String" />
        <asp:Parameter Name="NonBOOwnedToBOOwned" Type="String" />
        <asp:Parameter Name="BOOwnedToBOOwned" Type="String" />
        <asp:Parameter Name="NonBOOwnedToNonBOOwned" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
