<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_SourceDocument" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:HiddenField ID="hf_SourceDocumentNo" runat="server" />
<table>
  <tr><td>Sample Group:</td><td><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></td></tr>
  <tr><td>Checklist Group:</td><td><asp:DropDownList ID="ddl_ChecklistGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ChecklistGroup_SelectedIndexChanged" /></td></tr>
</table>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
  <Columns>
    <asp:BoundField DataField="SourceDocumentNo" HeaderText="No" />
    <asp:BoundField DataField="SourceDocumentTitle" HeaderText="Source Document" />
    <asp:BoundField DataField="Deleted" HeaderText="Deleted" />
    <asp:CommandField ShowSelectButton="true" ButtonType="Button" SelectText="Edit" />
  </Columns>
</asp:GridView>
<asp:Label ID="lbl_New" runat="server" Text="Source Document:" AssociatedControlID="txt_SourceDocument" />
<asp:TextBox ID="txt_SourceDocument" runat="server" Columns="60" />
<asp:Button ID="btn_Insert" runat="server" Text="Add" OnClick="btn_Insert_Click" />
<asp:Panel ID="pnl_save" runat="server" Visible="false">
  <asp:CheckBox ID="cbx_Deleted" runat="server" Text="Deleted" />
  <asp:Button ID="btn_Update" runat="server" Text="Update" OnClick="btn_Update_Click" />
</asp:Panel>
</asp:Content>
