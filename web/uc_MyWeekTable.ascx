<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_MyWeekTable" %>
Week:
<asp:DropDownList ID="ddl_RangeType" runat="server" AutoPostBack="True" />
<asp:GridView ID="dgv_WeekTable" runat="server" AutoGenerateColumns="False" DataSourceID="sql_WeekTable" DataKeyNames="TimeZone"
    OnDataBound="dgv_WeekTable_DataBound" EmptyDataText="No working hours.">
    <Columns>
        <asp:BoundField DataField="Time" HeaderText="Time" />
        <asp:BoundField DataField="Mon" HeaderText="Mon" />
        <asp:BoundField DataField="Tue" HeaderText="Tue" />
        <asp:BoundField DataField="Wed" HeaderText="Wed" />
        <asp:BoundField DataField="Thu" HeaderText="Thu" />
        <asp:BoundField DataField="Fri" HeaderText="Fri" />
        <asp:BoundField DataField="Sat" HeaderText="Sat" />
        <asp:BoundField DataField="Sun" HeaderText="Sun" />
        <asp:BoundField DataField="TimeZone" HeaderText="Time Zone" />
    </Columns>
</asp:GridView>
<asp:PhoenixSqlDataSource ID="sql_WeekTable" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam10_Find_AuditorWeekTable">
    <SelectParameters>
        <asp:SessionParameter Name="AuditorNo" SessionField="UserNo" />
        <asp:Parameter Name="AdvocateNo" DefaultValue="0" />
        <asp:ControlParameter Name="RangeType" ControlID="ddl_RangeType" PropertyName="SelectedValue" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
