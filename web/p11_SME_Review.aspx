<%@ Page Title="SME Rebuttal Review" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_SME_Review" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_ReviewPage.ascx" TagName="p11_uc_ReviewPage" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Checklist_ShowAll.ascx" TagName="p11_uc_Checklist_ShowAll" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:ScriptManager ID="sm_SME_Review" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Rebuttals" Value="0" Selected="True" />
        <asp:MenuItem Text="Review Page" Value="1" Enabled="False" />
        <asp:MenuItem Text="Case Detail" Value="2" Enabled="False" />
        <asp:MenuItem Text="Checklist" Value="3" Enabled="False" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <b>Open Rebuttals</b>
        <asp:GridView ID="dgv_Rebuttal" runat="server" DataSourceID="sql_Rebuttal" AutoGenerateColumns="false"
            DataKeyNames="UniqueInstanceNo" OnSelectedIndexChanged="dgv_Rebuttal_SelectedIndexChanged" EmptyDataText="No open rebuttals">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="Stage" HeaderText="Stage" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView>
        <b>Closed</b>
        <asp:GridView ID="dgv_Closed" runat="server" DataSourceID="sql_Closed" AutoGenerateColumns="false"
            DataKeyNames="UniqueInstanceNo" OnSelectedIndexChanged="dgv_Closed_SelectedIndexChanged" EmptyDataText="No closed cases">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="Stage" HeaderText="Stage" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
        <uc1:p11_uc_ReviewPage ID="uc_ReviewPage" runat="server" />
    </asp:View>
    <asp:View ID="View2" runat="server">
        <uc1:p11_uc_IntakeFormEdit ID="uc_CaseDetail" runat="server" />
    </asp:View>
    <asp:View ID="View3" runat="server">
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
    </asp:View>
</asp:MultiView>
<telririx:PhoenixSqlDataSource ID="sql_Rebuttal" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_SMERebuttal">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Open" />
        <asp:Parameter Name="UserNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_Closed" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_SMERebuttal">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Closed" />
        <asp:Parameter Name="UserNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" style="display:none" />
<asp:Button ID="btn_CloseFeedBackPopUp" runat="server" Text="Close" OnClick="btn_CloseFeedBackPopUp_Click" style="display:none" />
<asp:Button ID="btn_ClosePopUpFromParent" runat="server" Text="Close" OnClick="btn_ClosePopUpFromParent_Click" style="display:none" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="SME" />
</asp:Content>
