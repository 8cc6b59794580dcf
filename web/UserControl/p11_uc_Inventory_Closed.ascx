<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_Inventory_Closed" %>
<%@ Register Src="p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<b>Closed Inventory</b>
<uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
From <asp:TextBox ID="txt_StartDate" runat="server" Width="90px" />
<asp:RequiredFieldValidator ID="rfv_StartDate" runat="server" ControlToValidate="txt_StartDate" ErrorMessage="*" ValidationGroup="Closed" />
To <asp:TextBox ID="txt_EndDate" runat="server" Width="90px" />
<asp:RequiredFieldValidator ID="rfv_EndDate" runat="server" ControlToValidate="txt_EndDate" ErrorMessage="*" ValidationGroup="Closed" />
<asp:CustomValidator ID="cv_DateRange" runat="server" OnServerValidate="cv_DateRange_ServerValidate" ErrorMessage="The date range may be at most 30 days" ValidationGroup="Closed" />
<asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" ValidationGroup="Closed" />
<asp:Panel ID="pnl_ClosedInventory" runat="server" Visible="false">
    <asp:Panel ID="pnl_Excel_Aging" runat="server">
        <asp:ImageButton ID="ibt_ExcelAging" runat="server" ImageUrl="~/images/excel.gif" OnClick="ibt_ExcelAging_Click" CausesValidation="false" />
    </asp:Panel>
    <telririx:PhoenixGridView ID="dgv_ClosedInventory" runat="server" DataSourceID="sql_ClosedInventory" AutoGenerateColumns="false"
        OnDataBound="dgv_ClosedInventory_DataBound" EmptyDataText="No closed inventory">
        <Columns>
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
            <asp:BoundField DataField="0-5" HeaderText="0-5 Days" />
            <asp:BoundField DataField="6-10" HeaderText="6-10 Days" />
            <asp:BoundField DataField="11-20" HeaderText="11-20 Days" />
            <asp:BoundField DataField="21-30" HeaderText="21-30 Days" />
            <asp:BoundField DataField="31+" HeaderText="31+ Days" />
            <asp:BoundField DataField="Total" HeaderText="Total" />
        </Columns>
    </telririx:PhoenixGridView>
</asp:Panel>
<asp:Panel ID="pnl_Detailed" runat="server" Visible="false">
    <asp:Panel ID="pnl_Excel_ClosedAging" runat="server">
        <asp:ImageButton ID="ibt_ExcelClosedAging" runat="server" ImageUrl="~/images/excel.gif" OnClick="ibt_ExcelClosedAging_Click" CausesValidation="false" />
    </asp:Panel>
    <telririx:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateColumns="false" ShowFooter="true"
        OnDataBound="dgv_Primary_DataBound" EmptyDataText="No closed cases">
        <Columns>
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="UniqueInstanceNo" />
        <asp:BoundField DataField="SampleTitle" HeaderText="SampleTitle" />
        <asp:BoundField DataField="AccountNo" HeaderText="AccountNo" />
        <asp:BoundField DataField="AccountName" HeaderText="AccountName" />
        <asp:BoundField DataField="ClientID" HeaderText="ClientID" />
        <asp:BoundField DataField="ContactName" HeaderText="ContactName" />
        <asp:BoundField DataField="ContactPhone" HeaderText="ContactPhone" />
        <asp:BoundField DataField="ContactEmail" HeaderText="ContactEmail" />
        <asp:BoundField DataField="TransactionNo" HeaderText="TransactionNo" />
        <asp:BoundField DataField="EffectiveDate" HeaderText="EffectiveDate" />
        <asp:BoundField DataField="ClientCommitDate" HeaderText="ClientCommitDate" />
        <asp:BoundField DataField="InvoiceDate" HeaderText="InvoiceDate" />
        <asp:BoundField DataField="TemplateCompletedDate" HeaderText="TemplateCompletedDate" />
        <asp:BoundField DataField="ReconDate" HeaderText="ReconDate" />
        <asp:BoundField DataField="ProductList" HeaderText="ProductList" />
        <asp:BoundField DataField="PlatformList" HeaderText="PlatformList" />
        <asp:BoundField DataField="Plan1" HeaderText="Plan1" />
        <asp:BoundField DataField="Plan2" HeaderText="Plan2" />
        <asp:BoundField DataField="Plan3" HeaderText="Plan3" />
        <asp:BoundField DataField="Plan4" HeaderText="Plan4" />
        <asp:BoundField DataField="LiveSoc" HeaderText="LiveSoc" />
        <asp:BoundField DataField="TestSoc" HeaderText="TestSoc" />
        <asp:BoundField DataField="ClassCount" HeaderText="ClassCount" />
        <asp:BoundField DataField="InspectionData" HeaderText="InspectionData" />
        <asp:BoundField DataField="TicketNumber" HeaderText="TicketNumber" />
        <asp:BoundField DataField="OriginalAuditID" HeaderText="OriginalAuditID" />
        <asp:BoundField DataField="SRNumber" HeaderText="SRNumber" />
        <asp:BoundField DataField="StatementNo" HeaderText="StatementNo" />
        <asp:BoundField DataField="InvoiceNo" HeaderText="InvoiceNo" />
        <asp:BoundField DataField="DeferredAccount" HeaderText="DeferredAccount" />
        <asp:BoundField DataField="BankEnrollment" HeaderText="BankEnrollment" />
        <asp:BoundField DataField="PriorityNo" HeaderText="PriorityNo" />
        <asp:BoundField DataField="CreatedDate" HeaderText="CreatedDate" />
        <asp:BoundField DataField="ReleasedDate" HeaderText="ReleasedDate" />
        <asp:BoundField DataField="ClosedDate" HeaderText="ClosedDate" />
        <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
        <asp:BoundField DataField="Stage" HeaderText="Stage" />
        <telririx:PhoenixBoundField DataField="DaysToRelease" HeaderText="DaysToRelease" CalculateFooter="true" />
        <telririx:PhoenixBoundField DataField="DaysToClose" HeaderText="DaysToClose" CalculateFooter="true" />
        <telririx:PhoenixBoundField DataField="TotalDays" HeaderText="TotalDays" CalculateFooter="true" />
        </Columns>
    </telririx:PhoenixGridView>
</asp:Panel>
<telririx:PhoenixSqlDataSource ID="sql_ClosedInventory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryAging">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="ClosedAging" />
        <asp:Parameter Name="SampleList" DefaultValue="" ConvertEmptyStringToNull="false" />
        <asp:ControlParameter Name="StartDate" ControlID="txt_StartDate" PropertyName="Text" />
        <asp:ControlParameter Name="EndDate" ControlID="txt_EndDate" PropertyName="Text" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryAging">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="ClosedDetail" />
        <asp:Parameter Name="SampleList" DefaultValue="" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="SampleGroupNo" DefaultValue="0" />
        <asp:ControlParameter Name="StartDate" ControlID="txt_StartDate" PropertyName="Text" />
        <asp:ControlParameter Name="EndDate" ControlID="txt_EndDate" PropertyName="Text" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
