<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_Rebuttal" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Rebuttal Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <p>
            Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" DataSourceID="sql_ddl_Month" DataTextField="LookupTitle" DataValueField="LookupNo" />
            Sample Group <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" DataSourceID="sql_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" />
            <asp:RequiredFieldValidator ID="rfv_ddl_SampleGroup" runat="server" ControlToValidate="ddl_SampleGroup" InitialValue="" ErrorMessage="Select a sample group" Display="Dynamic" />
            Sample <asp:DropDownList ID="ddl_SampleName" runat="server" DataSourceID="sql_SampleName" DataTextField="LookupTitle" DataValueField="LookupNo" />
            Auditor <asp:DropDownList ID="ddl_AuditorName" runat="server" DataSourceID="sql_AuditorName" DataTextField="LookupTitle" DataValueField="LookupNo" />
            Removal Reason <asp:DropDownList ID="ddl_RemovalReason" runat="server" DataSourceID="sql_RemovalReason" DataTextField="LookupTitle" DataValueField="LookupNo" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:Button ID="btn_RebuttalDetail" runat="server" Text="Rebuttal Detail" OnClick="btn_RebuttalDetail_Click" />
        </p>
        <p>
            <asp:Label ID="lbl_Summary" runat="server" Text="Rebuttal Summary" Visible="false" />
            <asp:ImageButton ID="ibt_ExcelSummary" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" Visible="false" OnClick="ibt_ExcelSummary_Click" />
            <asp:Label ID="lbl_ViewExcelSummary" runat="server" Text="Export to Excel" Visible="false" />
        </p>
        <asp:GridView ID="dgv_SummaryReport" runat="server" DataSourceID="sql_SummaryReport" DataKeyNames="AuditorNo" AutoGenerateColumns="false"
            Visible="false" EmptyDataText="No audits." OnRowCommand="dgv_SummaryReport_RowCommand">
            <Columns>
                <asp:ButtonField DataTextField="AuditorName" HeaderText="Auditor" CommandName="AuditorName" />
                <asp:BoundField DataField="Audits" HeaderText="Audits" />
                <asp:BoundField DataField="Rebuttals" HeaderText="Rebuttals" />
                <asp:BoundField DataField="Accepted" HeaderText="Accepted" />
                <asp:BoundField DataField="Denied" HeaderText="Denied" />
                <asp:BoundField DataField="Pending" HeaderText="Pending" />
            </Columns>
        </asp:GridView>
        <div id="div_AuditDetail" runat="server" visible="false">
            <asp:Label ID="lbl_AuditDetail" runat="server" Text="Audit Detail" Visible="false" />
            <asp:ImageButton ID="ibt_ExcelAuditDetail" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" Visible="false" OnClick="ibt_ExcelAuditDetail_Click" />
            <asp:Label ID="lbl_ViewExcelAuditDetail" runat="server" Text="Export to Excel" Visible="false" />
            <asp:GridView ID="dgv_AuditDetail" runat="server" DataSourceID="sql_AuditDetail" AutoGenerateColumns="true" Visible="false" EmptyDataText="No audits." />
        </div>
        <div id="div_RebuttalDetail" runat="server" visible="false">
            <asp:Label ID="lbl_RebuttalDetail" runat="server" Text="Rebuttal Detail" Visible="false" />
            <asp:ImageButton ID="ibt_ExcelRebuttalDetail" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" Visible="false" OnClick="ibt_ExcelRebuttalDetail_Click" />
            <asp:Label ID="lbl_ViewExcelRebuttalDetail" runat="server" Text="Export to Excel" Visible="false" />
            <asp:GridView ID="dgv_RebuttalDetail" runat="server" DataSourceID="sql_RebuttalDetail" AutoGenerateColumns="true" Visible="false" EmptyDataText="No rebuttals." />
        </div>
        <asp:PhoenixSqlDataSource ID="sql_ddl_Month" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam3_ReportMonth">
            <SelectParameters>
                <asp:Parameter Name="ReportMonth" DefaultValue="Today" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_OtherReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="9" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_SampleName" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RebuttalReport" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Sample" />
                <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_AuditorName" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RebuttalReport" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Auditor" />
                <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_RemovalReason" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RebuttalReport">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="RemovalReason" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_SummaryReport" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RebuttalReport" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Summary" />
                <asp:Parameter Name="ReportMonth" />
                <asp:Parameter Name="SampleGroupNo" />
                <asp:Parameter Name="SampleNo" />
                <asp:Parameter Name="AuditorNo" />
                <asp:Parameter Name="RemovalReason" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_AuditDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RebuttalReport" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="AuditDetail" />
                <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="SampleNo" ControlID="ddl_SampleName" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="AuditorNo" ControlID="dgv_SummaryReport" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="RemovalReason" ControlID="ddl_RemovalReason" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_RebuttalDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RebuttalReport" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="RebuttalDetail" />
                <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="SampleNo" ControlID="ddl_SampleName" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="AuditorNo" ControlID="ddl_AuditorName" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="RemovalReason" ControlID="ddl_RemovalReason" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
