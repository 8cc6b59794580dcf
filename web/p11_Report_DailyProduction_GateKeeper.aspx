<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_DailyProduction_GateKeeper" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="SM_Report" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Gate Keeper Daily Production" />
<table>
    <tr><td>From month</td><td><asp:DropDownList ID="ddl_ReportMonthFrom" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonthFrom_SelectedIndexChanged" />
        <asp:RequiredFieldValidator ID="rfv_ReportMonthFrom" runat="server" ControlToValidate="ddl_ReportMonthFrom" InitialValue="0" ErrorMessage="Select a month." Display="Dynamic" /></td></tr>
    <tr><td>To month</td><td><asp:DropDownList ID="ddl_ReportMonthTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonthTo_SelectedIndexChanged" />
        <asp:RequiredFieldValidator ID="rfv_ReportMonthTo" runat="server" ControlToValidate="ddl_ReportMonthTo" InitialValue="0" ErrorMessage="Select a month." Display="Dynamic" /></td></tr>
    <tr><td></td><td><asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></td></tr>
</table>
<asp:Panel ID="pnl_Inventory" runat="server">
    <asp:Panel ID="pnl_Excel_GateKeeper" runat="server" Visible="false">
        <asp:ImageButton ID="ibt_ExcelGateKeeper" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelGateKeeper_Click" />
        <asp:Label ID="lbl_ViewExcelGateKeeper" runat="server" Text="View in Excel" />
    </asp:Panel>
    <standin:PhoenixGridView HideFooter="true" ID="dgv_GateKeeper" runat="server" AutoGenerateColumns="false" DataSourceID="sql_GateKeeper"
        DataKeyNames="CreatorUserNo,DateEntered" OnDataBound="dgv_GateKeeper_DataBound" OnSelectedIndexChanged="dgv_GateKeeper_SelectedIndexChanged"
        EmptyDataText="No intake forms in these months.">
        <Columns>
            <asp:CommandField ShowSelectButton="true" SelectText="Select" HeaderText="Detail" />
            <asp:BoundField DataField="GateKeeper" HeaderText="Gate Keeper" />
            <asp:BoundField DataField="DateEntered" HeaderText="Date Entered" />
            <asp:BoundField DataField="IntakeCount" HeaderText="Intake Forms" />
        </Columns>
    </standin:PhoenixGridView>
    <standin:PhoenixGridView HideFooter="true" ID="dgv_IntakeForm" runat="server" AutoGenerateColumns="false" DataSourceID="sql_IntakeForm" Visible="false">
        <Columns>
            <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
            <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
            <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
            <asp:BoundField DataField="TransactionNo" HeaderText="Transaction No" />
            <asp:BoundField DataField="CreatedDate" HeaderText="Created" />
        </Columns>
    </standin:PhoenixGridView>
</asp:Panel>
<asp:PhoenixSqlDataSource ID="sql_GateKeeper" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DailyProduction_GateKeeper" CancelSelectOnNullParameter="true">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="Summary" />
        <asp:Parameter Name="ReportMonthFrom" Type="String" />
        <asp:Parameter Name="ReportMonthTo" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DailyProduction_GateKeeper" CancelSelectOnNullParameter="true">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="IntakeForm" />
        <asp:Parameter Name="UserNo" Type="String" />
        <asp:Parameter Name="ReportMonthFrom" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
