<%@ Page Title="Sample Routing Management" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_SampleRouting" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/p11_uc_SampleDropDown.ascx" TagName="p11_uc_SampleDropDown" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_CaseHeader.ascx" TagName="p11_uc_CaseHeader" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Search Instances" Value="0" Selected="True" />
        <asp:MenuItem Text="Sample Routing" Value="1" Enabled="False" />
        <asp:MenuItem Text="Intake Form" Value="2" Enabled="False" />
    </Items>
</asp:Menu>
<asp:Panel ID="One" runat="server">
    <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
    <table>
        <tr><td><asp:Label ID="Label1" Text="From Date" runat="server" /></td>
            <td><asp:TextBox ID="txt_FromDate" runat="server" Width="100px" />
                <asp:RequiredFieldValidator ID="rfv_FromDate" runat="server" ErrorMessage="*" ControlToValidate="txt_FromDate" ValidationGroup="User_Edit" />
                <asp:ImageButton ID="ibt_FromDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="False" />
                <asp:CalendarExtender ID="cal_FromDate" runat="server" PopupButtonID="ibt_FromDate" TargetControlID="txt_FromDate" /></td></tr>
        <tr><td><asp:Label ID="Label4" Text="To Date" runat="server" /></td>
            <td><asp:TextBox ID="txt_ToDate" runat="server" Width="100px" />
                <asp:RequiredFieldValidator ID="rfv_ToDate" runat="server" ErrorMessage="*" ControlToValidate="txt_ToDate" ValidationGroup="User_Edit" />
                <asp:ImageButton ID="ibt_ToDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="False" />
                <asp:CalendarExtender ID="Cal_ToDate" runat="server" PopupButtonID="ibt_ToDate" TargetControlID="txt_ToDate" /></td></tr>
    </table>
    <asp:Label ID="lbl" Text="Enter either the Id or Account Number or Account Name or Transaction Number" runat="server" />
    <table>
        <tr>
            <td><asp:Label ID="lbl_UniqueInstanceNo" Text="Id" runat="server" /></td>
            <td><asp:TextBox ID="txt_UniqueInstanceNo" runat="server" Width="100px" /></td>
            <td><telririx:PhoenixButton ID="btn_UniqueInstanceNo" runat="server" Text="Search" OnClick="btn_UniqueInstanceNo_Click" ValidationGroup="User_Edit" /></td>
            <td><asp:Panel ID="pnl_UniqueInstanceNo" runat="server" /></td>
            <td><asp:Label ID="lbl_AccountNo" runat="server" Text="Account Number" /></td>
            <td><asp:TextBox ID="txt_AccountNo" runat="server" Width="100px" /></td>
            <td><telririx:PhoenixButton ID="btn_AccountNo" runat="server" Text="Search" OnClick="btn_AccountNo_Click" ValidationGroup="User_Edit" /></td>
            <td><asp:Panel ID="pnl_AccountNo" runat="server" /></td>
            <td><asp:Label ID="lbl_AccountName" runat="server" Text="Account Name" /></td>
            <td><asp:TextBox ID="txt_AccountName" runat="server" Width="100px" /></td>
            <td><telririx:PhoenixButton ID="btn_AccountName" runat="server" Text="Search" OnClick="btn_AccountName_Click" ValidationGroup="User_Edit" /></td>
            <td><asp:Panel ID="pnl_AccountName" runat="server" /></td>
            <td><asp:Label ID="lbl_TransactionNo" runat="server" Text="Transaction Number" /></td>
            <td><asp:TextBox ID="txt_TransactionNo" runat="server" Width="100px" /></td>
            <td><telririx:PhoenixButton ID="btn_TransactionNo" runat="server" Text="Search" OnClick="btn_TransactionNo_Click" ValidationGroup="User_Edit" /></td>
            <td><asp:Panel ID="pnl_TransactionNo" runat="server" /></td>
        </tr>
    </table>
</asp:Panel>

<asp:Table ID="tbl_top" runat="server">
    <asp:TableRow>
        <asp:TableCell>
    <telririx:PhoenixGridView ID="dgv_Search" runat="server" AutoGenerateColumns="False" DataSourceID="sql_Search"
        DataKeyNames="UniqueInstanceNo" AllowPaging="True" AllowSorting="True" OnSelectedIndexChanged="dgv_Search_SelectedIndexChanged">
        <Columns>
            <asp:CommandField ShowSelectButton="True" ButtonType="Button" />
            <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Id" SortExpression="UniqueInstanceNo" />
            <asp:BoundField DataField="SampleGroupName" HeaderText="SG" SortExpression="SampleGroupName" />
            <asp:BoundField DataField="AccountNo" HeaderText="ACNo" SortExpression="AccountNo" />
            <asp:BoundField DataField="AccountName" HeaderText="AC Name" SortExpression="AccountName" />
            <asp:BoundField DataField="TransactionNo" HeaderText="TxNo" SortExpression="TransactionNo" />
            <asp:BoundField DataField="FunctionTypeName" HeaderText="FnType" SortExpression="FunctionTypeName" NullDisplayText="wait for review" />
            <asp:BoundField DataField="DecisionNo" HeaderText="Decision" SortExpression="DecisionNo" />
            <asp:BoundField DataField="AssignedDate" DataFormatString="{0:dd/MMM/yyyy}" HeaderText="AssignedDate" SortExpression="AssignedDate" />
            <asp:BoundField DataField="AssignedToBOTeam" HeaderText="BOTeam" SortExpression="AssignedToBOTeam" />
            <asp:BoundField DataField="RecommendedAction" HeaderText="Recommendation" SortExpression="RecommendedAction" />
            <asp:BoundField DataField="SampleNo" HeaderText="SampleNo" SortExpression="SampleNo" />
            <asp:BoundField DataField="ReviewerBONo" HeaderText="BONo" SortExpression="ReviewerBONo" />
            <asp:BoundField DataField="IBReceivedDate" DataFormatString="{0:dd/MMM/yyyy}" HeaderText="IBReceivedDate" SortExpression="IBReceivedDate" />
            <asp:BoundField DataField="ReviewCompleteDate" DataFormatString="{0:dd/MMM/yyyy}" HeaderText="ReviewCompleteDate" SortExpression="ReviewCompleteDate" />
        </Columns>
    </telririx:PhoenixGridView>
        </asp:TableCell>
        <asp:TableCell VerticalAlign="Top">
    <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="View0" runat="server" />
        <asp:View ID="View1" runat="server">
            <telririx:PhoenixButton ID="btn_Return2" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
            <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
            <asp:Table ID="tbl_Main" runat="server">
                <asp:TableHeaderRow><asp:TableHeaderCell /><asp:TableHeaderCell Text="Current" /><asp:TableHeaderCell Text="New" /></asp:TableHeaderRow>
                <asp:TableRow><asp:TableCell Text="Sample Routing" />
                    <asp:TableCell><asp:Label ID="lb_SampleRouting" runat="server" /></asp:TableCell>
                    <asp:TableCell><asp:DropDownList ID="ddl_SampleRouting" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleRouting_SelectedIndexChanged" /></asp:TableCell></asp:TableRow>
                <asp:TableRow><asp:TableCell Text="QR Team" />
                    <asp:TableCell><asp:Label ID="lb_QRTeam" runat="server" /></asp:TableCell>
                    <asp:TableCell><asp:DropDownList ID="ddl_QRTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_QRTeam_SelectedIndexChanged" /></asp:TableCell></asp:TableRow>
                <asp:TableRow><asp:TableCell Text="Auditor" />
                    <asp:TableCell><asp:Label ID="lb_Auditor" runat="server" /></asp:TableCell>
                    <asp:TableCell><asp:DropDownList ID="ddl_Auditor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Auditor_SelectedIndexChanged" /></asp:TableCell></asp:TableRow>
                <asp:TableRow><asp:TableCell /><asp:TableCell />
                    <asp:TableCell><telririx:PhoenixButton ID="btn_Update" runat="server" Text="Update" OnClick="btn_Update_Click" CausesValidation="false" /></asp:TableCell></asp:TableRow>
            </asp:Table>
        </asp:View>
        <asp:View ID="View2" runat="server">
            <telririx:PhoenixButton ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
            <uc1:p11_uc_IntakeFormEdit ID="uc_IntakeformEdit" runat="server" />
        </asp:View>
    </asp:MultiView>
        </asp:TableCell>
    </asp:TableRow>
</asp:Table>
<telririx:PhoenixSqlDataSource ID="sql_Search" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommand="[smart].p11_Read_Search" SelectCommandType="StoredProcedure" CancelSelectOnNullParameter="False">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="Search" />
        <asp:SessionParameter Name="CompanyNo" SessionField="CompanyNo" Type="Int32" DefaultValue="0" />
        <asp:Parameter Name="SampleNo" Type="String" DefaultValue="0" />
        <asp:Parameter Name="FromDate" Type="DateTime" />
        <asp:Parameter Name="ToDate" Type="DateTime" />
        <asp:Parameter Name="TransactionNo" Type="String" />
        <asp:Parameter Name="AccountNo" Type="String" />
        <asp:Parameter Name="AccountName" Type="String" />
        <asp:Parameter Name="UniqueInstanceNo" Type="String" DefaultValue="-1" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UserNo" runat="server" Value="0" />
</asp:Content>
