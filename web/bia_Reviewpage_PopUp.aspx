<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="bia_ReviewPage_Popup" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hf_AuditStageNo" runat="server" />
    <asp:HiddenField ID="hf_BONo" runat="server" />
    <asp:HiddenField ID="hf_BOResponseNo" runat="server" />
    <asp:HiddenField ID="hf_BOTeamName" runat="server" />
    <asp:HiddenField ID="hf_BOTeamNo" runat="server" />
    <asp:HiddenField ID="hf_CSEResponseNo" runat="server" />
    <asp:HiddenField ID="hf_ResponseNo" runat="server" />
    <asp:HiddenField ID="hf_RoleType" runat="server" />
    <asp:HiddenField ID="hf_SamUserNo" runat="server" />
    <asp:HiddenField ID="hf_SequenceNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueActivityNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueAuditTestScenarioNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueErrorNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueTestScenarioNo" runat="server" />
    <h3>Test Scenario <asp:Label ID="lbl_UniqueAuditTestScenarioNo" runat="server" /></h3>
    <table>
        <tr><td>Scenario</td><td><asp:Label ID="lbl_ScenarioNumber" runat="server" /></td><td>Scenario Sample</td><td><asp:Label ID="lbl_ScenarioSampleSelection" runat="server" /></td></tr>
        <tr><td>CPT Codes</td><td><asp:Label ID="lbl_CPTCodes" runat="server" /></td><td>Diagnosis Codes</td><td><asp:Label ID="lbl_DiagnosisCodes" runat="server" /></td></tr>
        <tr><td>Error Sample</td><td><asp:Label ID="lbl_ErrorSampleSelection" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataKeyNames="Response,ScenarioSampleSelection,CPTCodes,DiagnosisCodes,ErrorSampleSelection" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:BoundField DataField="Response" HeaderText="Response" />
            <asp:BoundField DataField="RoleType" HeaderText="Role" />
            <asp:BoundField DataField="UserName" HeaderText="By" />
            <asp:BoundField DataField="Comments" HeaderText="Comments" />
            <asp:BoundField DataField="DateCreated" HeaderText="Date" />
        </Columns>
    </asp:GridView>
    <asp:Panel ID="pnl_Notes" runat="server">
        <asp:RadioButtonList ID="rbt_Response" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rbt_Response_SelectedIndexChanged">
            <asp:ListItem Value="1">Agree</asp:ListItem><asp:ListItem Value="2">Disagree</asp:ListItem><asp:ListItem Value="5">Hold</asp:ListItem>
        </asp:RadioButtonList>
        <asp:DropDownList ID="ddl_BO" runat="server" />
        <asp:CustomValidator ID="cv_BO" runat="server" Text="* choose the BO" OnServerValidate="cv_BO_ServerValidate" /><br />
        <asp:Label ID="lbl_Comments" runat="server" Text="Comments" /><br />
        <asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" /><br />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
    </asp:Panel>
    <asp:Panel ID="pnl_BOTeam" runat="server" Visible="false">
        <asp:Button ID="btn_AddTeam" runat="server" Text="Add BO Team" CausesValidation="false" OnClick="btn_AddTeam_Click" />
        <asp:Table ID="tbl_BOTeamList" runat="server">
            <asp:TableRow><asp:TableCell>
                <asp:CheckBoxList ID="cbl_BOTeamList" runat="server" DataSourceID="sql_BOTeamList" DataTextField="LookupTitle" DataValueField="LookupNo" OnDataBound="cbl_BOTeamList_DataBound" />
            </asp:TableCell></asp:TableRow>
        </asp:Table>
        <asp:Button ID="btn_SaveAddTeam" runat="server" Text="Save Teams" CausesValidation="false" Visible="false" OnClick="btn_SaveTeam_Click" />
        <asp:Button ID="btn_CancelAddTeam" runat="server" Text="Cancel" CausesValidation="false" Visible="false" OnClick="btn_CancelTeam_Click" />
    </asp:Panel>
    <asp:Button ID="btn_Close" runat="server" Text="Close" CausesValidation="false" OnClick="btn_Close_Click" />
    <asp:Button ID="btn_CloseErrorPopup" runat="server" Text="Cancel" CausesValidation="false" OnClick="btn_CloseErrorPopup_Click" />
    <asp:PhoenixSqlDataSource ID="sql_BOTeamList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptionsWithSelect" /><asp:Parameter Name="Category" DefaultValue="BOTeam" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
</asp:Content>
