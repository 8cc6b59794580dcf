<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_UserProfile_GroupManagement" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>User Profile</title>
    <style type="text/css">.HideRow { display: none; }</style>
</head>
<body>
<form id="form1" runat="server">
    <asp:HiddenField ID="hf_UserNo" runat="server" />
    <h3><asp:Label ID="lbl_userProfile" runat="server" Text="User Profile" /></h3>
    <asp:PhoenixSqlDataSource ID="sql_dvUser" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="2" />
            <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_clcblUserRole" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="6" />
            <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
            <asp:Parameter Name="ApplicationNo" DefaultValue="2" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:DetailsView ID="dv_UserDetail" runat="server" DataSourceID="sql_dvUser" DataKeyNames="UserNo" AutoGenerateRows="false"
        OnDataBound="dv_UserDetail_OnDataBound" EmptyDataText="No such user.">
        <Fields>
            <asp:BoundField DataField="UserNo" HeaderText="User No" />
            <asp:BoundField DataField="UserName" HeaderText="Name" />
            <asp:BoundField DataField="NTID" HeaderText="NT ID" />
            <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" />
            <asp:BoundField DataField="Email" HeaderText="Email" />
            <asp:BoundField DataField="JobType" HeaderText="Job Type" />
            <asp:BoundField DataField="Office" HeaderText="Office" />
            <asp:BoundField DataField="Team" HeaderText="Team" />
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            <asp:TemplateField HeaderText="Roles (CIM)">
                <ItemTemplate><asp:CodeListCheckBoxList ID="clcbl_JobType" runat="server" CategoryValue="JobType" DataTextField="LookupTitle"
                    DataValueField="LookupValue" RepeatDirection="Horizontal" Enabled="false" OnDataBound="clcblUserRole_OnDataBound" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Location">
                <ItemTemplate><asp:CodeListDropDown ID="clcbl_Location" runat="server" CategoryValue="Location" DataTextField="LookupTitle" DataValueField="LookUpNo"
                    ExtraCondition="and 1 = 0 union select LookupTitle, LookupValue from [smart].[sam_System_CodeList] where LookUpCategory = 'Location' and Status = 1"
                    Enabled="false" SelectedValue='<%# Eval("LocationNo") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Vendor">
                <ItemTemplate><asp:CodeListDropDown ID="clcbl_Vendor" runat="server" CategoryValue="Vendor" ExtraCondition="and Deleted = 0"
                    DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" Enabled="false" SelectedValue='<%# Eval("VendorNo") %>'>
                    <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Vendor Site">
                <ItemTemplate><asp:CodeListDropDown ID="clcbl_VendorSite" runat="server" CategoryValue="VendorSite" ExtraCondition="and Deleted = 0"
                    DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" Enabled="false" SelectedValue='<%# Eval("VendorSiteNo") %>'>
                    <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown></ItemTemplate>
            </asp:TemplateField>
        </Fields>
    </asp:DetailsView>
    <h3><asp:Label ID="lbl_AssignedMenu" runat="server" Text="Assigned Menus (CIM)" /></h3>
    <asp:GridView ID="dgv_UserMenu" runat="server" AutoGenerateColumns="false" EmptyDataText="No menu assigned.">
        <Columns>
            <asp:BoundField DataField="MenuTitle" HeaderText="Menu" />
            <asp:BoundField DataField="MenuGroup" HeaderText="Group" />
            <asp:BoundField DataField="PageName" HeaderText="Page" />
        </Columns>
    </asp:GridView>
</form>
</body>
</html>
