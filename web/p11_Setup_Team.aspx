<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_Team" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<style>.hideExcelButton { display: none; }</style>
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
    <Items>
        <asp:MenuItem Text="Team List" Value="0" Selected="true" />
        <asp:MenuItem Text="Team Members" Value="1" Enabled="false" />
    </Items>
</asp:Menu>
<asp:ImageButton ID="ibt_TeamList" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Export" OnClick="ibt_TeamList_Click" />
<asp:Label ID="lbl_ErrorMessage" runat="server" />
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
<asp:View ID="vw_Team" runat="server">
    <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
    Team Classification <asp:DropDownList ID="ddl_TeamClassification" runat="server" AutoPostBack="true" Enabled="false" OnSelectedIndexChanged="ddl_TeamClassification_SelectedIndexChanged" />
    Business Owner <asp:DropDownList ID="ddl_BusinessOwner" runat="server" AutoPostBack="true" DataSourceID="sql_BusinessOwner" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_BusinessOwner_SelectedIndexChanged" />
    <asp:PhoenixSqlDataSource ID="sql_BusinessOwner" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="LookupWithSelect" /><asp:Parameter Name="LookupCategory" DefaultValue="Business Owner" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
    </asp:RadioButtonList>
    <asp:Button ID="btn_AddNew" runat="server" Text="Add Team" OnClick="btn_AddNew_Click" />
    <asp:Panel ID="pnl_TeamList" runat="server">Teams</asp:Panel>
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="TeamNo,TeamName" AutoGenerateColumns="false" ShowFooter="true"
        OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:ButtonField CommandName="Select" Text="Open" />
            <asp:BoundField DataField="TeamName" HeaderText="Team" />
            <asp:BoundField DataField="TeamClassification" HeaderText="Classification" />
            <asp:ButtonField CommandName="Count" DataTextField="MemberCount" HeaderText="Members" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_Team" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="Select" />
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
            <asp:ControlParameter Name="TeamClassificationNo" ControlID="hf_TeamClassificationNo" PropertyName="Value" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Panel ID="pnl_ddv_Primary" runat="server" Visible="false">
    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_PrimaryDV" AutoGenerateRows="false" OnItemCommand="ddv_Primary_ItemCommand" OnDataBound="ddv_Primary_DataBound">
        <Fields>
            <asp:TemplateField HeaderText="Team Name">
                <ItemTemplate><%# Eval("TeamName") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_TeamName" runat="server" Text='<%# Bind("TeamName") %>' />
                    <asp:RequiredFieldValidator ID="rfv_TeamName" runat="server" ControlToValidate="txt_TeamName" ErrorMessage="Required" Display="Dynamic" />
                    <asp:CheckBox ID="cbx_Delete" runat="server" Text="Delete" Checked='<%# Bind("Deleted") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_TeamName" runat="server" Text='<%# Bind("TeamName") %>' />
                    <asp:RequiredFieldValidator ID="rfv_TeamName" runat="server" ControlToValidate="txt_TeamName" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sample">
                <ItemTemplate><%# Eval("SampleGroup") %> / <%# Eval("SampleTitle") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_SampleDV" runat="server" Text='<%# Bind("SampleNo") %>' style="display:none" />
                    <asp:p11_DropDown ID="ddl_SampleGroupDV" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("SampleGroupNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="sub_Get_BySampleGroup" OnDataBound="sub_Get_BySampleGroup" />
                    <asp:DropDownList ID="ddl_SampleDV" runat="server" AutoPostBack="true" OnDataBound="ddl_SampleDV_DataBound" OnSelectedIndexChanged="ddl_SampleDV_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfv_SampleDV" runat="server" ControlToValidate="ddl_SampleDV" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_SampleDV" runat="server" Text='<%# Bind("SampleNo") %>' style="display:none" />
                    <asp:p11_DropDown ID="ddl_SampleGroupDV" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("SampleGroupNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="sub_Get_BySampleGroup" OnDataBound="sub_Get_BySampleGroup" />
                    <asp:DropDownList ID="ddl_SampleDV" runat="server" AutoPostBack="true" OnDataBound="ddl_SampleDV_DataBound" OnSelectedIndexChanged="ddl_SampleDV_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfv_SampleDV" runat="server" ControlToValidate="ddl_SampleDV" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Team Classification">
                <ItemTemplate><%# Eval("TeamClassification") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_TeamClassificationDV" runat="server" DataTable="p11_Codelist" CategoryValue="TeamClassification" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("TeamClassificationNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_TeamClassificationDV" runat="server" ControlToValidate="ddl_TeamClassificationDV" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_TeamClassificationDV" runat="server" DataTable="p11_Codelist" CategoryValue="TeamClassification" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("TeamClassificationNo") %>' />
                    <asp:RequiredFieldValidator ID="rfv_TeamClassificationDV" runat="server" ControlToValidate="ddl_TeamClassificationDV" InitialValue="0" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Vendor">
                <ItemTemplate><%# Eval("Vendor") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_Vendor" runat="server" DataTable="p11_Codelist" CategoryValue="Vendor" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 UNION SELECT 'None', 0 ORDER BY 2" SelectedValue='<%# Bind("VendorNo") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_Vendor" runat="server" DataTable="p11_Codelist" CategoryValue="Vendor" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 UNION SELECT 'None', 0 ORDER BY 2" SelectedValue='<%# Bind("VendorNo") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Location / Site">
                <ItemTemplate><%# Eval("Location") %> / <%# Eval("Site") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Site" runat="server" Text='<%# Bind("SiteNo") %>' style="display:none" />
                    <asp:p11_DropDown ID="ddl_Location" runat="server" DataTable="p11_Codelist" CategoryValue="Location" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("LocationNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_Location_SelectedIndexChanged" OnDataBound="sub_Get_SiteByLocation" />
                    <asp:RequiredFieldValidator ID="rfv_Location" runat="server" ControlToValidate="ddl_Location" InitialValue="0" ErrorMessage="Required" Display="Dynamic" />
                    <asp:DropDownList ID="ddl_Site" runat="server" AutoPostBack="true" OnDataBound="ddl_Site_DataBound" OnSelectedIndexChanged="ddl_Site_SelectedIndexChanged" /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Site" runat="server" Text='<%# Bind("SiteNo") %>' style="display:none" />
                    <asp:p11_DropDown ID="ddl_Location" runat="server" DataTable="p11_Codelist" CategoryValue="Location" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("LocationNo") %>' AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_Location_SelectedIndexChanged" OnDataBound="sub_Get_SiteByLocation" />
                    <asp:RequiredFieldValidator ID="rfv_Location" runat="server" ControlToValidate="ddl_Location" InitialValue="0" ErrorMessage="Required" Display="Dynamic" />
                    <asp:DropDownList ID="ddl_Site" runat="server" AutoPostBack="true" OnDataBound="ddl_Site_DataBound" OnSelectedIndexChanged="ddl_Site_SelectedIndexChanged" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowInsertButton="true" ShowSelectButton="true" SelectText="Close" />
        </Fields>
    </asp:DetailsView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_PrimaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_Team" InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Update_Team"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_Team" OnInserted="sql_PrimaryDV_Inserted" OnUpdated="sql_PrimaryDV_Updated">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="TeamNo" ControlID="hf_TeamNo" PropertyName="Value" /></SelectParameters>
        <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></InsertParameters>
        <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="TeamNo" ControlID="hf_TeamNo" PropertyName="Value" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
</asp:View>
<asp:View ID="vw_Member" runat="server">
    <h3><asp:Label ID="lbl_Team" runat="server" /></h3>
    <asp:Button ID="btn_AddNewMember" runat="server" Text="Add New Member" OnClick="btn_AddNewMember_Click" />
    <asp:Button ID="btn_AddExistingMember" runat="server" Text="Add Existing Member" OnClick="btn_AddExistingMember_Click" />
    <asp:Button ID="btn_ShowAll" runat="server" Text="Show All" OnClick="btn_ShowAll_Click" />
    <asp:Label ID="lbl_Warning" runat="server" />
    <asp:Panel ID="pnl_TeamMemberList" runat="server">Members</asp:Panel>
    <asp:GridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" DataKeyNames="TeamNo,UniqueNo,UserNo,SMETeam,TeamType" AutoGenerateColumns="false" ShowFooter="true"
        OnSelectedIndexChanged="dgv_Secondary_SelectedIndexChanged" OnDataBound="dgv_Secondary_DataBound" OnRowDataBound="dgv_Secondary_RowDataBound">
        <Columns>
            <asp:BoundField DataField="UserNo" HeaderText="User No" />
            <asp:TemplateField HeaderText="Profile"><ItemTemplate><asp:LinkButton ID="bt_UserNo" runat="server" Text='<%# Eval("UserNo") %>' OnClick="bt_UserNo_Click" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="UserName" HeaderText="Member" />
            <asp:BoundField DataField="RoleType" HeaderText="Role" />
            <asp:BoundField DataField="DateEffective" HeaderText="Effective" DataFormatString="{0:d}" />
            <asp:BoundField DataField="UserStatus" HeaderText="User Status" />
            <asp:BoundField DataField="Status" HeaderText="Status" />
            <asp:CommandField ShowSelectButton="true" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_TeamMember">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="Select" /><asp:ControlParameter Name="TeamNo" ControlID="hf_TeamNo" PropertyName="Value" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Panel ID="pnl_Member" runat="server" Visible="false">
    <asp:DetailsView ID="ddv_Member" runat="server" DataSourceID="sql_Member" AutoGenerateRows="false" OnItemCommand="ddv_Member_ItemCommand" OnDataBound="ddv_Member_DataBound">
        <Fields>
            <asp:BoundField DataField="UserNo" HeaderText="User No" ReadOnly="true" InsertVisible="false" />
            <asp:BoundField DataField="UserName" HeaderText="Name" />
            <asp:BoundField DataField="NTID" HeaderText="NT ID" />
            <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" />
            <asp:BoundField DataField="Email" HeaderText="Email" />
            <asp:BoundField DataField="TeamName" HeaderText="Team" ReadOnly="true" InsertVisible="false" />
            <asp:TemplateField HeaderText="Role">
                <ItemTemplate><%# Eval("RoleType") %></ItemTemplate>
                <EditItemTemplate><asp:p11_DropDown ID="ddl_RoleType" runat="server" DataTable="p11_Codelist" CategoryValue="RoleType" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("RoleTypeNo") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_DropDown ID="ddl_RoleType" runat="server" DataTable="p11_Codelist" CategoryValue="RoleType" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" SelectedValue='<%# Bind("RoleTypeNo") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Date Effective">
                <ItemTemplate><%# Eval("DateEffective", "{0:d}") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_DateEffective" runat="server" Text='<%# Bind("DateEffective", "{0:d}") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_DateEffective" runat="server" Text='<%# Bind("DateEffective", "{0:d}") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="SMETeam" HeaderText="SME Team" ReadOnly="true" InsertVisible="false" />
            <asp:BoundField DataField="TeamType" HeaderText="Team Type" ReadOnly="true" InsertVisible="false" />
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" InsertVisible="false" />
            <asp:TemplateField ShowHeader="false">
                <ItemTemplate><asp:Button ID="btn_Close" runat="server" Text="Close" CommandName="Close" OnCommand="btn_OnCommand" CausesValidation="false" /></ItemTemplate>
                <EditItemTemplate><asp:Button ID="btn_Close" runat="server" Text="Close" CommandName="Close" OnCommand="btn_OnCommand" CausesValidation="false" /></EditItemTemplate>
                <InsertItemTemplate><asp:Button ID="btn_Close" runat="server" Text="Close" CommandName="Close" OnCommand="btn_OnCommand" CausesValidation="false" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowInsertButton="true" />
        </Fields>
    </asp:DetailsView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_Member" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_TeamMember" InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Update_TeamMember"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_TeamMember" OnInserted="sql_Member_Inserted" OnUpdated="sql_Member_Updated">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" /></SelectParameters>
        <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="TeamNo" ControlID="hf_TeamNo" PropertyName="Value" />
            <asp:Parameter Name="ExistingUser" Direction="Output" Type="Int32" DefaultValue="0" /></InsertParameters>
        <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Panel ID="pnl_ExistingMember" runat="server" Visible="false">
        Role <asp:DropDownList ID="ddl_UserRole" runat="server" />
        User <asp:TextBox ID="txt_Search" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" CausesValidation="false" />
        <asp:GridView ID="dgv_Member" runat="server" DataKeyNames="UserNo" AutoGenerateColumns="false" ShowFooter="true"
            OnSelectedIndexChanged="dgv_Member_SelectedIndexChanged" OnDataBound="dgv_Member_DataBound">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Add" />
                <asp:BoundField DataField="UserNo" HeaderText="User No" />
                <asp:BoundField DataField="UserName" HeaderText="User" />
                <asp:BoundField DataField="NTID" HeaderText="NT ID" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:View>
</asp:MultiView>
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowAll" runat="server" Value="0" />
<asp:HiddenField ID="hf_TeamClassificationNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_TeamNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueNo" runat="server" Value="0" />
</asp:Content>
