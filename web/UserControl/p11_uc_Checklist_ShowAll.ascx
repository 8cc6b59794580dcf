<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_Checklist_ShowAll" %>
<asp:GridView ID="dgv_Checklist" runat="server" DataSourceID="sql_Checklist" AutoGenerateColumns="false" DataKeyNames="UniquePlanSelectionNo,ChecklistNo"
    OnSelectedIndexChanged="dgv_Checklist_SelectedIndexChanged" EmptyDataText="No checklist">
    <Columns>
        <asp:CommandField ShowSelectButton="true" SelectText="Open" />
        <asp:BoundField DataField="ChecklistTitle" HeaderText="Checklist" />
        <asp:BoundField DataField="PlanName" HeaderText="Plan" />
        <asp:BoundField DataField="SectionCount" HeaderText="Sections" />
    </Columns>
</asp:GridView>
<table><tr><td valign="top">
<asp:GridView ID="dgv_Section" runat="server" DataSourceID="sql_Section" AutoGenerateColumns="false" DataKeyNames="SectionNo" Visible="false"
    OnSelectedIndexChanged="dgv_Section_SelectedIndexChanged" OnDataBound="dgv_Section_DataBound">
    <Columns>
        <asp:ButtonField CommandName="Select" DataTextField="SectionTitle" HeaderText="Selected" />
        <asp:BoundField DataField="Audited" HeaderText="Audited" />
        <asp:BoundField DataField="Errors" HeaderText="Errors" />
    </Columns>
</asp:GridView>
</td><td valign="top">
<asp:GridView ID="dgv_SectionX" runat="server" DataSourceID="sql_SectionX" AutoGenerateColumns="false" DataKeyNames="SectionNo" Visible="false"
    OnSelectedIndexChanged="dgv_SectionX_SelectedIndexChanged">
    <Columns>
        <asp:ButtonField CommandName="Select" DataTextField="SectionTitle" HeaderText="Section" />
    </Columns>
</asp:GridView>
</td></tr></table>
<asp:GridView ID="dgv_Field" runat="server" DataSourceID="sql_Field" AutoGenerateColumns="false" DataKeyNames="FieldNo" Visible="false"
    OnRowCommand="dgv_Field_RowCommand" OnDataBound="dgv_Field_DataBound">
    <Columns>
        <asp:BoundField DataField="FieldNo" HeaderText="No" />
        <asp:BoundField DataField="FieldTitle" HeaderText="Field" />
        <asp:BoundField DataField="Audited" HeaderText="Audited" />
        <asp:BoundField DataField="Errors" HeaderText="Errors" />
        <asp:ButtonField CommandName="QuickTip" Text="Quick Tip" />
    </Columns>
</asp:GridView>
<asp:Panel ID="pnl_QuickTip" runat="server" Visible="false">
    <asp:HtmlIframe ID="ifm_QuickTip" runat="server" width="600" height="400" />
    <asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" />
</asp:Panel>
<asp:LinkButton ID="lb_QuickTip" runat="server" />
<asp:ModalPopupExtender ID="mpe_QuickTip" runat="server" TargetControlID="lb_QuickTip" PopupControlID="pnl_QuickTip" />
<telririx:PhoenixSqlDataSource ID="sql_Checklist" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Checklist_ShowAll">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Checklist" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Section" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Checklist_ShowAll">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Section" />
        <asp:Parameter Name="UniquePlanSelectionNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_SectionX" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Checklist_ShowAll">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="SectionX" />
        <asp:Parameter Name="ChecklistNo" DefaultValue="0" />
        <asp:Parameter Name="UniqueInstanceNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Field" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Checklist_ShowAll">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Field" />
        <asp:Parameter Name="SectionNo" DefaultValue="0" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ReadOnly" runat="server" Value="Yes" />
<asp:HiddenField ID="hf_ChecklistNo" runat="server" Value="0" />
