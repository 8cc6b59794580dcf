<%@ Page Language="C#" AutoEventWireup="true" Inherits="CallrecordSupervisor" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Call Record Lookup</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:Label ID="lbl_UniqueCallNo" runat="server" Text="Unique call number:" AssociatedControlID="txt_UniqueCallNo" />
        <asp:TextBox ID="txt_UniqueCallNo" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:PhoenixSqlDataSource ID="sql_GridView" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_CallRecord">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="N" />
                <asp:ControlParameter Name="UniqueCallNo" ControlID="txt_UniqueCallNo" PropertyName="Text" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_GridView" AutoGenerateColumns="false" EmptyDataText="No call record found.">
            <Columns>
                <asp:BoundField DataField="UniqueCallNo" HeaderText="Unique Call No" />
                <asp:BoundField DataField="CallDate" HeaderText="Call Date" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
                <asp:BoundField DataField="CallerName" HeaderText="Caller" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="CallReason" HeaderText="Reason" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                <asp:BoundField DataField="Notes" HeaderText="Notes" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
