<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_48Hours" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:Label ID="Label1" runat="server" Text="Cases open more than 48 hours" />
<uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
<asp:Table ID="tbl_Main" runat="server">
    <asp:TableRow><asp:TableCell>Month</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_EffectiveMonth" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>Audit Stage</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_AuditStage" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>QR Team</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_QRTeam" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>Sample Class</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_SampleClass" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell></asp:TableCell><asp:TableCell><asp:CheckBox ID="cbx_ShowAll" runat="server" Text="Show all open cases" />
        <asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Panel ID="pnl_Inventory" runat="server">
    <asp:Panel ID="pnl_Excel_48Hour" runat="server" Visible="false">
        <asp:ImageButton ID="ibt_Excel_48Hour" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_48Hour_Click" />
        <asp:Label ID="lbl_ViewExcel_48Hour" runat="server" Text="View in Excel" />
    </asp:Panel>
    <standin:PhoenixGridView HideFooter="true" ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" Visible="false"
        DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_Primary_DataBound" OnRowCommand="dgv_Primary_RowCommand" EmptyDataText="No cases found.">
        <Columns>
            <asp:BoundField DataField="StageNo" HeaderText="Stage" />
            <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
            <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
            <asp:BoundField DataField="QRTeam" HeaderText="QR Team" />
            <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
            <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
            <asp:BoundField DataField="CreatedDate" HeaderText="Created" />
            <asp:BoundField DataField="HoursOpen" HeaderText="Hours Open" />
            <asp:TemplateField>
                <ItemTemplate><asp:Button ID="btn_Email" runat="server" Text="Send 48-hour mail" CommandName="Send" CommandArgument="<%# Container.DataItemIndex %>" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </standin:PhoenixGridView>
</asp:Panel>
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_48Hours" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" />
        <asp:Parameter Name="EffectiveMonth" Type="String" />
        <asp:Parameter Name="StageNo" Type="String" />
        <asp:Parameter Name="QRTeamNo" Type="String" />
        <asp:Parameter Name="SampleClassNo" Type="String" />
        <asp:Parameter Name="SampleList" Type="String" />
        <asp:Parameter Name="SampleGroupNo" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
