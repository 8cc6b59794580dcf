<%@ Page Title="Inventory Report" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_InventoryGridView" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormRecord_All.ascx" TagName="p11_uc_IntakeFormRecord_All" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_ReviewPage.ascx" TagName="p11_uc_ReviewPage" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Checklist_ShowAll.ascx" TagName="p11_uc_Checklist_ShowAll" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:ScriptManager ID="SM_Report" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Inventory" Value="0" Selected="True" />
        <asp:MenuItem Text="Review Page" Value="1" Enabled="False" />
        <asp:MenuItem Text="Case Detail" Value="2" Enabled="False" />
        <asp:MenuItem Text="Checklist" Value="3" Enabled="False" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <asp:Panel ID="One" runat="server">
            <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
            <asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell>
                <asp:Label ID="Label1" runat="server" Text="From" />
                <asp:TextBox ID="txt_StartDate" runat="server" Width="90px" />
                <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="false" />
                <asp:CalendarExtender ID="cal_StartDate" runat="server" PopupButtonID="ibt_StartDate" TargetControlID="txt_StartDate" />
                <asp:Label ID="Label2" runat="server" Text="To" />
                <asp:TextBox ID="txt_EndDate" runat="server" Width="90px" />
                <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="false" />
                <asp:CalendarExtender ID="cal_EndDate" runat="server" PopupButtonID="ibt_EndDate" TargetControlID="txt_EndDate" />
            </asp:TableCell><asp:TableCell>
                <asp:RadioButtonList ID="rbt_ReportOption" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="1" Text="Date Released" Selected="True" />
                    <asp:ListItem Value="2" Text="Date Created" />
                </asp:RadioButtonList>
                <asp:RadioButtonList ID="rbl_OpenClose" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbl_OpenClose_SelectedIndexChanged">
                    <asp:ListItem Value="0" Text="Open" Selected="True" />
                    <asp:ListItem Value="1" Text="Closed" />
                    <asp:ListItem Value="2" Text="All" />
                </asp:RadioButtonList>
            </asp:TableCell><asp:TableCell>
                <telririx:PhoenixButton ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
            </asp:TableCell></asp:TableRow></asp:Table>
        </asp:Panel>
        <asp:Panel ID="pnl_Inventory" runat="server">
            <asp:GridView ID="dgv_Inventory" runat="server" DataSourceID="sql_Inventory" AutoGenerateColumns="false" ShowFooter="true" AllowSorting="true"
                DataKeyNames="DateKey" OnDataBound="dgv_Inventory_DataBound" OnRowCommand="dgv_Inventory_RowCommand" EmptyDataText="No inventory">
                <Columns>
                    <asp:BoundField DataField="DateKey" HeaderText="Date Released" SortExpression="DateKey" FooterText="Total" />
                    <asp:ButtonField CommandName="1" DataTextField="1" HeaderText="New" />
                    <asp:ButtonField CommandName="2" DataTextField="2" HeaderText="Pend" />
                    <asp:ButtonField CommandName="3" DataTextField="3" HeaderText="AIP" />
                    <asp:ButtonField CommandName="8" DataTextField="8" HeaderText="IM/CSE Review" />
                    <asp:ButtonField CommandName="4" DataTextField="4" HeaderText="BO 1st Level" />
                    <asp:ButtonField CommandName="5" DataTextField="5" HeaderText="BO 2nd Level" />
                    <asp:ButtonField CommandName="6" DataTextField="6" HeaderText="BO 3rd+ Level" />
                    <asp:ButtonField CommandName="7" DataTextField="7" HeaderText="QR ReCheck" />
                    <asp:ButtonField CommandName="9" DataTextField="9" HeaderText="IM/CSE ReCheck" />
                    <asp:ButtonField CommandName="30" DataTextField="30" HeaderText="QM Review" />
                    <asp:ButtonField CommandName="10" DataTextField="10" HeaderText="Closed" Visible="false" />
                    <asp:ButtonField CommandName="11" DataTextField="11" HeaderText="Rebuttal New" Visible="false" />
                    <asp:ButtonField CommandName="12" DataTextField="12" HeaderText="Rebuttal Review" Visible="false" />
                    <asp:ButtonField CommandName="20" DataTextField="20" HeaderText="Rebuttal Final" Visible="false" />
                </Columns>
            </asp:GridView>
            <uc1:p11_uc_IntakeFormRecord_All ID="uc_IntakeFormRecord_All" runat="server" Visible="false" />
        </asp:Panel>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <telririx:PhoenixButton ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
        <uc1:p11_uc_ReviewPage ID="uc_ReviewPage" runat="server" />
    </asp:View>
    <asp:View ID="View2" runat="server">
        <telririx:PhoenixButton ID="Button1" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_IntakeFormEdit ID="uc_CaseDetail" runat="server" />
    </asp:View>
    <asp:View ID="View3" runat="server">
        <telririx:PhoenixButton ID="Button2" runat="server" Text="Return" OnClick="btn_Return_Click" />
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
    </asp:View>
</asp:MultiView>
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" style="display:none" />
<asp:Button ID="btn_ClosePopUpFromParent" runat="server" Text="Close" OnClick="btn_ClosePopUpFromParent_Click" style="display:none" />
<telririx:PhoenixSqlDataSource ID="sql_Inventory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_InventoryReport">
    <SelectParameters>
        <asp:ControlParameter Name="FromMonth" ControlID="hf_FromMonth" PropertyName="Value" />
        <asp:ControlParameter Name="ToMonth" ControlID="hf_ToMonth" PropertyName="Value" />
        <asp:ControlParameter Name="ReportOptionNo" ControlID="hf_ReportOptionNo" PropertyName="Value" />
        <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
        <asp:ControlParameter Name="SampleGroupNo" ControlID="hf_SampleGroupNo" PropertyName="Value" />
        <asp:ControlParameter Name="FunctionTypeNo" ControlID="hf_FunctionTypeNo" PropertyName="Value" />
        <asp:ControlParameter Name="OpenClose" ControlID="hf_OpenClose" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ReportOption" runat="server" Value="1" />
<asp:HiddenField ID="hf_FunctionTypeNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_OpenClose" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_FromMonth" runat="server" />
<asp:HiddenField ID="hf_ToMonth" runat="server" />
<asp:HiddenField ID="hf_ReportOptionNo" runat="server" Value="1" />
</asp:Content>
