<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_ReviewPage_PopUp_View" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<table>
  <tr><td>Checklist:</td><td><asp:Label ID="lbl_GroupTitle" runat="server" /></td></tr>
  <tr><td>Section:</td><td><asp:Label ID="lbl_SectionTitle" runat="server" /></td></tr>
  <tr><td>Field:</td><td><asp:Label ID="lbl_FieldName" runat="server" /></td></tr>
  <tr><td>Plans:</td><td><asp:Label ID="lbl_Plan" runat="server" /></td></tr>
</table>
<asp:Panel ID="pnl_Network" runat="server" Visible="false">Network: <asp:DropDownList ID="ddl_Network" runat="server" Enabled="false" /></asp:Panel>
<asp:Panel ID="pnl_BOTeam" runat="server" Visible="false">BO Team: <asp:DropDownList ID="ddl_BOTeam" runat="server" Enabled="false" />
  Business Owner: <asp:DropDownList ID="ddl_BO" runat="server" Enabled="false" /></asp:Panel>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataKeyNames="ChecklistTitle,SectionTitle,FieldName,PlanNameList"
    OnDataBound="dgv_Primary_DataBound" EmptyDataText="No review yet">
    <Columns>
        <asp:BoundField DataField="SequenceNo" HeaderText="Round" />
        <asp:BoundField DataField="RoleType" HeaderText="Role" />
        <asp:BoundField DataField="Response" HeaderText="Response" />
        <asp:BoundField DataField="Comments" HeaderText="Comments" />
        <asp:BoundField DataField="UserName" HeaderText="By" />
        <asp:BoundField DataField="CreatedDate" HeaderText="Date" />
    </Columns>
</asp:GridView>
<asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
<asp:HiddenField ID="hf_UniqueAuditFieldNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
</asp:Content>
