<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_Indicator" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<asp:ScriptManager ID="sm_p11" runat="server" />
<asp:Table ID="tbl_Top" runat="server">
    <asp:TableRow>
        <asp:TableCell>Indicator</asp:TableCell>
        <asp:TableCell><asp:DropDownList ID="ddl_Indicator" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Indicator_SelectedIndexChanged" /></asp:TableCell>
        <asp:TableCell>Account</asp:TableCell>
        <asp:TableCell><asp:DropDownList ID="ddl_Account" runat="server" AutoPostBack="true" Enabled="false" OnSelectedIndexChanged="ddl_Account_SelectedIndexChanged" /></asp:TableCell>
    </asp:TableRow>
</asp:Table>
<asp:Panel ID="pnl_Search" runat="server">
    Search <asp:TextBox ID="txt_Search" runat="server" Enabled="false" />
    <asp:PhoenixButton ID="btn_Search" runat="server" Text="Search" Enabled="false" OnClick="btn_Search_Click" />
</asp:Panel>
<asp:Panel ID="pnl_ActiveInactive" runat="server" Visible="false">
    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
    </asp:RadioButtonList>
    <asp:PhoenixButton ID="btn_AddNewAccount" runat="server" Text="Add Account" OnClick="btn_AddNewAccount_Click" />
</asp:Panel>
<asp:Panel ID="pnl_BackToList" runat="server" Visible="false">
    <asp:LinkButton ID="lnk_BackToList" runat="server" Text="Back to list" OnClick="lnk_BackToList_Click" />
</asp:Panel>
<asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UniqueNo" AutoGenerateColumns="false" ShowFooter="true"
    OnRowCommand="dgv_Primary_RowCommand" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
    <Columns>
        <asp:BoundField DataField="UniqueNo" HeaderText="No" />
        <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
        <asp:ButtonField CommandName="Select" Text="Show" />
    </Columns>
</asp:GridView>
<asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Indicator" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Select" />
        <asp:ControlParameter Name="IndicatorNo" ControlID="ddl_Indicator" PropertyName="SelectedValue" />
        <asp:Parameter Name="Search" DefaultValue="0" />
        <asp:Parameter Name="AccountName" DefaultValue="0" />
    </SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:Panel ID="pnl_Account" runat="server">
<asp:DetailsView ID="ddv_Account" runat="server" DataSourceID="sql_Account" AutoGenerateRows="false" Visible="false" OnItemCommand="ddv_Account_ItemCommand">
    <Fields>
        <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
        <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
        <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
        <asp:CommandField ButtonType="Button" ShowEditButton="true" ShowInsertButton="true" ShowSelectButton="true" SelectText="Close" />
    </Fields>
</asp:DetailsView>
</asp:Panel>
<asp:PhoenixSqlDataSource ID="sql_Account" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_Indicator" InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Get_Indicator"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Get_Indicator" OnInserted="sql_Account_Inserted" OnUpdated="sql_Account_Updated">
    <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="UniqueNo" ControlID="dgv_Primary" PropertyName="SelectedValue" /></SelectParameters>
    <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="IndicatorNo" ControlID="ddl_Indicator" PropertyName="SelectedValue" /></InsertParameters>
    <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="UniqueNo" ControlID="dgv_Primary" PropertyName="SelectedValue" /></UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_ShowAll" runat="server" Value="0" />
</asp:Content>
