<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_DailyProduction" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Daily Production Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="Label1" runat="server" Text="Daily Production Report" /></h2>
        <uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" />
        <p>
            Start Date <asp:TextBox ID="txt_StartDate" runat="server" />
            End Date <asp:TextBox ID="txt_EndDate" runat="server" />
            Platform <asp:DropDownList ID="ddl_Platform" runat="server" />
        </p>
        <p>
            QR Team <asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" />
            Team Member <asp:DropDownList ID="ddl_QRTeamMember" runat="server" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        </p>
        <asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
            <Items>
                <asp:MenuItem Text="By QR Auditor" Value="0" Selected="true" />
                <asp:MenuItem Text="By Business Type" Value="1" />
            </Items>
        </asp:Menu>
        <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
            <asp:View ID="View0" runat="server">
                <asp:Panel ID="pnl_Excel_Auditor" runat="server" Visible="false">
                    <asp:ImageButton ID="ibt_ExcelAuditor" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelAuditor_Click" />
                    Export to Excel
                </asp:Panel>
                <standin:PhoenixGridView ID="dgv_Auditor" runat="server" DataSourceID="sql_Auditor" AutoGenerateColumns="false" ShowFooter="true"
                    DataKeyNames="AuditorNo,SampleNo,DateClosed,DocumentTypeNo,BusinessTypeNo,WorkTypeNo" EmptyDataText="No closed cases."
                    OnDataBound="dgv_Auditor_DataBound" OnSelectedIndexChanged="dgv_Auditor_SelectedIndexChanged">
                    <Columns>
                        <asp:ButtonField Text="Cases" CommandName="Select" />
                        <asp:BoundField DataField="DateClosed" HeaderText="Date Closed" />
                        <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                        <asp:BoundField DataField="TeamName" HeaderText="QR Team" />
                        <asp:BoundField DataField="AuditorName" HeaderText="QR Auditor" />
                        <asp:BoundField DataField="Platform" HeaderText="Platform" />
                        <asp:BoundField DataField="DocumentType" HeaderText="Document Type" />
                        <asp:BoundField DataField="BusinessType" HeaderText="Business Type" />
                        <asp:BoundField DataField="WorkType" HeaderText="Work Type" />
                        <asp:PhoenixBoundField DataField="Reviewed" HeaderText="Reviewed" CalculateFooter="true" />
                        <asp:PhoenixBoundField DataField="Accurate" HeaderText="Accurate" CalculateFooter="true" />
                        <asp:PhoenixBoundField DataField="Accounts" HeaderText="Accounts" CalculateFooter="true" />
                        <asp:PhoenixBoundField DataField="ErrorsRemoved" HeaderText="Errors Removed" CalculateFooter="true" />
                        <asp:PhoenixBoundField DataField="Errors" HeaderText="Errors" CalculateFooter="true" />
                        <asp:BoundField DataField="ErrorRate" HeaderText="Error Rate" />
                        <asp:PhoenixBoundField DataField="Inaccurate" HeaderText="Inaccurate" CalculateFooter="true" />
                        <asp:BoundField DataField="InaccuracyRate" HeaderText="Inaccuracy Rate" />
                    </Columns>
                </standin:PhoenixGridView>
                <asp:GridView ID="dgv_IntakeForm" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateColumns="true" Visible="false"
                    EmptyDataText="No intake forms." />
            </asp:View>
            <asp:View ID="View1" runat="server">
                <asp:ImageButton ID="ibt_ExcelBusinessType" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelBusinessType_Click" />
                Export to Excel
                <asp:PhoenixGridView ID="dgv_BusinessType" runat="server" DataSourceID="sql_BusinessType" AutoGenerateColumns="true"
                    EmptyDataText="No closed cases." OnDataBound="dgv_BusinessType_DataBound" />
            </asp:View>
        </asp:MultiView>
        <asp:PhoenixSqlDataSource ID="sql_Auditor" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Auditor" />
                <asp:Parameter Name="TeamNo" />
                <asp:Parameter Name="UserNo" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="Platform" />
                <asp:Parameter Name="SampleList" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_BusinessType" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="BusinessType" />
                <asp:Parameter Name="TeamNo" />
                <asp:Parameter Name="UserNo" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="Platform" />
                <asp:Parameter Name="SampleList" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_DailyProduction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="IntakeForm" />
                <asp:Parameter Name="SampleNo" />
                <asp:Parameter Name="AuditorNo" />
                <asp:Parameter Name="Date" />
                <asp:Parameter Name="Platform" />
                <asp:Parameter Name="TeamNo" />
                <asp:Parameter Name="DocumentTypeNo" />
                <asp:Parameter Name="BusinessTypeNo" />
                <asp:Parameter Name="WorkTypeNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_SampleList" runat="server" />
    </form>
</body>
</html>
