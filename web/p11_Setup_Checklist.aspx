<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_Checklist" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_P11" runat="server" />
<asp:HiddenField ID="hf_ChecklistNo" runat="server" />
<asp:HiddenField ID="hf_SectionNo" runat="server" />
<asp:HiddenField ID="hf_FieldNo" runat="server" />
<asp:HiddenField ID="hf_UniqueNo" runat="server" />
<asp:HiddenField ID="hf_SourceDocumentNo" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_GroupTitle" runat="server" />
<asp:HiddenField ID="hf_SectionTitle" runat="server" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
<asp:HiddenField ID="hf_ChecklistGroupNo" runat="server" />
<asp:HiddenField ID="hf_QuickTipNo" runat="server" />

<asp:Table ID="tbl_top" runat="server">
  <asp:TableRow><asp:TableCell>Sample Group:</asp:TableCell><asp:TableCell>
    <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" />
  </asp:TableCell></asp:TableRow>
</asp:Table>

<asp:Panel ID="pn_MenuItems" runat="server">
  <asp:Table ID="Table1" runat="server">
    <asp:TableRow><asp:TableCell>
      <asp:Label ID="lbl_CurentStatus_ChecklistGroup" runat="server" Text="Checklist Groups:" />
      <asp:RadioButtonList ID="rbt_CurrentStatus_ChecklistGroup" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_ChecklistGroup_SelectedIndexChanged">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
      </asp:RadioButtonList>
      <asp:PhoenixButton ID="btn_Add" runat="server" Text="Add Checklist Group" OnClick="btn_Add_Click" />
    </asp:TableCell></asp:TableRow>
  </asp:Table>
  <asp:GridView ID="dgv_ChecklistGroup" runat="server" AutoGenerateColumns="false" DataSourceID="sql_ChecklistGroup"
      DataKeyNames="SampleGroupNo,ChecklistGroupNo" ShowFooter="true" AllowSorting="true"
      OnRowCommand="dgv_ChecklistGroup_RowCommand" OnDataBound="dgv_ChecklistGroup_DataBound">
    <Columns>
      <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Select" runat="server" Text="Edit" CommandName="Select" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
      <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Section" runat="server" Text="Checklists" CommandName="Checklist" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="ChecklistGroupNo" HeaderText="No" SortExpression="ChecklistGroupNo" />
      <asp:BoundField DataField="ChecklistGroupTitle" HeaderText="Checklist Group" SortExpression="ChecklistGroupTitle" />
      <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" />
    </Columns>
  </asp:GridView>
</asp:Panel>

<asp:Panel ID="pnl_ddv_ChecklistGroup" runat="server" Visible="false">
  <asp:DetailsView ID="ddv_ChecklistGroup" runat="server" AutoGenerateRows="false" DataSourceID="sql_ChecklistGroupDV"
      DataKeyNames="ChecklistGroupNo" OnItemCommand="ddv_ChecklistGroup_ItemCommand" OnDataBound="ddv_ChecklistGroup_DataBound">
    <Fields>
      <asp:TemplateField HeaderText="Sample Group">
        <ItemTemplate>
          <asp:DropDownList Enabled="false" ID="ddl_SampleGroup" runat="server" DataSourceID="sql_ddv_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Sample Group" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </ItemTemplate>
        <EditItemTemplate>
          <asp:DropDownList ID="ddl_SampleGroup" runat="server" DataSourceID="sql_ddv_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Sample Group" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </EditItemTemplate>
        <InsertItemTemplate>
          <asp:DropDownList ID="ddl_SampleGroup" runat="server" DataSourceID="sql_ddv_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Sample Group" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </InsertItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="ChecklistGroupTitle" HeaderText="Checklist Group" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
        <InsertItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ButtonType="Button" />
    </Fields>
  </asp:DetailsView>
</asp:Panel>

<asp:Label ID="lbl_CurentStatus_Checklist" runat="server" Text="Checklists:" Visible="false" />
<asp:Panel ID="pnl_AddChecklist" runat="server" Visible="false">
  <asp:RadioButtonList ID="rbt_CurrentStatus_Checklist" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_Checklist_SelectedIndexChanged">
    <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
    <asp:ListItem Value="0">Inactive</asp:ListItem>
  </asp:RadioButtonList>
  <asp:PhoenixButton ID="btn_AddNewChecklist" runat="server" Text="Add Checklist" OnClick="btn_AddNewChecklist_Click" />
  <asp:PhoenixButton ID="btn_CloseChecklist" runat="server" Text="Close Checklists" OnClick="btn_CloseChecklist_Click" />
</asp:Panel>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" Visible="false"
    DataKeyNames="ChecklistNo,QuickTipNo,Title" ShowFooter="true" AllowSorting="true"
    OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" OnSorted="dgv_Primary_Sorted">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Select" runat="server" Text="Edit" CommandName="Select" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Section" runat="server" Text="Sections" CommandName="Section" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ChecklistNo" HeaderText="No" SortExpression="ChecklistNo" />
    <asp:BoundField DataField="Title" HeaderText="Checklist" SortExpression="Title" />
    <asp:BoundField DataField="QuickTipLevel" HeaderText="Quick Tips" />
  </Columns>
  <EmptyDataTemplate>No checklists. <input type="submit" ID="btn_AddGroup" runat="server" value="Add Checklist" onserverclick="btn_AddGroup_Click" /></EmptyDataTemplate>
</asp:GridView>
<asp:Panel ID="pnl_ddv_Primary" runat="server" Visible="false">
  <asp:DetailsView ID="ddv_Primary" runat="server" AutoGenerateRows="false" DataSourceID="sql_PrimaryDV" DataKeyNames="ChecklistNo"
      OnItemCommand="ddv_Primary_ItemCommand" OnDataBound="ddv_Primary_DataBound">
    <Fields>
      <asp:BoundField DataField="Title" HeaderText="Checklist" />
      <asp:TemplateField HeaderText="Quick Tips">
        <ItemTemplate><asp:DropDownList Enabled="false" ID="ddl_QuickTipNo" runat="server" SelectedValue='<%# Bind("QuickTipNo") %>'><asp:ListItem Value="1">Section</asp:ListItem><asp:ListItem Value="2">Field</asp:ListItem><asp:ListItem Value="3">Section and Field</asp:ListItem></asp:DropDownList></ItemTemplate>
        <EditItemTemplate><asp:DropDownList ID="ddl_QuickTipNo" runat="server" SelectedValue='<%# Bind("QuickTipNo") %>'><asp:ListItem Value="1">Section</asp:ListItem><asp:ListItem Value="2">Field</asp:ListItem><asp:ListItem Value="3">Section and Field</asp:ListItem></asp:DropDownList></EditItemTemplate>
        <InsertItemTemplate><asp:DropDownList ID="ddl_QuickTipNo" runat="server" SelectedValue='<%# Bind("QuickTipNo") %>'><asp:ListItem Value="1">Section</asp:ListItem><asp:ListItem Value="2">Field</asp:ListItem><asp:ListItem Value="3" Selected="True">Section and Field</asp:ListItem></asp:DropDownList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
        <InsertItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ButtonType="Button" />
    </Fields>
    <FooterTemplate><asp:Button ID="btn_CloseDetails" runat="server" Text="Close" CommandName="Select" CausesValidation="false" /></FooterTemplate>
  </asp:DetailsView>
</asp:Panel>

<asp:Label ID="lbl_CurrentStatus_Section" runat="server" Text="Sections:" Visible="false" />
<asp:Panel ID="pnl_AddSection" runat="server" Visible="false">
  <asp:RadioButtonList ID="rbt_CurrentStatus_Section" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_Section_SelectedIndexChanged">
    <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
    <asp:ListItem Value="0">Inactive</asp:ListItem>
  </asp:RadioButtonList>
  <asp:PhoenixButton ID="btn_AddNewSection" runat="server" Text="Add Section" OnClick="btn_AddNewSection_Click" />
  <asp:PhoenixButton ID="btn_CloseSection" runat="server" Text="Close Sections" OnClick="btn_CloseSection_Click" />
</asp:Panel>
<asp:GridView ID="dgv_Secondary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Secondary" Visible="false"
    DataKeyNames="SectionNo,Title,SourceDocumentNo" ShowFooter="true" AllowSorting="true"
    OnRowCommand="dgv_Secondary_RowCommand" OnDataBound="dgv_Secondary_DataBound" OnSorted="dgv_Secondary_Sorted">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Select" runat="server" Text="Edit" CommandName="Select" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Field" runat="server" Text="Fields" CommandName="Field" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_QuickTip" runat="server" Text="Quick Tip" CommandName="QuickTip" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="SectionNo" HeaderText="No" SortExpression="SectionNo" />
    <asp:BoundField DataField="Title" HeaderText="Section" SortExpression="Title" />
    <asp:BoundField DataField="SourceDocument" HeaderText="Source Document" />
  </Columns>
</asp:GridView>
<asp:Panel ID="pnl_ddv_Secondary" runat="server" Visible="false">
  <asp:DetailsView ID="ddv_Secondary" runat="server" AutoGenerateRows="false" DataSourceID="sql_SecondaryDV" DataKeyNames="SectionNo"
      OnItemCommand="ddv_Secondary_ItemCommand" OnDataBound="ddv_Secondary_DataBound">
    <Fields>
      <asp:TemplateField HeaderText="Checklist"><ItemTemplate><%# hf_GroupTitle.Value %></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Title" HeaderText="Section" />
      <asp:TemplateField HeaderText="Source Document">
        <ItemTemplate>
          <asp:DropDownList Enabled="false" ID="ddl_SourceDocument" runat="server" DataSourceID="sql_ddv_SourceDocument" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SourceDocumentNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SourceDocument" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_SourceDocument">
            <SelectParameters><asp:ControlParameter Name="ChecklistGroupNo" ControlID="hf_ChecklistGroupNo" PropertyName="Value" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </ItemTemplate>
        <EditItemTemplate>
          <asp:DropDownList ID="ddl_SourceDocument" runat="server" DataSourceID="sql_ddv_SourceDocument" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SourceDocumentNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SourceDocument" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_SourceDocument">
            <SelectParameters><asp:ControlParameter Name="ChecklistGroupNo" ControlID="hf_ChecklistGroupNo" PropertyName="Value" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </EditItemTemplate>
        <InsertItemTemplate>
          <asp:DropDownList ID="ddl_SourceDocument" runat="server" DataSourceID="sql_ddv_SourceDocument" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SourceDocumentNo") %>' />
          <asp:PhoenixSqlDataSource ID="sql_ddv_SourceDocument" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_SourceDocument">
            <SelectParameters><asp:ControlParameter Name="ChecklistGroupNo" ControlID="hf_ChecklistGroupNo" PropertyName="Value" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </InsertItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Quick Tip">
        <ItemTemplate><asp:TextBox Enabled="false" ID="txt_QuickTip" runat="server" Columns="60" Text='<%# Bind("QuickTip") %>' /></ItemTemplate>
        <EditItemTemplate><asp:TextBox ID="txt_QuickTip" runat="server" Columns="60" Text='<%# Bind("QuickTip") %>' /></EditItemTemplate>
        <InsertItemTemplate><asp:TextBox ID="txt_QuickTip" runat="server" Columns="60" Text='<%# Bind("QuickTip") %>' /></InsertItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
        <InsertItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ButtonType="Button" />
    </Fields>
    <FooterTemplate><asp:Button ID="btn_CloseDetails" runat="server" Text="Close" CommandName="Select" CausesValidation="false" /></FooterTemplate>
  </asp:DetailsView>
</asp:Panel>

<asp:Label ID="lbl_CurrentStatus_Field" runat="server" Text="Fields:" Visible="false" />
<asp:Panel ID="pnl_AddField" runat="server" Visible="false">
  <asp:RadioButtonList ID="rbt_CurrentStatus_Field" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_Field_SelectedIndexChanged">
    <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
    <asp:ListItem Value="0">Inactive</asp:ListItem>
  </asp:RadioButtonList>
  <asp:PhoenixButton ID="btn_AddNewField" runat="server" Text="Add Field" OnClick="btn_AddNewField_Click" />
  <asp:PhoenixButton ID="btn_CloseField" runat="server" Text="Close Fields" OnClick="btn_CloseField_Click" />
</asp:Panel>
<asp:GridView ID="dgv_Tertiary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Tertiary" Visible="false"
    DataKeyNames="FieldNo,SectionNo,SourceDocumentNo" ShowFooter="true" AllowSorting="true"
    OnRowCommand="dgv_Tertiary_RowCommand" OnDataBound="dgv_Tertiary_DataBound" OnSelectedIndexChanged="dgv_Tertiary_SelectedIndexChanged">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_Select" runat="server" Text="Edit" CommandName="Select" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField><ItemTemplate><asp:Button ID="btn_QuickTip" runat="server" Text="Quick Tip" CommandName="QuickTip" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="FieldNo" HeaderText="No" SortExpression="FieldNo" />
    <asp:BoundField DataField="Title" HeaderText="Field" SortExpression="Title" />
    <asp:BoundField DataField="SourceDocument" HeaderText="Source Document" />
  </Columns>
</asp:GridView>
<asp:Panel ID="pnl_ddv_Tertiary" runat="server" Visible="false">
  <asp:DetailsView ID="ddv_Tertiary" runat="server" AutoGenerateRows="false" DataSourceID="sql_TertiaryDV" DataKeyNames="FieldNo"
      OnItemCommand="ddv_Tertiary_ItemCommand" OnDataBound="ddv_Tertiary_DataBound">
    <Fields>
      <asp:TemplateField HeaderText="Section"><ItemTemplate><%# hf_SectionTitle.Value %></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="Title" HeaderText="Field" />
      <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
        <InsertItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ButtonType="Button" />
    </Fields>
    <FooterTemplate><asp:Button ID="btn_CloseDetails" runat="server" Text="Close" CommandName="Select" CausesValidation="false" /></FooterTemplate>
  </asp:DetailsView>
</asp:Panel>

<asp:LinkButton ID="lb_QuickTip" runat="server" />
<asp:Panel ID="pnl_QuickTip" runat="server" Visible="false">
  <asp:HtmlIframe ID="ifm_QuickTip" runat="server" width="600" height="400" />
  <asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_QuickTip" runat="server" TargetControlID="lb_QuickTip" PopupControlID="pnl_QuickTip" />

<asp:PhoenixSqlDataSource ID="sql_ChecklistGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="ItemChecklistGroup" />
    <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
    <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus_ChecklistGroup" PropertyName="SelectedValue" />
  </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_ChecklistGroupDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist"
    InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Save_Checklist"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Save_Checklist"
    OnInserted="sql_ChecklistGroupDV_Inserted" OnUpdated="sql_ChecklistGroupDV_Updated">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="ChecklistGroup" />
    <asp:ControlParameter Name="ChecklistGroupNo" ControlID="hf_ChecklistGroupNo" PropertyName="Value" />
  </SelectParameters>
  <InsertParameters>
    <asp:Parameter Name="Option" DefaultValue="Insert" /><asp:Parameter Name="Target" DefaultValue="ChecklistGroup" />
    <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
  </InsertParameters>
  <UpdateParameters>
    <asp:Parameter Name="Option" DefaultValue="Update" /><asp:Parameter Name="Target" DefaultValue="ChecklistGroup" />
  </UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="ItemChecklist" />
    <asp:ControlParameter Name="ChecklistGroupNo" ControlID="hf_ChecklistGroupNo" PropertyName="Value" />
    <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus_Checklist" PropertyName="SelectedValue" />
  </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_PrimaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist"
    InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Save_Checklist"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Save_Checklist"
    OnInserted="sql_PrimaryDV_Inserted" OnUpdated="sql_PrimaryDV_Updated">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="Checklist" />
    <asp:ControlParameter Name="ChecklistNo" ControlID="hf_ChecklistNo" PropertyName="Value" />
  </SelectParameters>
  <InsertParameters>
    <asp:Parameter Name="Option" DefaultValue="Insert" /><asp:Parameter Name="Target" DefaultValue="Checklist" />
    <asp:ControlParameter Name="ChecklistGroupNo" ControlID="hf_ChecklistGroupNo" PropertyName="Value" />
  </InsertParameters>
  <UpdateParameters>
    <asp:Parameter Name="Option" DefaultValue="Update" /><asp:Parameter Name="Target" DefaultValue="Checklist" />
  </UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="ItemSection" />
    <asp:ControlParameter Name="ChecklistNo" ControlID="hf_ChecklistNo" PropertyName="Value" />
    <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus_Section" PropertyName="SelectedValue" />
  </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_SecondaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist"
    InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Save_Checklist"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Save_Checklist"
    OnInserted="sql_SecondaryDV_Inserted" OnUpdated="sql_SecondaryDV_Updated">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="Section" />
    <asp:ControlParameter Name="SectionNo" ControlID="hf_SectionNo" PropertyName="Value" />
  </SelectParameters>
  <InsertParameters>
    <asp:Parameter Name="Option" DefaultValue="Insert" /><asp:Parameter Name="Target" DefaultValue="Section" />
    <asp:ControlParameter Name="ChecklistNo" ControlID="hf_ChecklistNo" PropertyName="Value" />
  </InsertParameters>
  <UpdateParameters>
    <asp:Parameter Name="Option" DefaultValue="Update" /><asp:Parameter Name="Target" DefaultValue="Section" />
  </UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Tertiary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist"
    OnSelecting="sql_Tertiary_Selecting">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="ItemField" />
    <asp:ControlParameter Name="SectionNo" ControlID="hf_SectionNo" PropertyName="Value" />
    <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus_Field" PropertyName="SelectedValue" />
  </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_TertiaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Checklist"
    InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Save_Checklist"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Save_Checklist"
    OnInserted="sql_TertiaryDV_Inserted" OnUpdated="sql_TertiaryDV_Updated">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" /><asp:Parameter Name="Target" DefaultValue="Field" />
    <asp:ControlParameter Name="FieldNo" ControlID="hf_FieldNo" PropertyName="Value" />
  </SelectParameters>
  <InsertParameters>
    <asp:Parameter Name="Option" DefaultValue="Insert" /><asp:Parameter Name="Target" DefaultValue="Field" />
    <asp:ControlParameter Name="SectionNo" ControlID="hf_SectionNo" PropertyName="Value" />
  </InsertParameters>
  <UpdateParameters>
    <asp:Parameter Name="Option" DefaultValue="Update" /><asp:Parameter Name="Target" DefaultValue="Field" />
  </UpdateParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
