<%@ Page Title="Notes" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_User_Notes_PopUp" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
    <h3><asp:Label ID="lbl_Module" runat="server" /></h3>
    <asp:Panel ID="pnl_Reason" runat="server" Visible="false">
        Reason
        <asp:DropDownList ID="ddl_Reason" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_ddl_Reason" runat="server" ControlToValidate="ddl_Reason" ErrorMessage="Select a reason" Text="*" />
    </asp:Panel>
    Comments<br />
    <asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" Rows="5" Columns="60" />
    <asp:RequiredFieldValidator ID="rfv_Comments" runat="server" ControlToValidate="txt_Comments" ErrorMessage="Enter a comment" Text="*" />
    <br />
    <telririx:PhoenixButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    <telririx:PhoenixButton ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
</asp:Content>
