<%@ Page Language="C#" AutoEventWireup="true" Inherits="Sample_RuleLine_Master" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Rule Line Master</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Table ID="tbl_top" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="RuleLineNo"
                        AutoGenerateColumns="False" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
                        <Columns>
                            <asp:CommandField ShowSelectButton="True" />
                            <asp:BoundField DataField="RuleLineNo" HeaderText="Rule Line No" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Rule Header Title" />
                            <asp:BoundField DataField="RuleLineTitle" HeaderText="Rule Line Title" />
                            <asp:BoundField DataField="RuleLine" HeaderText="Rule Line" />
                            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_DetailView" DataKeyNames="RuleLineNo"
                        AutoGenerateRows="False" AutoGenerateEditButton="True" Visible="False" OnItemCommand="ddv_Primary_ItemCommand">
                        <Fields>
                            <asp:BoundField DataField="RuleLineNo" HeaderText="Rule Line No" ReadOnly="True" />
                            <asp:BoundField DataField="RuleHeaderNo" HeaderText="Rule Header No" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Rule Header Title" ReadOnly="True" />
                            <asp:BoundField DataField="RuleLineTitle" HeaderText="Rule Line Title" />
                            <asp:BoundField DataField="RuleLine" HeaderText="Rule Line" />
                            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                            <asp:ButtonField CommandName="Select" Text="Close" />
                        </Fields>
                    </asp:DetailsView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleLine_Master">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_DetailView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleLine_Master"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_Sample_RuleLine_Master" OnUpdated="sql_DetailView_Updated">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
                <asp:ControlParameter Name="RuleLineNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="3" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
