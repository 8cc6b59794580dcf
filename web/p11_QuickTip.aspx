<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_QuickTip" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<table>
  <tr><td>Section:</td><td><asp:Label ID="lbl_Section" runat="server" /></td></tr>
  <tr><td>Field:</td><td><asp:Label ID="lbl_FieldNo" runat="server" /> <asp:Label ID="lbl_Field" runat="server" /></td></tr>
  <tr><td>Source Document:</td><td><asp:Label ID="lbl_SourceDocument" runat="server" /></td></tr>
  <tr><td>Quick Tip:</td><td><asp:TextBox ID="txt_QuickTip" runat="server" TextMode="MultiLine" Rows="10" Columns="60" ReadOnly="true" /></td></tr>
</table>
<asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
</asp:Content>
