<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Report_CIMFallOut" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
<table>
    <tr><td>Business Type</td><td><asp:DropDownList ID="ddl_BusinessType" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" /></td></tr>
</table>
<asp:Panel ID="pnl_Excel_48Hour" runat="server" Visible="false">
    <asp:ImageButton ID="ibt_Excel_48Hour" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_48Hour_Click" /> View in Excel
</asp:Panel>
<asp:GridView ID="dgv_FallOut" runat="server" AutoGenerateColumns="false" DataSourceID="sql_FallOut" Visible="false"
    DataKeyNames="SampleNo,UniqueInstanceNo" OnSelectedIndexChanged="dgv_FallOut_SelectedIndexChanged">
    <Columns>
        <asp:CommandField ShowSelectButton="true" SelectText="Reassign" />
        <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Case" />
        <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
        <asp:BoundField DataField="BusinessType" HeaderText="Business Type" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:BoundField DataField="FallOutReason" HeaderText="Fall-out Reason" />
        <asp:BoundField DataField="CreatedDate" HeaderText="Date" />
    </Columns>
</asp:GridView>
<asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddl_Sample_OnSelectedIndexChanged" />
<asp:DropDownList ID="ddl_BOTeam" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" />
<asp:DropDownList ID="ddl_BOTeamMember" runat="server" AutoPostBack="true" Visible="false" OnSelectedIndexChanged="ddl_BOTeamMember_SelectedIndexChanged" />
<asp:Button ID="btn_BOReassign" runat="server" Text="Reassign" Visible="false" CommandName="Reassign" OnCommand="btn_BOReassign_Command" />
<asp:Button ID="btn_Delete" runat="server" Text="Delete" Visible="false" CommandName="Delete" OnCommand="btn_BOReassign_Command" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_SampleList" runat="server" />
<asp:PhoenixSqlDataSource ID="sql_FallOut" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_CIM_Fallout" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="Select" />
        <asp:Parameter Name="BusinessTypeNo" Type="String" />
        <asp:Parameter Name="SampleList" Type="String" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
</asp:Content>
