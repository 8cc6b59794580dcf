<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_Inventory" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Inventory Report</title>
    <script type="text/javascript">
        function ShowClaimAuditInfo(uck) { alert('Audit ' + uck); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        Report Month
        <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_ReportMonth" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_ReportMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="Month" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        Sample Group
        <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="SampleGroup" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        Sample Type
        <asp:DropDownList ID="ddl_SampleType" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_SampleType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="SampleType" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        Product
        <asp:DropDownList ID="ddl_Product" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_Product" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_Product" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="Product" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        Line of Business
        <asp:DropDownList ID="ddl_BOB" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_BOB" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_BOB" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="LOB" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:CheckBox ID="cb_Active" runat="server" Text="Active samples only" Checked="true" AutoPostBack="true" OnCheckedChanged="ddl_SelectedIndexChanged" />
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" /> Export page
        <asp:HiddenField ID="hf_CommandNo" runat="server" />
        <asp:PlaceHolder ID="ph_ExportToExcel" runat="server">
            <asp:MultiView ID="mv_Sample" runat="server" ActiveViewIndex="2">
                <asp:View ID="vw_Sample" runat="server">
                    <asp:ImageButton ID="ibt_Plus" runat="server" ImageUrl="~/images/detail.gif" AlternateText="+" Visible="false" OnClick="ibt_Plus_Click" />
                    <asp:ImageButton ID="ibt_Minus" runat="server" ImageUrl="~/images/detail.gif" AlternateText="-" OnClick="ibt_Minus_Click" /> Samples
                    <asp:Panel ID="pn_Primary" runat="server">
                        <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ImageButton1_Click" />
                        <asp:Label ID="Label1" runat="server" Text="View in Excel" />
                        <asp:PhoenixSqlDataSource ID="sql_dgv_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
                            <SelectParameters>
                                <asp:Parameter Name="Option" DefaultValue="Sample" />
                                <asp:Parameter Name="ReportMonth" /><asp:Parameter Name="SampleGroupNo" /><asp:Parameter Name="SampleTypeNo" />
                                <asp:Parameter Name="ProductNo" /><asp:Parameter Name="LineOfBusinessNo" /><asp:Parameter Name="Status" />
                            </SelectParameters>
                        </asp:PhoenixSqlDataSource>
                        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_dgv_Primary" AutoGenerateColumns="false" ShowFooter="true"
                            DataKeyNames="SampleNo,ErrorAttributes,SampleName,Flag" OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound"
                            EmptyDataText="No samples.">
                            <Columns>
                                <asp:ButtonField CommandName="0" DataTextField="SampleNo" HeaderText="Sample ID" />
                                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                                <asp:ButtonField CommandName="1" DataTextField="S1" HeaderText="New" />
                                <asp:ButtonField CommandName="2" DataTextField="S2" HeaderText="1st QR Review" />
                                <asp:ButtonField CommandName="3" DataTextField="S3" HeaderText="Advocate Review" />
                                <asp:ButtonField CommandName="4" DataTextField="S4" HeaderText="2nd QR Review" />
                                <asp:ButtonField CommandName="5" DataTextField="S5" HeaderText="QR Supervisor Review" />
                                <asp:ButtonField CommandName="6" DataTextField="S6" HeaderText="Advocate Supervisor Review" />
                                <asp:ButtonField CommandName="7" DataTextField="S7" HeaderText="Appeal" />
                                <asp:ButtonField CommandName="8" DataTextField="S8" HeaderText="Closed" />
                                <asp:ButtonField CommandName="9" DataTextField="S9" HeaderText="Total Inventory" />
                                <asp:ButtonField CommandName="10" DataTextField="S10" HeaderText="Skipped" />
                                <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                                <asp:BoundField DataField="Uploads" HeaderText="Uploads" />
                                <asp:BoundField DataField="SampleStatus" HeaderText="Status" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                    <asp:Panel ID="pn_AuditList" runat="server" Visible="false">
                        <asp:Label ID="lbl_AuditList" runat="server" />
                        <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ImageButton2_Click" />
                        <asp:Label ID="Label2" runat="server" Text="View in Excel" />
                        <asp:PhoenixSqlDataSource ID="sql_gv_AuditList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
                            <SelectParameters>
                                <asp:Parameter Name="Option" DefaultValue="AuditLevelTop" />
                        <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="SampleTypeNo" ControlID="ddl_SampleType" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="ProductNo" ControlID="ddl_Product" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_BOB" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="Status" ControlID="cb_Active" PropertyName="Checked" />
                                <asp:Parameter Name="CommandNo" /><asp:Parameter Name="Flag" />
                            </SelectParameters>
                        </asp:PhoenixSqlDataSource>
                        <asp:GridView ID="gv_AuditList" runat="server" DataSourceID="sql_gv_AuditList" AutoGenerateColumns="false" DataKeyNames="UCK"
                            OnDataBound="gv_AuditList_DataBound" EmptyDataText="No audits.">
                            <Columns>
                                <asp:TemplateField HeaderText="UCK">
                                    <ItemTemplate><asp:LinkButton ID="lbt_UCK" runat="server" Text='<%# Eval("UCK") %>' /></ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="Sample" HeaderText="Sample" />
                                <asp:BoundField DataField="PGL" HeaderText="PG-L" />
                                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                                <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                                <asp:BoundField DataField="CallDate" HeaderText="Call Date" />
                                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                                <asp:BoundField DataField="Score" HeaderText="Score" />
                                <asp:BoundField DataField="SkipReason" HeaderText="Skip Reason" />
                                <asp:BoundField DataField="SkippedDate" HeaderText="Skipped Date" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                </asp:View>
                <asp:View ID="vw_AdvocateLevel" runat="server">
                    <asp:LinkButton ID="lbt_BackToSampleLevel" runat="server" Text="Back to samples" OnClick="lbt_BackToSampleLevel_Click" />
                    <asp:ImageButton ID="ibt_Plus2" runat="server" ImageUrl="~/images/detail.gif" AlternateText="+" Visible="false" OnClick="ibt_Plus2_Click" />
                    <asp:ImageButton ID="ibt_Minus2" runat="server" ImageUrl="~/images/detail.gif" AlternateText="-" OnClick="ibt_Minus2_Click" /> Staff
                    <asp:Panel ID="pn_AdvocateLevel" runat="server">
                        <asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ImageButton3_Click" />
                        <asp:Label ID="Label3" runat="server" Text="View in Excel" />
                        <asp:PhoenixSqlDataSource ID="sql_gv_AdvocateLevel" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
                            <SelectParameters>
                                <asp:Parameter Name="Option" DefaultValue="Advocate" />
                        <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="SampleTypeNo" ControlID="ddl_SampleType" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="ProductNo" ControlID="ddl_Product" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_BOB" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="Status" ControlID="cb_Active" PropertyName="Checked" />
                                <asp:Parameter Name="SampleNo" />
                            </SelectParameters>
                        </asp:PhoenixSqlDataSource>
                        <asp:GridView ID="gv_AdvocateLevel" runat="server" DataSourceID="sql_gv_AdvocateLevel" AutoGenerateColumns="false" ShowFooter="true"
                            DataKeyNames="AdvocateNo,FirstName,LastName" OnRowCommand="gv_AdvocateLevel_RowCommand" OnDataBound="gv_AdvocateLevel_DataBound"
                            EmptyDataText="No audits.">
                            <Columns>
                                <asp:BoundField DataField="FirstName" HeaderText="First Name" />
                                <asp:BoundField DataField="LastName" HeaderText="Last Name" />
                                <asp:ButtonField CommandName="1" DataTextField="S1" HeaderText="New" />
                                <asp:ButtonField CommandName="2" DataTextField="S2" HeaderText="1st QR Review" />
                                <asp:ButtonField CommandName="3" DataTextField="S3" HeaderText="Advocate Review" />
                                <asp:ButtonField CommandName="4" DataTextField="S4" HeaderText="2nd QR Review" />
                                <asp:ButtonField CommandName="5" DataTextField="S5" HeaderText="QR Supervisor Review" />
                                <asp:ButtonField CommandName="6" DataTextField="S6" HeaderText="Advocate Supervisor Review" />
                                <asp:ButtonField CommandName="7" DataTextField="S7" HeaderText="Appeal" />
                                <asp:ButtonField CommandName="8" DataTextField="S8" HeaderText="Closed" />
                                <asp:ButtonField CommandName="9" DataTextField="S9" HeaderText="Total Inventory" />
                                <asp:ButtonField CommandName="10" DataTextField="S10" HeaderText="Skipped" />
                                <asp:BoundField DataField="Uploads" HeaderText="Uploads" />
                                <asp:BoundField DataField="Leveraged" HeaderText="Leveraged" />
                                <asp:BoundField DataField="ManualEntry" HeaderText="Manual Entry" />
                                <asp:BoundField DataField="GSPOffice" HeaderText="GSP Office" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                    <asp:Panel ID="pn_AuditListAL" runat="server" Visible="false">
                        <asp:Label ID="lbl_AuditListAL" runat="server" />
                        <asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ImageButton4_Click" />
                        <asp:Label ID="Label4" runat="server" Text="View in Excel" />
                        <asp:PhoenixSqlDataSource ID="sql_gv_AuditListAL" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Inventory">
                            <SelectParameters>
                                <asp:Parameter Name="Option" DefaultValue="AuditListAL" />
                        <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="SampleTypeNo" ControlID="ddl_SampleType" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="ProductNo" ControlID="ddl_Product" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="LineOfBusinessNo" ControlID="ddl_BOB" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="Status" ControlID="cb_Active" PropertyName="Checked" />
                                <asp:ControlParameter Name="AdvocateNo" ControlID="gv_AdvocateLevel" PropertyName="SelectedValue" />
                                <asp:Parameter Name="CommandNo" /><asp:Parameter Name="SampleNo" />
                            </SelectParameters>
                        </asp:PhoenixSqlDataSource>
                        <asp:GridView ID="gv_AuditListAL" runat="server" DataSourceID="sql_gv_AuditListAL" AutoGenerateColumns="false" DataKeyNames="UCK"
                            OnDataBound="gv_AuditListAL_DataBound" EmptyDataText="No audits.">
                            <Columns>
                                <asp:TemplateField HeaderText="UCK">
                                    <ItemTemplate><asp:LinkButton ID="lbt_UCK" runat="server" Text='<%# Eval("UCK") %>' /></ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="Sample" HeaderText="Sample" />
                                <asp:BoundField DataField="PGL" HeaderText="PG-L" />
                                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                                <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                                <asp:BoundField DataField="CallDate" HeaderText="Call Date" />
                                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                                <asp:BoundField DataField="Score" HeaderText="Score" />
                                <asp:BoundField DataField="SkipReason" HeaderText="Skip Reason" />
                                <asp:BoundField DataField="SkippedDate" HeaderText="Skipped Date" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                </asp:View>
                <asp:View ID="vw_Choose" runat="server">Choose the report's filters and press Go.</asp:View>
            </asp:MultiView>
        </asp:PlaceHolder>
    </form>
</body>
</html>
