<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_IntakeFormEdit" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
<h3>Intake Form</h3>
<standin:DetailsView ID="ddv_IntakeForm" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo,PlatformList,ProductList"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging" OnItemUpdating="ddv_IntakeForm_ItemUpdating">
    <Fields>
        <asp:TemplateField HeaderText="Sample">
            <ItemTemplate><asp:Label ID="lbl_SampleTitle" runat="server" Text='<%# Eval("SampleTitle") %>' /></ItemTemplate>
            <EditItemTemplate><asp:Label ID="lbl_SampleTitle" runat="server" Text='<%# Eval("SampleTitle") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Sample Group">
            <ItemTemplate><asp:Label ID="lbl_SampleGroupTitle" runat="server" Text='<%# Eval("SampleGroupTitle") %>' /></ItemTemplate>
            <EditItemTemplate><asp:Label ID="lbl_SampleGroupTitle" runat="server" Text='<%# Eval("SampleGroupTitle") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Function Type">
            <ItemTemplate><asp:Label ID="lbl_FunctionType" runat="server" Text='<%# Eval("FunctionTypeTitle") %>' /></ItemTemplate>
            <EditItemTemplate><asp:Label ID="lbl_FunctionType" runat="server" Text='<%# Eval("FunctionTypeTitle") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Transaction No">
            <ItemTemplate><asp:Label ID="lbl_TransactionNo" runat="server" Text='<%# Eval("TransactionNo") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_TransactionNo" runat="server" Text='<%# Bind("TransactionNo") %>' /><asp:RequiredFieldValidator ID="rfv_TransactionNo" runat="server" ControlToValidate="txt_TransactionNo" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Account No">
            <ItemTemplate><asp:Label ID="lbl_AccountNo" runat="server" Text='<%# Eval("AccountNo") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_AccountNo" runat="server" Text='<%# Bind("AccountNo") %>' /><asp:CustomValidator ID="cv_AccountNo" runat="server" OnServerValidate="cv_AccountNo_ServerValidate" ErrorMessage="Account No is required" Text="Account No is required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Effective Date">
            <ItemTemplate><asp:Label ID="lbl_EffectiveDate" runat="server" Text='<%# Eval("EffectiveDate") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_EffectiveDate" runat="server" Text='<%# Bind("EffectiveDate") %>' /><asp:RequiredFieldValidator ID="rfv_EffectiveDate" runat="server" ControlToValidate="txt_EffectiveDate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Client Commit Date">
            <ItemTemplate><asp:Label ID="lbl_ClientCommitDate" runat="server" Text='<%# Eval("ClientCommitDate") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ClientCommitDate" runat="server" Text='<%# Bind("ClientCommitDate") %>' /><asp:RequiredFieldValidator ID="rfv_ClientCommitDate" runat="server" ControlToValidate="txt_ClientCommitDate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Document Type">
            <ItemTemplate><asp:Label ID="lbl_DocumentType" runat="server" Text='<%# Eval("DocumentTypeTitle") %>' /></ItemTemplate>
            <EditItemTemplate><asp:RadioButtonList ID="rbt_DocumentType" runat="server" DataSourceID="sql_DocumentType" DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" RepeatDirection="Horizontal" SelectedValue='<%# Bind("DocumentTypeNo") %>'><asp:ListItem Value="0" Text="None" /></asp:RadioButtonList></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Document Type NFC">
            <ItemTemplate><asp:Label ID="lbl_DocumentTypeNFC" runat="server" Text='<%# Eval("DocumentTypeNFC") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_DocumentTypeNFC" runat="server" Text='<%# Bind("DocumentTypeNFC") %>' AutoPostBack="true" OnTextChanged="txt_DocumentTypeNFC_TextChanged" /><asp:RequiredFieldValidator ID="rfv_DocumentTypeNFC" runat="server" ControlToValidate="txt_DocumentTypeNFC" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Business Type">
            <ItemTemplate><asp:Label ID="lbl_BusinessType" runat="server" Text='<%# Eval("BusinessTypeTitle") %>' /></ItemTemplate>
            <EditItemTemplate><asp:RadioButtonList ID="rbt_BusinessType" runat="server" DataSourceID="sql_BusinessType" DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" RepeatDirection="Horizontal" SelectedValue='<%# Bind("BusinessTypeNo") %>'><asp:ListItem Value="0" Text="None" /></asp:RadioButtonList></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Work Type">
            <ItemTemplate><asp:Label ID="lbl_WorkType" runat="server" Text='<%# Eval("WorkTypeTitle") %>' /></ItemTemplate>
            <EditItemTemplate><asp:RadioButtonList ID="rbt_WorkType" runat="server" DataSourceID="sql_WorkType" DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" RepeatDirection="Horizontal" SelectedValue='<%# Bind("WorkTypeNo") %>' AutoPostBack="true" OnSelectedIndexChanged="rbt_WorkType_SelectedIndexChanged"><asp:ListItem Value="0" Text="None" /></asp:RadioButtonList></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Product">
            <ItemTemplate><asp:Label ID="lbl_ProductList" runat="server" Text='<%# Eval("ProductList") %>' /></ItemTemplate>
            <EditItemTemplate><asp:CheckBoxList ID="cbx_Product" runat="server" DataSourceID="sql_Product" DataTextField="LookupTitle" DataValueField="LookUpNo" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="cbx_Product_SelectedIndexChanged" /><asp:CustomValidator ID="cv_Product" runat="server" OnServerValidate="cv_Product_ServerValidate" ErrorMessage="Select a product" Text="Select a product" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Platform">
            <ItemTemplate><asp:Label ID="lbl_PlatformList" runat="server" Text='<%# Eval("PlatformList") %>' /></ItemTemplate>
            <EditItemTemplate><asp:CheckBoxList ID="cbx_Platform" runat="server" DataSourceID="sql_Platform" DataTextField="LookupTitle" DataValueField="LookUpNo" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="cbx_Platform_SelectedIndexChanged" /><asp:CustomValidator ID="cv_Platform" runat="server" OnServerValidate="cv_Platform_ServerValidate" ErrorMessage="Select a platform" Text="Select a platform" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Count">
            <ItemTemplate><asp:Label ID="lbl_CountList" runat="server" Text='<%# Eval("Plan1Type") + " " + Eval("Plan1") + " " + Eval("Plan2Type") + " " + Eval("Plan2") + " " + Eval("Plan3Type") + " " + Eval("Plan3") + " " + Eval("Plan4Type") + " " + Eval("Plan4") %>' /></ItemTemplate>
            <EditItemTemplate><asp:Label ID="lbl_Count1" runat="server" /><asp:TextBox ID="txt_Plan1" runat="server" Text='<%# Bind("Plan1") %>' Width="40px" /><asp:Label ID="lbl_Count2" runat="server" /><asp:TextBox ID="txt_Plan2" runat="server" Text='<%# Bind("Plan2") %>' Width="40px" /><asp:Label ID="lbl_Count3" runat="server" /><asp:TextBox ID="txt_Plan3" runat="server" Text='<%# Bind("Plan3") %>' Width="40px" /><asp:Label ID="lbl_Count4" runat="server" /><asp:TextBox ID="txt_Plan4" runat="server" Text='<%# Bind("Plan4") %>' Width="40px" /><asp:CustomValidator ID="cv_Count" runat="server" OnServerValidate="cv_Count_ServerValidate" ErrorMessage="Enter each count" Text="Enter each count" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="SOC Information">
            <ItemTemplate><asp:Label ID="lbl_Soc" runat="server" Text='<%# Eval("LiveSoc") + " / " + Eval("TestSoc") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_LiveSoc" runat="server" Text='<%# Bind("LiveSoc") %>' /><asp:TextBox ID="txt_TestSoc" runat="server" Text='<%# Bind("TestSoc") %>' /><asp:CustomValidator ID="cv_SocInformation" runat="server" OnServerValidate="cv_SocInformation_ServerValidate" ErrorMessage="Enter live and test SOC" Text="Enter live and test SOC" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Class Count">
            <ItemTemplate><asp:Label ID="lbl_ClassCount" runat="server" Text='<%# Eval("ClassCount") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ClassCount" runat="server" Text='<%# Bind("ClassCount") %>' /><asp:CustomValidator ID="cv_ClassCount" runat="server" OnServerValidate="cv_ClassCount_ServerValidate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Inspection Data">
            <ItemTemplate><asp:Label ID="lbl_InspectionData" runat="server" Text='<%# Eval("InspectionData") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_InspectionData" runat="server" Text='<%# Bind("InspectionData") %>' /><asp:CustomValidator ID="cv_InspectionData" runat="server" OnServerValidate="cv_InspectionData_ServerValidate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Ticket Number">
            <ItemTemplate><asp:Label ID="lbl_TicketNumber" runat="server" Text='<%# Eval("TicketNumber") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_TicketNumber" runat="server" Text='<%# Bind("TicketNumber") %>' /><asp:CustomValidator ID="cv_TicketNumber" runat="server" OnServerValidate="cv_TicketNumber_ServerValidate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Original Audit ID">
            <ItemTemplate><asp:Label ID="lbl_OriginalAuditID" runat="server" Text='<%# Eval("OriginalAuditID") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_OriginalAuditID" runat="server" Text='<%# Bind("OriginalAuditID") %>' /><asp:CustomValidator ID="cv_OriginalAuditID" runat="server" OnServerValidate="cv_OriginalAuditID_ServerValidate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="SR Number">
            <ItemTemplate><asp:Label ID="lbl_SRNumber" runat="server" Text='<%# Eval("SRNumber") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_SRNumber" runat="server" Text='<%# Bind("SRNumber") %>' /><asp:CustomValidator ID="cv_SRNumber" runat="server" OnServerValidate="cv_SRNumber_ServerValidate" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Statement No">
            <ItemTemplate><asp:Label ID="lbl_StatementNo" runat="server" Text='<%# Eval("StatementNo") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_StatementNo" runat="server" Text='<%# Bind("StatementNo") %>' /><asp:CustomValidator ID="cv_StatementNo" runat="server" OnServerValidate="cv_StatementNo_ServerValidate" ErrorMessage="Letters and digits only" Text="Letters and digits only" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Invoice No">
            <ItemTemplate><asp:Label ID="lbl_InvoiceNo" runat="server" Text='<%# Eval("InvoiceNo") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_InvoiceNo" runat="server" Text='<%# Bind("InvoiceNo") %>' /><asp:CustomValidator ID="cv_InvoiceNo" runat="server" OnServerValidate="cv_InvoiceNo_ServerValidate" ErrorMessage="Digits only" Text="Digits only" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Invoice Date">
            <ItemTemplate><asp:Label ID="lbl_InvoiceDate" runat="server" Text='<%# Eval("InvoiceDate") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_InvoiceDate" runat="server" Text='<%# Bind("InvoiceDate") %>' /><asp:CustomValidator ID="cv_InvoiceDate" runat="server" OnServerValidate="ValidateDate" ControlToValidate="txt_InvoiceDate" ValidateEmptyText="true" ErrorMessage="MM/dd/yyyy" Text="MM/dd/yyyy" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Deferred Account">
            <ItemTemplate><asp:Label ID="lbl_DeferredAccount" runat="server" Text='<%# Eval("DeferredAccount") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_DeferredAccount" runat="server" Text='<%# Bind("DeferredAccount") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Plans Built">
            <ItemTemplate><asp:Label ID="lbl_PlansBuilt" runat="server" Text='<%# Eval("PlansBuilt") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_PlansBuilt" runat="server" Text='<%# Bind("PlansBuilt") %>' AutoPostBack="true" OnTextChanged="txt_TotalPlanCount_TextChanged" /><asp:RequiredFieldValidator ID="rfv_PlansBuilt" runat="server" ControlToValidate="txt_PlansBuilt" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Plans Renewed">
            <ItemTemplate><asp:Label ID="lbl_PlansRenewed" runat="server" Text='<%# Eval("PlansRenewed") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_PlansRenewed" runat="server" Text='<%# Bind("PlansRenewed") %>' AutoPostBack="true" OnTextChanged="txt_TotalPlanCount_TextChanged" /><asp:RequiredFieldValidator ID="rfv_PlansRenewed" runat="server" ControlToValidate="txt_PlansRenewed" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Plans Copied">
            <ItemTemplate><asp:Label ID="lbl_PlansCopied" runat="server" Text='<%# Eval("PlansCopied") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_PlansCopied" runat="server" Text='<%# Bind("PlansCopied") %>' AutoPostBack="true" OnTextChanged="txt_TotalPlanCount_TextChanged" /><asp:RequiredFieldValidator ID="rfv_PlansCopied" runat="server" ControlToValidate="txt_PlansCopied" ErrorMessage="Required" Text="Required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Template Completed Date">
            <ItemTemplate><asp:Label ID="lbl_TemplateCompletedDate" runat="server" Text='<%# Eval("TemplateCompletedDate") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_TemplateCompletedDate" runat="server" Text='<%# Bind("TemplateCompletedDate") %>' /><asp:CustomValidator ID="cv_TemplateCompletedDate" runat="server" OnServerValidate="ValidateDate" ControlToValidate="txt_TemplateCompletedDate" ValidateEmptyText="true" ErrorMessage="MM/dd/yyyy" Text="MM/dd/yyyy" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Recon Date">
            <ItemTemplate><asp:Label ID="lbl_ReconDate" runat="server" Text='<%# Eval("ReconDate") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ReconDate" runat="server" Text='<%# Bind("ReconDate") %>' /><asp:CustomValidator ID="cv_ReconDate" runat="server" OnServerValidate="ValidateDate" ControlToValidate="txt_ReconDate" ValidateEmptyText="true" ErrorMessage="MM/dd/yyyy" Text="MM/dd/yyyy" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Termination Hold Time">
            <ItemTemplate><asp:Label ID="lbl_TerminationHoldTime" runat="server" Text='<%# Eval("TerminationHoldTime") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_TerminationHoldTime" runat="server" Text='<%# Bind("TerminationHoldTime") %>' /><asp:CustomValidator ID="cv_TerminationHoldTime" runat="server" OnServerValidate="cv_TerminationHoldTime_ServerValidate" ErrorMessage="Digits required" Text="Digits required" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Bank Enrollment">
            <ItemTemplate><asp:Label ID="lbl_BankEnrollment" runat="server" Text='<%# Eval("BankEnrollment") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_BankEnrollment" runat="server" Text='<%# Bind("BankEnrollment") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Additional Comments">
            <ItemTemplate><asp:Label ID="lbl_AdditionalComments" runat="server" Text='<%# Eval("AdditionalComments") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_AdditionalComments" runat="server" Text='<%# Bind("AdditionalComments") %>' TextMode="MultiLine" /><asp:CustomValidator ID="cv_AdditionalComments" runat="server" OnServerValidate="cv_AdditionalComments_ServerValidate" ErrorMessage="At most 1000 characters" Text="At most 1000 characters" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="">
            <ItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Delete" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" OnClientClick="return confirm('Delete this case?');" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></ItemTemplate>
            <EditItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Delete" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" OnClientClick="return confirm('Delete this case?');" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</standin:DetailsView>
<h3>Account</h3>
<asp:DetailsView ID="ddv_Account" runat="server" DataSourceID="sql_Account" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging">
    <Fields>
        <asp:TemplateField HeaderText="Account No">
            <ItemTemplate><asp:Label ID="lbl_AccountNo" runat="server" Text='<%# Eval("AccountNo") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_AcctAccountNo" runat="server" Text='<%# Bind("AccountNo") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Account Name">
            <ItemTemplate><asp:Label ID="lbl_AccountName" runat="server" Text='<%# Eval("AccountName") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_AccountName" runat="server" Text='<%# Bind("AccountName") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Client ID">
            <ItemTemplate><asp:Label ID="lbl_ClientID" runat="server" Text='<%# Eval("ClientID") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ClientID" runat="server" Text='<%# Bind("ClientID") %>' /><asp:CustomValidator ID="cv_ClientID" runat="server" OnServerValidate="cv_ClientID_ServerValidate" ErrorMessage="Digits only" Text="Digits only" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="">
            <ItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></ItemTemplate>
            <EditItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<h3>Contact</h3>
<asp:DetailsView ID="ddv_Contact" runat="server" DataSourceID="sql_Contact" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging">
    <Fields>
        <asp:TemplateField HeaderText="Contact Name">
            <ItemTemplate><asp:Label ID="lbl_ContactName" runat="server" Text='<%# Eval("ContactName") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ContactName" runat="server" Text='<%# Bind("ContactName") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Contact Phone">
            <ItemTemplate><asp:Label ID="lbl_ContactPhone" runat="server" Text='<%# Eval("ContactPhone") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ContactPhone" runat="server" Text='<%# Bind("ContactPhone") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Contact Email">
            <ItemTemplate><asp:Label ID="lbl_ContactEmail" runat="server" Text='<%# Eval("ContactEmail") %>' /></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ContactEmail" runat="server" Text='<%# Bind("ContactEmail") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="">
            <ItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></ItemTemplate>
            <EditItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<h3>Indicators</h3>
<asp:DetailsView ID="ddv_Indicator" runat="server" DataSourceID="sql_Indicator" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging">
    <Fields>
        <asp:TemplateField HeaderText="In Scope">
            <ItemTemplate><asp:CheckBox ID="cbx_InScope" runat="server" Enabled="false" Checked='<%# Eval("InScope") %>' /></ItemTemplate>
            <EditItemTemplate><asp:CheckBox ID="cbx_InScope" runat="server" Checked='<%# Bind("InScope") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Audit Flag 1">
            <ItemTemplate><asp:CheckBox ID="cbx_AuditFlag1" runat="server" Enabled="false" Checked='<%# Eval("AuditFlag1") %>' /></ItemTemplate>
            <EditItemTemplate><asp:CheckBox ID="cbx_AuditFlag1" runat="server" Checked='<%# Bind("AuditFlag1") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Audit Flag 2">
            <ItemTemplate><asp:CheckBox ID="cbx_AuditFlag2" runat="server" Enabled="false" Checked='<%# Eval("AuditFlag2") %>' /></ItemTemplate>
            <EditItemTemplate><asp:CheckBox ID="cbx_AuditFlag2" runat="server" Checked='<%# Bind("AuditFlag2") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="">
            <ItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></ItemTemplate>
            <EditItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" /><asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_IntakeForm"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_IntakeForm"
    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].p11_Update_IntakeForm" CancelSelectOnNullParameter="false" OnUpdated="sql_IntakeForm_Updated" OnDeleted="sql_IntakeForm_Deleted">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="IntakeForm" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="DetailView" DefaultValue="IntakeForm" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /><asp:Parameter Name="PlatformList2" /><asp:Parameter Name="ProductList2" /><asp:Parameter Name="Plan1Type" /><asp:Parameter Name="Plan2Type" /><asp:Parameter Name="Plan3Type" /><asp:Parameter Name="Plan4Type" /></UpdateParameters>
    <DeleteParameters><asp:Parameter Name="DetailView" DefaultValue="Delete" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></DeleteParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Account" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_IntakeForm"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_IntakeForm"
    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].p11_Update_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="Account" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="DetailView" DefaultValue="Account" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    <DeleteParameters><asp:Parameter Name="DetailView" DefaultValue="Delete" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></DeleteParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Contact" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_IntakeForm"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_IntakeForm"
    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].p11_Update_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="Contact" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="DetailView" DefaultValue="Contact" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    <DeleteParameters><asp:Parameter Name="DetailView" DefaultValue="Delete" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></DeleteParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Indicator" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_IntakeForm"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_IntakeForm"
    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].p11_Update_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="Indicator" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="DetailView" DefaultValue="Indicator" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    <DeleteParameters><asp:Parameter Name="DetailView" DefaultValue="Delete" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></DeleteParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_DocumentType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_DynamicIntakeOptions" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Category" DefaultValue="Document Type" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_BusinessType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_DynamicIntakeOptions" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Category" DefaultValue="Business Type" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_WorkType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_DynamicIntakeOptions" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Category" DefaultValue="Work Type" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Product" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_DynamicIntakeOptions" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Category" DefaultValue="Product" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Platform" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_DynamicIntakeOptions" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Category" DefaultValue="Platform" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /></SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_Released" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_LocationNo" runat="server" />
<asp:HiddenField ID="hf_BusinessTypeNo" runat="server" />
<asp:HiddenField ID="hf_IsProductCount" runat="server" />
<asp:HiddenField ID="hf_MinimumValue" runat="server" Value="0" />
