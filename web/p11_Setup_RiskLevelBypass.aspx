<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_RiskLevelBypass" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_SetupRiskLevelBypass" runat="server" />
<asp:Panel ID="pn_MenuTitle" runat="server" Visible="false"><asp:Label ID="lbl_MenuTitle" runat="server" /><asp:Label ID="lbl_UserName" runat="server" /></asp:Panel>
<uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
<asp:UpdatePanel ID="up_QRTeams" runat="server" UpdateMode="Always">
    <ContentTemplate>
        <asp:Label ID="lbl_QRTeams" runat="server" Text="QR Teams" />
        <asp:ListBox ID="lb_QRTeam" runat="server" SelectionMode="Multiple" Rows="6" />
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:Button ID="btn_RefreshSamples" runat="server" Text="Refresh" Visible="false" />
        <asp:Table ID="tbl_QRTeams" runat="server" Visible="false">
            <asp:TableHeaderRow>
                <asp:TableHeaderCell>QR Team</asp:TableHeaderCell>
                <asp:TableHeaderCell>Risk levels that bypass review</asp:TableHeaderCell>
            </asp:TableHeaderRow>
        </asp:Table>
        <asp:PhoenixButton ID="btn_Save" runat="server" Text="Save" Visible="false" OnClick="btn_Save_Click" />
        <asp:Label ID="lbl_Success" runat="server" Text="Saved." Visible="false" />
        <asp:Label ID="Label1" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_QRTeamsList" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
</asp:Content>
