<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_Checklist_Template" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:HiddenField ID="hf_ChecklistNo" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<table>
  <tr><td>Sample Group:</td><td><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></td></tr>
  <tr><td>Checklist Group:</td><td><asp:DropDownList ID="ddl_ChecklistGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ChecklistGroup_SelectedIndexChanged" /></td></tr>
  <tr><td>Checklist:</td><td><asp:DropDownList ID="ddl_Checklist" runat="server" AutoPostBack="true" Enabled="false" /></td></tr>
  <tr><td>Status:</td><td><asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged">
      <asp:ListItem Value="1" Selected="True">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="btn_AddNewTemplate" runat="server" Text="Add Template" OnClick="btn_AddNewTemplate_Click" />
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" ShowFooter="true"
    DataKeyNames="ChecklistTemplateNo,ChecklistNo,ChecklistTemplateName"
    OnRowCommand="dgv_Primary_RowCommand" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
  <Columns>
    <asp:CommandField ShowSelectButton="true" ButtonType="Button" SelectText="View" />
    <asp:BoundField DataField="ChecklistTemplateName" HeaderText="Template" />
    <asp:BoundField DataField="SectionCount" HeaderText="Sections" />
    <asp:ButtonField CommandName="Checklist" ButtonType="Button" Text="Choose Sections" />
  </Columns>
</asp:GridView>
<asp:Panel ID="pnl_Template" runat="server" Visible="false">
  <asp:DetailsView ID="ddv_Template" runat="server" AutoGenerateRows="false" DataSourceID="sql_Template" DataKeyNames="ChecklistTemplateNo"
      OnItemCommand="ddv_Template_ItemCommand" OnDataBound="ddv_Template_DataBound">
    <Fields>
      <asp:TemplateField HeaderText="Sample Group">
        <ItemTemplate>
          <asp:TextBox Enabled="false" ID="txt_ChecklistGroup" runat="server" Text='<%# Bind("ChecklistGroupNo") %>' style="display:none" />
          <asp:p11_DropDown Enabled="false" ID="ddl_SampleGroup_ddv" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" ExtraCondition="and Deleted = 0 and CurrentStatus = 1 order by SortOrder"
              DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>'
              OnDataBound="ddl_SampleGroup_ddv_DataBound" OnSelectedIndexChanged="ddl_SampleGroup_ddv_SelectedIndexChanged" />
        </ItemTemplate>
        <EditItemTemplate>
          <asp:TextBox ID="txt_ChecklistGroup" runat="server" Text='<%# Bind("ChecklistGroupNo") %>' style="display:none" />
          <asp:p11_DropDown ID="ddl_SampleGroup_ddv" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" ExtraCondition="and Deleted = 0 and CurrentStatus = 1 order by SortOrder"
              DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' AutoPostBack="true"
              OnDataBound="ddl_SampleGroup_ddv_DataBound" OnSelectedIndexChanged="ddl_SampleGroup_ddv_SelectedIndexChanged" />
        </EditItemTemplate>
        <InsertItemTemplate>
          <asp:TextBox ID="txt_ChecklistGroup" runat="server" style="display:none" />
          <asp:p11_DropDown ID="ddl_SampleGroup_ddv" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" ExtraCondition="and Deleted = 0 and CurrentStatus = 1 order by SortOrder"
              DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true"
              OnDataBound="ddl_SampleGroup_ddv_DataBound" OnSelectedIndexChanged="ddl_SampleGroup_ddv_SelectedIndexChanged" />
        </InsertItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Checklist Group">
        <ItemTemplate><asp:DropDownList Enabled="false" ID="ddl_ChecklistGroup_ddv" runat="server" OnDataBound="ddl_ChecklistGroup_ddv_DataBound" OnSelectedIndexChanged="ddl_ChecklistGroup_ddv_SelectedIndexChanged" /></ItemTemplate>
        <EditItemTemplate><asp:DropDownList ID="ddl_ChecklistGroup_ddv" runat="server" AutoPostBack="true" OnDataBound="ddl_ChecklistGroup_ddv_DataBound" OnSelectedIndexChanged="ddl_ChecklistGroup_ddv_SelectedIndexChanged" /></EditItemTemplate>
        <InsertItemTemplate><asp:DropDownList ID="ddl_ChecklistGroup_ddv" runat="server" AutoPostBack="true" OnDataBound="ddl_ChecklistGroup_ddv_DataBound" OnSelectedIndexChanged="ddl_ChecklistGroup_ddv_SelectedIndexChanged" /></InsertItemTemplate>
      </asp:TemplateField>
      <asp:TemplateField HeaderText="Checklist">
        <ItemTemplate>
          <asp:Label ID="lbl_Checklist_Hidden" runat="server" Text='<%# Eval("ChecklistNo") %>' Visible="false" />
          <asp:DropDownList Enabled="false" ID="ddl_Checklist_ddv" runat="server" SelectedValue='<%# Eval("ChecklistNo") %>' DataSourceID="sql_ddl_Checklist_ddv" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_Checklist_ddv_SelectedIndexChanged" />
          <asp:PhoenixSqlDataSource ID="sql_ddl_Checklist_ddv" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_Checklist_Template">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="ReadChecklistAll" /><asp:Parameter Name="ChecklistGroupNo" DefaultValue="0" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </ItemTemplate>
        <EditItemTemplate>
          <asp:Label ID="lbl_Checklist_Hidden" runat="server" Text='<%# Eval("ChecklistNo") %>' Visible="false" />
          <asp:DropDownList ID="ddl_Checklist_ddv" runat="server" DataSourceID="sql_ddl_Checklist_ddv" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_Checklist_ddv_SelectedIndexChanged" />
          <asp:PhoenixSqlDataSource ID="sql_ddl_Checklist_ddv" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_Checklist_Template">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="ReadChecklistAll" /><asp:Parameter Name="ChecklistGroupNo" DefaultValue="0" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </EditItemTemplate>
        <InsertItemTemplate>
          <asp:DropDownList ID="ddl_Checklist_ddv" runat="server" DataSourceID="sql_ddl_Checklist_ddv" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_Checklist_ddv_SelectedIndexChanged" />
          <asp:PhoenixSqlDataSource ID="sql_ddl_Checklist_ddv" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_Checklist_Template">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="ReadChecklistAll" /><asp:Parameter Name="ChecklistGroupNo" DefaultValue="0" /></SelectParameters>
          </asp:PhoenixSqlDataSource>
        </InsertItemTemplate>
      </asp:TemplateField>
      <asp:BoundField DataField="ChecklistTemplateName" HeaderText="Template Name" />
      <asp:TemplateField HeaderText="Status">
        <ItemTemplate><asp:RadioButtonList Enabled="false" ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></ItemTemplate>
        <EditItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></EditItemTemplate>
        <InsertItemTemplate><asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("CurrentStatus") %>'><asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></InsertItemTemplate>
      </asp:TemplateField>
      <asp:CommandField ShowEditButton="true" ShowInsertButton="true" ButtonType="Button" />
    </Fields>
  </asp:DetailsView>
</asp:Panel>
<asp:LinkButton ID="lb_iFramePage" runat="server" />
<asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
  <asp:HtmlIframe ID="ifm_Child" runat="server" width="700" height="500" />
  <asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" />
</asp:Panel>
<asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iframeView" />
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_Checklist_Template">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="Select" />
    <asp:ControlParameter Name="ChecklistNo" ControlID="ddl_Checklist" PropertyName="SelectedValue" />
    <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus" PropertyName="SelectedValue" />
  </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Template" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Load_Checklist_Template"
    InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Load_Checklist_Template"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Load_Checklist_Template"
    OnInserted="sql_Template_Inserted" OnUpdated="sql_Template_Updated">
  <SelectParameters>
    <asp:Parameter Name="Option" DefaultValue="ReadTemplate" />
    <asp:ControlParameter Name="ChecklistTemplateNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
  </SelectParameters>
  <InsertParameters>
    <asp:Parameter Name="Option" DefaultValue="Insert" />
    <asp:Parameter Name="ChecklistNo" />
    <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
  </InsertParameters>
  <UpdateParameters>
    <asp:Parameter Name="Option" DefaultValue="Update" />
    <asp:ControlParameter Name="ChecklistNo" ControlID="hf_ChecklistNo" PropertyName="Value" />
  </UpdateParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
