<%@ Page Language="C#" AutoEventWireup="true" Inherits="DailyProduction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Daily Production</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        Start Date <asp:TextBox ID="txt_StartDate" runat="server" />
        End Date <asp:TextBox ID="txt_EndDate" runat="server" />
        Sample Group <asp:DropDownList ID="ddl_SampleGroupList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroupList_SelectedIndexChanged" />
        <asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
        Buddy Group <asp:DropDownList ID="ddl_BuddyGroup" runat="server" AutoPostBack="true" DataSourceID="sql_ddlBuddyGroup"
            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_BuddyGroup_SelectedIndexChanged" />
        <asp:HiddenField ID="hf_BuddyGroupNo" runat="server" />
        QA Supervisor <asp:DropDownList ID="ddl_QASupervisor" runat="server" AutoPostBack="true" DataSourceID="sql_ddlQASupervisor"
            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_QASupervisor_SelectedIndexChanged" />
        <asp:HiddenField ID="hf_QATeamNo" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:ImageButton ID="ibtExcel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibtExcel_OnClick" /> View in Excel
        <asp:PhoenixSqlDataSource ID="sql_ddlBuddyGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="BuddyGroup" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_ddlQASupervisor" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="QASupervisor" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_gvDailyProduction" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Production" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="SampleGroupNo" />
                <asp:Parameter Name="BuddyGroupNo" />
                <asp:Parameter Name="QATeamNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="gv_DailyProduction" runat="server" DataSourceID="sql_gvDailyProduction" AutoGenerateColumns="false"
            DataKeyNames="ClosedDate,AuditorNo" OnSelectedIndexChanged="gv_DailyProduction_SelectedIndexChanged" EmptyDataText="No production.">
            <Columns>
                <asp:BoundField DataField="ClosedDate" HeaderText="Closed Date" />
                <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                <asp:BoundField DataField="Audits" HeaderText="Audits" />
                <asp:BoundField DataField="Samples" HeaderText="Samples" />
                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                <asp:BoundField DataField="Leveraged" HeaderText="Leveraged" />
                <asp:BoundField DataField="ManualEntry" HeaderText="Manual Entry" />
                <asp:BoundField DataField="AverageScore" HeaderText="Average Score" />
                <asp:BoundField DataField="SampleGroups" HeaderText="Sample Groups" />
                <asp:CommandField ShowSelectButton="true" SelectText="Details" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_gvDetailsBySampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="BySampleGroup" />
                <asp:Parameter Name="ClosedDate" />
                <asp:Parameter Name="SampleGroupNo" />
                <asp:Parameter Name="BuddyGroupNo" />
                <asp:Parameter Name="QATeamNo" />
                <asp:Parameter Name="AuditorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="gv_DetailsBySampleGroup" runat="server" DataSourceID="sql_gvDetailsBySampleGroup" AutoGenerateColumns="true" Visible="false" />
        <asp:PhoenixSqlDataSource ID="sql_gvDetailsByAudit" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="ByAudit" />
                <asp:Parameter Name="ClosedDate" />
                <asp:Parameter Name="SampleGroupNo" />
                <asp:Parameter Name="BuddyGroupNo" />
                <asp:Parameter Name="QATeamNo" />
                <asp:Parameter Name="AuditorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="gv_DetailsByAudit" runat="server" DataSourceID="sql_gvDetailsByAudit" AutoGenerateColumns="true" Visible="false" />
    </form>
</body>
</html>
