<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_PendReport" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Pend / Hold Report" />
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
    <Items>
        <asp:MenuItem Text="Current" Value="0" Selected="true" />
        <asp:MenuItem Text="History" Value="1" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
    <asp:Panel ID="One" runat="server">
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
        <table>
            <tr><td>Start date</td><td><asp:TextBox ID="txt_StartDate" runat="server" /><asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" /></td></tr>
            <tr><td>End date</td><td><asp:TextBox ID="txt_EndDate" runat="server" /><asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" /></td></tr>
            <tr><td>QR Team</td><td><asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" /></td></tr>
            <tr><td>Team Member</td><td><asp:DropDownList ID="ddl_QRTeamMember" runat="server" /></td></tr>
            <tr><td>Audit Stage</td><td><asp:DropDownList ID="ddl_AuditStage" runat="server" /></td></tr>
            <tr><td></td><td><asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></td></tr>
        </table>
        <asp:Panel ID="pnl_Inventory" runat="server">
            <asp:Panel ID="pnl_Excel_Auditor" runat="server" Visible="false">
                <standin:ImageButton ID="ibt_ExcelAuditor" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelAuditor_Click" />
                <asp:Label ID="lbl_ViewExcelAuditor" runat="server" Text="View in Excel" />
            </asp:Panel>
            <standin:PhoenixGridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" ShowFooter="true"
                OnDataBound="dgv_Primary_DataBound" EmptyDataText="No pended cases found.">
                <Columns>
                    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
                    <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                    <asp:BoundField DataField="QRTeam" HeaderText="QR Team" />
                    <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                    <asp:BoundField DataField="StageNo" HeaderText="Stage" />
                    <asp:BoundField DataField="PendStatus" HeaderText="Status" />
                    <asp:BoundField DataField="PendReasonNotes" HeaderText="Notes" />
                    <asp:BoundField DataField="PendDate" HeaderText="Pended" />
                </Columns>
            </standin:PhoenixGridView>
        </asp:Panel>
    </asp:Panel>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownHistory" runat="server" />
        <table>
            <tr><td>Start date</td><td><asp:TextBox ID="txt_StartDate_History" runat="server" /><asp:ImageButton ID="ibt_StartDate_History" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_StartDate_History" runat="server" TargetControlID="txt_StartDate_History" PopupButtonID="ibt_StartDate_History" /></td></tr>
            <tr><td>End date</td><td><asp:TextBox ID="txt_EndDate_History" runat="server" /><asp:ImageButton ID="ibt_EndDate_History" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_EndDate_History" runat="server" TargetControlID="txt_EndDate_History" PopupButtonID="ibt_EndDate_History" /></td></tr>
            <tr><td>QR Team</td><td><asp:DropDownList ID="ddl_QRTeamHistory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeamHistory_SelectedIndexChanged" /></td></tr>
            <tr><td>Team Member</td><td><asp:DropDownList ID="ddl_QRTeamMemberHistory" runat="server" /></td></tr>
            <tr><td>Audit Stage</td><td><asp:DropDownList ID="ddl_AuditStageHistory" runat="server" /></td></tr>
            <tr><td></td><td><asp:PhoenixButton ID="btn_Go_History" runat="server" Text="Go" OnClick="btn_Go_History_Click" /></td></tr>
        </table>
        <asp:Panel ID="Panel1" runat="server">
            <asp:Panel ID="pnl_Excel_History" runat="server" Visible="false">
                <standin:ImageButton ID="ibt_ExcelHistory" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelHistory_Click" />
                <asp:Label ID="lbl_ViewExcelHistory" runat="server" Text="View in Excel" />
            </asp:Panel>
            <standin:PhoenixGridView ID="dgv_History" runat="server" AutoGenerateColumns="false" DataSourceID="sql_History" ShowFooter="true"
                OnDataBound="dgv_History_DataBound" EmptyDataText="No pended cases found.">
                <Columns>
                    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
                    <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                    <asp:BoundField DataField="QRTeam" HeaderText="QR Team" />
                    <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                    <asp:BoundField DataField="StageNo" HeaderText="Stage" />
                    <asp:BoundField DataField="PendStatus" HeaderText="Status" />
                    <asp:BoundField DataField="PendReasonNotes" HeaderText="Notes" />
                    <asp:BoundField DataField="PendDate" HeaderText="Pended" />
                </Columns>
            </standin:PhoenixGridView>
        </asp:Panel>
    </asp:View>
</asp:MultiView>
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:HiddenField ID="hf_SampleListHistory" runat="server" />
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_PendReport" CancelSelectOnNullParameter="true">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" />
        <asp:Parameter Name="SampleList" Type="String" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="QRTeamNo" Type="String" />
        <asp:Parameter Name="AuditorNo" Type="String" />
        <asp:Parameter Name="StageNo" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_History" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_PendReport" CancelSelectOnNullParameter="true">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" />
        <asp:Parameter Name="SampleList" Type="String" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="QRTeamNo" Type="String" />
        <asp:Parameter Name="AuditorNo" Type="String" />
        <asp:Parameter Name="StageNo" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
