<%@ Page Language="C#" AutoEventWireup="true" Inherits="Sample_WeekTable" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Week Table</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="tbl_Top" runat="server">
            <asp:TableRow>
                <asp:TableCell>
                    <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" DataKeyNames="UniqueNo"
            AutoGenerateColumns="False" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="True" />
                <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="WeekNo" HeaderText="Week" />
                <asp:BoundField DataField="StartDate" HeaderText="Start" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="EndDate" HeaderText="End" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_SampleWeekTable">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="List" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_DetailsView" DataKeyNames="UniqueNo"
            AutoGenerateRows="False" AutoGenerateEditButton="True" OnItemCommand="ddv_Primary_ItemCommand">
            <Fields>
                <asp:BoundField DataField="UniqueNo" HeaderText="No" ReadOnly="True" />
                <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" ReadOnly="True" />
                <asp:BoundField DataField="WeekNo" HeaderText="Week" />
                <asp:BoundField DataField="StartDate" HeaderText="Start" DataFormatString="{0:yyyy-MM-dd}" ApplyFormatInEditMode="True" />
                <asp:BoundField DataField="EndDate" HeaderText="End" DataFormatString="{0:yyyy-MM-dd}" ApplyFormatInEditMode="True" />
                <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                <asp:ButtonField CommandName="Select" Text="Close" />
            </Fields>
        </asp:DetailsView>
        <asp:PhoenixSqlDataSource ID="sql_DetailsView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_SampleWeekTable"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_SampleWeekTable" OnUpdated="sql_DetailsView_Updated">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Detail" />
                <asp:ControlParameter Name="UniqueNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="Update" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
