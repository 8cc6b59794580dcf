<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_VendorRouting" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
    <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
    <asp:CustomValidator ID="cv_DropDownList" runat="server" ErrorMessage="Please select a sample." OnServerValidate="cv_DropDownList_ServerValidate" Display="Dynamic" />
    <h3><asp:Label ID="Label2" runat="server" /></h3>
    <asp:Table ID="tbl_Routing" runat="server">
        <asp:TableHeaderRow>
            <asp:TableHeaderCell>QR Vendor</asp:TableHeaderCell>
            <asp:TableHeaderCell>BO Vendors</asp:TableHeaderCell>
        </asp:TableHeaderRow>
    </asp:Table>
    <asp:Button ID="btn_Save" runat="server" Text="Save" Visible="false" OnClick="btn_Save_Click" />
    <asp:Label ID="lbl_Success" runat="server" Text="Saved." Visible="false" />
    <asp:Label ID="Label1" runat="server" />
    <asp:HiddenField ID="hf_SamUserNo" runat="server" />
    <asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
    <asp:HiddenField ID="hf_SampleTitle" runat="server" />
    <asp:HiddenField ID="hf_VendorList" runat="server" />
</asp:Content>
