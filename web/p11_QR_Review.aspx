<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_QR_Review" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="~/UserControl/p11_uc_CaseHeader.ascx" TagPrefix="uc" TagName="CaseHeader" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagPrefix="uc" TagName="SampleDropDown" %>
<%@ Register Src="~/UserControl/p11_uc_IntakeFormRecord_All.ascx" TagPrefix="uc" TagName="IntakeFormRecordAll" %>
<%@ Register Src="~/UserControl/p11_uc_IntakeFormEdit.ascx" TagPrefix="uc" TagName="IntakeFormEdit" %>
<%@ Register Src="~/UserControl/p11_uc_Inventory.ascx" TagPrefix="uc" TagName="Inventory" %>
<%@ Register Src="~/UserControl/p11_uc_ReviewPage.ascx" TagPrefix="uc" TagName="ReviewPage" %>
<%@ Register Src="~/UserControl/p11_uc_Checklist.ascx" TagPrefix="uc" TagName="Checklist" %>
<%@ Register Src="~/UserControl/p11_uc_Checklist_ShowAll.ascx" TagPrefix="uc" TagName="ChecklistShowAll" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
  <Items>
    <asp:MenuItem Text="Data Entry" Value="0" Selected="true" />
    <asp:MenuItem Text="Data Entry Pend" Value="1" />
    <asp:MenuItem Text="Primary Hold" Value="2" />
    <asp:MenuItem Text="Production Inventory" Value="3" />
    <asp:MenuItem Text="Intake Edit" Value="4" Enabled="false" />
    <asp:MenuItem Text="Checklist View" Value="5" Enabled="false" />
    <asp:MenuItem Text="Review Page" Value="6" Enabled="false" />
  </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
  <asp:View ID="vw_DataEntry" runat="server">
    <uc:SampleDropDown ID="uc_SampleDropDownMain" runat="server" />
    <asp:Button ID="btn_GetNext" runat="server" Text="Get Next" OnClick="btn_GetNext_Click" CausesValidation="false" />
    <asp:Panel ID="pnl_IntakeFormRecord" runat="server"><uc:IntakeFormRecordAll ID="uc_IntakeFormRecord_All" runat="server" /></asp:Panel>
    <asp:Panel ID="pnl_Main" runat="server" Visible="false">
      <uc:CaseHeader ID="uc_CaseHeader" runat="server" />
      <asp:Button ID="btn_ShowWIP" runat="server" Text="Back to List" OnClick="btn_DeleteAndClosePopUp_Click" CausesValidation="false" />
      <asp:Button ID="btn_PendQueue" runat="server" Text="Pend" OnClick="btn_PendQueue_Click" CausesValidation="false" />
      <asp:Button ID="btn_Delete" runat="server" Text="Delete Case" OnClick="btn_Delete_Click" CausesValidation="false" />
      <asp:Panel ID="pnl_ChecklistSelection" runat="server">
        <asp:RadioButtonList ID="rbt_ChecklistLevel" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_ChecklistLevel_SelectedIndexChanged" />
      </asp:Panel>
      <asp:Panel ID="pnl_Primary" runat="server">
        <asp:Label ID="lbl_PrimaryLevel" runat="server" Font-Bold="true" /> <asp:Label ID="lbl_PrimaryLevelSection" runat="server" />
        <asp:Button ID="btn_ShowSection" runat="server" Text="Sections" OnClick="btn_ShowSection_Click" CausesValidation="false" />
      </asp:Panel>
      <asp:Panel ID="pnl_Secondary" runat="server">
        <asp:Label ID="lbl_SecondaryLevel" runat="server" Font-Bold="true" />
        <asp:Panel ID="pnl_DocumentType" runat="server"><asp:RadioButtonList ID="rbt_DocumentType" runat="server" RepeatDirection="Horizontal" /></asp:Panel>
        <asp:Table ID="tbl_Selection" runat="server">
          <asp:TableRow>
            <asp:TableCell ID="cell_ProductType">Product<asp:RadioButtonList ID="rbt_ProductType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbt_ProductType_SelectedIndexChanged" />
              <asp:RequiredFieldValidator ID="rfv_ProductType" runat="server" ControlToValidate="rbt_ProductType" ErrorMessage="Choose a product." ForeColor="Red" Display="Dynamic" /></asp:TableCell>
            <asp:TableCell ID="cell_BusinessType">Business<asp:RadioButtonList ID="rbt_BusinessType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbt_BusinessType_SelectedIndexChanged" />
              <asp:RequiredFieldValidator ID="rfv_BusinessType" runat="server" ControlToValidate="rbt_BusinessType" ErrorMessage="Choose a business type." ForeColor="Red" Display="Dynamic" /></asp:TableCell>
            <asp:TableCell ID="cell_FundingType">Funding<asp:RadioButtonList ID="rbt_FundingType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbt_FundingType_SelectedIndexChanged" />
              <asp:RequiredFieldValidator ID="rfv_FundingType" runat="server" ControlToValidate="rbt_FundingType" ErrorMessage="Choose a funding type." ForeColor="Red" Display="Dynamic" /></asp:TableCell>
            <asp:TableCell ID="cell_WorkType">Work<asp:RadioButtonList ID="rbt_WorkType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbt_WorkType_SelectedIndexChanged" />
              <asp:RequiredFieldValidator ID="rfv_WorkType" runat="server" ControlToValidate="rbt_WorkType" ErrorMessage="Choose a work type." ForeColor="Red" Display="Dynamic" /></asp:TableCell>
            <asp:TableCell ID="cell_ddl_ProductType">Product<asp:DropDownList ID="ddl_ProductType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ProductType_SelectedIndexChanged" />
              <asp:CustomValidator ID="cv_ddl_ProductType" runat="server" ErrorMessage="Choose a product." ForeColor="Red" Display="Dynamic" /></asp:TableCell>
          </asp:TableRow>
          <asp:TableRow>
            <asp:TableCell ID="cell_Checklist">Checklist <asp:DropDownList ID="ddl_Checklist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Checklist_SelectedIndexChanged" /></asp:TableCell>
            <asp:TableCell ColumnSpan="2">Plan names <asp:TextBox ID="txt_PlanNameList" runat="server" Columns="40" />
              <asp:CustomValidator ID="cv_PlanNames" runat="server" OnServerValidate="cv_PlanNames_ServerValidate" ForeColor="Red" Display="Dynamic" ValidateEmptyText="true" /></asp:TableCell>
            <asp:TableCell ID="cell_BenOptLevel" ColumnSpan="2">
              <asp:Table ID="tbl_BenOptLevel" runat="server">
      <asp:TableRow FieldValue="33011"><asp:TableCell><asp:TextBox ID="txt_Schedule" runat="server" /><asp:CustomValidator ID="cv_Schedule" runat="server" TextBoxID="txt_Schedule" OnServerValidate="cv_IsDigit_ServerValidate" ErrorMessage="Schedule: digits only." Text="*" ForeColor="Red" Display="Dynamic" /></asp:TableCell><asp:TableCell>Schedule</asp:TableCell></asp:TableRow>
      <asp:TableRow FieldValue="33012"><asp:TableCell><asp:TextBox ID="txt_Oploc" runat="server" /><asp:CustomValidator ID="cv_Oploc" runat="server" TextBoxID="txt_Oploc" OnServerValidate="cv_IsDigit_ServerValidate" ErrorMessage="Oploc: digits only." Text="*" ForeColor="Red" Display="Dynamic" /></asp:TableCell><asp:TableCell>Oploc</asp:TableCell></asp:TableRow>
      <asp:TableRow FieldValue="33013"><asp:TableCell><asp:TextBox ID="txt_GEC" runat="server" /><asp:CustomValidator ID="cv_GEC" runat="server" TextBoxID="txt_GEC" OnServerValidate="cv_IsLetterOrDigit_ServerValidate" ErrorMessage="GEC: letters and digits only." Text="*" ForeColor="Red" Display="Dynamic" /></asp:TableCell><asp:TableCell>GEC</asp:TableCell></asp:TableRow>
      <asp:TableRow FieldValue="33014"><asp:TableCell><asp:TextBox ID="txt_DocNo" runat="server" /><asp:CustomValidator ID="cv_DocNo" runat="server" TextBoxID="txt_DocNo" OnServerValidate="cv_IsLetterOrDigit_ServerValidate" ErrorMessage="Doc No: letters and digits only." Text="*" ForeColor="Red" Display="Dynamic" /></asp:TableCell><asp:TableCell>Doc No</asp:TableCell></asp:TableRow>
      <asp:TableRow FieldValue="33015"><asp:TableCell><asp:TextBox ID="txt_PsuedoSSN" runat="server" /><asp:CustomValidator ID="cv_PsuedoSSN" runat="server" TextBoxID="txt_PsuedoSSN" OnServerValidate="cv_IsDigit9_ServerValidate" ErrorMessage="Psuedo SSN: nine digits." Text="*" ForeColor="Red" Display="Dynamic" /></asp:TableCell><asp:TableCell>Psuedo SSN</asp:TableCell></asp:TableRow>
              </asp:Table></asp:TableCell>
          </asp:TableRow>
        </asp:Table>
        <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
        <asp:Button ID="btn_Update" runat="server" Text="Update" OnClick="btn_Update_Click" Enabled="false" />
        <asp:Button ID="btn_Reset" runat="server" Text="Reset" OnClick="btn_Reset_Click" CausesValidation="false" />
        <telririx:PhoenixGridView ID="dgv_Checklist" runat="server" DataSourceID="sql_Checklist" AutoGenerateColumns="false" ShowFooter="true"
            DataKeyNames="UniquePlanSelectionNo,ChecklistNo,ProductTypeNo,BusinessTypeNo,FundingTypeNo,PlanType,PlanName,Existing,Schedule,Oploc,GEC,DocNo,PsuedoSSN,CountSelected,IsReOpened,Locked"
            OnDataBound="dgv_Checklist_DataBound" OnRowCommand="dgv_Checklist_RowCommand" EmptyDataText="No checklists yet">
          <Columns>
            <asp:BoundField DataField="Schedule" HeaderText="Schedule" />
            <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Select" runat="server" Text="Select" CommandName="Select" CommandArgument="<%# Container.DataItemIndex %>" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="PlanType" HeaderText="Checklist" />
            <asp:BoundField DataField="PlanName" HeaderText="Plans" />
            <asp:TemplateField HeaderText="Sections"><ItemTemplate><asp:Button ID="btn_CheckList" runat="server" Text='<%# Eval("CountSelected") %>' CommandName="CheckList" CommandArgument="<%# Container.DataItemIndex %>" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Copy" runat="server" Text="Copy" CommandName="Copy" CommandArgument="<%# Container.DataItemIndex %>" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Delete" runat="server" Text="Remove" CommandName="Delete" CommandArgument="<%# Container.DataItemIndex %>" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
          </Columns>
        </telririx:PhoenixGridView>
      </asp:Panel>
      <asp:Button ID="btn_MoveToQA" runat="server" Text="Move to QA" OnClick="btn_MoveToQA_Click" Enabled="false" CausesValidation="false" />
    </asp:Panel>
  </asp:View>
  <asp:View ID="vw_DataEntryPend" runat="server">
    <uc:IntakeFormRecordAll ID="uc_IntakeFormRecord_All2" runat="server" />
    <uc:CaseHeader ID="uc_CaseHeader2" runat="server" Visible="false" />
    <uc:Checklist ID="uc_Checklist" runat="server" Visible="false" />
  </asp:View>
  <asp:View ID="vw_PrimaryHold" runat="server">
    <asp:GridView ID="dgv_PrimaryHold" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateColumns="false" DataKeyNames="StageNo,UniqueInstanceNo,SampleNo,HoldStatus"
        OnRowCommand="dgv_PrimaryHold_RowCommand" OnDataBound="dgv_PrimaryHold_DataBound" EmptyDataText="No cases on hold">
      <Columns>
        <asp:TemplateField><ItemTemplate><asp:Button ID="btn_UnPend" runat="server" Text="Pend Reasons" CommandName="UnPend" CommandArgument="<%# Container.DataItemIndex %>" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
        <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account" />
        <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
      </Columns>
    </asp:GridView>
  </asp:View>
  <asp:View ID="vw_Inventory" runat="server">
    <uc:SampleDropDown ID="uc_SampleDropDownInventory" runat="server" />
    <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged">
      <asp:ListItem Value="0" Text="Mine" Selected="True" /><asp:ListItem Value="1" Text="Team" />
    </asp:RadioButtonList>
    <asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" />
    <asp:DropDownList ID="ddl_Auditor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Auditor_SelectedIndexChanged" />
    <uc:Inventory ID="uc_Inventory" runat="server" />
  </asp:View>
  <asp:View ID="vw_IntakeEdit" runat="server"><uc:IntakeFormEdit ID="uc_IntakeformEdit" runat="server" /></asp:View>
  <asp:View ID="vw_ChecklistView" runat="server"><uc:ChecklistShowAll ID="uc_ChecklistView" runat="server" /></asp:View>
  <asp:View ID="vw_ReviewPage" runat="server">
    <uc:CaseHeader ID="uc_CaseHeader1" runat="server" />
    <uc:ReviewPage ID="uc_ReviewPage" runat="server" />
  </asp:View>
</asp:MultiView>
<asp:LinkButton ID="lb_iFramePage" runat="server" />
<asp:Panel ID="pnl_iFramePage" runat="server" Visible="false"><asp:HtmlIframe ID="ifm_Child" runat="server" width="900" height="500" /></asp:Panel>
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
<asp:Panel ID="pnl_PendReason" runat="server" Visible="false"><asp:HtmlIframe ID="ifm_PendReason" runat="server" width="600" height="400" /></asp:Panel>
<asp:ModalPopupExtender ID="mpe_PendReason" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_PendReason" />
<asp:Panel ID="pnl_Notes" runat="server" Visible="false"><asp:HtmlIframe ID="ifm_Notes" runat="server" width="600" height="400" /></asp:Panel>
<asp:ModalPopupExtender ID="mpe_Notes" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_Notes" />
<div style="display:none">
  <asp:Button ID="btn_ClosePopUp" runat="server" OnClick="btn_ClosePopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_SavePopUp" runat="server" OnClick="btn_SavePopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_CloseFeedBackPopUp" runat="server" OnClick="btn_CloseFeedBackPopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_ClosePendPopUp" runat="server" OnClick="btn_ClosePendPopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_SavePendReasonPopUp" runat="server" OnClick="btn_SavePendReasonPopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_RefreshChecklist" runat="server" OnClick="btn_RefreshChecklist_Click" CausesValidation="false" />
  <asp:Button ID="btn_RefreshQRReview" runat="server" OnClick="btn_RefreshQRReview_Click" CausesValidation="false" />
  <asp:Button ID="btn_ClosePlanNamePopUp" runat="server" OnClick="btn_ClosePlanNamePopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_DeleteAndClosePopUp" runat="server" OnClick="btn_DeleteAndClosePopUp_Click" CausesValidation="false" />
  <asp:Button ID="btn_ClosePopUpFromParent" runat="server" OnClick="btn_ClosePopUpFromParent_Click" CausesValidation="false" />
  <asp:Button ID="btn_Return" runat="server" OnClick="btn_Return_Click" CausesValidation="false" />
  <asp:Button ID="btn_Checklist" runat="server" OnClick="btn_Checklist_Click" CausesValidation="false" />
</div>
<telririx:PhoenixSqlDataSource ID="sql_Checklist" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_PlanSelection"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Get_PlanSelection"
    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].p11_Get_PlanSelection">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" />
    <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
  </SelectParameters>
  <UpdateParameters>
    <asp:Parameter Name="Option" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
    <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
    <asp:Parameter Name="PlanType" /><asp:Parameter Name="ChecklistNo" /><asp:Parameter Name="PlanNameList" /><asp:Parameter Name="Existing" />
    <asp:Parameter Name="UniquePlanSelectionNo" /><asp:Parameter Name="DocumentTypeNo" /><asp:Parameter Name="ProductTypeNo" />
    <asp:Parameter Name="BusinessTypeNo" /><asp:Parameter Name="FundingTypeNo" /><asp:Parameter Name="Schedule" /><asp:Parameter Name="Oploc" />
    <asp:Parameter Name="GEC" /><asp:Parameter Name="DocNo" /><asp:Parameter Name="PsuedoSSN" /><asp:Parameter Name="WorkTypeNo" />
  </UpdateParameters>
  <DeleteParameters>
    <asp:Parameter Name="Option" DefaultValue="Delete" /><asp:Parameter Name="UniquePlanSelectionNo" />
  </DeleteParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryIntake">
  <SelectParameters>
    <asp:ControlParameter Name="RoleType" ControlID="hf_RoleType" PropertyName="Value" />
    <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
    <asp:Parameter Name="InventoryNo" DefaultValue="2" />
    <asp:Parameter Name="DateReleased" DefaultValue="1/1/2018" />
  </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_AccountReady" runat="server" Value="False" />
<asp:HiddenField ID="hf_AllowDelete" runat="server" Value="True" />
<asp:HiddenField ID="hf_CheckListNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_HoldStatus" runat="server" />
<asp:HiddenField ID="hf_InventoryNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_PlanReady" runat="server" Value="False" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="QR" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoIntake" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SelectedIndex" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowBuddy" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniquePlanSelectionNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ViewNo" runat="server" Value="0" />
</asp:Content>
