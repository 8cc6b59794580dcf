<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_UserManagement" %>
<style>.HideRow, .hideExcelButton { display: none; }</style>
<asp:Table ID="tbl_Top" runat="server">
    <asp:TableRow>
        <asp:TableCell>Sample Group</asp:TableCell>
        <asp:TableCell><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></asp:TableCell>
        <asp:TableCell>Sample</asp:TableCell>
        <asp:TableCell><asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" /></asp:TableCell>
        <asp:TableCell>Role</asp:TableCell>
        <asp:TableCell><asp:DropDownList ID="ddl_RoleType" runat="server" AutoPostBack="true" Enabled="false" OnSelectedIndexChanged="ddl_RoleType_SelectedIndexChanged" /></asp:TableCell>
        <asp:TableCell><asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" Enabled="false" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged">
            <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
            <asp:ListItem Value="0">Inactive</asp:ListItem>
        </asp:RadioButtonList></asp:TableCell>
    </asp:TableRow>
</asp:Table>
<asp:Panel ID="pnl_UserAssignment" runat="server" CssClass="hideExcelButton">
    <asp:ImageButton ID="ibt_UserAssignment" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Export" OnClick="ibt_UserAssignment_Click" />
    <asp:Label ID="lbl_UserAssignment" runat="server" Text="Export to Excel" />
</asp:Panel>
<asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="false" ShowFooter="true" Visible="false" OnDataBound="dgv_Primary_DataBound">
    <Columns>
        <asp:BoundField DataField="CurrentStatus" HeaderText="Status" />
        <asp:TemplateField HeaderText="User No"><ItemTemplate><asp:LinkButton ID="bt_UserNo" runat="server" Text='<%# Eval("UserNo") %>' OnClick="bt_UserNo_Click" /></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="UserName" HeaderText="User" />
        <asp:BoundField DataField="NTID" HeaderText="NT ID" />
        <asp:BoundField DataField="TeamName" HeaderText="Team" />
        <asp:BoundField DataField="RoleType" HeaderText="Role" />
    </Columns>
</asp:GridView>
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_Team" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="UserManagement" />
        <asp:Parameter Name="Search" ConvertEmptyStringToNull="false" />
        <asp:Parameter Name="RoleTypeNo" DefaultValue="0" />
        <asp:Parameter Name="SampleNo" DefaultValue="0" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_ShowAll" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
