<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_QR_Review_PopUp" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<style type="text/css">.HideRow { display: none; }</style>
<asp:Label ID="lbl_PlanType" runat="server" Font-Bold="true" />
<asp:Panel ID="pn_DefaultCheckList" runat="server">
    <asp:Label ID="lbl_DefaultCheckList" runat="server" Text="Checklist template:" />
    <asp:DropDownList ID="ddl_DefaultCheckList" runat="server" />
    <asp:PhoenixButton ID="btn_LoadTemplate" runat="server" Text="Load Template" OnClick="btn_LoadTemplate_Click" />
    <asp:GridView ID="dgv_Checklist_Template" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="ChecklistTemplateNo" HeaderText="No" />
            <asp:BoundField DataField="ChecklistTemplateName" HeaderText="Loaded Template" />
        </Columns>
    </asp:GridView>
</asp:Panel>
<asp:Label ID="lbl_SectionCount" runat="server" />
<br />
<asp:PhoenixButton ID="btn_Show" runat="server" Text="Show Selected" OnClick="btn_Show_Click" />
<asp:PhoenixButton ID="btn_Select" runat="server" Text="Select All" OnClick="btn_Select_Click" />
<asp:PhoenixButton ID="btn_Clear" runat="server" Text="Clear" OnClick="btn_Clear_Click" />
<asp:PhoenixButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
<asp:PhoenixButton ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Close_Click" />
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No sections">
    <Columns>
        <asp:BoundField DataField="SectionNo" HeaderText="No" />
        <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbx_Section" runat="server" AutoPostBack="true" OnCheckedChanged="cbx_Section_CheckedChanged" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="Title" HeaderText="Section" />
    </Columns>
</asp:GridView>
<asp:HiddenField ID="hf_ChecklistNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_UniquePlanSelectionNo" runat="server" />
</asp:Content>
