<%@ Page Title="IM Review" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_IM_Review" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Inventory.ascx" TagName="p11_uc_Inventory" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_ReviewPage.ascx" TagName="p11_uc_ReviewPage" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Checklist_ShowAll.ascx" TagName="p11_uc_Checklist_ShowAll" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Main" Value="0" Selected="True" />
        <asp:MenuItem Text="Review Page" Value="1" Enabled="False" />
        <asp:MenuItem Text="Inventory" Value="2" />
        <asp:MenuItem Text="Case Detail" Value="3" Enabled="False" />
        <asp:MenuItem Text="Checklist" Value="4" Enabled="False" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownMain" runat="server" />
        <uc1:p11_uc_Inventory ID="uc_Inventory_Main" runat="server" />
    </asp:View>
    <asp:View ID="View1" runat="server">
        <telririx:PhoenixButton ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
        <uc1:p11_uc_ReviewPage ID="uc_ReviewPage" runat="server" />
    </asp:View>
    <asp:View ID="View2" runat="server">
        <telririx:PhoenixButton ID="btn_ReturnInventory" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownInventory" runat="server" />
        <uc1:p11_uc_Inventory ID="uc_Inventory" runat="server" />
    </asp:View>
    <asp:View ID="View3" runat="server">
        <telririx:PhoenixButton ID="btn_ReturnCaseDetail" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_IntakeFormEdit ID="uc_CaseDetail" runat="server" />
    </asp:View>
    <asp:View ID="View4" runat="server">
        <telririx:PhoenixButton ID="btn_Checklist" runat="server" Text="Back to Review" OnClick="btn_Checklist_Click" />
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
    </asp:View>
</asp:MultiView>
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ViewNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="IM" />
<asp:HiddenField ID="hf_InventoryNoInventory" runat="server" Value="8" />
<asp:HiddenField ID="hf_SampleGroupNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoMain" runat="server" Value="0" />
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" style="display:none" />
</asp:Content>
