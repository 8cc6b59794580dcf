<%@ Page Language="C#" AutoEventWireup="true" Inherits="Sample_RuleHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Rule Header</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Table ID="tbl_Top" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="RuleHeaderNo"
                        AutoGenerateColumns="False" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
                        <Columns>
                            <asp:CommandField ShowSelectButton="True" />
                            <asp:BoundField DataField="RuleHeaderNo" HeaderText="No" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Title" />
                            <asp:BoundField DataField="Description" HeaderText="Description" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_DetailsView" DataKeyNames="RuleHeaderNo"
                        AutoGenerateRows="False" AutoGenerateEditButton="True" Visible="False" OnItemCommand="ddv_Primary_ItemCommand">
                        <Fields>
                            <asp:BoundField DataField="RuleHeaderNo" HeaderText="No" ReadOnly="True" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Title" />
                            <asp:BoundField DataField="Description" HeaderText="Description" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                            <asp:ButtonField CommandName="Select" Text="Close" />
                        </Fields>
                    </asp:DetailsView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleHeader">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_DetailsView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleHeader"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_Sample_RuleHeader" OnUpdated="sql_DetailsView_Updated">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
                <asp:ControlParameter Name="RuleHeaderNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="3" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
