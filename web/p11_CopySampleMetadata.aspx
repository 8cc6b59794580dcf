<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_CopySampleMetadata" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_CopySampleMetadata" runat="server" />
<asp:Panel ID="pn_MenuTitle" runat="server" Visible="false"><asp:Label ID="lbl_MenuTitle" runat="server" /><asp:Label ID="lbl_UserName" runat="server" /></asp:Panel>
<asp:Table ID="tbl_Samples" runat="server">
    <asp:TableRow>
        <asp:TableCell><asp:Label ID="lbl_FromSample" runat="server" Text="Copy from sample" /></asp:TableCell>
        <asp:TableCell><uc1:p11_uc_SampleDropDown ID="uc_FromSampleDropDown" runat="server" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
        <asp:TableCell><asp:Label ID="lbl_ToSample" runat="server" Text="To new sample" /></asp:TableCell>
        <asp:TableCell><asp:DropDownList ID="ddl_ToDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ToDropDownList_SelectedIndexChanged" /></asp:TableCell>
    </asp:TableRow>
    <asp:TableRow>
        <asp:TableCell />
        <asp:TableCell><asp:PhoenixButton ID="btn_Copy" runat="server" Text="Copy" OnClick="btn_Copy_Click" />
            <asp:CustomValidator ID="cv_FromDropDownList" runat="server" ErrorMessage="Please select both samples." Display="Dynamic" OnServerValidate="cv_DropDownList_ServerValidate" /></asp:TableCell>
    </asp:TableRow>
</asp:Table>
<asp:HiddenField ID="hf_FromSampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ToSampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
</asp:Content>
