<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_ErrorRemoval" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error Removal Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="Label1" runat="server" Text="Error Removal Report" /></h2>
        <asp:Table ID="tbl_Main" runat="server">
            <asp:TableRow>
                <asp:TableCell>Samples</asp:TableCell>
                <asp:TableCell><uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Effective Month</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_EffectiveMonth" runat="server" />
                    <asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Panel ID="pnl_Inventory" runat="server">
            <asp:Panel ID="pnl_Excel_ErrorRemoval" runat="server" Visible="false">
                <asp:ImageButton ID="ibt_Excel_ErrorRemoval" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_ErrorRemoval_Click" />
                <asp:Label ID="lbl_ViewExcel_ErrorRemoval" runat="server" Text="Export to Excel" />
            </asp:Panel>
            <asp:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="true"
                DataKeyNames="UniqueAuditFieldNo" Visible="false" EmptyDataText="No removed errors."
                OnDataBound="dgv_Primary_DataBound" OnRowCommand="dgv_Primary_RowCommand">
                <Columns>
                    <asp:ButtonField Text="Correspondence" CommandName="Select" />
                </Columns>
            </asp:PhoenixGridView>
        </asp:Panel>
        <asp:Panel ID="pnl_WithComments" runat="server" Visible="false">
            <h3>Correspondence</h3>
            <asp:Panel ID="pnl_Excel_WithComments" runat="server" Visible="false">
                <asp:ImageButton ID="ibt_Excel_WithComments" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_WithComments_Click" />
                <asp:Label ID="lbl_Excel_WithComments" runat="server" Text="Export to Excel" />
            </asp:Panel>
            <asp:PhoenixGridView ID="dgv_WithComments" runat="server" DataSourceID="sql_WithComments" AutoGenerateColumns="true"
                EmptyDataText="No correspondence." OnDataBound="dgv_WithComments_DataBound" />
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_ErrorRemoval" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" />
                <asp:Parameter Name="EffectiveMonth" />
                <asp:Parameter Name="SampleList" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_WithComments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_ErrorRemoval" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" />
                <asp:Parameter Name="AuditFieldNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_UniqueAuditFieldNo" runat="server" />
        <asp:HiddenField ID="hf_SampleList" runat="server" />
    </form>
</body>
</html>
