<%@ Page Language="C#" AutoEventWireup="true" Inherits="Sample_RuleSampleLine" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Rule Sample Lines</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Table ID="tbl_Top" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="UniqueNo"
                        AutoGenerateColumns="False" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
                        <Columns>
                            <asp:CommandField ShowSelectButton="True" />
                            <asp:BoundField DataField="UniqueNo" HeaderText="Unique No" />
                            <asp:BoundField DataField="SampleName" HeaderText="Sample Name" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Rule Header Title" />
                            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_DetailsView" DataKeyNames="UniqueNo"
                        AutoGenerateRows="False" AutoGenerateEditButton="True" Visible="False" OnItemCommand="ddv_Primary_ItemCommand">
                        <Fields>
                            <asp:BoundField DataField="UniqueNo" HeaderText="Unique No" ReadOnly="True" />
                            <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                            <asp:BoundField DataField="SampleName" HeaderText="Sample Name" ReadOnly="True" />
                            <asp:BoundField DataField="RuleHeaderNo" HeaderText="Rule Header No" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Rule Header Title" ReadOnly="True" />
                            <asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                            <asp:ButtonField CommandName="Select" Text="Close" />
                        </Fields>
                    </asp:DetailsView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleSampleLine">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_DetailsView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleSampleLine"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_Sample_RuleSampleLine" OnUpdated="sql_DetailsView_Updated">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
                <asp:ControlParameter Name="UniqueNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="3" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
