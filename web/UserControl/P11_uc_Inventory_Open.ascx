<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_Inventory_Open" %>
<%@ Register Src="p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Label ID="lbl_Sample" runat="server" Text="Open Inventory" Font-Bold="true" />
<uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
<telririx:PhoenixButton ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
<asp:Panel ID="pnl_OpenInventory" runat="server" Visible="false">
    <asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell>
        <asp:Panel ID="pnl_Excel_Aging" runat="server">
            <asp:ImageButton ID="ibt_ExcelAging" runat="server" ImageUrl="~/images/excel.gif" OnClick="ibt_ExcelAging_Click" />
            <asp:Label ID="lbl_ViewExcelAging" runat="server" Text="Export to Excel" />
        </asp:Panel>
    </asp:TableCell></asp:TableRow></asp:Table>
    <telririx:PhoenixGridView ID="dgv_OpenInventory" runat="server" DataSourceID="sql_OpenInventory" AutoGenerateColumns="false"
        OnDataBound="dgv_OpenInventory_DataBound" EmptyDataText="No open inventory">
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
    <asp:Panel ID="pnl_Excel_OpenAging" runat="server">
        <asp:ImageButton ID="ibt_ExcelOpenAging" runat="server" ImageUrl="~/images/excel.gif" OnClick="ibt_ExcelOpenAging_Click" />
        <asp:Label ID="lbl_ViewExcelOpenAging" runat="server" Text="Export to Excel" />
    </asp:Panel>
    <telririx:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateColumns="false"
        OnDataBound="dgv_Primary_DataBound" EmptyDataText="No open cases">
        <Columns>
            <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
            <asp:BoundField DataField="AccountNo" HeaderText="Account" />
            <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
            <asp:BoundField DataField="Stage" HeaderText="Stage" />
            <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
            <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            <asp:BoundField DataField="DaysOpen" HeaderText="Days Open" />
        </Columns>
    </telririx:PhoenixGridView>
</asp:Panel>
<telririx:PhoenixSqlDataSource ID="sql_OpenInventory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryAging">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="OpenAging" />
        <asp:Parameter Name="SampleList" DefaultValue="" ConvertEmptyStringToNull="false" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryAging">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="OpenDetail" />
        <asp:Parameter Name="SampleList" DefaultValue="" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="SampleGroupNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_RoleType" runat="server" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_ShowBuddy" runat="server" />
<asp:HiddenField ID="hf_StageNo" runat="server" />
<asp:HiddenField ID="hf_Date" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" />
