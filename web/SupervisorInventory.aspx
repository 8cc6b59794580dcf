<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_SupervisorInventory" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Supervisor Inventory</title>
    <script type="text/javascript">
        function ShowClaimAuditInfo(uck) { alert('Audit ' + uck); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        Supervisor <asp:DropDownList ID="ddl_Supervisor" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_Supervisor"
            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_Supervisor" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_SupervisorInventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="Supervisor" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" DataSourceID="sql_ddl_ReportMonth"
            DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
        <asp:PhoenixSqlDataSource ID="sql_ddl_ReportMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_SupervisorInventory">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="Month" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" /> Export page
        <asp:PlaceHolder ID="ph_ExportToExcel" runat="server">
            <asp:PhoenixSqlDataSource ID="sql_gv_AdvocateLevel" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_SupervisorInventory">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="Advocate" />
                    <asp:ControlParameter Name="SupervisorNo" ControlID="ddl_Supervisor" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ImageButton3_Click" />
            <asp:GridView ID="gv_AdvocateLevel" runat="server" DataSourceID="sql_gv_AdvocateLevel" AutoGenerateColumns="false" ShowFooter="true"
                DataKeyNames="AdvocateNo,FirstName,LastName" OnRowCommand="gv_AdvocateLevel_RowCommand" OnDataBound="gv_AdvocateLevel_DataBound"
                EmptyDataText="No audits.">
                <Columns>
                    <asp:BoundField DataField="AdvocateNo" HeaderText="No" />
                    <asp:BoundField DataField="FirstName" HeaderText="First Name" />
                    <asp:BoundField DataField="LastName" HeaderText="Last Name" />
                    <asp:BoundField DataField="NTID" HeaderText="NT ID" />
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
                </Columns>
            </asp:GridView>
            <asp:Panel ID="pn_AuditListAL" runat="server" Visible="false">
                <asp:Label ID="lbl_AuditListAL" runat="server" />
                <asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ImageButton4_Click" />
                <asp:HiddenField ID="hf_CommandNo" runat="server" />
                <asp:PhoenixSqlDataSource ID="sql_gv_AuditListAL" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_SupervisorInventory">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="AuditList" />
                        <asp:ControlParameter Name="SupervisorNo" ControlID="ddl_Supervisor" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="ReportMonth" ControlID="ddl_ReportMonth" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="AdvocateNo" ControlID="gv_AdvocateLevel" PropertyName="SelectedValue" />
                        <asp:Parameter Name="CommandNo" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:GridView ID="gv_AuditListAL" runat="server" DataSourceID="sql_gv_AuditListAL" AutoGenerateColumns="false"
                    DataKeyNames="UCK" OnDataBound="gv_AuditListAL_DataBound" EmptyDataText="No audits.">
                    <Columns>
                        <asp:TemplateField HeaderText="UCK">
                            <ItemTemplate><asp:LinkButton ID="lbt_UCK" runat="server" Text='<%# Eval("UCK") %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Sample" HeaderText="Sample" />
                        <asp:BoundField DataField="CallDate" HeaderText="Call Date" />
                        <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                        <asp:BoundField DataField="Stage" HeaderText="Stage" />
                        <asp:BoundField DataField="Score" HeaderText="Score" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </asp:PlaceHolder>
    </form>
</body>
</html>
