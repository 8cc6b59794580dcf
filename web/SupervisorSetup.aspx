<%@ Page Language="C#" AutoEventWireup="true" Inherits="SupervisorSetup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Supervisor Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Table ID="tbl_Top" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="lbl_SearchText" runat="server" Text="Supervisor (name, NT id or employee id):" AssociatedControlID="txt_SearchText" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_SearchText" runat="server" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" /></asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
                <asp:Parameter Name="UserTypeNo" DefaultValue="3" />
                <asp:ControlParameter Name="SearchText" ControlID="txt_SearchText" PropertyName="Text" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="UserNo" AutoGenerateColumns="false"
            AllowPaging="true" PageSize="20" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" EmptyDataText="No supervisor found.">
            <Columns>
                <asp:CommandField ShowSelectButton="true" />
                <asp:BoundField DataField="UserName" HeaderText="Supervisor" />
                <asp:BoundField DataField="NTID" HeaderText="NT ID" />
                <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" />
                <asp:BoundField DataField="Office" HeaderText="Office" />
                <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_DetailsView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_User_Transaction"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_User_Transaction" OnUpdated="sql_DetailsView_Updated">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="D" />
                <asp:ControlParameter Name="UserNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="U" />
                <asp:Parameter Name="UserNo" />
                <asp:Parameter Name="UserName" />
                <asp:Parameter Name="NTID" />
                <asp:Parameter Name="EmployeeID" />
                <asp:Parameter Name="Email" />
                <asp:Parameter Name="CurrentStatus" Type="Boolean" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
        <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_DetailsView" DataKeyNames="UserNo" AutoGenerateRows="false"
            Visible="false" OnItemCommand="ddv_Primary_ItemCommand">
            <Fields>
                <asp:BoundField DataField="UserNo" HeaderText="User No" ReadOnly="true" />
                <asp:BoundField DataField="UserName" HeaderText="Supervisor" />
                <asp:BoundField DataField="NTID" HeaderText="NT ID" />
                <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" />
                <asp:BoundField DataField="Email" HeaderText="Email" />
                <asp:BoundField DataField="Office" HeaderText="Office" ReadOnly="true" />
                <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
                <asp:CommandField ShowEditButton="true" ShowSelectButton="true" SelectText="Close" ButtonType="Button" />
            </Fields>
        </asp:DetailsView>
    </form>
</body>
</html>
