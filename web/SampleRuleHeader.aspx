<%@ Page Language="C#" AutoEventWireup="true" Inherits="SampleRuleHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Rule Headers</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:HiddenField ID="hf_RuleHeaderNo" runat="server" />
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:Button ID="btn_Add" runat="server" Text="Add New" OnClick="btn_Add_Click" />
                    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="RuleHeaderNo"
                        AutoGenerateColumns="False" ShowFooter="True" OnRowCommand="dgv_Primary_RowCommand"
                        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
                        <Columns>
                            <asp:CommandField ShowSelectButton="True" ShowDeleteButton="True" />
                            <asp:BoundField DataField="RuleHeaderNo" HeaderText="No" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Title" />
                            <asp:BoundField DataField="Description" HeaderText="Description" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    <asp:DetailsView ID="ddv_UpdateRule" runat="server" DataSourceID="sql_UpdateRule"
                        AutoGenerateRows="False" AutoGenerateEditButton="True" AutoGenerateInsertButton="True" Visible="False"
                        OnDataBound="ddv_UpdateRule_DataBound">
                        <Fields>
                            <asp:BoundField DataField="RuleHeaderNo" HeaderText="No" ReadOnly="True" InsertVisible="False" />
                            <asp:BoundField DataField="RuleHeaderTitle" HeaderText="Title" />
                            <asp:BoundField DataField="Description" HeaderText="Description" />
                            <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                        </Fields>
                    </asp:DetailsView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleHeader"
            DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam6_Sample_RuleHeader" OnDeleted="sql_Primary_Deleted">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
            </SelectParameters>
            <DeleteParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="5" />
            </DeleteParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_UpdateRule" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_Sample_RuleHeader"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_Sample_RuleHeader"
            InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_Sample_RuleHeader"
            OnUpdated="sql_UpdateRule_Updated" OnInserted="sql_UpdateRule_Inserted">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
                <asp:ControlParameter Name="RuleHeaderNo" ControlID="hf_RuleHeaderNo" PropertyName="Value" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="3" />
                <asp:ControlParameter Name="RuleHeaderNo" ControlID="hf_RuleHeaderNo" PropertyName="Value" />
            </UpdateParameters>
            <InsertParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="4" />
            </InsertParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
