<%@ Page Language="C#" AutoEventWireup="true" Inherits="sam_System_CodeList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Code List</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_System_CodeList" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="LookUpNo" AutoGenerateColumns="false"
            AllowPaging="true" PageSize="25" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" />
                <asp:BoundField DataField="LookUpNo" HeaderText="No" />
                <asp:BoundField DataField="LookUpCategory" HeaderText="Category" />
                <asp:BoundField DataField="LookupTitle" HeaderText="Title" />
                <asp:BoundField DataField="LookupValue" HeaderText="Value" />
                <asp:BoundField DataField="SortOrder" HeaderText="Sort" />
                <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_DetailsView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_System_CodeList"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_System_CodeList" OnUpdated="sql_DetailsView_Updated">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="D" />
                <asp:ControlParameter Name="LookUpNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="U" />
                <asp:Parameter Name="LookUpNo" />
                <asp:Parameter Name="LookupTitle" />
                <asp:Parameter Name="LookupValue" />
                <asp:Parameter Name="SortOrder" Type="Int32" />
                <asp:Parameter Name="Status" Type="Boolean" />
                <asp:Parameter Name="Deleted" Type="Boolean" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
        <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_DetailsView" DataKeyNames="LookUpNo" AutoGenerateRows="false"
            Visible="false" OnItemCommand="ddv_Primary_ItemCommand">
            <Fields>
                <asp:BoundField DataField="LookUpNo" HeaderText="No" ReadOnly="true" />
                <asp:BoundField DataField="LookUpCategory" HeaderText="Category" ReadOnly="true" />
                <asp:BoundField DataField="LookupTitle" HeaderText="Title" />
                <asp:BoundField DataField="LookupValue" HeaderText="Value" />
                <asp:BoundField DataField="SortOrder" HeaderText="Sort" />
                <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" />
                <asp:CommandField ShowEditButton="true" ShowSelectButton="true" SelectText="Close" ButtonType="Button" />
            </Fields>
        </asp:DetailsView>
    </form>
</body>
</html>
