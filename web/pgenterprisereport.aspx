<%@ Page Language="C#" AutoEventWireup="true" Inherits="PGEnterpriseReport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>PG Enterprise Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        Year <asp:DropDownList ID="ddl_ReportYear" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_ReportYear"
            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_ReportYear_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_ReportYear" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Year" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        From <asp:DropDownList ID="ddl_FromMonth" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_FromMonth"
            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_FromMonth_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_FromMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="MonthList" />
                <asp:ControlParameter Name="ReportYear" ControlID="ddl_ReportYear" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        To <asp:DropDownList ID="ddl_ToMonth" runat="server" DataSourceID="sql_ddl_ToMonth" DataTextField="LookupTitle" DataValueField="LookupNo" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_ToMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="MonthList" />
                <asp:ControlParameter Name="ReportYear" ControlID="ddl_ReportYear" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        Line of Business <asp:DropDownList ID="ddl_LOB" runat="server" DataSourceID="sql_ddl_LOB" DataTextField="LookupTitle" DataValueField="LookupNo" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_LOB" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="LOB" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:Button ID="btn_3Month" runat="server" Text="Rolling 3 Months" OnClick="btn_3Month_Click" />
        <asp:Button ID="btn_YTD" runat="server" Text="Year to Date" OnClick="btn_YTD_Click" />
        <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" /> View in Excel
        <br /><asp:Label ID="lbl_Report" runat="server" /> <asp:Label ID="lbl_Warning" runat="server" ForeColor="Red" />
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Report" />
                <asp:ControlParameter Name="FromMonth" ControlID="ddl_FromMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ToMonth" ControlID="ddl_ToMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_LOB" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" EnableViewState="false" AutoGenerateColumns="false" ShowFooter="true"
            OnDataBound="dgv_Primary_DataBound" OnRowDataBound="dgv_Primary_RowDataBound" EmptyDataText="No calls for these months.">
            <Columns>
                <asp:BoundField DataField="SampleNo" HeaderText="No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="SampleGroup" HeaderText="Sample&nbsp;Group" />
                <asp:BoundField DataField="SampleType" HeaderText="Sample&nbsp;Type" />
                <asp:BoundField DataField="Calls" HeaderText="Calls" />
                <asp:BoundField DataField="Closed" HeaderText="Closed" />
                <asp:BoundField DataField="Outstanding" HeaderText="Outstanding" />
                <asp:BoundField DataField="Leveraged" HeaderText="Leveraged" />
                <asp:BoundField DataField="ManualEntry" HeaderText="Manual&nbsp;Entry" />
                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                <asp:BoundField DataField="CallsWithErrors" HeaderText="Calls&nbsp;with&nbsp;Errors" />
                <asp:BoundField DataField="ErrorRate" HeaderText="Error&nbsp;Rate" />
                <asp:BoundField DataField="OverallScore" HeaderText="Overall&nbsp;Score" />
                <asp:BoundField DataField="AccuracyGoal" HeaderText="Accuracy&nbsp;Goal" />
                <asp:BoundField DataField="SampleSize" HeaderText="Sample&nbsp;Size" />
                <asp:BoundField DataField="Skipped" HeaderText="Skipped" />
                <asp:BoundField DataField="GSPOffice" HeaderText="GSP&nbsp;Office" />
                <asp:BoundField DataField="Advocates" HeaderText="Advocates" />
                <asp:BoundField DataField="TopError" HeaderText="Top&nbsp;Error" />
            </Columns>
        </asp:GridView>
        <h3>By Month</h3>
        <asp:PhoenixSqlDataSource ID="sql_Month" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Month" />
                <asp:ControlParameter Name="FromMonth" ControlID="ddl_FromMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ToMonth" ControlID="ddl_ToMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_LOB" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Month" runat="server" EnableViewState="false" DataSourceID="sql_Month" AutoGenerateColumns="true" OnRowDataBound="dgv_Month_RowDataBound" />
        <h3>By Quarter</h3>
        <asp:PhoenixSqlDataSource ID="sql_Quarter" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].Sam20_PG_EnterpriseReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Quarter" />
                <asp:ControlParameter Name="FromMonth" ControlID="ddl_FromMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ToMonth" ControlID="ddl_ToMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_LOB" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Quarter" runat="server" EnableViewState="false" DataSourceID="sql_Quarter" AutoGenerateColumns="true" OnRowDataBound="dgv_Quarter_RowDataBound" />
    </form>
</body>
</html>
