<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_PendReason_PopUp" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
<p>Pend reasons:</p>
<asp:CheckBoxList ID="cbx_PendReason" runat="server" DataSourceID="sql_PendReason" DataTextField="LookupTitle" DataValueField="LookupNo" OnDataBound="cbx_PendReason_DataBound" />
<asp:CustomValidator ID="cv_cbx_PendReason" runat="server" ErrorMessage="Select at least one pend reason." OnServerValidate="cv_cbx_PendReason_ServerValidate" Display="Dynamic" ForeColor="Red" />
<p>Notes:</p>
<asp:TextBox ID="txt_PendReasonNotes" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
<br />
<asp:Button ID="btn_Update" runat="server" Text="Pend" OnClick="btn_Update_Click" />
<asp:Button ID="btn_UnPend" runat="server" Text="Un-Pend" OnClick="btn_UnPend_Click" />
<asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_Click" CausesValidation="false" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_SampleNo" runat="server" />
<asp:HiddenField ID="hf_UserNo" runat="server" />
<asp:HiddenField ID="hf_HoldStatus" runat="server" />
<telririx:PhoenixSqlDataSource ID="sql_PendReason" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
    <SelectParameters>
        <asp:Parameter Name="Option" DefaultValue="LookupWithoutSelect" />
        <asp:Parameter Name="LookupCategory" DefaultValue="Pend Reason" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>
</asp:Content>
