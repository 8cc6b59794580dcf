<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_BenefitResult" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Benefit Results" />
<asp:Table ID="tbl_Main" runat="server">
    <asp:TableRow><asp:TableCell><asp:Label ID="lbl_Sample" runat="server" Text="Samples" /></asp:TableCell>
        <asp:TableCell><uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>
        <asp:Table ID="tbl_Options1" runat="server">
            <asp:TableRow><asp:TableCell>Start date</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_StartDate" runat="server" />
                <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>End date</asp:TableCell><asp:TableCell><asp:TextBox ID="txt_EndDate" runat="server" />
                <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" OnClientClick="return false;" />
                <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label2" runat="server" Text="Location &amp; site" /></asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_AllSites" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_AllSites_SelectedIndexChanged" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>BO Team</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_BOTeam" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label4" runat="server" Text="Report" /></asp:TableCell><asp:TableCell><asp:RadioButtonList ID="rbt_Report" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Text="For the period" Value="1" Selected="True" /><asp:ListItem Text="By month" Value="2" /></asp:RadioButtonList></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Product</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Product" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Platform</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Platform" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Business Type</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_BusinessType" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell>Market Segment</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_MarketSegment" runat="server" /></asp:TableCell></asp:TableRow>
        </asp:Table>
    </asp:TableCell><asp:TableCell>
        <asp:Table ID="tbl_Options2" runat="server">
            <asp:TableRow><asp:TableCell><asp:Panel ID="pnl_ByBusinessOwner" runat="server" Visible="false"><asp:CheckBox ID="cbx_ByBusinessOwner" runat="server" /><asp:Label ID="lbl_ByBusinessOwner" runat="server" Text="By business owner" /></asp:Panel></asp:TableCell></asp:TableRow>
        </asp:Table>
        <asp:Table ID="tbl_Options3" runat="server">
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cb_Iterative" runat="server" /><asp:Label ID="Label5" runat="server" Text="Exclude iterative" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cb_Project" runat="server" /><asp:Label ID="Label6" runat="server" Text="Exclude project" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:CheckBox ID="cb_BOOwned" runat="server" /><asp:Label ID="Label7" runat="server" Text="Only BO owned" /></asp:TableCell></asp:TableRow>
        </asp:Table>
    </asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell><asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
    <Items>
        <asp:MenuItem Text="BO Team" Value="0" Selected="true" />
        <asp:MenuItem Text="Business Owner" Value="1" Enabled="false" />
        <asp:MenuItem Text="Audit Detail" Value="2" Enabled="false" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
    <asp:Panel ID="pnl_Inventory" runat="server">
        <asp:Panel ID="pnl_Excel_Auditor" runat="server" Visible="false">
            <standin:ImageButton ID="ibt_ExcelAuditor" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelAuditor_Click" />
            <asp:Label ID="lbl_ViewExcelAuditor" runat="server" Text="View BO teams in Excel" />
        </asp:Panel>
        <standin:PhoenixGridView ID="dgv_Monthly" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Monthly" HideFooter="true" Visible="false"
            DataKeyNames="Month,EndOfMonth" OnSelectedIndexChanged="dgv_Monthly_SelectedIndexChanged" EmptyDataText="No benefit audits found.">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="MonthTitle" HeaderText="Month" />
                <asp:BoundField DataField="CasesAudited" HeaderText="Cases Audited" />
                <asp:BoundField DataField="PointsAudited" HeaderText="Points Audited (B)" />
                <asp:BoundField DataField="PointsInError" HeaderText="Points in Error (C)" />
                <asp:BoundField DataField="PointAscertainment" HeaderText="Point Ascertainment" />
            </Columns>
        </standin:PhoenixGridView>
        <standin:PhoenixGridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" ShowFooter="true"
            DataKeyNames="TeamNo,StartDate,EndDate" OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No benefit audits found.">
            <Columns>
                    <asp:ButtonField CommandName="BOName" DataTextField="Title" HeaderText="BO Team" />
                    <asp:BoundField DataField="StartDate" HeaderText="From" />
                    <asp:BoundField DataField="EndDate" HeaderText="To" />
                    <asp:BoundField DataField="PointAscertainment" HeaderText="Point Ascertainment" />
                    <asp:BoundField DataField="PointDiscrepancy" HeaderText="Point Discrepancy" />
                    <asp:PhoenixBoundField DataField="CasesAudited" HeaderText="Cases Audited" CalculateFooter="true" />
                    <asp:PhoenixBoundField DataField="CasesInError" HeaderText="Cases in Error" CalculateFooter="true" />
                    <asp:BoundField DataField="CaseErrorRate" HeaderText="Case Error Rate" />
                    <asp:PhoenixBoundField DataField="PointsAudited" HeaderText="Points Audited (B)" CalculateFooter="true" />
                    <asp:PhoenixBoundField DataField="PointsInError" HeaderText="Points in Error (C)" CalculateFooter="true" />
                    <asp:BoundField DataField="ErrorsPerCase" HeaderText="Errors per Case" />
            </Columns>
        </standin:PhoenixGridView>
    </asp:Panel>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <asp:Panel ID="pnl_Excel_BO" runat="server" Visible="false">
            <standin:ImageButton ID="ibt_ExcelBO" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_ExcelBO_Click" />
            <asp:Label ID="lbl_ViewExcelBO" runat="server" Text="View business owners in Excel" />
        </asp:Panel>
        <standin:PhoenixGridView ID="dgv_Secondary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Secondary" ShowFooter="true"
            DataKeyNames="BONo,TeamNo,StartDate,EndDate" OnRowCommand="dgv_Secondary_RowCommand" OnDataBound="dgv_Secondary_DataBound" EmptyDataText="No benefit audits found.">
            <Columns>
                    <asp:ButtonField CommandName="BOName" DataTextField="Title" HeaderText="Business Owner" />
                    <asp:BoundField DataField="StartDate" HeaderText="From" />
                    <asp:BoundField DataField="EndDate" HeaderText="To" />
                    <asp:BoundField DataField="BOTeam" HeaderText="BO Team" />
                    <asp:BoundField DataField="PointAscertainment" HeaderText="Point Ascertainment" />
                    <asp:BoundField DataField="PointDiscrepancy" HeaderText="Point Discrepancy" />
                    <asp:PhoenixBoundField DataField="CasesAudited" HeaderText="Cases Audited" CalculateFooter="true" />
                    <asp:PhoenixBoundField DataField="CasesInError" HeaderText="Cases in Error" CalculateFooter="true" />
                    <asp:BoundField DataField="CaseErrorRate" HeaderText="Case Error Rate" />
                    <asp:PhoenixBoundField DataField="PointsAudited" HeaderText="Points Audited (B)" CalculateFooter="true" />
                    <asp:PhoenixBoundField DataField="PointsInError" HeaderText="Points in Error (C)" CalculateFooter="true" />
                    <asp:BoundField DataField="ErrorsPerCase" HeaderText="Errors per Case" />
            </Columns>
        </standin:PhoenixGridView>
    </asp:View>
    <asp:View ID="View2" runat="server">
        <asp:Panel ID="pnl_Excel_AuditDetail" runat="server" Visible="false">
            <standin:ImageButton ID="ibt_AuditDetail" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_AuditDetail_Click" />
            <asp:Label ID="lbl_AuditDetail" runat="server" Text="View audit detail in Excel" />
        </asp:Panel>
        <standin:PhoenixGridView ID="dgv_Tertiary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Tertiary" ShowFooter="true"
            OnDataBound="dgv_Tertiary_DataBound" EmptyDataText="No benefit audits found.">
            <Columns>
                    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
                    <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                    <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
                    <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                    <asp:BoundField DataField="ProductList" HeaderText="Product" />
                    <asp:BoundField DataField="PlatformList" HeaderText="Platform" />
                    <asp:BoundField DataField="BusinessType" HeaderText="Business Type" />
                    <asp:BoundField DataField="MarketSegment" HeaderText="Market Segment" />
                    <asp:BoundField DataField="BOName" HeaderText="Business Owner" />
                    <asp:BoundField DataField="AuditDate" HeaderText="Audit Date" />
                    <asp:BoundField DataField="PointAscertainment" HeaderText="Point Ascertainment" />
                    <asp:BoundField DataField="PointDiscrepancy" HeaderText="Point Discrepancy" />
                    <asp:BoundField DataField="Iterative" HeaderText="Iterative" />
                    <asp:BoundField DataField="Project" HeaderText="Project" />
                    <asp:BoundField DataField="BOOwned" HeaderText="BO Owned" />
                    <asp:BoundField DataField="BOTeam" HeaderText="BO Team" />
                    <asp:PhoenixBoundField DataField="PointsAudited" HeaderText="Points Audited (B)" CalculateFooter="true" />
                    <asp:PhoenixBoundField DataField="PointsInError" HeaderText="Points in Error (C)" CalculateFooter="true" />
            </Columns>
        </standin:PhoenixGridView>
    </asp:View>
</asp:MultiView>
<asp:HiddenField ID="hf_ByBusinessOwner" runat="server" />
<asp:HiddenField ID="hf_UniqueID" runat="server" />
<asp:HiddenField ID="hf_DateReceived" runat="server" />
<asp:HiddenField ID="hf_BONo" runat="server" />
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_BenefitResult" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="BOTeam" />
        <asp:Parameter Name="SampleList" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
        <asp:Parameter Name="BOTeamNo" Type="String" />
        <asp:Parameter Name="BONo" Type="String" />
        <asp:Parameter Name="RollUp" Type="String" />
        <asp:Parameter Name="LocationSiteNo" Type="String" />
        <asp:Parameter Name="ExcludeIterative" Type="String" />
        <asp:Parameter Name="ExcludeProject" Type="String" />
        <asp:Parameter Name="OnlyBOOwned" Type="String" />
        <asp:Parameter Name="ProductList" Type="String" />
        <asp:Parameter Name="PlatformList" Type="String" />
        <asp:Parameter Name="BusinessType" Type="String" />
        <asp:Parameter Name="MarketSegment" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Monthly" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_BenefitResult" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="Monthly" />
        <asp:Parameter Name="SampleList" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
        <asp:Parameter Name="BOTeamNo" Type="String" />
        <asp:Parameter Name="BONo" Type="String" />
        <asp:Parameter Name="RollUp" Type="String" />
        <asp:Parameter Name="LocationSiteNo" Type="String" />
        <asp:Parameter Name="ExcludeIterative" Type="String" />
        <asp:Parameter Name="ExcludeProject" Type="String" />
        <asp:Parameter Name="OnlyBOOwned" Type="String" />
        <asp:Parameter Name="ProductList" Type="String" />
        <asp:Parameter Name="PlatformList" Type="String" />
        <asp:Parameter Name="BusinessType" Type="String" />
        <asp:Parameter Name="MarketSegment" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_BenefitResult" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="BusinessOwner" />
        <asp:Parameter Name="SampleList" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
        <asp:Parameter Name="BOTeamNo" Type="String" />
        <asp:Parameter Name="BONo" Type="String" />
        <asp:Parameter Name="RollUp" Type="String" />
        <asp:Parameter Name="LocationSiteNo" Type="String" />
        <asp:Parameter Name="ExcludeIterative" Type="String" />
        <asp:Parameter Name="ExcludeProject" Type="String" />
        <asp:Parameter Name="OnlyBOOwned" Type="String" />
        <asp:Parameter Name="ProductList" Type="String" />
        <asp:Parameter Name="PlatformList" Type="String" />
        <asp:Parameter Name="BusinessType" Type="String" />
        <asp:Parameter Name="MarketSegment" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Tertiary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_BenefitResult" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="AuditDetail" />
        <asp:Parameter Name="SampleList" Type="String" />
        <asp:Parameter Name="StartDate" Type="String" />
        <asp:Parameter Name="EndDate" Type="String" />
        <asp:Parameter Name="BOTeamNo" Type="String" />
        <asp:Parameter Name="BONo" Type="String" />
        <asp:Parameter Name="RollUp" Type="String" />
        <asp:Parameter Name="LocationSiteNo" Type="String" />
        <asp:Parameter Name="ExcludeIterative" Type="String" />
        <asp:Parameter Name="ExcludeProject" Type="String" />
        <asp:Parameter Name="OnlyBOOwned" Type="String" />
        <asp:Parameter Name="ProductList" Type="String" />
        <asp:Parameter Name="PlatformList" Type="String" />
        <asp:Parameter Name="BusinessType" Type="String" />
        <asp:Parameter Name="MarketSegment" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
