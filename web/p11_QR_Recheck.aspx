<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_QR_Recheck" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="~/UserControl/p11_uc_CaseHeader.ascx" TagPrefix="uc" TagName="CaseHeader" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagPrefix="uc" TagName="SampleDropDown" %>
<%@ Register Src="~/UserControl/p11_uc_Inventory.ascx" TagPrefix="uc" TagName="Inventory" %>
<%@ Register Src="~/UserControl/p11_uc_ReviewPage.ascx" TagPrefix="uc" TagName="ReviewPage" %>
<%@ Register Src="~/UserControl/p11_uc_IntakeFormEdit.ascx" TagPrefix="uc" TagName="IntakeFormEdit" %>
<%@ Register Src="~/UserControl/p11_uc_Checklist_ShowAll.ascx" TagPrefix="uc" TagName="ChecklistShowAll" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<uc:CaseHeader ID="uc_CaseHeader" runat="server" />
<asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
    <Items>
        <asp:MenuItem Text="ReCheck List" Value="0" Selected="true" />
        <asp:MenuItem Text="Review Page" Value="1" Enabled="false" />
        <asp:MenuItem Text="Inventory" Value="2" />
        <asp:MenuItem Text="Case Detail" Value="3" Enabled="false" />
        <asp:MenuItem Text="Checklist" Value="4" Enabled="false" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="vw_Main" runat="server">
        <uc:SampleDropDown ID="uc_SampleDropDownMain" runat="server" />
        <asp:RadioButtonList ID="rbt_PriorityBuddy" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_PriorityBuddy_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="Mine" Selected="True" />
            <asp:ListItem Value="1" Text="Buddies" />
        </asp:RadioButtonList>
        <asp:Button ID="btn_Priority" runat="server" Text="All Priorities" OnClick="btn_Priority_Click" />
        <asp:Button ID="btn_Priority1" runat="server" OnClick="btn_Priority1_Click" />
        <asp:Button ID="btn_Priority2" runat="server" OnClick="btn_Priority2_Click" />
        <asp:Button ID="btn_Priority3" runat="server" OnClick="btn_Priority3_Click" />
        <asp:Button ID="btn_Priority4" runat="server" OnClick="btn_Priority4_Click" />
        <asp:Button ID="btn_Priority5" runat="server" OnClick="btn_Priority5_Click" />
        <asp:Button ID="btn_Priority6" runat="server" OnClick="btn_Priority6_Click" />
        <asp:Button ID="btn_Refresh" runat="server" Text="Refresh" OnClick="btn_Refresh_Click" />
        <br /><asp:Label ID="lbl_Priority" runat="server" Font-Bold="true" />
        <uc:Inventory ID="uc_Inventory_Main" runat="server" />
    </asp:View>
    <asp:View ID="vw_ReviewPage" runat="server">
        <uc:ReviewPage ID="uc_ReviewPage" runat="server" />
    </asp:View>
    <asp:View ID="vw_Inventory" runat="server">
        <uc:SampleDropDown ID="uc_SampleDropDownInventory" runat="server" />
        <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="Mine" Selected="True" />
            <asp:ListItem Value="1" Text="Team" />
        </asp:RadioButtonList>
        <asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" />
        <asp:DropDownList ID="ddl_Auditor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Auditor_SelectedIndexChanged" />
        <uc:Inventory ID="uc_Inventory" runat="server" />
    </asp:View>
    <asp:View ID="vw_CaseDetail" runat="server">
        <uc:IntakeFormEdit ID="uc_CaseDetail" runat="server" />
    </asp:View>
    <asp:View ID="vw_Checklist" runat="server">
        <uc:ChecklistShowAll ID="uc_Checklist" runat="server" />
        <asp:GridView ID="dgv_Summary" runat="server" OnRowCreated="dgv_Summary_RowCreated" />
    </asp:View>
</asp:MultiView>
<asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" Style="display:none" />
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" Style="display:none" />
<asp:Button ID="btn_ClosePopUpFromParent" runat="server" Text="Close" OnClick="btn_ClosePopUpFromParent_Click" Style="display:none" />
<asp:Button ID="btn_Checklist" runat="server" Text="Checklist" OnClick="btn_Checklist_Click" Style="display:none" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="QR" />
<asp:HiddenField ID="hf_ViewNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_PriorityNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_InventoryNo" runat="server" Value="0" />
</asp:Content>
