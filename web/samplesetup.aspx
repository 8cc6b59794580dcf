<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="SampleSetup" Title="Sample Setup" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hf_LoginID" runat="server" />
    <asp:HiddenField ID="hf_PlatformNo" runat="server" />
    <asp:HiddenField ID="hf_Search" runat="server" />
    <asp:HiddenField ID="hf_SampleNo" runat="server" />
    <table>
        <tr>
            <td>Group</td>
            <td><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" AppendDataBoundItems="true"><asp:ListItem Text="-- All --" Value="0" /></asp:DropDownList></td>
            <td>
                <asp:DropDownList ID="ddl_Office" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddl_Office_SelectedIndexChanged" AppendDataBoundItems="true"><asp:ListItem Text="-- All --" Value="0" /></asp:DropDownList>
                <asp:DropDownList ID="ddl_Level" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Level_SelectedIndexChanged" AppendDataBoundItems="true"><asp:ListItem Text="-- All --" Value="0" /></asp:DropDownList>
            </td>
            <td>
                <asp:RadioButtonList ID="rbt_Status" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_Status_SelectedIndexChanged">
                    <asp:ListItem Text="All" Value="-1" Selected="True" />
                    <asp:ListItem Text="Active" Value="1" />
                    <asp:ListItem Text="Inactive" Value="0" />
                </asp:RadioButtonList>
            </td>
            <td><asp:TextBox ID="txt_Search" runat="server" /></td>
            <td><asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_OnClick" /></td>
            <td><asp:LinkButton ID="lbt_NewSample" runat="server" Text="New Sample" OnClick="lbt_NewSample_Click" /></td>
        </tr>
    </table>
    <asp:GridView ID="dgv_Sample" runat="server" AutoGenerateColumns="False" DataKeyNames="SampleNo" OnRowCommand="dgv_Sample_RowCommand">
        <Columns>
            <asp:ButtonField CommandName="Profile" Text="Profile" />
            <asp:ButtonField CommandName="BuddyGroup" Text="Buddy Groups" />
            <asp:BoundField DataField="SampleNo" HeaderText="No" />
            <asp:BoundField DataField="SampleName" HeaderText="Sample" />
            <asp:BoundField DataField="SampleGroup" HeaderText="Group" />
            <asp:BoundField DataField="Office" HeaderText="Office" />
            <asp:BoundField DataField="SampleLevel" HeaderText="Level" />
            <asp:BoundField DataField="SampleSize" HeaderText="Size" />
            <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
        </Columns>
    </asp:GridView>
    <asp:Panel ID="pnl_BuddyGroup" runat="server" Visible="false">
        <asp:GridView ID="dgv_BuddyGroup" runat="server" AutoGenerateColumns="False" DataKeyNames="TeamNo" OnRowCommand="dgv_BuddyGroup_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="Member" Text="Members" />
                <asp:BoundField DataField="TeamName" HeaderText="Buddy Group" />
                <asp:BoundField DataField="Members" HeaderText="Members" />
            </Columns>
        </asp:GridView>
        <asp:GridView ID="dgv_Member" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:BoundField DataField="UserName" HeaderText="Member" />
                <asp:BoundField DataField="NTID" HeaderText="Login ID" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="pnl_SampleDetail" runat="server" Visible="false">
        <asp:DetailsView ID="ddv_SampleDetail" runat="server" AutoGenerateRows="False" DataSourceID="SqlDataSource1"
            OnDataBound="ddv_SampleDetail_OnDataBound">
            <Fields>
                <asp:TemplateField HeaderText="Sample No"><ItemTemplate><%# Eval("SampleNo") %></ItemTemplate><InsertItemTemplate>(new)</InsertItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="SampleName" HeaderText="Sample Name" />
                <asp:TemplateField HeaderText="Group">
                    <ItemTemplate><asp:DropDownList ID="ddl_SampleGroup" runat="server" Enabled="false" DataSourceID="sql_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></ItemTemplate>
                    <EditItemTemplate><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged1" DataSourceID="sql_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged1" DataSourceID="sql_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleGroupNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Type">
                    <ItemTemplate><asp:DropDownList ID="ddl_SampleType" runat="server" Enabled="false" DataSourceID="sql_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleTypeNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></ItemTemplate>
                    <EditItemTemplate><asp:DropDownList ID="ddl_SampleType" runat="server" DataSourceID="sql_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleTypeNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="ddl_SampleType" runat="server" DataSourceID="sql_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleTypeNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                <asp:BoundField DataField="AuditPerAdvocate" HeaderText="Audits per Advocate" />
                <asp:BoundField DataField="DailyLimit" HeaderText="Daily Limit" />
                <asp:BoundField DataField="Description" HeaderText="Description" />
                <asp:BoundField DataField="StartDate" HeaderText="Start Date (yyyy-mm-dd)" />
                <asp:BoundField DataField="EndDate" HeaderText="End Date (yyyy-mm-dd)" />
                <asp:TemplateField HeaderText="Office">
                    <ItemTemplate><asp:DropDownList ID="ddl_Office" runat="server" Enabled="false" DataSourceID="sql_Office" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("OfficeNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></ItemTemplate>
                    <EditItemTemplate><asp:DropDownList ID="ddl_Office" runat="server" DataSourceID="sql_Office" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("OfficeNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="ddl_Office" runat="server" DataSourceID="sql_Office" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("OfficeNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="OfficeContact" HeaderText="Office Contact" />
                <asp:BoundField DataField="Priority" HeaderText="Priority" />
                <asp:TemplateField HeaderText="Buddy Group No"><ItemTemplate><%# Eval("BuddyGroupNo") %></ItemTemplate><InsertItemTemplate>&nbsp;</InsertItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Level">
                    <ItemTemplate><asp:DropDownList ID="ddl_Level" runat="server" Enabled="false" DataSourceID="sql_Level" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleLevelNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></ItemTemplate>
                    <EditItemTemplate><asp:DropDownList ID="ddl_Level" runat="server" DataSourceID="sql_Level" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleLevelNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="ddl_Level" runat="server" DataSourceID="sql_Level" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("SampleLevelNo") %>' AppendDataBoundItems="true"><asp:ListItem Text="-- None --" Value="0" /></asp:DropDownList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="OfficeQueue" HeaderText="Office Queue" />
                <asp:TemplateField HeaderText="Active">
                    <ItemTemplate><asp:CheckBox ID="cb_Status" runat="server" Enabled="false" Checked='<%# Bind("CurrentStatus") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:CheckBox ID="cb_Status" runat="server" Checked='<%# Bind("CurrentStatus") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:CheckBox ID="cb_Status" runat="server" Checked='<%# Bind("CurrentStatus") %>' /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="True" ShowInsertButton="True" />
            </Fields>
        </asp:DetailsView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="SqlDataSource1" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_SampleSetup"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_SampleSetup"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_SampleSetup" OnUpdated="SqlDataSource1_OnUpdated">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="1" />
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
        </SelectParameters>
        <UpdateParameters>
            <asp:Parameter Name="Option" DefaultValue="3" />
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
        </UpdateParameters>
        <InsertParameters>
            <asp:Parameter Name="Option" DefaultValue="4" />
        </InsertParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
        <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="SampleGroup" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_SampleType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
        <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="SampleType" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_Office" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
        <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="Office" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_Level" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
        <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="Level" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
</asp:Content>
