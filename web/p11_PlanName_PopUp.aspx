<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_PlanName_Popup" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<p>Copy this checklist to the plans named below (one a line, or separated by commas):</p>
<asp:TextBox ID="txt_PlanNameList" runat="server" TextMode="MultiLine" Rows="6" Columns="40" />
<br />
<asp:Button ID="btn_Copy" runat="server" Text="Copy" OnClick="btn_Copy_Click" />
<asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" />
<asp:HiddenField ID="hf_UniquePlanSelectionNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_ChecklistNo" runat="server" />
</asp:Content>
