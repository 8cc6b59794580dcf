<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_SOBI" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SOBI Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_ReportSOBI" runat="server" />
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:LinkButton ID="lb_BackToSampleList" runat="server" Text="Back to sample list" OnClick="lb_BackToSampleList_Click" />
        <asp:MultiView ID="mv_SOBIReport" runat="server" ActiveViewIndex="0">
            <asp:View ID="vw_SampleList" runat="server">
                Samples <asp:DropDownList ID="ddl_Search" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Search_SelectedIndexChanged">
                    <asp:ListItem Value="1" Text="Active" /><asp:ListItem Value="0" Text="All" />
                </asp:DropDownList>
        <asp:PhoenixSqlDataSource ID="sql_dgv_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
                <asp:ControlParameter Name="Status" ControlID="ddl_Search" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_dgv_Primary" AutoGenerateColumns="false" ShowFooter="true"
                    DataKeyNames="SampleNo,SampleName,LOB" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound"
                    EmptyDataText="No SOBI samples.">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" SelectText="Select" />
                        <asp:BoundField DataField="SampleNo" HeaderText="No" />
                        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                        <asp:BoundField DataField="LOB" HeaderText="LOB" />
                        <asp:BoundField DataField="Calls" HeaderText="Calls" />
                    </Columns>
                </asp:GridView>
            </asp:View>
            <asp:View ID="vw_Reports" runat="server">
                <asp:Label ID="lbl_SampleTitle" runat="server" /><asp:Label ID="lbl_SampleLOB" runat="server" />
                <br /><asp:LinkButton ID="lbl_Tab2" runat="server" Text="SOBI" OnClick="lbl_Tab2_Click" /> |
                <asp:LinkButton ID="lbl_Tab3" runat="server" Text="Trending" OnClick="lbl_Tab3_Click" />
                <asp:MultiView ID="mv_Reports" runat="server" ActiveViewIndex="0">
                    <asp:View ID="vw_SOBI" runat="server">
                        <asp:RadioButtonList ID="rbl_ReportPeriod" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" DataSourceID="sql_rbl_ReportPeriod"
                            DataTextField="LookupTitle" DataValueField="LookupNo" OnDataBound="rbl_ReportPeriod_DataBound" OnSelectedIndexChanged="rbl_ReportPeriod_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_rbl_ReportPeriod" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="4" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                        Year <asp:DropDownList ID="ddl_ReportYear" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_ReportYear"
                            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_ReportYear_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_ReportYear" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="5" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                        <asp:Label ID="lbl_MonthlyOrRolling" runat="server" Text="Monthly" />
                        <asp:ImageButton ID="ibt_ExcelMonth" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelMonth_Click" />
        <asp:PhoenixSqlDataSource ID="sql_gv_SOBI" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
                <asp:ControlParameter Name="SampleNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ReportYear" ControlID="ddl_ReportYear" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ReportPeriod" ControlID="rbl_ReportPeriod" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                        <asp:GridView ID="gv_SOBI" runat="server" DataSourceID="sql_gv_SOBI" AutoGenerateColumns="false" DataKeyNames="ToMonth,Reviewed"
                            OnRowCommand="gv_SOBI_RowCommand" EmptyDataText="No calls this year.">
                            <Columns>
                <asp:BoundField DataField="Period" HeaderText="Period" />
                <asp:BoundField DataField="FromMonth" HeaderText="From" />
                <asp:BoundField DataField="ToMonth" HeaderText="To" />
                <asp:BoundField DataField="Reviewed" HeaderText="Reviewed" />
                <asp:BoundField DataField="Passed" HeaderText="Passed" />
                <asp:BoundField DataField="Failed" HeaderText="Failed" />
                <asp:BoundField DataField="ErrorRate" HeaderText="Error Rate" />
                <asp:BoundField DataField="OverallScore" HeaderText="Overall Score" />
                                <asp:ButtonField CommandName="Select" Text="Calls" />
                            </Columns>
                        </asp:GridView>
                        <asp:GridView ID="dgv_Detail" runat="server" AutoGenerateColumns="false" ShowFooter="true" DataKeyNames="UniqueCallNo"
                            OnRowCommand="dgv_Detail_RowCommand">
                            <Columns>
                                <asp:ButtonField CommandName="View" Text="View" />
                <asp:BoundField DataField="UCK" HeaderText="UCK" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="CallDate" HeaderText="Call Date" />
                <asp:BoundField DataField="Score" HeaderText="Score" />
                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                            </Columns>
                        </asp:GridView>
                    </asp:View>
                    <asp:View ID="vw_Trending" runat="server">
                        From <asp:DropDownList ID="ddl_FromMonth" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_Month"
                            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_FromMonth_SelectedIndexChanged" />
                        To <asp:DropDownList ID="ddl_ToMonth" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_Month"
                            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_ToMonth_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_Month" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="6" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                        <asp:CustomValidator ID="cv_Range" runat="server" ErrorMessage="The From month is after the To month." OnServerValidate="cv_Range_ServerValidate" />
                        <asp:Button ID="bt_Run" runat="server" Text="Run" OnClick="bt_Run_Click" />
                        <asp:ImageButton ID="ibt_TrendExcel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_TrendExcel_Click" />
                        <standin:Menu ID="mn_Trending" runat="server" Orientation="Horizontal" OnMenuItemClick="mn_Trending_MenuItemClick">
                            <Items>
                                <asp:MenuItem Text="Error Detail" Value="0" />
                                <asp:MenuItem Text="Comments" Value="1" />
                                <asp:MenuItem Text="SOP" Value="2" />
                            </Items>
                        </standin:Menu>
                        <asp:MultiView ID="mv_SampleTrending" runat="server" ActiveViewIndex="0">
                            <asp:View ID="vw_ErrorDetail" runat="server">
                                <asp:Panel ID="pn_ErrorDetail" runat="server" Visible="false">
                                    <asp:Label ID="lbl_ClaimCount" runat="server" /> <asp:Label ID="lbl_ErrorCount" runat="server" />
        <asp:PhoenixSqlDataSource ID="sql_gv_ErrorDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="7" />
                <asp:ControlParameter Name="SampleNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
                <asp:Parameter Name="FromMonth" />
                <asp:Parameter Name="ToMonth" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                                    <asp:GridView ID="gv_ErrorDetail" runat="server" DataSourceID="sql_gv_ErrorDetail" AutoGenerateColumns="false" DataKeyNames="IND"
                                        OnDataBound="gv_ErrorDetail_DataBound">
                                        <Columns>
                <asp:BoundField DataField="UCK" HeaderText="UCK" />
                <asp:BoundField DataField="CallDate" HeaderText="Call Date" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                <asp:BoundField DataField="ReportMonth" HeaderText="Month" />
                <asp:BoundField DataField="Sample" HeaderText="Sample" />
                <asp:BoundField DataField="Score" HeaderText="Score" />
                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                <asp:BoundField DataField="ErrorNo" HeaderText="Error No" />
                <asp:BoundField DataField="ErrorTitle" HeaderText="Error" />
                <asp:BoundField DataField="SOPTitle" HeaderText="SOP" />
                <asp:BoundField DataField="Comment" HeaderText="Comment" />
                <asp:BoundField DataField="Stage" HeaderText="Stage" />
                <asp:BoundField DataField="LOB" HeaderText="LOB" />
                <asp:BoundField DataField="PGL" HeaderText="PG-L" />
                <asp:BoundField DataField="ClosedDate" HeaderText="Closed" />
                                        </Columns>
                                    </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_gv_ErrorCodeTrending" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="8" />
                <asp:ControlParameter Name="SampleNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="FromMonth" ControlID="ddl_FromMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ToMonth" ControlID="ddl_ToMonth" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                                    <asp:GridView ID="gv_ErrorCodeTrending" runat="server" DataSourceID="sql_gv_ErrorCodeTrending" AutoGenerateColumns="true" />
                                </asp:Panel>
                            </asp:View>
                            <asp:View ID="vw_Comments" runat="server">
        <asp:PhoenixSqlDataSource ID="sql_gv_Comments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="9" />
                <asp:ControlParameter Name="SampleNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="FromMonth" ControlID="ddl_FromMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ToMonth" ControlID="ddl_ToMonth" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                                <asp:GridView ID="gv_Comments" runat="server" DataSourceID="sql_gv_Comments" AutoGenerateColumns="true" Visible="false" />
                            </asp:View>
                            <asp:View ID="vw_SOP" runat="server">
        <asp:PhoenixSqlDataSource ID="sql_gv_SOP" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_PGReport">
            <SelectParameters>
                <asp:Parameter Name="OptionNo" DefaultValue="10" />
                <asp:ControlParameter Name="SampleNo" ControlID="dgv_Primary" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="FromMonth" ControlID="ddl_FromMonth" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ToMonth" ControlID="ddl_ToMonth" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
                                <asp:GridView ID="gv_SOP" runat="server" DataSourceID="sql_gv_SOP" AutoGenerateColumns="true" Visible="false" />
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                </asp:MultiView>
            </asp:View>
        </asp:MultiView>
        <asp:LinkButton ID="lb_iFramePage" runat="server" />
        <asp:Panel ID="pnl_iFramePage" runat="server">
            <asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
                <asp:HtmlIframe ID="ifm_Child" runat="server" width="700" height="500" />
                <asp:Button ID="btn_CloseQuestion" runat="server" Text="Close" OnClick="btn_CloseQuestion_Click" />
            </asp:Panel>
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    </form>
</body>
</html>
