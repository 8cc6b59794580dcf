<%@ Page Language="C#" AutoEventWireup="true" Inherits="FindAClaim_NoSupervisor" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Claims Without Supervisor</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_AA2002" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Panel ID="pn_ErrorMessage" runat="server">
            <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        </asp:Panel>
        <asp:Panel ID="pn_SearchBox" runat="server">
            Sample group
            <asp:CodeListDropDown ID="cldd_SampleGroup" runat="server" CategoryValue="SampleGroup"
                DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder, LookUpNo"
                AutoPostBack="true" OnSelectedIndexChanged="gvSearched_Reset" />
            Report month
            <asp:DropDownList ID="dd_Month" runat="server" DataSourceID="sql_ddMonth" DataTextField="LookupTitle" DataValueField="LookupNo"
                AutoPostBack="true" OnSelectedIndexChanged="gvSearched_Reset" />
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_ddMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_FindAClaim">
            <SelectParameters>
                <asp:Parameter Name="Transaction" DefaultValue="M" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="gv_ClaimList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvClaimList"
            DataKeyNames="UniqueCallNo,AdvocateNo" OnSelectedIndexChanged="gvClaimList_OnSelectedIndexChanged" EmptyDataText="No claim without a supervisor group.">
            <Columns>
                <asp:CommandField ShowSelectButton="true" />
                <asp:BoundField DataField="CallTransactionID" HeaderText="Call Transaction ID" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="ReportMonth" HeaderText="Report Month" />
                <asp:BoundField DataField="AuditStageNo" HeaderText="Stage" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_gvClaimList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_FindAClaim" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Transaction" DefaultValue="N" />
                <asp:ControlParameter Name="SampleGroupNo" ControlID="cldd_SampleGroup" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ReportMonth" ControlID="dd_Month" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Panel ID="pn_Supervisor" runat="server" Visible="false">
            <h3>Supervisor groups of the advocate</h3>
            <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataKeyNames="SupervisorGroupNo"
                OnSelectedIndexChanged="dgv_Primary_OnSelectedIndexChanged" EmptyDataText="The advocate has no supervisor group.">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" SelectText="Assign" />
                    <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Group" />
                    <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                    <asp:BoundField DataField="Manager" HeaderText="Manager" />
                    <asp:BoundField DataField="EffectiveDate" HeaderText="Since" DataFormatString="{0:yyyy-MM-dd}" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
    </form>
</body>
</html>
