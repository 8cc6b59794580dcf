<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_Sample" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<style>.HideRow { display: none; }</style>
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
    <Items>
        <asp:MenuItem Text="Sample" Value="0" Selected="true" />
        <asp:MenuItem Text="Sample Routing" Value="1" Enabled="false" />
        <asp:MenuItem Text="Routing Rule" Value="2" Enabled="false" />
        <asp:MenuItem Text="Buddy Group" Value="3" Enabled="false" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
<asp:View ID="vw_Sample" runat="server">
    Sample Group <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" />
    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
    </asp:RadioButtonList>
    <asp:CheckBox ID="cbx_Deleted" runat="server" Text="Deleted" AutoPostBack="true" /><asp:Label ID="lbl_DeletedCount" runat="server" />
    <asp:Button ID="btn_Add" runat="server" Text="Add Sample" OnClick="btn_Add_Click" />
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="SampleNo,SampleTitle" AutoGenerateColumns="false" AllowSorting="true"
        OnRowCommand="dgv_Primary_RowCommand" OnSorted="dgv_Primary_Sorted">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Open" />
            <asp:BoundField DataField="SampleNo" HeaderText="No" SortExpression="SampleNo" />
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" SortExpression="SampleTitle" />
            <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" SortExpression="SampleGroup" />
            <asp:BoundField DataField="FunctionType" HeaderText="Function Type" SortExpression="FunctionType" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_Sample" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="Select" />
            <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="Deleted" ControlID="cbx_Deleted" PropertyName="Checked" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Panel ID="pnl_Sample" runat="server" Visible="false">
    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_PrimaryDV" AutoGenerateRows="false"
        OnItemCommand="ddv_Primary_ItemCommand" OnDataBound="ddv_Primary_DataBound">
        <Fields>
            <asp:TemplateField HeaderText="Sample Title">
                <ItemTemplate><%# Eval("SampleTitle") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_SampleTitle" runat="server" Text='<%# Bind("SampleTitle") %>' />
                    <asp:RequiredFieldValidator ID="rfv_SampleTitle" runat="server" ControlToValidate="txt_SampleTitle" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_SampleTitle" runat="server" Text='<%# Bind("SampleTitle") %>' />
                    <asp:RequiredFieldValidator ID="rfv_SampleTitle" runat="server" ControlToValidate="txt_SampleTitle" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sample Group">
                <ItemTemplate><asp:Label ID="lbl_SampleGroup" runat="server" Text='<%# Eval("SampleGroup") %>' /></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_SampleGroup" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("SampleGroupNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddv_ddl_SampleGroup_SelectedIndexChanged" OnDataBound="ddv_ddl_SampleGroup_DataBound" />
                    <asp:RequiredFieldValidator ID="rfv_SampleGroup" runat="server" ControlToValidate="ddl_SampleGroup" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_SampleGroup" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("SampleGroupNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddv_ddl_SampleGroup_SelectedIndexChanged" OnDataBound="ddv_ddl_SampleGroup_DataBound" />
                    <asp:RequiredFieldValidator ID="rfv_SampleGroup" runat="server" ControlToValidate="ddl_SampleGroup" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sub Sample Group">
                <ItemTemplate><%# Eval("SubSampleGroup") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_SubSampleGroup" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 UNION SELECT '-- None --', 0 ORDER BY 2" SelectedValue='<%# Bind("SubSampleGroupNo") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_SubSampleGroup" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 UNION SELECT '-- None --', 0 ORDER BY 2" SelectedValue='<%# Bind("SubSampleGroupNo") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Function Type">
                <ItemTemplate><%# Eval("FunctionType") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_FunctionType" runat="server" DataTable="p11_Codelist" CategoryValue="Function Type" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("FunctionTypeNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_FunctionType" runat="server" ControlToValidate="ddl_FunctionType" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_FunctionType" runat="server" DataTable="p11_Codelist" CategoryValue="Function Type" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("FunctionTypeNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_FunctionType" runat="server" ControlToValidate="ddl_FunctionType" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sample Type">
                <ItemTemplate><%# Eval("SampleType") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_SampleType" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Type" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("SampleTypeNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_SampleType" runat="server" ControlToValidate="ddl_SampleType" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_SampleType" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Type" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("SampleTypeNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_SampleType" runat="server" ControlToValidate="ddl_SampleType" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Relationship">
                <ItemTemplate><%# Eval("Relationship") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_Relationship" runat="server" DataTable="p11_Codelist" CategoryValue="Relationship" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("RelationshipNo") %>' AutoPostBack="true" OnSelectedIndexChanged="ddl_Relationship_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfv_Relationship" runat="server" ControlToValidate="ddl_Relationship" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_Relationship" runat="server" DataTable="p11_Codelist" CategoryValue="Relationship" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("RelationshipNo") %>' AutoPostBack="true" OnSelectedIndexChanged="ddl_Relationship_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfv_Relationship" runat="server" ControlToValidate="ddl_Relationship" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Goal">
                <ItemTemplate><%# Eval("Goal") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Goal" runat="server" Text='<%# Bind("Goal") %>' />
                    <asp:RequiredFieldValidator ID="rfv_txt_Goal" runat="server" ControlToValidate="txt_Goal" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Goal" runat="server" Text='<%# Bind("Goal") %>' />
                    <asp:RequiredFieldValidator ID="rfv_txt_Goal" runat="server" ControlToValidate="txt_Goal" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Vendor">
                <ItemTemplate><%# Eval("Vendor") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_Vendor" runat="server" DataTable="p11_Codelist" CategoryValue="Vendor" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 UNION SELECT '-- None --', 0 ORDER BY 2" SelectedValue='<%# Bind("VendorNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_ddl_Vendor" runat="server" ControlToValidate="ddl_Vendor" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_Vendor" runat="server" DataTable="p11_Codelist" CategoryValue="Vendor" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 UNION SELECT '-- None --', 0 ORDER BY 2" SelectedValue='<%# Bind("VendorNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_ddl_Vendor" runat="server" ControlToValidate="ddl_Vendor" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Checklist Group">
                <ItemTemplate><%# Eval("ChecklistGroup") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_ChecklistGroup" runat="server" AutoPostBack="true" OnDataBound="ddl_ChecklistGroup_DataBound" OnSelectedIndexChanged="ddl_ChecklistGroup_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_ChecklistGroup" runat="server" Text='<%# Bind("ChecklistGroupNo") %>' style="display:none" /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_ChecklistGroup" runat="server" AutoPostBack="true" OnDataBound="ddl_ChecklistGroup_DataBound" OnSelectedIndexChanged="ddl_ChecklistGroup_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_ChecklistGroup" runat="server" Text='<%# Bind("ChecklistGroupNo") %>' style="display:none" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Intake Form">
                <ItemTemplate><%# Eval("DynamicIntakeForm") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_DynamicIntakeForm" runat="server" AutoPostBack="true" OnDataBound="ddl_DynamicIntakeForm_DataBound" OnSelectedIndexChanged="ddl_DynamicIntakeForm_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_DynamicIntakeForm" runat="server" Text='<%# Bind("DynamicIntakeFormNo") %>' style="display:none" /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_DynamicIntakeForm" runat="server" AutoPostBack="true" OnDataBound="ddl_DynamicIntakeForm_DataBound" OnSelectedIndexChanged="ddl_DynamicIntakeForm_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_DynamicIntakeForm" runat="server" Text='<%# Bind("DynamicIntakeFormNo") %>' style="display:none" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Checklist Form">
                <ItemTemplate><%# Eval("DynamicChecklistForm") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_DynamicChecklistForm" runat="server" AutoPostBack="true" OnDataBound="ddl_DynamicChecklistForm_DataBound" OnSelectedIndexChanged="ddl_DynamicChecklistForm_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_DynamicChecklistForm" runat="server" Text='<%# Bind("DynamicChecklistFormNo") %>' style="display:none" /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_DynamicChecklistForm" runat="server" AutoPostBack="true" OnDataBound="ddl_DynamicChecklistForm_DataBound" OnSelectedIndexChanged="ddl_DynamicChecklistForm_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_DynamicChecklistForm" runat="server" Text='<%# Bind("DynamicChecklistFormNo") %>' style="display:none" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Default Priority">
                <ItemTemplate><%# Eval("DefaultPriority") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_DefaultPriority" runat="server" SelectedValue='<%# Bind("DefaultPriority") %>'>
                    <asp:ListItem Value="1">High</asp:ListItem><asp:ListItem Value="2">Medium</asp:ListItem><asp:ListItem Value="3">Low</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfv_DefaultPriority" runat="server" ControlToValidate="ddl_DefaultPriority" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_DefaultPriority" runat="server" SelectedValue='<%# Bind("DefaultPriority") %>'>
                    <asp:ListItem Value="1">High</asp:ListItem><asp:ListItem Value="2">Medium</asp:ListItem><asp:ListItem Value="3">Low</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfv_DefaultPriority" runat="server" ControlToValidate="ddl_DefaultPriority" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Report Plan Count">
                <ItemTemplate><%# Eval("ReportPlanCount") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_ReportPlanCount" runat="server" SelectedValue='<%# Bind("ReportPlanCount") %>'>
                    <asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="2">No</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfv_ReportPlanCount" runat="server" ControlToValidate="ddl_ReportPlanCount" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_ReportPlanCount" runat="server" SelectedValue='<%# Bind("ReportPlanCount") %>'>
                    <asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="2">No</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfv_ReportPlanCount" runat="server" ControlToValidate="ddl_ReportPlanCount" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Location">
                <ItemTemplate><%# Eval("Location") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_Location" runat="server" DataSourceID="sql_Location" DataTextField="LookupTitle" DataValueField="LookupNo"
                    SelectedValue='<%# Bind("LocationNo") %>' AutoPostBack="true" OnSelectedIndexChanged="sub_Get_SiteByLocation" />
                    <asp:PhoenixSqlDataSource ID="sql_Location" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Location" /></SelectParameters>
                    </asp:PhoenixSqlDataSource></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_Location" runat="server" DataSourceID="sql_Location" DataTextField="LookupTitle" DataValueField="LookupNo"
                    SelectedValue='<%# Bind("LocationNo") %>' AutoPostBack="true" OnSelectedIndexChanged="sub_Get_SiteByLocation" />
                    <asp:PhoenixSqlDataSource ID="sql_Location" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Location" /></SelectParameters>
                    </asp:PhoenixSqlDataSource></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Site">
                <ItemTemplate><%# Eval("Site") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_Site" runat="server" DataSourceID="sql_Site" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true"
                    OnDataBound="ddl_Site_DataBound" OnSelectedIndexChanged="ddl_Site_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_Site" runat="server" Text='<%# Bind("SiteNo") %>' style="display:none" />
                    <asp:PhoenixSqlDataSource ID="sql_Site" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SiteByLocationWithSelect" /><asp:ControlParameter Name="LocationNo" ControlID="ddl_Location" PropertyName="SelectedValue" /></SelectParameters>
                    </asp:PhoenixSqlDataSource></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_Site" runat="server" DataSourceID="sql_Site" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true"
                    OnDataBound="ddl_Site_DataBound" OnSelectedIndexChanged="ddl_Site_SelectedIndexChanged" />
                    <asp:TextBox ID="txt_Site" runat="server" Text='<%# Bind("SiteNo") %>' style="display:none" />
                    <asp:PhoenixSqlDataSource ID="sql_Site" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SiteByLocationWithSelect" /><asp:ControlParameter Name="LocationNo" ControlID="ddl_Location" PropertyName="SelectedValue" /></SelectParameters>
                    </asp:PhoenixSqlDataSource></InsertItemTemplate>
            </asp:TemplateField>
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" InsertVisible="false" />
            <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowInsertButton="true" ShowSelectButton="true" SelectText="Close" />
        </Fields>
    </asp:DetailsView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_PrimaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_Sample"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Update_Sample"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_Sample"
        OnInserted="sql_PrimaryDV_Inserted" OnUpdated="sql_PrimaryDV_Updated">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /></SelectParameters>
        <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></InsertParameters>
        <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
</asp:View>
<asp:View ID="vw_Routing" runat="server">
    <h3><asp:Label ID="lbl_SampleTitle" runat="server" /></h3>
    <asp:RadioButtonList ID="rbt_CurrentStatus2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus2_SelectedIndexChanged">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
    </asp:RadioButtonList>
    <asp:CheckBox ID="cbx_Deleted2" runat="server" Text="Deleted" AutoPostBack="true" /><asp:Label ID="lbl_DeletedCount2" runat="server" />
    <asp:Button ID="btn_Add2" runat="server" Text="Add Routing" OnClick="btn_Add2_Click" />
    <asp:GridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" DataKeyNames="SampleRoutingNo,SampleRoutingTitle" AutoGenerateColumns="false" AllowSorting="true"
        OnRowCommand="dgv_Secondary_RowCommand" OnSorted="dgv_Secondary_Sorted" OnDataBound="dgv_Secondary_DataBound">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Open" />
            <asp:BoundField DataField="SampleRoutingNo" HeaderText="No" SortExpression="SampleRoutingNo" />
            <asp:BoundField DataField="SampleRoutingTitle" HeaderText="Routing" SortExpression="SampleRoutingTitle" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_SampleRouting" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="Select" />
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus2" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="Deleted" ControlID="cbx_Deleted2" PropertyName="Checked" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Panel ID="pnl_Routing" runat="server" Visible="false">
    <asp:DetailsView ID="ddv_Secondary" runat="server" DataSourceID="sql_SecondaryDV" AutoGenerateRows="false"
        OnItemCommand="ddv_Secondary_ItemCommand" OnDataBound="ddv_Secondary_DataBound">
        <Fields>
            <asp:BoundField DataField="SampleRoutingTitle" HeaderText="Routing Title" />
            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" InsertVisible="false" />
            <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowInsertButton="true" ShowSelectButton="true" SelectText="Close" />
        </Fields>
    </asp:DetailsView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_SecondaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_SampleRouting"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Update_SampleRouting"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_SampleRouting"
        OnInserted="sql_SecondaryDV_Inserted" OnUpdated="sql_SecondaryDV_Updated">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="SampleRoutingNo" ControlID="hf_SampleRoutingNo" PropertyName="Value" /></SelectParameters>
        <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></InsertParameters>
        <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="SampleRoutingNo" ControlID="hf_SampleRoutingNo" PropertyName="Value" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
</asp:View>
<asp:View ID="vw_Rule" runat="server">
    <h3><asp:Label ID="lbl_SampleRoutingRule" runat="server" /></h3>
    Feed Type <asp:DropDownList ID="ddl_FeedType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_FeedType_SelectedIndexChanged" />
    <asp:RadioButtonList ID="rbt_CurrentStatus3" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus3_SelectedIndexChanged">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
    </asp:RadioButtonList>
    <asp:CheckBox ID="cbx_Deleted3" runat="server" Text="Deleted" AutoPostBack="true" /><asp:Label ID="lbl_DeletedCount3" runat="server" />
    <asp:Button ID="btn_Add3" runat="server" Text="Add Rule" OnClick="btn_Add3_Click" />
    <asp:GridView ID="dgv_Tertiary" runat="server" DataSourceID="sql_Tertiary" DataKeyNames="SampleRoutingRuleNo" AutoGenerateColumns="false" AllowSorting="true"
        OnRowCommand="dgv_Tertiary_RowCommand" OnSorted="dgv_Tertiary_Sorted" OnDataBound="dgv_Tertiary_DataBound">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Open" />
            <asp:BoundField DataField="SampleRoutingRuleNo" HeaderText="No" SortExpression="SampleRoutingRuleNo" />
            <asp:BoundField DataField="FeedType" HeaderText="Feed Type" SortExpression="FeedType" />
            <asp:BoundField DataField="FeedSource" HeaderText="Feed Source" SortExpression="FeedSource" />
            <asp:BoundField DataField="SampleCount" HeaderText="Sample Count" SortExpression="SampleCount" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Tertiary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_SampleRoutingRule" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="Select" />
            <asp:ControlParameter Name="SampleRoutingNo" ControlID="hf_SampleRoutingNo" PropertyName="Value" />
            <asp:ControlParameter Name="FeedTypeNo" ControlID="ddl_FeedType" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus3" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="Deleted" ControlID="cbx_Deleted3" PropertyName="Checked" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Panel ID="pnl_Rule" runat="server" Visible="false">
    <asp:DetailsView ID="ddv_Tertiary" runat="server" DataSourceID="sql_TertiaryDV" AutoGenerateRows="false"
        OnItemCommand="ddv_Tertiary_ItemCommand" OnDataBound="ddv_Tertiary_DataBound">
        <Fields>
            <asp:TemplateField HeaderText="Feed Type">
                <ItemTemplate><asp:Label ID="lbl_FeedType" runat="server" Text='<%# Eval("FeedType") %>' /></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddv_ddl_FeedType" runat="server" DataTable="p11_Codelist" CategoryValue="FeedType" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("FeedTypeNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddv_ddl_FeedType_SelectedIndexChanged" OnDataBound="ddv_ddl_FeedType_DataBound" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddv_ddl_FeedType" runat="server" DataTable="p11_Codelist" CategoryValue="FeedType" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("FeedTypeNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddv_ddl_FeedType_SelectedIndexChanged" OnDataBound="ddv_ddl_FeedType_DataBound" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="RuleTitle" HeaderText="Rule Title" />
            <asp:TemplateField HeaderText="Feed Source">
                <ItemTemplate><%# Eval("FeedSource") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_FeedSource" runat="server" DataTable="p11_Codelist" CategoryValue="FeedSource" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("FeedSourceNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_FeedSource_OnSelectedIndexChanged" OnDataBound="ddl_FeedSource_OnDataBound" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_FeedSource" runat="server" DataTable="p11_Codelist" CategoryValue="FeedSource" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("FeedSourceNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_FeedSource_OnSelectedIndexChanged" OnDataBound="ddl_FeedSource_OnDataBound" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sample Method">
                <ItemTemplate><%# Eval("SampleMethod") %></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_SampleMethod" runat="server" AutoPostBack="true" OnDataBound="ddl_SampleMethod_OnDataBound" OnSelectedIndexChanged="ddl_SampleMethod_OnSelectedIndexChanged" />
                    <asp:TextBox ID="txt_SampleMethod" runat="server" Text='<%# Bind("SampleMethodNo") %>' style="display:none" />
                    <asp:RequiredFieldValidator ID="rfv_SampleMethod" runat="server" ControlToValidate="ddl_SampleMethod" InitialValue="0" ErrorMessage="Required" Display="Dynamic" Enabled="false" /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_SampleMethod" runat="server" AutoPostBack="true" OnDataBound="ddl_SampleMethod_OnDataBound" OnSelectedIndexChanged="ddl_SampleMethod_OnSelectedIndexChanged" />
                    <asp:TextBox ID="txt_SampleMethod" runat="server" Text='<%# Bind("SampleMethodNo") %>' style="display:none" />
                    <asp:RequiredFieldValidator ID="rfv_SampleMethod" runat="server" ControlToValidate="ddl_SampleMethod" InitialValue="0" ErrorMessage="Required" Display="Dynamic" Enabled="false" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sample Count">
                <ItemTemplate><%# Eval("SampleCount") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_SampleCount" runat="server" Text='<%# Bind("SampleCount") %>' />
                    <asp:RequiredFieldValidator ID="rfv_SampleCount" runat="server" ControlToValidate="txt_SampleCount" ErrorMessage="Required" Display="Dynamic" Enabled="false" />
                    <asp:CompareValidator ID="cv_SampleCount" runat="server" ControlToValidate="txt_SampleCount" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Number" Display="Dynamic" Enabled="false" /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_SampleCount" runat="server" Text='<%# Bind("SampleCount") %>' />
                    <asp:RequiredFieldValidator ID="rfv_SampleCount" runat="server" ControlToValidate="txt_SampleCount" ErrorMessage="Required" Display="Dynamic" Enabled="false" />
                    <asp:CompareValidator ID="cv_SampleCount" runat="server" ControlToValidate="txt_SampleCount" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Number" Display="Dynamic" Enabled="false" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
            <asp:BoundField DataField="Priority" HeaderText="Priority" />
            <asp:BoundField DataField="StartDate" HeaderText="Start Date" DataFormatString="{0:MM/dd/yyyy}" />
            <asp:BoundField DataField="EndDate" HeaderText="End Date" DataFormatString="{0:MM/dd/yyyy}" />
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" InsertVisible="false" />
            <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowInsertButton="true" ShowSelectButton="true" SelectText="Close" />
        </Fields>
    </asp:DetailsView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_TertiaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_SampleRoutingRule"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Update_SampleRoutingRule"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_SampleRoutingRule"
        OnInserted="sql_TertiaryDV_Inserted" OnUpdated="sql_TertiaryDV_Updated">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="SampleRoutingRuleNo" ControlID="dgv_Tertiary" PropertyName="SelectedValue" /></SelectParameters>
        <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="SampleRoutingNo" ControlID="hf_SampleRoutingNo" PropertyName="Value" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></InsertParameters>
        <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="SampleRoutingRuleNo" ControlID="dgv_Tertiary" PropertyName="SelectedValue" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
</asp:View>
<asp:View ID="vw_BuddyGroup" runat="server">
    <h3><asp:Label ID="lbl_SampleRoutingBuddyGroup" runat="server" /></h3>
    Attached teams
    <asp:GridView ID="dgv_ActiveBuddyGroups" runat="server" DataSourceID="sql_ActiveBuddyGroups" DataKeyNames="TeamNo" AutoGenerateColumns="false" ShowFooter="true"
        OnRowCommand="dgv_ActiveBuddyGroups_RowCommand" OnDataBound="dgv_BuddyGroups_DataBound">
        <Columns>
            <asp:ButtonField CommandName="RemoveTeam" Text="Remove" />
            <asp:BoundField DataField="TeamName" HeaderText="Team" />
        </Columns>
    </asp:GridView>
    Other teams of the sample
    <asp:GridView ID="dgv_InactiveBuddyGroups" runat="server" DataSourceID="sql_InactiveBuddyGroups" DataKeyNames="TeamNo" AutoGenerateColumns="false" ShowFooter="true"
        OnRowCommand="dgv_InactiveBuddyGroups_RowCommand" OnDataBound="dgv_BuddyGroups_DataBound">
        <Columns>
            <asp:ButtonField CommandName="AddTeam" Text="Add" />
            <asp:BoundField DataField="TeamName" HeaderText="Team" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_ActiveBuddyGroups" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_Team">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="ActiveBuddyGroups" /><asp:ControlParameter Name="SampleRoutingNo" ControlID="hf_SampleRoutingNo" PropertyName="Value" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_InactiveBuddyGroups" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_Team">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="InactiveBuddyGroups" /><asp:ControlParameter Name="SampleRoutingNo" ControlID="hf_SampleRoutingNo" PropertyName="Value" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
</asp:View>
</asp:MultiView>
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleTitle" runat="server" />
<asp:HiddenField ID="hf_SampleRoutingNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleRoutingTitle" runat="server" />
</asp:Content>
