<%@ Page Title="BO Manager Review" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_BM_Review" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Inventory.ascx" TagName="p11_uc_Inventory" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_ReviewPage.ascx" TagName="p11_uc_ReviewPage" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_Checklist_ShowAll.ascx" TagName="p11_uc_Checklist_ShowAll" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:ScriptManager ID="sm_BM_Review" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Search" Value="0" Selected="True" />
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
        From <asp:TextBox ID="txt_FromDate" runat="server" Width="90px" />
        <asp:CompareValidator ID="cv_FromDate" runat="server" ControlToValidate="txt_FromDate" Operator="DataTypeCheck" Type="Date" ErrorMessage="Enter a date" />
        To <asp:TextBox ID="txt_ToDate" runat="server" Width="90px" />
        <asp:CompareValidator ID="cv_ToDate" runat="server" ControlToValidate="txt_ToDate" Operator="DataTypeCheck" Type="Date" ErrorMessage="Enter a date" />
        Priority <asp:DropDownList ID="ddl_PriorityMain" runat="server" AutoPostBack="true" DataTextField="LookupTitle" DataValueField="LookupNo" OnSelectedIndexChanged="ddl_PriorityMain_SelectedIndexChanged" />
        <table>
            <tr><td>Id</td><td><asp:TextBox ID="txt_UniqueInstanceNo" runat="server" />
                <asp:CompareValidator ID="cv_UniqueInstanceNo" runat="server" ControlToValidate="txt_UniqueInstanceNo" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" />
                <asp:Button ID="btn_UniqueInstanceNo" runat="server" Text="Search" OnClick="btn_UniqueInstanceNo_Click" /></td></tr>
            <tr><td>Account No</td><td><asp:TextBox ID="txt_AccountNo" runat="server" /> <asp:Button ID="btn_AccountNo" runat="server" Text="Search" OnClick="btn_AccountNo_Click" /></td></tr>
            <tr><td>Account Name</td><td><asp:TextBox ID="txt_AccountName" runat="server" /> <asp:Button ID="btn_AccountName" runat="server" Text="Search" OnClick="btn_AccountName_Click" /></td></tr>
            <tr><td>Transaction No</td><td><asp:TextBox ID="txt_TransactionNo" runat="server" /> <asp:Button ID="btn_TransactionNo" runat="server" Text="Search" OnClick="btn_TransactionNo_Click" /></td></tr>
        </table>
        <asp:GridView ID="dgv_Search" runat="server" DataSourceID="sql_Search" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo"
            OnSelectedIndexChanged="dgv_Search_SelectedIndexChanged" EmptyDataText="No cases found" Visible="false">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleGroupName" HeaderText="Sample Group" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="TransactionNo" HeaderText="Transaction" />
                <asp:BoundField DataField="AssignedToBOTeam" HeaderText="Team" />
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
        <uc1:p11_uc_ReviewPage ID="uc_ReviewPage" runat="server" />
    </asp:View>
    <asp:View ID="View2" runat="server">
        <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDownInventory" runat="server" />
        <uc1:p11_uc_Inventory ID="uc_Inventory" runat="server" />
    </asp:View>
    <asp:View ID="View3" runat="server">
        <asp:Button ID="btn_Search" runat="server" Text="Refresh" OnClick="btn_Search_Click" CausesValidation="false" />
        <asp:Panel ID="pnl_Waiting" runat="server" Visible="false"><b>Rebuttals Opened</b>
        <asp:GridView ID="dgv_RebuttalOpened" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalOpened_DataBound" OnRowCommand="dgv_RebuttalOpened_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="Open" Text="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_SME" runat="server" Visible="false"><b>SME Review</b>
        <asp:GridView ID="dgv_RebuttalReview" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalReview_DataBound" OnRowCommand="dgv_RebuttalReview_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="Open" Text="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_Final" runat="server" Visible="false"><b>Final</b>
        <asp:GridView ID="dgv_RebuttalFinal" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalFinal_DataBound" OnRowCommand="dgv_RebuttalFinal_RowCommand" OnSelectedIndexChanged="dgv_RebuttalFinal_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
        <asp:Panel ID="pnl_Disapproved" runat="server" Visible="false"><b>Disapproved</b>
        <asp:GridView ID="dgv_RebuttalDisapproved" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueInstanceNo" OnDataBound="dgv_RebuttalDisapproved_DataBound" OnRowCommand="dgv_RebuttalDisapproved_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="Open" Text="Open" />
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Instance" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" />
            </Columns>
        </asp:GridView></asp:Panel>
    </asp:View>
    <asp:View ID="View4" runat="server">
        <uc1:p11_uc_IntakeFormEdit ID="uc_IntakeformEdit" runat="server" />
    </asp:View>
    <asp:View ID="View5" runat="server">
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
    </asp:View>
</asp:MultiView>
<telririx:PhoenixSqlDataSource ID="sql_Search" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_Search" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Search" />
        <asp:Parameter Name="SampleNo" DefaultValue="0" />
        <asp:Parameter Name="TransactionNo" DefaultValue="0" />
        <asp:Parameter Name="FromDate" Type="DateTime" />
        <asp:Parameter Name="ToDate" Type="DateTime" />
        <asp:Parameter Name="AccountNo" DefaultValue="0" />
        <asp:Parameter Name="AccountName" DefaultValue="" />
        <asp:Parameter Name="UniqueInstanceNo" DefaultValue="0" />
        <asp:Parameter Name="UserNo" DefaultValue="0" />
        <asp:Parameter Name="PriorityNo" DefaultValue="0" />
        <asp:Parameter Name="SampleGroupNo" DefaultValue="0" />
        <asp:Parameter Name="FunctionTypeNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close" OnClick="btn_ClosePopUp_Click" style="display:none" CausesValidation="false" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_ViewNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" Value="BM" />
<asp:HiddenField ID="hf_SampleNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoMain" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNoInventory" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNoInventory" runat="server" Value="0" />
</asp:Content>
