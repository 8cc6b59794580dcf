<%@ Page Language="C#" AutoEventWireup="true" Inherits="ScheduleCloseDateRange" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Schedule Close Dates</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
        <asp:HiddenField ID="hf_UniqueNo" runat="server" />
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UniqueNo" AutoGenerateColumns="False"
            ShowFooter="True" OnRowCommand="dgv_Primary_RowCommand" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged"
            OnDataBound="dgv_Primary_DataBound">
            <Columns>
                <asp:ButtonField CommandName="Select" Text="View" />
                <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                <asp:BoundField DataField="Description" HeaderText="Description" />
                <asp:BoundField DataField="FromDate" HeaderText="From" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="ToDate" HeaderText="To" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="Days" HeaderText="Days" />
                <asp:ButtonField CommandName="Delete" Text="Delete" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ScheduleCloseDateRange"
            DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam6_ScheduleCloseDateRange" OnDeleted="sql_Primary_Deleted">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="List" />
            </SelectParameters>
            <DeleteParameters>
                <asp:Parameter Name="Option" DefaultValue="Delete" />
            </DeleteParameters>
        </asp:PhoenixSqlDataSource>
        <asp:DetailsView ID="ddv_UpdateHoliday" runat="server" DataSourceID="sql_UpdateHoliday" AutoGenerateRows="False"
            AutoGenerateEditButton="True" AutoGenerateInsertButton="True" Visible="False" OnDataBound="ddv_UpdateHoliday_DataBound">
            <Fields>
                <asp:BoundField DataField="UniqueNo" HeaderText="No" ReadOnly="True" InsertVisible="False" />
                <asp:BoundField DataField="Description" HeaderText="Description" />
                <asp:BoundField DataField="FromDate" HeaderText="From (yyyy-mm-dd)" DataFormatString="{0:yyyy-MM-dd}" ApplyFormatInEditMode="True" />
                <asp:BoundField DataField="ToDate" HeaderText="To (yyyy-mm-dd)" DataFormatString="{0:yyyy-MM-dd}" ApplyFormatInEditMode="True" />
                <asp:BoundField DataField="Days" HeaderText="Days" ReadOnly="True" InsertVisible="False" />
            </Fields>
        </asp:DetailsView>
        <asp:PhoenixSqlDataSource ID="sql_UpdateHoliday" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ScheduleCloseDateRange"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_ScheduleCloseDateRange"
            InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_ScheduleCloseDateRange"
            OnUpdated="sql_UpdateHoliday_Updated" OnInserted="sql_UpdateHoliday_Inserted">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Detail" />
                <asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="Update" />
                <asp:ControlParameter Name="UniqueNo" ControlID="hf_UniqueNo" PropertyName="Value" />
            </UpdateParameters>
            <InsertParameters>
                <asp:Parameter Name="Option" DefaultValue="Insert" />
            </InsertParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
