<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_ChecklistForm" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:HiddenField ID="hf_DynamicChecklistFormNo" runat="server" />
<asp:HiddenField ID="hf_DynamicChecklistFormTitle" runat="server" />
<table>
  <tr><td>Sample Group:</td><td><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></td></tr>
  <tr><td>Status:</td><td><asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged"><asp:ListItem Value="1" Selected="True">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td><asp:CheckBox ID="cbx_Deleted" runat="server" Text="Deleted" AutoPostBack="true" OnCheckedChanged="cbx_Deleted_CheckedChanged" /> <asp:Label ID="lbl_DeletedCount" runat="server" /></td>
      <td><asp:Button ID="btn_Add" runat="server" Text="Add Checklist Form" CausesValidation="false" OnClick="btn_Add_Click" /></td></tr>
</table>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" AllowSorting="true"
    DataKeyNames="DynamicChecklistFormNo,DynamicChecklistFormTitle"
    OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" OnSorted="dgv_Primary_Sorted">
  <Columns>
    <asp:ButtonField CommandName="Select" ButtonType="Button" Text="View" CausesValidation="false" />
    <asp:ButtonField CommandName="Edit Fields" ButtonType="Button" Text="Edit Fields" CausesValidation="false" />
    <asp:BoundField DataField="DynamicChecklistFormNo" HeaderText="No" SortExpression="DynamicChecklistFormNo" />
    <asp:BoundField DataField="DynamicChecklistFormTitle" HeaderText="Checklist Form" SortExpression="DynamicChecklistFormTitle" />
    <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" SortExpression="SampleGroup" />
  </Columns>
</asp:GridView>
<asp:Panel ID="pnl_DynamicChecklistForm" runat="server" Visible="false">
  <asp:DetailsView ID="ddv_DynamicChecklistForm" runat="server" AutoGenerateRows="false" DataSourceID="sql_ddv_DynamicChecklistForm" DataKeyNames="DynamicChecklistFormNo"
      OnItemCommand="ddv_Primary_ItemCommand" OnDataBound="ddv_Primary_DataBound" OnModeChanging="ddv_DynamicChecklistForm_ModeChanging">
    <Fields>
      <asp:BoundField DataField="DynamicChecklistFormNo" HeaderText="No" ReadOnly="true" InsertVisible="false" />
      <asp:BoundField DataField="DynamicChecklistFormTitle" HeaderText="Checklist Form" />
      <asp:TemplateField HeaderText="Sample Group">
        <ItemTemplate><asp:DropDownList Enabled="false" ID="ddl_SampleGroup_ddv" runat="server" DataSourceID="sql_ddv_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Sample Group" /></SelectParameters>
          </asp:PhoenixSqlDataSource></ItemTemplate>
        <EditItemTemplate><asp:DropDownList ID="ddl_SampleGroup_ddv" runat="server" DataSourceID="sql_ddv_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Sample Group" /></SelectParameters>
          </asp:PhoenixSqlDataSource></EditItemTemplate>
        <InsertItemTemplate><asp:DropDownList ID="ddl_SampleGroup_ddv" runat="server" DataSourceID="sql_ddv_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Sample Group" /></SelectParameters>
          </asp:PhoenixSqlDataSource></InsertItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Active">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
        <InsertItemTemplate><asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Deleted" InsertVisible="false">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_Deleted" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("Deleted") %>'><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_Deleted" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("Deleted") %>'><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ButtonType="Button" />
    </Fields>
  </asp:DetailsView>
</asp:Panel>
<asp:RadioButtonList ID="rbt_ChecklistLevel" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" Visible="false" CausesValidation="false" OnSelectedIndexChanged="rbt_ChecklistLevel_SelectedIndexChanged">
  <asp:ListItem Value="1">Primary</asp:ListItem><asp:ListItem Value="2">Secondary</asp:ListItem><asp:ListItem Value="3">Primary and Secondary</asp:ListItem>
</asp:RadioButtonList>
<asp:Table ID="tbl_DynamicFields_Primary" runat="server" Visible="false">
  <asp:TableHeaderRow><asp:TableHeaderCell>Use</asp:TableHeaderCell><asp:TableHeaderCell>Primary Field</asp:TableHeaderCell><asp:TableHeaderCell>Setting</asp:TableHeaderCell></asp:TableHeaderRow>
  <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_Selected_PrimaryLabel" runat="server" FieldValue="17101" AutoPostBack="true" OnCheckedChanged="cbx_Selected_Primary_CheckedChanged" /></asp:TableCell><asp:TableCell><asp:Label ID="lbl_PrimaryLabel" runat="server" Text="Primary Checklist Label" /></asp:TableCell><asp:TableCell><asp:TextBox ID="txt_PrimaryChecklistLabel" runat="server" /><asp:RequiredFieldValidator ID="rfv_PrimaryChecklistLabel" runat="server" ControlToValidate="txt_PrimaryChecklistLabel" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_Selected_ChecklistIndicator" runat="server" FieldValue="17102" AutoPostBack="true" OnCheckedChanged="cbx_Selected_Primary_CheckedChanged" /></asp:TableCell><asp:TableCell><asp:Label ID="lbl_ChecklistIndicator" runat="server" Text="Checklist Indicator" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Options_ChecklistIndicator" runat="server" DataSourceID="sql_ChecklistIndicator" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" /><asp:CustomValidator ID="cv_rbt_Options_ChecklistIndicator" runat="server" OnServerValidate="cv_rbt_Options_ChecklistIndicator_ServerValidate" ErrorMessage="Choose an indicator" Display="Dynamic" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="tbl_DynamicFields_Secondary" runat="server" Visible="false">
  <asp:TableHeaderRow><asp:TableHeaderCell>Use</asp:TableHeaderCell><asp:TableHeaderCell>Secondary Field</asp:TableHeaderCell><asp:TableHeaderCell>Preselected</asp:TableHeaderCell><asp:TableHeaderCell>Options</asp:TableHeaderCell><asp:TableHeaderCell>Required</asp:TableHeaderCell><asp:TableHeaderCell>Default</asp:TableHeaderCell><asp:TableHeaderCell>Editable</asp:TableHeaderCell></asp:TableHeaderRow>
  <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_Selected_SecondaryLabel" runat="server" FieldValue="17103" AutoPostBack="true" OnCheckedChanged="cbx_Selected_Secondary_CheckedChanged" /></asp:TableCell><asp:TableCell><asp:Label ID="lbl_SecondaryLabel" runat="server" Text="Secondary Checklist Label" /></asp:TableCell><asp:TableCell /><asp:TableCell><asp:TextBox ID="txt_SecondaryChecklistLabel" runat="server" /><asp:RequiredFieldValidator ID="rfv_SecondaryChecklistLabel" runat="server" ControlToValidate="txt_SecondaryChecklistLabel" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell /><asp:TableCell /><asp:TableCell /></asp:TableRow>
  <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_Selected_BusinessType" runat="server" FieldValue="17104" AutoPostBack="true" OnCheckedChanged="cbx_Selected_Secondary_CheckedChanged" /></asp:TableCell><asp:TableCell><asp:Label ID="lbl_BusinessType" runat="server" Text="Business Type" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_PreSelect_BusinessType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_PreSelectOptions_BusinessType_SelectedIndexChanged"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_PreSelect_BusinessType" runat="server" ControlToValidate="rbt_PreSelect_BusinessType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell><asp:CheckBoxList ID="cbl_BusinessType" runat="server" DataSourceID="sql_BusinessType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="cbx_Options_SelectedIndexChanged" /><asp:CustomValidator ID="cv_BusinessType" runat="server" CheckBoxID="cbl_BusinessType" OnServerValidate="cv_Checkbox_ServerValidate" ErrorMessage="Choose an option" Display="Dynamic" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Required_BusinessType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_Required_BusinessType" runat="server" ControlToValidate="rbt_Required_BusinessType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Default_BusinessType" runat="server"><asp:ListItem Value="9999">-- Select Default Value --</asp:ListItem></asp:DropDownList></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Editable_BusinessType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_Editable_BusinessType" runat="server" ControlToValidate="rbt_Editable_BusinessType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_Selected_DocumentType" runat="server" FieldValue="17105" AutoPostBack="true" OnCheckedChanged="cbx_Selected_Secondary_CheckedChanged" /></asp:TableCell><asp:TableCell><asp:Label ID="lbl_DocumentType" runat="server" Text="Document Type" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_PreSelect_DocumentType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_PreSelectOptions_DocumentType_SelectedIndexChanged"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_PreSelect_DocumentType" runat="server" ControlToValidate="rbt_PreSelect_DocumentType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell><asp:CheckBoxList ID="cbl_DocumentType" runat="server" DataSourceID="sql_DocumentType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="cbx_Options_SelectedIndexChanged" /><asp:CustomValidator ID="cv_DocumentType" runat="server" CheckBoxID="cbl_DocumentType" OnServerValidate="cv_Checkbox_ServerValidate" ErrorMessage="Choose an option" Display="Dynamic" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Required_DocumentType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_Required_DocumentType" runat="server" ControlToValidate="rbt_Required_DocumentType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Default_DocumentType" runat="server"><asp:ListItem Value="9999">-- Select Default Value --</asp:ListItem></asp:DropDownList></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Editable_DocumentType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_Editable_DocumentType" runat="server" ControlToValidate="rbt_Editable_DocumentType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><asp:CheckBox ID="cbx_Selected_WorkType" runat="server" FieldValue="17106" AutoPostBack="true" OnCheckedChanged="cbx_Selected_Secondary_CheckedChanged" /></asp:TableCell><asp:TableCell><asp:Label ID="lbl_WorkType" runat="server" Text="Work Type" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_PreSelect_WorkType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_PreSelectOptions_WorkType_SelectedIndexChanged"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_PreSelect_WorkType" runat="server" ControlToValidate="rbt_PreSelect_WorkType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell><asp:CheckBoxList ID="cbl_WorkType" runat="server" DataSourceID="sql_WorkType" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="cbx_Options_SelectedIndexChanged" /><asp:CustomValidator ID="cv_WorkType" runat="server" CheckBoxID="cbl_WorkType" OnServerValidate="cv_Checkbox_ServerValidate" ErrorMessage="Choose an option" Display="Dynamic" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Required_WorkType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_Required_WorkType" runat="server" ControlToValidate="rbt_Required_WorkType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Default_WorkType" runat="server"><asp:ListItem Value="9999">-- Select Default Value --</asp:ListItem></asp:DropDownList></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Editable_WorkType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList><asp:RequiredFieldValidator ID="rfv_rbt_Editable_WorkType" runat="server" ControlToValidate="rbt_Editable_WorkType" ErrorMessage="Required" Display="Dynamic" EnableClientScript="false" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="tbl_Buttons" runat="server">
  <asp:TableRow ID="btn_Row" Visible="false"><asp:TableCell><asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" /> <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btn_Cancel_Click" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Panel ID="sql_DataSources" runat="server">
  <asp:PhoenixSqlDataSource ID="sql_BusinessType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="PreSelect" /><asp:Parameter Name="Category" DefaultValue="Business Type" /><asp:Parameter Name="Option1" DefaultValue="1" /><asp:Parameter Name="Option2" DefaultValue="0" /></SelectParameters>
  </asp:PhoenixSqlDataSource>
  <asp:PhoenixSqlDataSource ID="sql_DocumentType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="PreSelect" /><asp:Parameter Name="Category" DefaultValue="Document Type" /><asp:Parameter Name="Option1" DefaultValue="1" /><asp:Parameter Name="Option2" DefaultValue="0" /></SelectParameters>
  </asp:PhoenixSqlDataSource>
  <asp:PhoenixSqlDataSource ID="sql_WorkType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="PreSelect" /><asp:Parameter Name="Category" DefaultValue="Work Type" /><asp:Parameter Name="Option1" DefaultValue="1" /><asp:Parameter Name="Option2" DefaultValue="0" /></SelectParameters>
  </asp:PhoenixSqlDataSource>
  <asp:PhoenixSqlDataSource ID="sql_ChecklistIndicator" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="Lookup" /><asp:Parameter Name="LookupCategory" DefaultValue="Checklist Indicator" /></SelectParameters>
  </asp:PhoenixSqlDataSource>
</asp:Panel>
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_DynamicChecklistForm">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" />
    <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
    <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus" PropertyName="SelectedValue" />
    <asp:ControlParameter Name="Deleted" ControlID="cbx_Deleted" PropertyName="Checked" />
  </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_ddv_DynamicChecklistForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_DynamicChecklistForm"
    InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Save_DynamicChecklistForm"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Save_DynamicChecklistForm"
    OnInserted="sql_ddv_DynamicChecklistForm_Inserted" OnUpdated="sql_ddv_DynamicChecklistForm_Updated">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="ReadForm" />
    <asp:ControlParameter Name="DynamicChecklistFormNo" ControlID="hf_DynamicChecklistFormNo" PropertyName="Value" />
  </SelectParameters>
  <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /></InsertParameters>
  <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /></UpdateParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
