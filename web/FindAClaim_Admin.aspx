<%@ Page Language="C#" AutoEventWireup="true" Inherits="FindAClaim_Admin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Find A Claim Admin</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Panel ID="pn_SearchBox" runat="server" DefaultButton="btn_Search">
            <asp:Table ID="tbl_01" runat="server">
                <asp:TableRow>
                    <asp:TableCell><asp:Label ID="lbl_CallTransactionID" runat="server" Text="Call Transaction ID" /></asp:TableCell>
                    <asp:TableCell><asp:TextBox ID="txt_CallTransactionID" runat="server" /></asp:TableCell>
                    <asp:TableCell><asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" /></asp:TableCell>
                </asp:TableRow>
            </asp:Table>
        </asp:Panel>
        <asp:GridView ID="gv_ClaimList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvClaimList" Visible="false"
            DataKeyNames="UniqueCallNo,CallTransactionID,Deleted" OnRowCommand="gv_ClaimList_RowCommand" EmptyDataText="No claim found.">
            <Columns>
                <asp:ButtonField Text="Change" CommandName="ChangeStatus" />
                <asp:BoundField DataField="CallTransactionID" HeaderText="Call Transaction ID" />
                <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" />
                <asp:BoundField DataField="ReportMonth" HeaderText="Report Month" />
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="AuditStageNo" HeaderText="Stage" />
                <asp:BoundField DataField="Deleted" HeaderText="Deleted" />
                <asp:BoundField DataField="Reason" HeaderText="Reason" />
                <asp:BoundField DataField="DeletedComments" HeaderText="Comments" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_gvClaimList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam11_FindClaimAdmin" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
                <asp:ControlParameter Name="CallTransactionID" ControlID="txt_CallTransactionID" PropertyName="Text" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Button ID="btn_CloseIFrame" runat="server" Text="Close" style="display:none" OnClick="btn_CloseIFrame_Click" />
        <asp:LinkButton ID="lb_iFramePage" runat="server" />
        <asp:Panel ID="pnl_iFramePage" runat="server">
            <asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
                <asp:HtmlIframe id="ifm_ErrorPage" runat="server" width="500" height="300" />
            </asp:Panel>
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    </form>
</body>
</html>
