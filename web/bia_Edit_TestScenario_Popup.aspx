<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="bia_Edit_TestScenario_Popup" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hf_SamUserNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueAuditTestScenarioNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueTestScenarioNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
    <asp:HiddenField ID="hf_BOTeam" runat="server" />
    <asp:HiddenField ID="hf_UniqueErrorNo" runat="server" />
    <asp:HiddenField ID="hf_SampleSelection" runat="server" />
    <asp:HiddenField ID="hf_Status" runat="server" />
    <asp:HiddenField ID="hf_CurItemType" runat="server" />
    <asp:HiddenField ID="hf_PrevItemType" runat="server" />
    <asp:HiddenField ID="hf_Mode" runat="server" />
    <asp:HiddenField ID="hf_BONo" runat="server" />
    <asp:Button ID="btn_ClosePanel" runat="server" Text="Close" CausesValidation="false" OnClick="btn_ClosePanel_Click" />
    <asp:MultiView ID="mv_EditTestScenario" runat="server" ActiveViewIndex="0">
        <asp:View ID="mvv_ExstingIntentClarification" runat="server">
            <h3><asp:Label ID="lbl_TestScenarioDetails" runat="server" Text="Test Scenario" /></h3>
            <asp:Label ID="lbl_ScenarioNumberLabel" runat="server" Text="Scenario:" /> <asp:Label ID="lbl_ScenarioNumber" runat="server" />
            <asp:Label ID="lbl_ScenarioSampleSelectionLabel" runat="server" Text="Sample Selection:" /> <asp:Label ID="lbl_ScenarioSampleSelection" runat="server" />
            <asp:Button ID="btn_EditTestScenario" runat="server" Text="Edit Codes" CausesValidation="false" OnClick="btn_EditTestScenario_Click" />
            <asp:Panel ID="pnl_ReviewStatus" runat="server">
                <asp:Label ID="lbl_TestScenarioReviewStatus" runat="server" Text="Review Status" />
                <asp:RadioButtonList ID="rbt_SetStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1">Not Reviewed</asp:ListItem><asp:ListItem Value="2">Complete</asp:ListItem><asp:ListItem Value="5">Remove</asp:ListItem>
                </asp:RadioButtonList>
                <asp:Button ID="btn_SaveStatus" runat="server" Text="Save Status" CausesValidation="false" OnClick="btn_SaveStatus_Click" />
            </asp:Panel>
            <asp:Panel ID="pnl_ICE" runat="server">
                <asp:Label ID="lbl_AddNewIntentClarificationError" runat="server" Text="Intent / Clarification / Error items" />
                <asp:Button ID="btn_AddNewIntentClarificationError" runat="server" Text="Add Item" CausesValidation="false" OnClick="btn_AddNewIntentClarificationError_Click" />
                <asp:GridView ID="dgv_ExistingIntentClarificationError" runat="server" DataSourceID="sql_ExistingIntentClarificationError" DataKeyNames="UniqueErrorNo" AutoGenerateColumns="false"
                    OnRowCommand="dgv_ExistingIntentClarificationError_RowCommand" EmptyDataText="No items.">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="EditItem" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                                <asp:Button ID="btn_Remove" runat="server" Text="Remove" CommandName="RemoveItem" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                                <asp:Button ID="btn_View" runat="server" Text="View" CommandName="ViewItem" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="ItemType" HeaderText="Type" />
                        <asp:BoundField DataField="Description" HeaderText="Description" />
                        <asp:BoundField DataField="SampleSelection" HeaderText="Sample" />
                        <asp:BoundField DataField="BenefitOptions" HeaderText="Benefit Options" />
                        <asp:BoundField DataField="CPTModificationList" HeaderText="CPT" />
                        <asp:BoundField DataField="DiagCodeModificationList" HeaderText="Diagnosis" />
                        <asp:BoundField DataField="BO" HeaderText="BO" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </asp:View>
        <asp:View ID="mvv_AddIntentClarificationError" runat="server">
            <h3><asp:Label ID="lbl_AddIntentClarificationError" runat="server" Text="Intent / Clarification / Error" /></h3>
            <standin:DetailsView ID="ddv_AddIntentClarificationError" runat="server" DataSourceID="sql_AddIntentClarificationError" AutoGenerateRows="false"
                DataKeyNames="UniqueErrorNo,BenefitOptions,BenefitLevels,CPTModificationList,DiagCodeModificationList"
                OnDataBound="ddv_AddIntentClarificationError_DataBound" OnItemCommand="ddv_AddIntentClarificationError_ItemCommand"
                OnItemUpdated="ddv_AddIntentClarificationError_ItemUpdated" OnItemInserted="ddv_AddIntentClarificationError_ItemInserted" OnModeChanged="ddv_AddIntentClarificationError_ModeChanged">
                <Fields>
                    <asp:TemplateField>
                        <ItemTemplate>
                            Type <asp:RadioButtonList ID="rbt_ItemType" runat="server" DataSourceID="sql_ItemType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("ItemTypeNo") %>' />
                            <asp:CustomValidator ID="cv_ItemType" runat="server" Text="*" OnServerValidate="cv_ItemType_ServerValidate" /><br />
                            Description <asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" Text='<%# Bind("Description") %>' />
                            <asp:CustomValidator ID="cv_Description" runat="server" Text="* 1-1000 characters" OnServerValidate="cv_Description_ServerValidate" /><br />
                            Sample <asp:RadioButtonList ID="rbt_SampleSelection" runat="server" DataSourceID="sql_SampleSelection" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("SampleSelectionNo") %>' AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rbt_SampleSelection_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cv_SampleSelection" runat="server" Text="*" OnServerValidate="cv_SampleSelection_ServerValidate" /><br />
                            Benefit Options <asp:CheckBoxList ID="cbl_BenefitOptions" runat="server" DataSourceID="sql_cbl_BenefitOptions" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                            <asp:CustomValidator ID="cv_BenefitOptions" runat="server" Text="*" OnServerValidate="cv_BenefitOptions_ServerValidate" /><br />
                            Benefit Levels <asp:CheckBoxList ID="cbl_BenefitLevels" runat="server" DataSourceID="sql_cbl_BenefitLevels" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                            <asp:CustomValidator ID="cv_BenefitLevels" runat="server" Text="*" OnServerValidate="cv_BenefitLevels_ServerValidate" /><br />
                            Associated CPT Codes <asp:CheckBoxList ID="cbl_AssociatedCPTCodes" runat="server" DataSourceID="sql_cbl_AssociatedCPTCodes" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" OnDataBound="cbl_AssociatedCPTCodes_DataBound" />
                            Associated Diagnosis Codes <asp:CheckBoxList ID="cbl_AssociatedDiagnosisCodes" runat="server" DataSourceID="sql_cbl_AssociatedDiagnosisCodes" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" OnDataBound="cbl_AssociatedDiagnosisCodes_DataBound" />
                            <asp:CustomValidator ID="cv_AssociatedCodes" runat="server" OnServerValidate="cv_AssociatedCodes_ServerValidate" />
                            <asp:Label ID="lbl_ErrorMessage" runat="server" Text="* An error needs an associated code" Visible="false" /><br />
                            BO Team <asp:DropDownList ID="ddl_BOTeam" runat="server" DataSourceID="sql_BOTeam" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("BOTeamNo") %>' AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" />
                            BO <asp:DropDownList ID="ddl_BOTeamMember" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddl_BOTeamMember_SelectedIndexChanged" />
                            <asp:TextBox ID="txt_BONo" runat="server" Text='<%# Bind("BONo") %>' style="display:none" /><br />
                            Resolved With Client <asp:RadioButtonList ID="rbt_IsResolved" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("IsResolved") %>'>
                                <asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem>
                            </asp:RadioButtonList><br />
                            <asp:Button ID="btn_SaveItem" runat="server" Text="Save" CommandName="UpdateICE" Visible="false" />
                            <asp:Button ID="btn_CancelItem" runat="server" Text="Back" CommandName="Cancel" CausesValidation="false" />
                        </ItemTemplate>
                        <InsertItemTemplate>
                            Type <asp:RadioButtonList ID="rbt_ItemType" runat="server" DataSourceID="sql_ItemType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("ItemTypeNo") %>' />
                            <asp:CustomValidator ID="cv_ItemType" runat="server" Text="*" OnServerValidate="cv_ItemType_ServerValidate" /><br />
                            Description <asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" Text='<%# Bind("Description") %>' />
                            <asp:CustomValidator ID="cv_Description" runat="server" Text="* 1-1000 characters" OnServerValidate="cv_Description_ServerValidate" /><br />
                            Sample <asp:RadioButtonList ID="rbt_SampleSelection" runat="server" DataSourceID="sql_SampleSelection" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("SampleSelectionNo") %>' AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rbt_SampleSelection_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cv_SampleSelection" runat="server" Text="*" OnServerValidate="cv_SampleSelection_ServerValidate" /><br />
                            Benefit Options <asp:CheckBoxList ID="cbl_BenefitOptions" runat="server" DataSourceID="sql_cbl_BenefitOptions" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                            <asp:CustomValidator ID="cv_BenefitOptions" runat="server" Text="*" OnServerValidate="cv_BenefitOptions_ServerValidate" /><br />
                            Benefit Levels <asp:CheckBoxList ID="cbl_BenefitLevels" runat="server" DataSourceID="sql_cbl_BenefitLevels" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                            <asp:CustomValidator ID="cv_BenefitLevels" runat="server" Text="*" OnServerValidate="cv_BenefitLevels_ServerValidate" /><br />
                            Associated CPT Codes <asp:CheckBoxList ID="cbl_AssociatedCPTCodes" runat="server" DataSourceID="sql_cbl_AssociatedCPTCodes" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" OnDataBound="cbl_AssociatedCPTCodes_DataBound" />
                            Associated Diagnosis Codes <asp:CheckBoxList ID="cbl_AssociatedDiagnosisCodes" runat="server" DataSourceID="sql_cbl_AssociatedDiagnosisCodes" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" OnDataBound="cbl_AssociatedDiagnosisCodes_DataBound" />
                            <asp:CustomValidator ID="cv_AssociatedCodes" runat="server" OnServerValidate="cv_AssociatedCodes_ServerValidate" />
                            <asp:Label ID="lbl_ErrorMessage" runat="server" Text="* An error needs an associated code" Visible="false" /><br />
                            BO Team <asp:DropDownList ID="ddl_BOTeam" runat="server" DataSourceID="sql_BOTeam" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("BOTeamNo") %>' AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" />
                            BO <asp:DropDownList ID="ddl_BOTeamMember" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddl_BOTeamMember_SelectedIndexChanged" />
                            <asp:TextBox ID="txt_BONo" runat="server" Text='<%# Bind("BONo") %>' style="display:none" /><br />
                            Resolved With Client <asp:RadioButtonList ID="rbt_IsResolved" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("IsResolved") %>'>
                                <asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem>
                            </asp:RadioButtonList><br />
                            <asp:Button ID="btn_SaveItem" runat="server" Text="Save" CommandName="Save" />
                            <asp:Button ID="btn_CancelItem" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                        </InsertItemTemplate>
                        <EditItemTemplate>
                            Type <asp:RadioButtonList ID="rbt_ItemType" runat="server" DataSourceID="sql_ItemType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("ItemTypeNo") %>' />
                            <asp:CustomValidator ID="cv_ItemType" runat="server" Text="*" OnServerValidate="cv_ItemType_ServerValidate" /><br />
                            Description <asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" Text='<%# Bind("Description") %>' />
                            <asp:CustomValidator ID="cv_Description" runat="server" Text="* 1-1000 characters" OnServerValidate="cv_Description_ServerValidate" /><br />
                            Sample <asp:RadioButtonList ID="rbt_SampleSelection" runat="server" DataSourceID="sql_SampleSelection" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("SampleSelectionNo") %>' AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rbt_SampleSelection_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cv_SampleSelection" runat="server" Text="*" OnServerValidate="cv_SampleSelection_ServerValidate" /><br />
                            Benefit Options <asp:CheckBoxList ID="cbl_BenefitOptions" runat="server" DataSourceID="sql_cbl_BenefitOptions" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                            <asp:CustomValidator ID="cv_BenefitOptions" runat="server" Text="*" OnServerValidate="cv_BenefitOptions_ServerValidate" /><br />
                            Benefit Levels <asp:CheckBoxList ID="cbl_BenefitLevels" runat="server" DataSourceID="sql_cbl_BenefitLevels" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                            <asp:CustomValidator ID="cv_BenefitLevels" runat="server" Text="*" OnServerValidate="cv_BenefitLevels_ServerValidate" /><br />
                            Associated CPT Codes <asp:CheckBoxList ID="cbl_AssociatedCPTCodes" runat="server" DataSourceID="sql_cbl_AssociatedCPTCodes" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" OnDataBound="cbl_AssociatedCPTCodes_DataBound" />
                            Associated Diagnosis Codes <asp:CheckBoxList ID="cbl_AssociatedDiagnosisCodes" runat="server" DataSourceID="sql_cbl_AssociatedDiagnosisCodes" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" OnDataBound="cbl_AssociatedDiagnosisCodes_DataBound" />
                            <asp:CustomValidator ID="cv_AssociatedCodes" runat="server" OnServerValidate="cv_AssociatedCodes_ServerValidate" />
                            <asp:Label ID="lbl_ErrorMessage" runat="server" Text="* An error needs an associated code" Visible="false" /><br />
                            BO Team <asp:DropDownList ID="ddl_BOTeam" runat="server" DataSourceID="sql_BOTeam" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("BOTeamNo") %>' AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" />
                            BO <asp:DropDownList ID="ddl_BOTeamMember" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddl_BOTeamMember_SelectedIndexChanged" />
                            <asp:TextBox ID="txt_BONo" runat="server" Text='<%# Bind("BONo") %>' style="display:none" /><br />
                            Resolved With Client <asp:RadioButtonList ID="rbt_IsResolved" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("IsResolved") %>'>
                                <asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0" Selected="True">No</asp:ListItem>
                            </asp:RadioButtonList><br />
                            <asp:Button ID="btn_SaveItem" runat="server" Text="Save" CommandName="UpdateICE" />
                            <asp:Button ID="btn_CancelItem" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </standin:DetailsView>
        </asp:View>
        <asp:View ID="mvv_EditTestScenario" runat="server">
            <asp:DetailsView ID="dv_CPTCodes" runat="server" DataSourceID="sql_CPTModification" DefaultMode="Edit" AutoGenerateRows="false" DataKeyNames="UniqueAuditTestScenarioNo">
                <Fields>
                    <asp:BoundField DataField="CPTCodes" HeaderText="Scenario CPT Codes" ReadOnly="true" />
                    <asp:TemplateField HeaderText="In Sample CPT Codes">
                        <EditItemTemplate>
                            <asp:TextBox ID="txt_InSampleCPTCodes" runat="server" Text='<%# Bind("InSampleCPTCodes") %>' />
                            <asp:CustomValidator ID="cv_InSampleCPTCodes" runat="server" ControlToValidate="txt_InSampleCPTCodes" ValidateEmptyText="true" Text="* up to 8 characters each" OnServerValidate="cv_CPTCodes_ServerValidate" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Out of Sample CPT Codes">
                        <EditItemTemplate>
                            <asp:TextBox ID="txt_OutSampleCPTCodes" runat="server" Text='<%# Bind("OutSampleCPTCodes") %>' />
                            <asp:CustomValidator ID="cv_OutSampleCPTCodes" runat="server" ControlToValidate="txt_OutSampleCPTCodes" ValidateEmptyText="true" Text="* up to 8 characters each" OnServerValidate="cv_CPTCodes_ServerValidate" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <asp:DetailsView ID="dv_DiagnosisCodes" runat="server" DataSourceID="sql_DiagnosisModification" DefaultMode="Edit" AutoGenerateRows="false" DataKeyNames="UniqueAuditTestScenarioNo" OnDataBound="dv_DiagnosisCodes_DataBound">
                <Fields>
                    <asp:BoundField DataField="DiagnosisCodes" HeaderText="Scenario Diagnosis Codes" ReadOnly="true" />
                    <asp:TemplateField HeaderText="In Sample Diagnosis Codes">
                        <EditItemTemplate>
                            <asp:TextBox ID="txt_InSampleDiagCodes" runat="server" Text='<%# Bind("InSampleDiagCodes") %>' />
                            <asp:CustomValidator ID="cv_InSampleDiagCodes" runat="server" ControlToValidate="txt_InSampleDiagCodes" ValidateEmptyText="true" Text="* up to 8 characters each" OnServerValidate="cv_DiagnosisCodes_ServerValidate" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Out of Sample Diagnosis Codes">
                        <EditItemTemplate>
                            <asp:TextBox ID="txt_OutSampleDiagCodes" runat="server" Text='<%# Bind("OutSampleDiagCodes") %>' />
                            <asp:CustomValidator ID="cv_OutSampleDiagCodes" runat="server" ControlToValidate="txt_OutSampleDiagCodes" ValidateEmptyText="true" Text="* up to 8 characters each" OnServerValidate="cv_DiagnosisCodes_ServerValidate" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
            <telririx:PhoenixButton ID="btn_SaveModification" runat="server" Text="Save Codes" OnClick="btn_SaveModification_Click" />
            <telririx:PhoenixButton ID="btn_CancelModification" runat="server" Text="Cancel" CausesValidation="false" OnClick="btn_CancelModification_Click" />
        </asp:View>
    </asp:MultiView>
    <asp:PhoenixSqlDataSource ID="sql_ExistingIntentClarificationError" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_IntentClarificationErrorItems" CancelSelectOnNullParameter="false">
        <SelectParameters><asp:Parameter Name="Mode" DefaultValue="List" /><asp:ControlParameter Name="UniqueAuditTestScenarioNo" ControlID="hf_UniqueAuditTestScenarioNo" PropertyName="Value" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_AddIntentClarificationError" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_IntentClarificationErrorItems"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].bia_IntentClarificationErrorItems"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_IntentClarificationErrorItems" OnUpdated="sql_IntentClarificationError_Updated">
        <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Select" /><asp:ControlParameter Name="UniqueErrorNo" ControlID="hf_UniqueErrorNo" PropertyName="Value" /></SelectParameters>
        <InsertParameters>
            <asp:Parameter Name="Mode" DefaultValue="Insert" />
            <asp:ControlParameter Name="UniqueAuditTestScenarioNo" ControlID="hf_UniqueAuditTestScenarioNo" PropertyName="Value" />
            <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
            <asp:Parameter Name="BenefitOptions" /><asp:Parameter Name="BenefitLevels" /><asp:Parameter Name="CPTModificationList" /><asp:Parameter Name="DiagCodeModificationList" />
        </InsertParameters>
        <UpdateParameters>
            <asp:Parameter Name="Mode" DefaultValue="Update" />
            <asp:Parameter Name="BenefitOptionsUpdated" /><asp:Parameter Name="BenefitLevelsUpdated" /><asp:Parameter Name="CPTModificationListUpdated" /><asp:Parameter Name="DiagCodeModificationListUpdated" />
        </UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_cbl_BenefitLevels" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetBenefitLevels" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters></asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_cbl_BenefitOptions" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetBenefitOptions" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters></asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_cbl_AssociatedCPTCodes" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetCPTCodes" /><asp:ControlParameter Name="UniqueAuditTestScenarioNo" ControlID="hf_UniqueAuditTestScenarioNo" PropertyName="Value" /><asp:Parameter Name="SampleSelectionNo" /></SelectParameters></asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_cbl_AssociatedDiagnosisCodes" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetDiagnosisCodes" /><asp:ControlParameter Name="UniqueAuditTestScenarioNo" ControlID="hf_UniqueAuditTestScenarioNo" PropertyName="Value" /><asp:Parameter Name="SampleSelectionNo" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_BOTeam" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptionsWithSelect" /><asp:Parameter Name="Category" DefaultValue="BOTeam" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_BOTeamMember" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetBOs" /><asp:Parameter Name="Member" DefaultValue="BO" /><asp:Parameter Name="TeamNo" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_ItemType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetValues" /><asp:Parameter Name="Category" DefaultValue="ItemType" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_SampleSelection" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetValues" /><asp:Parameter Name="Category" DefaultValue="ItemSampleSelection" /></SelectParameters></asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_CPTModification" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_TestScenario" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_TestScenario">
        <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Codes" /><asp:ControlParameter Name="UniqueAuditTestScenarioNo" ControlID="hf_UniqueAuditTestScenarioNo" PropertyName="Value" /></SelectParameters>
        <UpdateParameters><asp:Parameter Name="Mode" DefaultValue="UpdateCPTCodes" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_DiagnosisModification" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_TestScenario" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_TestScenario">
        <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Codes" /><asp:ControlParameter Name="UniqueAuditTestScenarioNo" ControlID="hf_UniqueAuditTestScenarioNo" PropertyName="Value" /></SelectParameters>
        <UpdateParameters><asp:Parameter Name="Mode" DefaultValue="UpdateDiagnosisCodes" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
</asp:Content>
