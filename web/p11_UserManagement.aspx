<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" %>
<%@ Register Src="UserControl/p11_uc_UserManagement.ascx" TagName="p11_uc_UserManagement" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <uc1:p11_uc_UserManagement ID="uc_UserManagement" runat="server" />
</asp:Content>
