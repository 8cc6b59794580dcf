<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_User" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<style>.HideRow, .hideExcelButton { display: none; }</style>
<asp:Panel ID="pnl_Top" runat="server">
    Role <asp:DropDownList ID="ddl_RoleType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RoleType_SelectedIndexChanged" />
    User <asp:TextBox ID="txt_Search" runat="server" />
    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    <asp:Panel ID="pnl_User" runat="server"><asp:ImageButton ID="ibt_User" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Export users" OnClick="ibt_User_Click" /></asp:Panel>
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UserNo" AutoGenerateColumns="false"
        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:BoundField DataField="UserNo" HeaderText="User No" />
            <asp:TemplateField HeaderText="Profile"><ItemTemplate><asp:LinkButton ID="bt_UserNo" runat="server" Text='<%# Eval("UserNo") %>' OnClick="bt_UserNo_Click" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="UserName" HeaderText="User" />
            <asp:BoundField DataField="NTID" HeaderText="NT ID" />
            <asp:BoundField DataField="Roles" HeaderText="Roles" />
            <asp:CommandField ShowSelectButton="true" SelectText="Teams" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_Team" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="UserList" />
            <asp:Parameter Name="Search" ConvertEmptyStringToNull="false" />
            <asp:Parameter Name="RoleTypeNo" DefaultValue="0" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
</asp:Panel>
<asp:Panel ID="pnl_Bottom" runat="server" Visible="false">
    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged">
        <asp:ListItem Value="1">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
        <asp:ListItem Value="2" Selected="True">All</asp:ListItem>
    </asp:RadioButtonList>
    <asp:Panel ID="pnl_TeamAssignment" runat="server"><asp:ImageButton ID="ibt_TeamAssignment" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Export team assignments" OnClick="ibt_TeamAssignment_Click" /></asp:Panel>
    <asp:GridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" AutoGenerateColumns="false" OnDataBound="dgv_Secondary_DataBound">
        <Columns>
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
            <asp:BoundField DataField="TeamName" HeaderText="Team" />
            <asp:BoundField DataField="TeamNo" HeaderText="Team No" />
            <asp:BoundField DataField="RoleType" HeaderText="Role" />
            <asp:TemplateField HeaderText="Assignment">
                <ItemTemplate><asp:RadioButtonList ID="rbl_Assignment" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Eval("CurrentStatus") %>'>
                    <asp:ListItem Value="1">Active</asp:ListItem><asp:ListItem Value="0">Inactive</asp:ListItem></asp:RadioButtonList></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_Team" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="UserTeamList" />
            <asp:Parameter Name="UserNo" DefaultValue="0" />
            <asp:Parameter Name="RoleTypeNo" DefaultValue="0" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:Button ID="btn_Apply" runat="server" Text="Apply" OnClick="btn_Apply_Click" />
    <h4>Add to a team</h4>
    <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
    Team <asp:DropDownList ID="ddl_Team" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Team_SelectedIndexChanged" />
    <asp:Button ID="btn_NewTeam" runat="server" Text="Add to Team" Enabled="false" OnClick="btn_NewTeam_Click" />
</asp:Panel>
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_UserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleTypeNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowAll" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
</asp:Content>
