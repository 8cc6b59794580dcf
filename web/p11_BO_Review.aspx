<%@ Page Title="Business Owner Review" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_BO_Review" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Inventory.ascx" TagName="p11_uc_Inventory" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_ReviewPage.ascx" TagName="p11_uc_ReviewPage" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Checklist_ShowAll.ascx" TagName="p11_uc_Checklist_ShowAll" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:ScriptManager ID="sm_BO_Review" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Main" Value="0" Selected="True" />
        <asp:MenuItem Text="Review Page" Value="1" Enabled="False" />
        <asp:MenuItem Text="Inventory" Value="2" />
        <asp:MenuItem Text="Rebuttals" Value="3" />
        <asp:MenuItem Text="Case Detail" Value="4" Enabled="False" />
        <asp:MenuItem Text="Checklist" Value="5" Enabled="False" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownMain" runat="server" />
        <asp:Button ID="btn_Priority1" runat="server" OnClick="btn_Priority1_Click" />
        <asp:Button ID="btn_Priority2" runat="server" OnClick="btn_Priority2_Click" />
        <asp:Button ID="btn_Priority3" runat="server" OnClick="btn_Priority3_Click" />
        <asp:Button ID="btn_Priority4" runat="server" OnClick="btn_Priority4_Click" />
        <asp:Button ID="btn_Priority" runat="server" Text="All" OnClick="btn_Priority_Click" />
        <asp:Button ID="btn_Refresh" runat="server" Text="Refresh" OnClick="btn_Refresh_Click" />
        <asp:Label ID="lbl_Priority" runat="server" Font-Bold="true" />
        <uc1:p11_uc_Inventory ID="uc_Inventory_Main" runat="server" />
    </asp:View>
    <asp:View ID="View1" runat="server">
        <asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
        <uc1:p11_uc_ReviewPage ID="uc_ReviewPage" runat="server" />
    </asp:View>
    <asp:View ID="View2" runat="server">
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownInventory" runat="server" />
        <asp:RadioButtonList ID="rbt_BuddyShare" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_BuddyShare_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="My Inventory" Selected="True" />
            <asp:ListItem Value="1" Text="Team Inventory" />
        </asp:RadioButtonList>
        <asp:DropDownList ID="ddl_BOTeam" runat="server" AutoPostBack="true" Enabled="false" OnSelectedIndexChanged="ddl_BOTeam_SelectedIndexChanged" />
        <asp:DropDownList ID="ddl_BO" runat="server" AutoPostBack="true" Enabled="false" OnSelectedIndexChanged="ddl_BO_SelectedIndexChanged" />
        <uc1:p11_uc_Inventory ID="uc_Inventory" runat="server" />
    </asp:View>
    <asp:View ID="View3" runat="server">
        Rebuttals may be opened within <asp:Label ID="lbl_Allowed" runat="server" /> business days of closing.
        <asp:Panel ID="pnl_Allowed" runat="server" Visible="false"><b>Closed cases</b>
        <asp:GridView ID="dgv_Rebuttal" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_Rebuttal_DataBound" OnSelectedIndexChanged="dgv_Rebuttal_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
                <asp:BoundField DataField="StageNo" HeaderText="Stage" />
                <asp:BoundField DataField="TransactionNo" HeaderText="Transaction" />
                <asp:BoundField DataField="PriorityNo" HeaderText="Priority" />
                <asp:BoundField DataField="ClosedDate" HeaderText="Closed" />
                <asp:BoundField DataField="Auditor" HeaderText="Reviewer" />
                <asp:BoundField DataField="ClientID" HeaderText="Client" />
                <asp:BoundField DataField="Escalated" HeaderText="Escalated" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_Waiting" runat="server" Visible="false"><asp:Label ID="lbl_Opened" runat="server" Text="Rebuttals Opened" Font-Bold="true" />
        <asp:GridView ID="dgv_RebuttalOpened" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalOpened_DataBound" OnSelectedIndexChanged="dgv_RebuttalOpened_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_SMEReview" runat="server" Visible="false"><asp:Label ID="lbl_Review" runat="server" Text="SME Review" Font-Bold="true" />
        <asp:GridView ID="dgv_RebuttalReview" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalReview_DataBound" OnSelectedIndexChanged="dgv_RebuttalReview_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_Final" runat="server" Visible="false"><asp:Label ID="lbl_Final" runat="server" Text="Final" Font-Bold="true" />
        <asp:GridView ID="dgv_RebuttalFinal" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalFinal_DataBound" OnSelectedIndexChanged="dgv_RebuttalFinal_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_Disapproved" runat="server" Visible="false"><asp:Label ID="lbl_Disapproved" runat="server" Text="Disapproved" Font-Bold="true" />
        <asp:GridView ID="dgv_RebuttalDisapproved" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalDisapproved_DataBound" OnSelectedIndexChanged="dgv_RebuttalDisapproved_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
    </asp:View>
    <asp:View ID="View4" runat="server">
        <uc1:p11_uc_IntakeFormEdit ID="uc_CaseDetail" runat="server" />
    </asp:View>
    <asp:View ID="View5" runat="server">
        <asp:Button ID="btn_Checklist" runat="server" Text="Back to Review" OnClick="btn_Checklist_Click" />
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
    </asp:View>
</asp:MultiView>
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" style="display:none" />
<asp:Button ID="btn_CloseFeedBackPopUp" runat="server" Text="Close" OnClick="btn_CloseFeedBackPopUp_Click" style="display:none" />
<asp:Button ID="btn_ClosePopUpFromParent" runat="server" Text="Close" OnClick="btn_ClosePopUpFromParent_Click" style="display:none" />
<asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" style="display:none" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="4" />
<asp:HiddenField ID="hf_ViewNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="BO" />
<asp:HiddenField ID="hf_InventoryNoMain" runat="server" Value="100" />
<asp:HiddenField ID="hf_PriorityNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ShowBuddy" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoInventory" runat="server" Value="0" />
</asp:Content>
