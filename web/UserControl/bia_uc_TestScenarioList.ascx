<%@ Control Language="C#" AutoEventWireup="true" Inherits="bia_uc_TestScenarioList" %>
<asp:HiddenField ID="hf_BenefitOptions" runat="server" />
<asp:HiddenField ID="hf_PlatformNo" runat="server" />
<asp:HiddenField ID="hf_ReadyForClosed" runat="server" />
<asp:HiddenField ID="hf_SampleSelection" runat="server" />
<asp:HiddenField ID="hf_Status" runat="server" />
<asp:HiddenField ID="hf_UniqueAuditTestScenarioNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_UniqueTestScenarioNo" runat="server" />
<asp:HiddenField ID="hf_ViewMode" runat="server" />
<h3><asp:Label ID="lbl_SelectedTestScenarios" runat="server" Text="Selected Test Scenarios" /></h3>
<asp:GridView ID="dgv_SelectedTestScenarios" runat="server" DataSourceID="sql_SelectedTestScenarios" AutoGenerateColumns="false"
    DataKeyNames="UniqueTestScenarioNo,UniqueAuditTestScenarioNo,BenefitOptions,SampleSelection,StatusNo,Status"
    OnRowCommand="dgv_SelectedTestScenarios_RowCommand" OnDataBound="dgv_SelectedTestScenarios_DataBound" EmptyDataText="No test scenarios selected.">
    <Columns>
        <asp:BoundField DataField="ScenarioNumber" HeaderText="Scenario No" />
        <asp:BoundField DataField="ScenarioDescription" HeaderText="Description" />
        <asp:BoundField DataField="ScenarioType" HeaderText="Type" />
        <asp:BoundField DataField="BenefitOptions" HeaderText="Benefit Option" />
        <asp:BoundField DataField="SampleSelectionTitle" HeaderText="Sample Selection" />
        <asp:BoundField DataField="LocationList" HeaderText="Location" />
        <asp:BoundField DataField="Status" HeaderText="Status" />
        <asp:BoundField DataField="DocNumber" HeaderText="Doc No" />
        <asp:BoundField DataField="CPTModificationList" HeaderText="CPT Modifications" />
        <asp:BoundField DataField="DiagCodeModificationList" HeaderText="Diagnosis Modifications" />
        <asp:BoundField DataField="BO" HeaderText="BO" />
        <asp:BoundField DataField="CPTCodes" HeaderText="CPT Codes" />
        <asp:BoundField DataField="DiagnosisCodes" HeaderText="Diagnosis Codes" />
        <asp:BoundField DataField="IsResolved" HeaderText="Resolved With Client" />
        <asp:BoundField DataField="Comments" HeaderText="Comments" />
        <asp:BoundField DataField="StatusNo" HeaderText="Status No" />
        <asp:BoundField DataField="UniqueAuditTestScenarioNo" HeaderText="Audit Scenario No" />
        <asp:BoundField DataField="UniqueTestScenarioNo" HeaderText="Scenario Id" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_AddIntentClarificationError" runat="server" Text="Edit" CommandName="EditTestScenario" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
            </ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:PhoenixSqlDataSource ID="sql_SelectedTestScenarios" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_TestScenario" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Mode" />
        <asp:Parameter Name="UniqueInstanceNo" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<div style="display:none"><asp:LinkButton ID="lb_AddIntentClarification" runat="server" CausesValidation="false" /></div>
<asp:Panel ID="pnl_AddIntentClarification" runat="server">
    <asp:HtmlIframe id="iframe_AddIntentClarification" runat="server" width="950" height="600" />
    <asp:Button ID="btn_CloseIntentClarification" runat="server" Text="Close" CausesValidation="false" OnClick="btn_CloseIntentClarification_Click" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_AddIntentClarification" runat="server" TargetControlID="lb_AddIntentClarification" PopupControlID="pnl_AddIntentClarification" />
