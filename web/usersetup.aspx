<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserSetup" %>
<%@ Register TagPrefix="standin" Namespace="PhoenixStandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>User Setup</title>
    <style type="text/css">.HideRow { display: none; } .Hidden { display: none; }</style>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
<asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
<asp:HiddenField ID="IEXValidate" runat="server" />
<asp:Panel ID="pn_SearchBox" runat="server">
    <table>
        <tr>
            <td><asp:Label ID="lbl_UserName" runat="server" Text="Name:" AssociatedControlID="tb_UserName" /></td>
            <td><asp:TextBox ID="tb_UserName" runat="server" /></td>
            <td><asp:Label ID="lbl_Application" runat="server" Text="Application:" AssociatedControlID="cldd_Application" /></td>
            <td><asp:PhoenixSqlDataSource ID="sql_cldd_Application" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
                    <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="Application" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:DropDownList ID="cldd_Application" runat="server" DataSourceID="sql_cldd_Application" DataTextField="LookupTitle" DataValueField="LookupValue" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lbl_Office" runat="server" Text="Office:" AssociatedControlID="cldd_Office" /></td>
            <td><asp:DropDownList ID="cldd_Office" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="cldd_Office_OnSelectedIndexChanged">
                    <asp:ListItem Value="0" Text="-- All --" />
                </asp:DropDownList></td>
            <td><asp:Label ID="lbl_Team" runat="server" Text="Team:" AssociatedControlID="ddd_TeamList" /></td>
            <td><asp:DropDownList ID="ddd_TeamList" runat="server" /></td>
        </tr>
        <tr>
            <td><asp:Label ID="lbl_JobType" runat="server" Text="Job type:" AssociatedControlID="cldd_JobType" /></td>
            <td><asp:PhoenixSqlDataSource ID="sql_cldd_JobType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
                    <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="JobType" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:DropDownList ID="cldd_JobType" runat="server" DataSourceID="sql_cldd_JobType" DataTextField="LookupTitle" DataValueField="LookupValue" AppendDataBoundItems="true">
                    <asp:ListItem Value="0" Text="-- All --" />
                </asp:DropDownList></td>
            <td><asp:CheckBox ID="cb_Status" runat="server" Text="Active" Checked="true" /></td>
            <td><asp:Button ID="bt_Search" runat="server" Text="Search" OnClick="bt_Search_Click" CausesValidation="false" /></td>
        </tr>
    </table>
    <asp:ImageButton ID="ibt_AddNewSample" runat="server" ImageUrl="~/images/add.gif" AlternateText="Add new user" OnCommand="bt_Click" CausesValidation="false" />
    <asp:LinkButton ID="lbl_ibtAddNewSample" runat="server" Text="Add new user" OnCommand="bt_Click" CausesValidation="false" />
    <asp:Label ID="lbl_Count" runat="server" />
</asp:Panel>
<asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
<asp:Panel ID="pn_UserList" runat="server">
    <asp:PhoenixSqlDataSource ID="sql_dgv_UserList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction" CancelSelectOnNullParameter="false"
        OnSelected="sqlgvUserList_OnSelected">
        <SelectParameters>
            <asp:ControlParameter Name="UserName" ControlID="tb_UserName" PropertyName="Text" />
            <asp:ControlParameter Name="TeamNo" ControlID="ddd_TeamList" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="UserTypeNo" ControlID="cldd_JobType" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="OfficeNo" ControlID="cldd_Office" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="cb_Status" PropertyName="Checked" Type="Boolean" />
            <asp:Parameter Name="Option" DefaultValue="1" />
            <asp:Parameter Name="ReturnMessage" Direction="Output" Type="String" Size="500" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <standin:MonoGridView ID="dgv_UserList" runat="server" DataSourceID="sql_dgv_UserList" DataKeyNames="UserNo" AutoGenerateColumns="false"
        Visible="false" AllowSorting="true" OnRowCommand="dgv_UserList_RowCommand" OnSorting="dgv_UserList_OnSorting" EmptyDataText="No user found.">
        <Columns>
            <asp:ButtonField CommandName="Profile" Text="Profile" />
            <asp:ButtonField CommandName="Team" Text="Team" />
            <asp:ButtonField CommandName="Menu" Text="Menu" />
            <asp:BoundField DataField="UserName" HeaderText="Name" SortExpression="UserName" />
            <asp:BoundField DataField="NTID" HeaderText="NT ID" SortExpression="NTID" />
            <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" SortExpression="EmployeeID" />
            <asp:BoundField DataField="JobType" HeaderText="Job Type" SortExpression="JobType" />
            <asp:BoundField DataField="Office" HeaderText="Office" SortExpression="Office" />
            <asp:BoundField DataField="Team" HeaderText="Team" SortExpression="Team" />
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
        </Columns>
    </standin:MonoGridView>
</asp:Panel>
<asp:Panel ID="pn_Profile" runat="server" Visible="false">
    <asp:PhoenixSqlDataSource ID="sql_dvUser" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].sam7_User_Transaction"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_User_Transaction"
        OnInserted="sqldvUser_OnInserted" OnUpdated="sql_dvUser_OnUpdated">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="2" />
            <asp:ControlParameter Name="UserNo" ControlID="dgv_UserList" PropertyName="SelectedValue" />
        </SelectParameters>
        <InsertParameters>
            <asp:Parameter Name="Option" DefaultValue="4" />
            <asp:Parameter Name="UserName" />
            <asp:Parameter Name="NTID" />
            <asp:Parameter Name="EmployeeID" />
            <asp:Parameter Name="Email" />
            <asp:Parameter Name="UserTypeNo" Type="Int32" />
            <asp:Parameter Name="OfficeNo" Type="Int32" />
            <asp:Parameter Name="TeamNo" Type="Int32" />
            <asp:Parameter Name="CurrentStatus" Type="Boolean" />
            <asp:Parameter Name="LocationNo" Type="Int32" />
            <asp:Parameter Name="VendorNo" Type="Int32" />
            <asp:Parameter Name="VendorSiteNo" Type="Int32" />
            <asp:Parameter Name="ReturnMessage" Direction="Output" Type="String" Size="500" />
            <asp:Parameter Name="ReturnFullName" Direction="Output" Type="String" Size="100" />
        </InsertParameters>
        <UpdateParameters>
            <asp:Parameter Name="Option" DefaultValue="5" />
            <asp:Parameter Name="UserNo" Type="Int32" />
            <asp:Parameter Name="UserName" />
            <asp:Parameter Name="NTID" />
            <asp:Parameter Name="EmployeeID" />
            <asp:Parameter Name="Email" />
            <asp:Parameter Name="UserTypeNo" Type="Int32" />
            <asp:Parameter Name="OfficeNo" Type="Int32" />
            <asp:Parameter Name="TeamNo" Type="Int32" />
            <asp:Parameter Name="CurrentStatus" Type="Boolean" />
            <asp:Parameter Name="LocationNo" Type="Int32" />
            <asp:Parameter Name="VendorNo" Type="Int32" />
            <asp:Parameter Name="VendorSiteNo" Type="Int32" />
        </UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_CheckEmployeeID" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_CheckEmployeeID" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="EmployeeID" />
            <asp:Parameter Name="NTID" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_clcblUserRole" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction" CancelSelectOnNullParameter="false"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_User_Transaction">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="6" />
            <asp:ControlParameter Name="UserNo" ControlID="dgv_UserList" PropertyName="SelectedValue" />
            <asp:Parameter Name="ApplicationNo" DefaultValue="1" />
        </SelectParameters>
        <UpdateParameters>
            <asp:Parameter Name="Option" />
            <asp:Parameter Name="ApplicationNo" />
            <asp:Parameter Name="UserNo" />
            <asp:Parameter Name="UserTypeNo" />
        </UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_dv_Office" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
        <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="Office" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_dv_Team" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_BuddyGroup">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="22" /><asp:Parameter Name="OfficeNo" DefaultValue="0" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <standin:MonoDetailsView ID="dv_UserDetail" runat="server" DataSourceID="sql_dvUser" DataKeyNames="UserNo" AutoGenerateRows="false"
        OnItemUpdating="dvUserDetail_OnItemUpdating" OnItemCommand="dv_UserDetail_ItemCommand" OnDataBound="dv_UserDetail_DataBound">
        <Fields>
            <asp:TemplateField HeaderText="User No">
                <ItemTemplate><asp:Label ID="lbl_UserNo" runat="server" Text='<%# Eval("UserNo") %>' /></ItemTemplate>
                <InsertItemTemplate>(new)</InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Name">
                <ItemTemplate><asp:Label ID="lbl_FullName" runat="server" Text='<%# Eval("UserName") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="tb_FullName" runat="server" Text='<%# Bind("UserName") %>' />
                    <asp:RequiredFieldValidator ID="rfv_FullName" runat="server" ControlToValidate="tb_FullName" ErrorMessage="Name is required." /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="tb_FullName" runat="server" Text='<%# Bind("UserName") %>' />
                    <asp:RequiredFieldValidator ID="rfv_FullName" runat="server" ControlToValidate="tb_FullName" ErrorMessage="Name is required." /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="NT ID">
                <ItemTemplate><asp:Label ID="lbl_NTID" runat="server" Text='<%# Eval("NTID") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="tb_NTID" runat="server" Text='<%# Bind("NTID") %>' />
                    <asp:RequiredFieldValidator ID="rfv_NTID" runat="server" ControlToValidate="tb_NTID" ErrorMessage="NT ID is required." /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="tb_NTID" runat="server" Text='<%# Bind("NTID") %>' />
                    <asp:RequiredFieldValidator ID="rfv_NTID" runat="server" ControlToValidate="tb_NTID" ErrorMessage="NT ID is required." /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Employee ID">
                <ItemTemplate><asp:Label ID="lbl_EmployeeID" runat="server" Text='<%# Eval("EmployeeID") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="tb_EmployeeID" runat="server" Text='<%# Bind("EmployeeID") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="tb_EmployeeID" runat="server" Text='<%# Bind("EmployeeID") %>' />
                    <asp:CustomValidator ID="cv_tbEmployeeID" runat="server" OnServerValidate="cvtbEmployeeID_OnServerValidate"
                        ErrorMessage="This employee ID or NT ID is already registered." /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Email">
                <ItemTemplate><asp:Label ID="lbl_Email" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="tb_Email" runat="server" Text='<%# Bind("Email") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="tb_Email" runat="server" Text='<%# Bind("Email") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Job Type">
                <ItemTemplate><asp:Label ID="lbl_JobType" runat="server" Text='<%# Eval("JobType") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_UserTypeNo" runat="server" DataSourceID="sql_cldd_JobType" DataTextField="LookupTitle"
                        DataValueField="LookupValue" AppendDataBoundItems="true" SelectedValue='<%# Bind("UserTypeNo") %>'>
                        <asp:ListItem Value="0" Text="(none)" /></asp:DropDownList></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_UserTypeNo" runat="server" DataSourceID="sql_cldd_JobType" DataTextField="LookupTitle"
                        DataValueField="LookupValue" AppendDataBoundItems="true" SelectedValue='<%# Bind("UserTypeNo") %>'>
                        <asp:ListItem Value="0" Text="(none)" /></asp:DropDownList></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Office">
                <ItemTemplate><asp:Label ID="lbl_Office" runat="server" Text='<%# Eval("Office") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_OfficeNo" runat="server" DataSourceID="sql_dv_Office" DataTextField="LookupTitle"
                        DataValueField="LookupNo" AppendDataBoundItems="true" SelectedValue='<%# Bind("OfficeNo") %>'>
                        <asp:ListItem Value="0" Text="(none)" /></asp:DropDownList></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_OfficeNo" runat="server" DataSourceID="sql_dv_Office" DataTextField="LookupTitle"
                        DataValueField="LookupNo" AppendDataBoundItems="true" SelectedValue='<%# Bind("OfficeNo") %>'>
                        <asp:ListItem Value="0" Text="(none)" /></asp:DropDownList></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Team">
                <ItemTemplate><asp:Label ID="lbl_Team" runat="server" Text='<%# Eval("Team") %>' /></ItemTemplate>
                <EditItemTemplate><asp:DropDownList ID="ddl_TeamNo" runat="server" DataSourceID="sql_dv_Team" DataTextField="LookupTitle"
                        DataValueField="LookupNo" SelectedValue='<%# Bind("TeamNo") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:DropDownList ID="ddl_TeamNo" runat="server" DataSourceID="sql_dv_Team" DataTextField="LookupTitle"
                        DataValueField="LookupNo" SelectedValue='<%# Bind("TeamNo") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Active">
                <ItemTemplate><asp:CheckBox ID="cb_CurrentStatus" runat="server" Enabled="false" Checked='<%# Eval("CurrentStatus") %>' /></ItemTemplate>
                <EditItemTemplate><asp:CheckBox ID="cb_CurrentStatus" runat="server" Checked='<%# Bind("CurrentStatus") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:CheckBox ID="cb_CurrentStatus" runat="server" Checked='<%# Bind("CurrentStatus") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Roles">
                <ItemTemplate>
                    <asp:Menu ID="mn_MenuTab" runat="server" Orientation="Horizontal" OnMenuItemClick="mn_MenuTab_OnMenuItemClick">
                        <Items><asp:MenuItem Text="SAM" Value="1" Selected="true" /><asp:MenuItem Text="CIM" Value="2" /></Items>
                    </asp:Menu>
                    <asp:CodeListCheckBoxList ID="clcbl_JobType" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                        RepeatDirection="Horizontal" Enabled="false" OnDataBound="clcblUserRole_OnDataBound" />
                </ItemTemplate>
                <EditItemTemplate>
                    <asp:Menu ID="mn_MenuTab" runat="server" Orientation="Horizontal" OnMenuItemClick="mn_MenuTab_OnMenuItemClick_Multiview">
                        <Items><asp:MenuItem Text="SAM" Value="1" Selected="true" /><asp:MenuItem Text="CIM" Value="2" /></Items>
                    </asp:Menu>
                    <asp:MultiView ID="mv_JobType" runat="server" ActiveViewIndex="0">
                        <asp:View ID="vw_JobType" runat="server">
                            <asp:CodeListCheckBoxList ID="clcbl_JobType" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                RepeatDirection="Horizontal" OnDataBound="clcblUserRole_OnDataBound" />
                            <asp:CodeListCheckBoxList ID="clcbl_JobTypeBackUp" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                CssClass="Hidden" OnDataBound="clcblUserRole_OnDataBound" />
                        </asp:View>
                        <asp:View ID="vw_JobType_CIM" runat="server">
                            <asp:CodeListCheckBoxList ID="clcbl_JobType_CIM" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                RepeatDirection="Horizontal" OnDataBound="clcblJobType_CIM_OnDataBound" />
                            <asp:CodeListCheckBoxList ID="clcbl_JobType_CIM_BackUp" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                CssClass="Hidden" OnDataBound="clcblJobType_CIM_OnDataBound" />
                        </asp:View>
                    </asp:MultiView>
                </EditItemTemplate>
                <InsertItemTemplate>
                    <asp:Menu ID="mn_MenuTab" runat="server" Orientation="Horizontal" OnMenuItemClick="mn_MenuTab_OnMenuItemClick_Multiview">
                        <Items><asp:MenuItem Text="SAM" Value="1" Selected="true" /><asp:MenuItem Text="CIM" Value="2" /></Items>
                    </asp:Menu>
                    <asp:MultiView ID="mv_JobType" runat="server" ActiveViewIndex="0">
                        <asp:View ID="vw_JobType" runat="server">
                            <asp:CodeListCheckBoxList ID="clcbl_JobType" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                RepeatDirection="Horizontal" OnDataBound="clcblUserRole_OnDataBound" />
                            <asp:CodeListCheckBoxList ID="clcbl_JobTypeBackUp" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                CssClass="Hidden" OnDataBound="clcblUserRole_OnDataBound" />
                        </asp:View>
                        <asp:View ID="vw_JobType_CIM" runat="server">
                            <asp:CodeListCheckBoxList ID="clcbl_JobType_CIM" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                RepeatDirection="Horizontal" OnDataBound="clcblJobType_CIM_OnDataBound" />
                            <asp:CodeListCheckBoxList ID="clcbl_JobType_CIM_BackUp" runat="server" CategoryValue="JobType" DataTextField="LookupTitle" DataValueField="LookupValue"
                                CssClass="Hidden" OnDataBound="clcblJobType_CIM_OnDataBound" />
                        </asp:View>
                    </asp:MultiView>
                </InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Location">
                <ItemTemplate><asp:CodeListDropDown ID="clcbl_Location" runat="server" CategoryValue="Location" DataTextField="LookupTitle" DataValueField="LookUpNo"
                        ExtraCondition="and 1 = 0 union select LookupTitle, LookupValue from [smart].[sam_System_CodeList] where LookUpCategory = 'Location' and Status = 1" Enabled="false" SelectedValue='<%# Eval("LocationNo") %>' /></ItemTemplate>
                <EditItemTemplate><asp:CodeListDropDown ID="clcbl_Location" runat="server" CategoryValue="Location" DataTextField="LookupTitle" DataValueField="LookUpNo"
                        ExtraCondition="and 1 = 0 union select LookupTitle, LookupValue from [smart].[sam_System_CodeList] where LookUpCategory = 'Location' and Status = 1" AutoPostBack="true" CausesValidation="false"
                        OnSelectedIndexChanged="clcbl_Location_SelectedIndexChanged" SelectedValue='<%# Bind("LocationNo") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:CodeListDropDown ID="clcbl_Location" runat="server" CategoryValue="Location" DataTextField="LookupTitle" DataValueField="LookUpNo"
                        ExtraCondition="and 1 = 0 union select LookupTitle, LookupValue from [smart].[sam_System_CodeList] where LookUpCategory = 'Location' and Status = 1" AutoPostBack="true" CausesValidation="false"
                        OnSelectedIndexChanged="clcbl_Location_SelectedIndexChanged" SelectedValue='<%# Bind("LocationNo") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Vendor">
                <ItemTemplate><asp:CodeListDropDown ID="clcbl_Vendor" runat="server" CategoryValue="Vendor" ExtraCondition="and Deleted = 0"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" Enabled="false" SelectedValue='<%# Eval("VendorNo") %>'>
                        <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown></ItemTemplate>
                <EditItemTemplate><asp:CodeListDropDown ID="clcbl_Vendor" runat="server" CategoryValue="Vendor" ExtraCondition="and Deleted = 0"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" SelectedValue='<%# Bind("VendorNo") %>'>
                        <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown>
                    <asp:CompareValidator ID="cv_Vendor" runat="server" ControlToValidate="clcbl_Vendor" Operator="NotEqual" ValueToCompare="-1"
                        ErrorMessage="Choose the vendor." /></EditItemTemplate>
                <InsertItemTemplate><asp:CodeListDropDown ID="clcbl_Vendor" runat="server" CategoryValue="Vendor" ExtraCondition="and Deleted = 0"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" SelectedValue='<%# Bind("VendorNo") %>'>
                        <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown>
                    <asp:CompareValidator ID="cv_Vendor" runat="server" ControlToValidate="clcbl_Vendor" Operator="NotEqual" ValueToCompare="-1"
                        ErrorMessage="Choose the vendor." /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Vendor Site">
                <ItemTemplate><asp:CodeListDropDown ID="clcbl_VendorSite" runat="server" CategoryValue="VendorSite" ExtraCondition="and Deleted = 0"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" Enabled="false" SelectedValue='<%# Eval("VendorSiteNo") %>'>
                        <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown></ItemTemplate>
                <EditItemTemplate><asp:CodeListDropDown ID="clcbl_VendorSite" runat="server" CategoryValue="VendorSite" ExtraCondition="and Deleted = 0"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" SelectedValue='<%# Bind("VendorSiteNo") %>'>
                        <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown>
                    <asp:CompareValidator ID="cv_VendorSite" runat="server" ControlToValidate="clcbl_VendorSite" Operator="NotEqual" ValueToCompare="-1"
                        ErrorMessage="Choose the vendor site." /></EditItemTemplate>
                <InsertItemTemplate><asp:CodeListDropDown ID="clcbl_VendorSite" runat="server" CategoryValue="VendorSite" ExtraCondition="and Deleted = 0"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" AppendDataBoundItems="true" SelectedValue='<%# Bind("VendorSiteNo") %>'>
                        <asp:ListItem Value="-1" Text="-- Select --" /></asp:CodeListDropDown>
                    <asp:CompareValidator ID="cv_VendorSite" runat="server" ControlToValidate="clcbl_VendorSite" Operator="NotEqual" ValueToCompare="-1"
                        ErrorMessage="Choose the vendor site." /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField ShowHeader="false">
                <ItemTemplate><asp:Button ID="bt_Edit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" /></ItemTemplate>
                <EditItemTemplate><asp:Button ID="bt_Update" runat="server" CommandName="UpdateUserDetail" Text="Update" />
                    <asp:Button ID="bt_Cancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" /></EditItemTemplate>
                <InsertItemTemplate><asp:Button ID="bt_Insert" runat="server" CommandName="Insert" Text="Add" />
                    <asp:Button ID="bt_CancelInsert" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" /></InsertItemTemplate>
            </asp:TemplateField>
        </Fields>
    </standin:MonoDetailsView>
</asp:Panel>
<asp:Panel ID="pn_Team" runat="server" Visible="false">
    <h3>Teams</h3>
    <asp:GridView ID="dgv_BuddyGroup" runat="server" AutoGenerateColumns="false" EmptyDataText="Not in any team.">
        <Columns>
            <asp:BoundField DataField="Team" HeaderText="Team" />
            <asp:BoundField DataField="Office" HeaderText="Office" />
            <asp:BoundField DataField="Status" HeaderText="Status" />
        </Columns>
    </asp:GridView>
</asp:Panel>
<asp:Panel ID="pn_Menu" runat="server" Visible="false">
    <asp:PhoenixSqlDataSource ID="sql_ddl_Application_Assigned" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
        <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="Application" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    Application: <asp:DropDownList ID="ddl_Application_Assigned" runat="server" DataSourceID="sql_ddl_Application_Assigned" DataTextField="LookupTitle"
        DataValueField="LookupValue" AutoPostBack="true" OnSelectedIndexChanged="ddl_Application_Assigned_SelectedIndexChanged"
        OnDataBound="ddl_Application_Assigned_DataBound" />
    <asp:PhoenixSqlDataSource ID="sql_cldd_MenuGroup_Assigned" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="14" />
            <asp:ControlParameter Name="ApplicationNo" ControlID="ddl_Application_Assigned" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    Menu group: <asp:DropDownList ID="cldd_MenuGroup" runat="server" DataSourceID="sql_cldd_MenuGroup_Assigned" DataTextField="LookupTitle"
        DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="cldd_MenuGroup_OnSelectedIndexChanged" />
    <table>
        <tr>
            <td style="vertical-align:top"><h3>Assigned menus</h3>
                <asp:GridView ID="dgv_UserMenu" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuNo"
                    OnRowCommand="dgv_UserMenu_OnRowCommand" EmptyDataText="No menu assigned.">
                    <Columns>
                        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbt_Remove" runat="server" Text="Remove" CommandName="Remove" CommandArgument='<%# Container.DataItemIndex %>' OnClientClick="return confirm('Do you really want to remove this menu?');" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="MenuTitle" HeaderText="Menu" />
                        <asp:BoundField DataField="MenuGroup" HeaderText="Group" />
                        <asp:BoundField DataField="PageName" HeaderText="Page" />
                    </Columns>
                </asp:GridView></td>
            <td style="vertical-align:top"><h3>Available menus</h3>
                <asp:GridView ID="dgv_UserMenu2" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuNo"
                    OnRowCommand="dgv_UserMenu_OnRowCommand" EmptyDataText="No other menu.">
                    <Columns>
                        <asp:ButtonField CommandName="Add" Text="Add" />
                        <asp:BoundField DataField="MenuTitle" HeaderText="Menu" />
                        <asp:BoundField DataField="MenuGroup" HeaderText="Group" />
                        <asp:BoundField DataField="PageName" HeaderText="Page" />
                    </Columns>
                </asp:GridView></td>
        </tr>
    </table>
</asp:Panel>
</form>
</body>
</html>
