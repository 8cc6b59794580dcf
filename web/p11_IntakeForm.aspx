<%@ Page Title="Intake Forms" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_IntakeForm" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormEdit.ascx" TagName="p11_uc_IntakeFormEdit" TagPrefix="uc1" %>
<%@ Register Src="UserControl/p11_uc_IntakeFormNew.ascx" TagName="p11_uc_IntakeFormNew" TagPrefix="uc1" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="MainContent">
<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal">
    <Items>
        <asp:MenuItem Text="Intake Forms" Value="0" Selected="True" />
        <asp:MenuItem Text="Intake Form" Value="1" Enabled="False" />
        <asp:MenuItem Text="New Intake Form" Value="2" />
    </Items>
</asp:Menu>
<asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
    <asp:View ID="View0" runat="server">
        <asp:LinkButton ID="lbt_Line" runat="server" OnClick="lbt_Line_Click" CausesValidation="false"><asp:Label ID="lbl_Link" runat="server" Text="Show Released Intake Forms" /></asp:LinkButton>
        <telririx:PhoenixGridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Primary" ShowFooter="true"
            DataKeyNames="UniqueInstanceNo,SampleNo" OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No intake forms">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Select" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                        <asp:Button ID="btn_Release" runat="server" Text="Release" CommandName="Release" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" OnClientClick="return confirm('Release this intake form to QA?');" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Id" />
                <asp:BoundField DataField="SampleTitle" HeaderText="Sample" />
                <asp:BoundField DataField="AccountNo" HeaderText="Account No" />
                <asp:BoundField DataField="AccountName" HeaderText="Account Name" />
                <asp:BoundField DataField="TransactionNo" HeaderText="Transaction No" />
                <asp:BoundField DataField="CreatedByName" HeaderText="Created By" />
                <asp:BoundField DataField="CreatedDate" HeaderText="Created" DataFormatString="{0:dd/MMM/yyyy}" />
                <asp:BoundField DataField="ReleasedDate" HeaderText="Released" DataFormatString="{0:dd/MMM/yyyy}" />
            </Columns>
        </telririx:PhoenixGridView>
    </asp:View>
    <asp:View ID="View1" runat="server">
        <asp:Button ID="btn_Return" runat="server" Text="Return" OnClick="btn_Return_Click" CausesValidation="false" />
        <uc1:p11_uc_IntakeFormEdit ID="uc_IntakeformEdit" runat="server" />
    </asp:View>
    <asp:View ID="View2" runat="server">
        <uc1:p11_uc_IntakeFormNew ID="uc_IntakeFormNew" runat="server" />
    </asp:View>
</asp:MultiView>
<telririx:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Read_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="Select" />
        <asp:Parameter Name="Released" DefaultValue="No" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_IntakeForm" OnUpdated="sql_IntakeForm_Updated">
    <UpdateParameters>
        <asp:Parameter Name="DetailView" DefaultValue="ReleaseToQA" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
        <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" />
    </UpdateParameters>
</telririx:PhoenixSqlDataSource>
<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close Pop Up" OnClick="btn_ClosePopUp_Click" CausesValidation="false" style="display:none" />
<asp:Button ID="btn_SavePopUp" runat="server" Text="Save Pop Up" OnClick="btn_SavePopUp_Click" CausesValidation="false" style="display:none" />
<asp:HiddenField ID="hf_ItemCommand" runat="server" />
<asp:HiddenField ID="hf_Released" runat="server" Value="No" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
</asp:Content>
