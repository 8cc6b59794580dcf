<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_Aging" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
    <Items>
        <asp:MenuItem Text="Aging by Stage" Value="0" Selected="true" />
        <asp:MenuItem Text="Aging by Sample" Value="1" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="vw_Stage" runat="server">
        <asp:GridView ID="dgv_Stage" runat="server" DataSourceID="sql_Stage" AutoGenerateColumns="false" EmptyDataText="No open cases.">
            <Columns>
                <asp:BoundField DataField="GroupTitle" HeaderText="Audit Stage" />
                <asp:BoundField DataField="Days0to2" HeaderText="0-2 days" />
                <asp:BoundField DataField="Days3to5" HeaderText="3-5 days" />
                <asp:BoundField DataField="Days6to10" HeaderText="6-10 days" />
                <asp:BoundField DataField="DaysOver10" HeaderText="Over 10 days" />
                <asp:BoundField DataField="Total" HeaderText="Total" />
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="vw_Sample" runat="server">
        <asp:GridView ID="dgv_Sample" runat="server" DataSourceID="sql_Sample" AutoGenerateColumns="false" EmptyDataText="No open cases.">
            <Columns>
                <asp:BoundField DataField="GroupTitle" HeaderText="Sample" />
                <asp:BoundField DataField="Days0to2" HeaderText="0-2 days" />
                <asp:BoundField DataField="Days3to5" HeaderText="3-5 days" />
                <asp:BoundField DataField="Days6to10" HeaderText="6-10 days" />
                <asp:BoundField DataField="DaysOver10" HeaderText="Over 10 days" />
                <asp:BoundField DataField="Total" HeaderText="Total" />
            </Columns>
        </asp:GridView>
    </asp:View>
</asp:MultiView>
<asp:PhoenixSqlDataSource ID="sql_Stage" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_Aging">
    <SelectParameters><asp:Parameter Name="Option" Type="String" DefaultValue="Stage" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Sample" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_Aging">
    <SelectParameters><asp:Parameter Name="Option" Type="String" DefaultValue="Sample" /></SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
