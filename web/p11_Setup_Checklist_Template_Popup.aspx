<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_Checklist_Template_Popup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server"><style>.HideRow { display: none; }</style></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:HiddenField ID="hf_ChecklistNo" runat="server" />
<asp:HiddenField ID="hf_ChecklistTemplateNo" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:Label ID="lbl_PlanType" runat="server" /><br />
<asp:Label ID="lbl_SectionCount" runat="server" /><br />
<asp:Button ID="btn_Select" runat="server" Text="Select All" OnClick="btn_Select_Click" />
<asp:PhoenixButton ID="btn_Clear" runat="server" Text="Clear" OnClick="btn_Clear_Click" />
<asp:PhoenixButton ID="btn_Show" runat="server" Text="Show Selected" OnClick="btn_Show_Click" />
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnDataBound="dgv_Primary_DataBound">
  <Columns>
    <asp:BoundField DataField="SectionNo" HeaderText="No" />
    <asp:TemplateField HeaderText="Selected"><ItemTemplate><asp:CheckBox ID="cbx_Section" runat="server" AutoPostBack="true" OnCheckedChanged="cbx_Section_CheckedChanged" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Title" HeaderText="Section" />
  </Columns>
</asp:GridView>
<asp:PhoenixButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
<asp:PhoenixButton ID="btn_Cancel" runat="server" Text="Close" OnClick="btn_Close_Click" />
</asp:Content>
