<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_PG" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>PG Overall Score</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:HiddenField ID="hf_ReportOption" runat="server" Value="PG" />
        <asp:Table ID="tbl_top" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="lbl_ReportMonth" runat="server" Text="Report Month" /></asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_Month" DataTextField="LookupTitle" DataValueField="LookupNo" />
                    <asp:PhoenixSqlDataSource ID="sql_ddl_Month" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PG_OverallScore">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="Month" /></SelectParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:TableCell>
                <asp:TableCell>Sample Type</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_SampleType" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" />
                    <asp:PhoenixSqlDataSource ID="sql_ddl_SampleType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PG_OverallScore">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SampleType" /></SelectParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:TableCell>
                <asp:TableCell>Line of Business</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_LOB" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_LOB" DataTextField="LookupTitle" DataValueField="LookupNo" />
                    <asp:PhoenixSqlDataSource ID="sql_ddl_LOB" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PG_OverallScore">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="LOB" /></SelectParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:TableCell>
                <asp:TableCell>Report Period</asp:TableCell>
                <asp:TableCell>
                    <asp:CodeListDropDown ID="ddl_ReportPeriod" runat="server" AutoPostBack="true" CategoryValue="ReportPeriod"
                        DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY 2" SelectedValue="14111" />
                </asp:TableCell>
                <asp:TableCell>
                    <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" />
                    <asp:Label ID="lbl_ViewExcel" runat="server" Text="View in Excel" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_dgv_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PG_OverallScore">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Score" />
                <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="SampleTypeNo" ControlID="ddl_SampleType" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_LOB" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ReportPeriodNo" ControlID="ddl_ReportPeriod" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_dgv_Primary" AutoGenerateColumns="false" ShowFooter="true"
            OnDataBound="dgv_Primary_DataBound" EmptyDataText="No samples for this choice.">
            <Columns>
                <asp:BoundField DataField="SampleNo" HeaderText="No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="Calls" HeaderText="Calls" />
                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                <asp:BoundField DataField="OverallScore" HeaderText="Overall Score" />
                <asp:BoundField DataField="Accuracy" HeaderText="Accuracy %" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
