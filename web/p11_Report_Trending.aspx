<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_Trending" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Benefit Trending Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Benefit Trending Report</h2>
        <p>
            Location / Site <asp:DropDownList ID="ddl_AllSites" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_AllSites_SelectedIndexChanged" />
            BO Team <asp:DropDownList ID="ddl_BOTeam" runat="server" />
        </p>
        <uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" />
        <p>
            Start Date <asp:TextBox ID="txt_StartDate" runat="server" />
            End Date <asp:TextBox ID="txt_EndDate" runat="server" />
        </p>
        <p>
            Product <asp:DropDownList ID="ddl_Product" runat="server" />
            Platform <asp:DropDownList ID="ddl_Platform" runat="server" />
            Business Type <asp:DropDownList ID="ddl_BusinessType" runat="server" />
            Market Segment <asp:DropDownList ID="ddl_MarketSegment" runat="server" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        </p>
        <asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
            <Items>
                <asp:MenuItem Text="Benefit Trending" Value="0" Selected="true" />
                <asp:MenuItem Text="Additional Information" Value="1" />
            </Items>
        </asp:Menu>
        <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
            <asp:View ID="View0" runat="server">
                <asp:Panel ID="pnl_Excel1" runat="server" Visible="false">
                    <asp:ImageButton ID="ibt_Excel1" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel1_Click" />
                    Export to Excel
                </asp:Panel>
                <asp:PhoenixGridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="true"
                    EmptyDataText="No closed cases." OnDataBound="dgv_Primary_DataBound" />
            </asp:View>
            <asp:View ID="View1" runat="server">
                <asp:Panel ID="pnl_Excel2" runat="server" Visible="false">
                    <asp:ImageButton ID="ibt_Excel2" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel2_Click" />
                    Export to Excel
                </asp:Panel>
                <asp:PhoenixGridView ID="dgv_Secondary" runat="server" DataSourceID="sql_Secondary" AutoGenerateColumns="true"
                    EmptyDataText="No closed cases." OnDataBound="dgv_Secondary_DataBound" />
            </asp:View>
        </asp:MultiView>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_Trending">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Trending" />
                <asp:Parameter Name="StartDate" />
                <asp:Parameter Name="EndDate" />
                <asp:Parameter Name="BOTeamNo" />
                <asp:Parameter Name="LocationSiteNo" />
                <asp:Parameter Name="ProductList" />
                <asp:Parameter Name="PlatformList" />
                <asp:Parameter Name="BusinessTypeNo" />
                <asp:Parameter Name="MarketSegment" />
                <asp:Parameter Name="SampleList" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_Trending">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="AdditionalInformation" />
                <asp:ControlParameter Name="StartDate" ControlID="txt_StartDate" PropertyName="Text" />
                <asp:ControlParameter Name="EndDate" ControlID="txt_EndDate" PropertyName="Text" />
                <asp:ControlParameter Name="BOTeamNo" ControlID="ddl_BOTeam" PropertyName="SelectedValue" ConvertEmptyStringToNull="false" />
                <asp:ControlParameter Name="LocationSiteNo" ControlID="ddl_AllSites" PropertyName="SelectedValue" ConvertEmptyStringToNull="false" />
                <asp:ControlParameter Name="ProductNo" ControlID="ddl_Product" PropertyName="SelectedValue" ConvertEmptyStringToNull="false" />
                <asp:ControlParameter Name="PlatformNo" ControlID="ddl_Platform" PropertyName="SelectedValue" ConvertEmptyStringToNull="false" />
                <asp:ControlParameter Name="BusinessTypeNo" ControlID="ddl_BusinessType" PropertyName="SelectedValue" ConvertEmptyStringToNull="false" />
                <asp:ControlParameter Name="MarketSegment" ControlID="ddl_MarketSegment" PropertyName="SelectedValue" ConvertEmptyStringToNull="false" />
                <asp:ControlParameter Name="SampleList" ControlID="hf_SampleList" PropertyName="Value" ConvertEmptyStringToNull="false" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_StartDate" runat="server" />
        <asp:HiddenField ID="hf_EndDate" runat="server" />
        <asp:HiddenField ID="hf_SampleList" runat="server" />
    </form>
</body>
</html>
