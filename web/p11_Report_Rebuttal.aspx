<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_Rebuttal" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:Label ID="Label1" runat="server" Text="Rebuttal Report" />
<uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
<asp:Table ID="tbl_Main" runat="server">
    <asp:TableRow><asp:TableCell>Routing</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_SampleRoutingTitle" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>Month</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Month" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>QM</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_QM" runat="server" /></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell>Stage</asp:TableCell><asp:TableCell><asp:DropDownList ID="ddl_Stage" runat="server">
        <asp:ListItem Text="-- All Stages --" Value="0" />
        <asp:ListItem Text="Audit In Progress" Value="3" />
        <asp:ListItem Text="QM Review" Value="4" />
        <asp:ListItem Text="Closed" Value="5" />
    </asp:DropDownList></asp:TableCell></asp:TableRow>
    <asp:TableRow><asp:TableCell></asp:TableCell><asp:TableCell><asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Panel ID="pnl_Inventory" runat="server">
    <asp:Panel ID="pnl_Excel_Rebuttal" runat="server" Visible="false">
        <asp:ImageButton ID="ibt_Excel_Rebuttal" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Rebuttal_Click" />
        <asp:Label ID="lbl_ViewExcel_Rebuttal" runat="server" Text="View in Excel" />
    </asp:Panel>
    <standin:PhoenixGridView HideFooter="true" ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" Visible="false"
        DataKeyNames="UniqueAuditFieldNo" OnDataBound="dgv_Primary_DataBound" OnRowCommand="dgv_Primary_RowCommand" EmptyDataText="No rebutted errors found.">
        <Columns>
            <asp:CommandField ShowSelectButton="true" SelectText="Correspondence" />
            <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
            <asp:BoundField DataField="SampleRoutingTitle" HeaderText="Routing" />
            <asp:BoundField DataField="StageNo" HeaderText="Stage" />
            <asp:BoundField DataField="Field" HeaderText="Checklist Field" />
            <asp:BoundField DataField="Comments" HeaderText="Auditor Comments" />
            <asp:BoundField DataField="CreatedDate" HeaderText="Created" />
        </Columns>
    </standin:PhoenixGridView>
    <asp:Panel ID="pnl_Excel_WithComments" runat="server" Visible="false">
        <asp:ImageButton ID="ibt_Excel_WithComments" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_WithComments_Click" />
        <asp:Label ID="lbl_Excel_WithComments" runat="server" Text="View correspondence in Excel" />
    </asp:Panel>
    <standin:PhoenixGridView HideFooter="true" ID="dgv_WithComments" runat="server" AutoGenerateColumns="false" DataSourceID="sql_WithComments" Visible="false"
        OnDataBound="dgv_WithComments_DataBound" EmptyDataText="No correspondence.">
        <Columns>
            <asp:BoundField DataField="SequenceNo" HeaderText="Round" />
            <asp:BoundField DataField="RoleType" HeaderText="Role" />
            <asp:BoundField DataField="UserName" HeaderText="By" />
            <asp:BoundField DataField="Response" HeaderText="Response" />
            <asp:BoundField DataField="Comments" HeaderText="Comments" />
            <asp:BoundField DataField="CreatedDate" HeaderText="Date" />
        </Columns>
    </standin:PhoenixGridView>
</asp:Panel>
<asp:HiddenField ID="hf_UniqueAuditFieldNo" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_Rebuttal" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" />
        <asp:Parameter Name="SampleNo" Type="String" />
        <asp:Parameter Name="Month" Type="String" />
        <asp:Parameter Name="SampleRoutingNo" Type="String" />
        <asp:Parameter Name="UserNo" Type="String" />
        <asp:Parameter Name="StageValue" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_WithComments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_Rebuttal" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" />
        <asp:Parameter Name="AuditFieldNo" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
