<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_Checklist" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<style type="text/css">.HideRow { display: none; }</style>
<asp:ImageButton ID="ibt_Plus" runat="server" ImageUrl="~/images/plus.gif" AlternateText="Hide summary" OnClick="ibt_Plus_Click" CausesValidation="false" />
<asp:ImageButton ID="ibt_Minus" runat="server" ImageUrl="~/images/minus.gif" AlternateText="Show summary" Visible="false" OnClick="ibt_Minus_Click" CausesValidation="false" />
<asp:Panel ID="pnl_Summary" runat="server">
  <asp:GridView ID="dgv_Summary" runat="server" DataSourceID="sql_Summary" AutoGenerateColumns="false" ShowFooter="true" OnDataBound="dgv_Summary_DataBound" OnRowCreated="dgv_Summary_RowCreated">
    <Columns>
      <asp:BoundField DataField="ChecklistTitle" HeaderText="Title" FooterText="Total" />
      <asp:BoundField DataField="PlanName" HeaderText="Plan" />
      <asp:BoundField DataField="Status" HeaderText="" />
      <asp:BoundField DataField="Sections" HeaderText="All" />
      <asp:BoundField DataField="SelectedSections" HeaderText="Selected" />
      <asp:BoundField DataField="Fields" HeaderText="Fields" />
      <asp:BoundField DataField="FinalizedSections" HeaderText="Finalized Sections" />
      <asp:BoundField DataField="FinalizedFields" HeaderText="Finalized Fields" />
      <asp:BoundField DataField="OpenSections" HeaderText="Open" />
      <asp:BoundField DataField="Opportunities" HeaderText="Opportunities" />
      <asp:BoundField DataField="Errors" HeaderText="Errors" />
    </Columns>
  </asp:GridView>
</asp:Panel>
<asp:Button ID="btn_Submit" runat="server" Text="Submit" OnClick="btn_Submit_Click" Enabled="false" />
<asp:Button ID="btn_Final" runat="server" Text="Close (No Error)" OnClick="btn_Final_Click" Enabled="false" />
<asp:Button ID="btn_MoveToPend" runat="server" Text="Pend" OnClick="btn_MoveToPend_Click" />
<asp:Button ID="btn_Checklist" runat="server" Text="Back to Checklist Selection" OnClick="btn_Checklist_Click" />
<asp:Button ID="btn_Show" runat="server" Text="Show Audit Detail" OnClick="btn_Show_Click" />
<asp:Button ID="btn_SME" runat="server" Text="Show SME Questions" OnClick="btn_SME_Click" />
<standin:GridView ID="dgv_ErrorCharged" runat="server" DataSourceID="sql_ErrorCharged" AutoGenerateColumns="false" Visible="false" DataKeyNames="UniqueAuditFieldNo"
    OnDataBound="dgv_ErrorCharged_DataBound" OnRowCreated="dgv_ErrorCharged_RowCreated" OnRowCommand="dgv_ErrorCharged_RowCommand" EmptyDataText="No errors charged">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Remove" runat="server" Text="Remove" CommandName="Remove" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ChecklistTitle" HeaderText="Checklist" />
    <asp:BoundField DataField="PlanName" HeaderText="Plan" />
    <asp:BoundField DataField="SectionTitle" HeaderText="Section" />
    <asp:BoundField DataField="FieldName" HeaderText="Field" />
    <asp:BoundField DataField="PlanNameList" HeaderText="Plans" />
    <asp:BoundField DataField="Comments" HeaderText="Comments" />
    <asp:BoundField DataField="UniqueAuditFieldNo" HeaderText="No" />
    <asp:BoundField DataField="Locked" HeaderText="Locked" />
  </Columns>
</standin:GridView>
<asp:Panel ID="pnl_SMEJournal" runat="server" Visible="false">
  <asp:GridView ID="dgv_SME_Journal" runat="server" DataSourceID="sql_SME_Journal" AutoGenerateColumns="false" DataKeyNames="UniqueAuditChecklistNo,UniqueQANo,FieldNo"
      OnDataBound="dgv_SME_Journal_DataBound" OnRowCommand="dgv_SME_Journal_RowCommand" EmptyDataText="No SME questions">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Answer" runat="server" Text="Answer" CommandName="SME" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Delete" runat="server" Text="Remove" CommandName="Remove" Enabled="false" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="SectionTitle" HeaderText="Section" />
      <asp:BoundField DataField="FieldName" HeaderText="Field" />
      <asp:BoundField DataField="SMETeam" HeaderText="SME Team" />
      <asp:BoundField DataField="Question" HeaderText="Question" />
      <asp:BoundField DataField="Answer" HeaderText="Answer" />
    </Columns>
  </asp:GridView>
</asp:Panel>
<p><asp:Label ID="lbl_Checklist" runat="server" Text="Checklist" Font-Bold="true" /><asp:Label ID="lbl_Section" runat="server" /><asp:Label ID="lbl_Field" runat="server" /></p>
<asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="false" ShowFooter="true" DataKeyNames="ChecklistNo,ChecklistTitle,UniquePlanSelectionNo"
    OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No checklist">
  <Columns>
    <asp:TemplateField HeaderText="Sections"><ItemTemplate><asp:Button ID="btn_Select" runat="server" CommandName="Select" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ChecklistTitle" HeaderText="Checklist" />
    <asp:BoundField DataField="PlanName" HeaderText="Plan" />
    <asp:BoundField DataField="SectionCount" HeaderText="Sections" />
    <asp:BoundField DataField="Progress" HeaderText="Finalized" />
    <asp:BoundField DataField="OpenSections" HeaderText="Open" />
    <asp:BoundField DataField="Errors" HeaderText="Errors" />
    <asp:TemplateField HeaderText="Status"><ItemTemplate><asp:Button ID="btn_Confirm" runat="server" Text="Done" Enabled="false" /></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:GridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" AutoGenerateColumns="false" ShowFooter="true" Visible="false"
    DataKeyNames="UniqueAuditChecklistNo,SectionNo,SectionTitle,Audited,ManuallyOverridden"
    OnSelectedIndexChanged="dgv_Secondary_SelectedIndexChanged" OnDataBound="dgv_Secondary_DataBound" OnRowCommand="dgv_Secondary_RowCommand">
  <Columns>
    <asp:TemplateField HeaderText="Fields"><ItemTemplate><asp:Button ID="btn_Select" runat="server" CommandName="Select" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="SectionNo" HeaderText="No" />
    <asp:BoundField DataField="SectionTitle" HeaderText="Section" />
    <asp:BoundField DataField="FieldCount" HeaderText="Fields" />
    <asp:BoundField DataField="FinalizedFields" HeaderText="Finalized" />
    <asp:BoundField DataField="Errors" HeaderText="Errors" />
    <asp:TemplateField HeaderText="Audited"><ItemTemplate>
      <asp:RadioButtonList ID="rbt_Audited" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_Audited_SelectedIndexChanged_Secondary" SelectedValue='<%# Eval("Audited").ToString() %>'>
        <asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" />
      </asp:RadioButtonList></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="Finalize"><ItemTemplate><asp:Button ID="btn_Confirm" runat="server" Text="Finalize" CommandName="Confirm" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Finalized" HeaderText="Done" />
    <asp:BoundField DataField="Audited" HeaderText="Audited" />
  </Columns>
</asp:GridView>
<asp:Button ID="btn_AcknowledgeSections" runat="server" Text="Finalize All Sections" OnClick="btn_AcknowledgeSections_Click" Visible="false" />
<asp:Button ID="btn_CloseSections" runat="server" Text="Close Sections" OnClick="btn_CloseSections_Click" Visible="false" />
<asp:GridView ID="dgv_Tertiary" runat="server" DataSourceID="sql_Tertiary" AutoGenerateColumns="false" ShowFooter="true" Visible="false"
    DataKeyNames="FieldNo,FieldName,Audited,ManuallyOverridden" OnDataBound="dgv_Tertiary_DataBound" OnRowCommand="dgv_Tertiary_RowCommand">
  <Columns>
    <asp:BoundField DataField="FieldNo" HeaderText="No" />
    <asp:BoundField DataField="FieldName" HeaderText="Field" />
    <asp:TemplateField HeaderText="Audited"><ItemTemplate>
      <asp:RadioButtonList ID="rbt_Audited" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_Audited_SelectedIndexChanged_Tertiary" SelectedValue='<%# Eval("Audited").ToString() %>'>
        <asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" />
      </asp:RadioButtonList></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="Error"><ItemTemplate><asp:Button ID="btn_Select" runat="server" Text="Error" CommandName="Select" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="Confirm"><ItemTemplate><asp:Button ID="btn_Confirm" runat="server" Text="Confirm" CommandName="Confirm" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate></asp:TemplateField>
    <asp:ButtonField CommandName="QuickTip" Text="Quick Tip" HeaderText="Tip" />
    <asp:TemplateField HeaderText="Error Charged"><ItemTemplate><asp:Label ID="lbl_Disjoint" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="Plans"><ItemTemplate><asp:Label ID="lbl_PlanCount" runat="server" /></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:Panel ID="pnl_buttons" runat="server" Visible="false">
  <asp:Button ID="btn_AcknowledgeFields" runat="server" Text="Finalize Section" OnClick="btn_AcknowledgeFields_Click" />
  <asp:Button ID="btn_CloseFields" runat="server" Text="Close Fields" OnClick="btn_CloseFields_Click" />
</asp:Panel>
<asp:LinkButton ID="lb_iFramePage" runat="server" />
<asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
  <asp:Panel ID="pnl_Child" runat="server"><asp:HtmlIframe ID="ifm_Child" runat="server" width="800" height="500" /></asp:Panel>
  <asp:Panel ID="pnl_SME" runat="server"><asp:HtmlIframe ID="ifm_SME" runat="server" width="800" height="400" /></asp:Panel>
  <asp:HtmlIframe ID="ifm_Notes" runat="server" width="800" height="400" />
  <asp:Panel ID="pnl_PendReason" runat="server"><asp:HtmlIframe ID="ifm_PendReason" runat="server" width="600" height="400" /></asp:Panel>
  <asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" />
  <asp:Button ID="btn_CloseConfirm" runat="server" Text="Close" OnClick="btn_CloseConfirm_Click" Style="display:none" />
  <asp:Button ID="btn_SavePopUp" runat="server" Text="Save" OnClick="btn_SavePopUp_Click" Style="display:none" />
  <asp:Button ID="btn_ClosePend" runat="server" Text="Close" OnClick="btn_ClosePend_Click" Style="display:none" />
  <asp:Button ID="btn_SavePendReasonPopUp" runat="server" Text="Pended" OnClick="btn_SavePendReasonPopUp_Click" Style="display:none" />
</asp:Panel>
<%-- The three popups share the frame panel pnl_iframeView, which the code shows and hides itself;
     each extender shows its own frame in it. --%>
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_Child" />
<asp:ModalPopupExtender ID="mpe_SME" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_SME" />
<asp:ModalPopupExtender ID="mpe_PendReason" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_PendReason" />
<asp:LinkButton ID="lb_QuickTip" runat="server" />
<asp:Panel ID="pnl_QuickTip" runat="server" Visible="false">
  <asp:HtmlIframe ID="ifm_QuickTip" runat="server" width="600" height="400" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_QuickTip" runat="server" TargetControlID="lb_QuickTip" PopupControlID="pnl_QuickTip" />
<telririx:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_MyChecklist">
  <SelectParameters><asp:Parameter Name="Option" DefaultValue="Checklist" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_MyChecklist">
  <SelectParameters><asp:Parameter Name="Option" DefaultValue="Section" /><asp:ControlParameter Name="UniquePlanSelectionNo" ControlID="hf_UniquePlanSelectionNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Tertiary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_MyChecklist">
  <SelectParameters><asp:Parameter Name="Option" DefaultValue="Field" /><asp:Parameter Name="SectionNo" DefaultValue="0" /><asp:ControlParameter Name="UniqueAuditChecklistNo" ControlID="hf_UniqueAuditChecklistNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Summary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_MyChecklist">
  <SelectParameters><asp:Parameter Name="Option" DefaultValue="Summary" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_ErrorCharged" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_MyChecklist">
  <SelectParameters><asp:Parameter Name="Option" DefaultValue="ErrorCharged" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_SME_Journal" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_MyChecklist">
  <SelectParameters><asp:Parameter Name="Option" DefaultValue="SMEJournal" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_CheckListNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_CheckListTitle" runat="server" />
<asp:HiddenField ID="hf_FieldNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SectionNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SectionTitle" runat="server" />
<asp:HiddenField ID="hf_ShowAll" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueAuditChecklistNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniquePlanSelectionNo" runat="server" Value="0" />
