<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_MyChecklist_PopUp" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<p>Field: <asp:Label ID="lbl_FieldName" runat="server" Font-Bold="true" /></p>
<asp:Panel ID="pn_Respond" runat="server">
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" AutoGenerateColumns="false" ShowFooter="true" OnDataBound="dgv_Primary_DataBound" EmptyDataText="No plans">
        <Columns>
            <asp:BoundField DataField="UniquePlanNameNo" HeaderText="No" />
            <asp:TemplateField HeaderText="Affected">
                <ItemTemplate><asp:CheckBox ID="cbx_PlanName" runat="server" AutoPostBack="true" OnCheckedChanged="cbx_PlanName_CheckedChanged" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="PlanName" HeaderText="Plan Name" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btn_Select" runat="server" Text="Select All" OnClick="btn_Select_Click" CausesValidation="false" />
    <p>Error comments:</p>
    <asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" Rows="4" Columns="60" OnTextChanged="txt_Comments_TextChanged" />
    <asp:Table ID="tbl_BOTeamList" runat="server" Visible="false">
        <asp:TableRow><asp:TableCell>BO Teams:</asp:TableCell><asp:TableCell>
            <asp:CheckBoxList ID="cbl_BOTeamList" runat="server" DataSourceID="sql_BOTeamList" DataTextField="BOTeamName" DataValueField="BOTeamNo" />
            <asp:CustomValidator ID="cv_cbl_BOTeamList" runat="server" Enabled="false" ErrorMessage="Select a BO team." ForeColor="Red" Display="Dynamic" OnServerValidate="cv_cbl_BOTeamList_ServerValidate" ValidationGroup="Save" />
        </asp:TableCell></asp:TableRow>
    </asp:Table>
    <asp:Panel ID="pnl_Network" runat="server" Visible="false">Network:
        <asp:DropDownList ID="ddl_Network" runat="server" />
        <asp:RequiredFieldValidator ID="rfv_ddl_Network" runat="server" Enabled="false" ControlToValidate="ddl_Network" InitialValue="0" ErrorMessage="Select a network." ForeColor="Red" Display="Dynamic" ValidationGroup="Save" />
    </asp:Panel>
    <asp:Label ID="lbl_SaveCopy" runat="server" ForeColor="Red" />
    <br />
    <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" ValidationGroup="Save" />
    <asp:Button ID="btn_Copy" runat="server" Text="Save and Copy" OnClick="btn_Copy_Click" ValidationGroup="Save" />
    <asp:Button ID="btn_Remove" runat="server" Text="Remove Error" OnClick="btn_Remove_Click" CausesValidation="false" />
    <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
    <p>Question to an SME team:</p>
    <asp:DropDownList ID="ddl_Team" runat="server" OnDataBound="ddl_Team_DataBound" />
    <asp:RequiredFieldValidator ID="rfv_ddl_Team" runat="server" ControlToValidate="ddl_Team" InitialValue="0" ErrorMessage="Select an SME team." ForeColor="Red" Display="Dynamic" ValidationGroup="SME" />
    <br />
    <asp:TextBox ID="txt_Question" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
    <asp:RequiredFieldValidator ID="rfv_txt_Question" runat="server" ControlToValidate="txt_Question" ErrorMessage="Enter the question." ForeColor="Red" Display="Dynamic" ValidationGroup="SME" />
    <asp:Button ID="btn_Submit" runat="server" Text="Send to SME" OnClick="btn_Submit_Click" ValidationGroup="SME" />
</asp:Panel>
<asp:Panel ID="pn_CopyError" runat="server" Visible="false">
    <asp:GridView ID="gv_SelectedChecklists" runat="server" DataSourceID="sql_SelectedChecklists" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField DataField="ChecklistTitle" HeaderText="This Checklist" />
            <asp:BoundField DataField="PlanName" HeaderText="Plan" />
        </Columns>
    </asp:GridView>
    <asp:GridView ID="gv_CopyChecklist" runat="server" DataSourceID="sql_CopyChecklist" AutoGenerateColumns="false" DataKeyNames="UniquePlanSelectionNo" EmptyDataText="No other checklist has this field.">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="cbx_ChecklistH" runat="server" AutoPostBack="true" OnCheckedChanged="cbx_ChecklistH_CheckedChanged" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="cbx_Checklist" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="ChecklistTitle" HeaderText="Copy the error to" />
            <asp:BoundField DataField="PlanName" HeaderText="Plan" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btn_CopyError_Save" runat="server" Text="Copy Error" OnClick="btn_CopyError_Save_Click" CausesValidation="false" />
    <asp:Button ID="btn_CopyError_Close" runat="server" Text="Back" OnClick="btn_CopyError_Close_Click" CausesValidation="false" />
</asp:Panel>
<telririx:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_PlanList">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="PlanName" />
        <asp:Parameter Name="UniquePlanSelectionNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_BOTeamList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Get_BOTeamList">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="BOTeamList" />
        <asp:Parameter Name="SampleNo" DefaultValue="0" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_SelectedChecklists" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_PlanList">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="ThisChecklist" />
        <asp:ControlParameter Name="UniquePlanSelectionNo" ControlID="hf_UniquePlanSelectionNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<telririx:PhoenixSqlDataSource ID="sql_CopyChecklist" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Save_PlanList">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="CopyList" />
        <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
        <asp:ControlParameter Name="UniquePlanSelectionNo" ControlID="hf_UniquePlanSelectionNo" PropertyName="Value" />
        <asp:ControlParameter Name="FieldNo" ControlID="hf_FieldNo" PropertyName="Value" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_UniquePlanSelectionNo" runat="server" />
<asp:HiddenField ID="hf_UniqueAuditChecklistNo" runat="server" />
<asp:HiddenField ID="hf_FieldNo" runat="server" />
</asp:Content>
