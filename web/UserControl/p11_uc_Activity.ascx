<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_Activity" %>
<asp:Panel ID="pnl_Activity_Spacer" runat="server"><br /></asp:Panel>
<asp:Label ID="lbl_Activity" runat="server" Text="Activity" Font-Bold="true" />
<asp:ImageButton ID="btn_ToggleRolledBack" runat="server" ImageUrl="~/images/lines/plus.gif" AlternateText="Rolled back entries" OnClick="btn_ToggleRolledBack_Click" CausesValidation="false" />
<asp:GridView ID="dgv_Activity" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Activity" DataKeyNames="RolledBack"
    OnDataBound="dgv_Activity_DataBound">
    <Columns>
        <asp:BoundField DataField="ActivityDate" HeaderText="Date" />
        <asp:BoundField DataField="ActivityType" HeaderText="Activity" />
        <asp:BoundField DataField="NewValue" HeaderText="New Value" />
        <asp:BoundField DataField="Comments" HeaderText="Comments" />
        <asp:BoundField DataField="UserName" HeaderText="By" />
        <asp:CheckBoxField DataField="RolledBack" HeaderText="Rolled Back" />
    </Columns>
</asp:GridView>
<telririx:PhoenixSqlDataSource ID="sql_Activity" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Activity" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:SessionParameter Name="UniqueInstanceNo" SessionField="UniqueInstanceNo" DefaultValue="0" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<style>.hideGridColumn { display: none; }</style>
