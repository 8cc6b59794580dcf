<%@ Page Title="Inventory Aging" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="UserControl/P11_uc_Inventory_Open.ascx" TagName="p11_uc_Inventory_Open" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Inventory_Closed.ascx" TagName="p11_uc_Inventory_Closed" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<uc1:p11_uc_Inventory_Open ID="uc_Inventory_Open" runat="server" />
<hr />
<uc1:p11_uc_Inventory_Closed ID="uc_Inventory_Closed" runat="server" />
</asp:Content>
