<%@ Page Language="C#" AutoEventWireup="true" Inherits="ptw.SOPList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SOP List</title>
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
                    <asp:TableCell><asp:Label ID="lbl_SOPTitle" runat="server" Text="SOP Title" /></asp:TableCell>
                    <asp:TableCell><asp:TextBox ID="txt_SOPTitle" runat="server" /></asp:TableCell>
                    <asp:TableCell><asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" /></asp:TableCell>
                    <asp:TableCell><asp:Button ID="btn_AddNew" runat="server" Text="Add New" OnClick="btn_AddNew_Click" /></asp:TableCell>
                </asp:TableRow>
                <asp:TableRow>
                    <asp:TableCell><asp:Label ID="lbl_Status" runat="server" Text="Active" /></asp:TableCell>
                    <asp:TableCell><asp:CheckBox ID="cbx_Status" runat="server" Checked="true" AutoPostBack="true" OnCheckedChanged="cbx_Status_CheckedChanged" /></asp:TableCell>
                </asp:TableRow>
            </asp:Table>
        </asp:Panel>
        <asp:GridView ID="gv_SOPTitle" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvSOPList"
            DataKeyNames="UniqueNo,SOPTitle,Status" OnRowCommand="gv_SOPTitle_RowCommand">
            <Columns>
                <asp:ButtonField Text="Edit" CommandName="EditSOP" />
                <asp:BoundField DataField="SOPTitle" HeaderText="SOP Title" />
                <asp:BoundField DataField="StatusText" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_gvSOPList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_SOPList" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Search" />
                <asp:ControlParameter Name="SOPTitle" ControlID="txt_SOPTitle" PropertyName="Text" />
                <asp:ControlParameter Name="Status" ControlID="cbx_Status" PropertyName="Checked" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Button ID="btn_CloseIFrame" runat="server" Text="Close" style="display:none" OnClick="btn_CloseIFrame_Click" />
        <asp:LinkButton ID="lb_iFramePage" runat="server" />
        <asp:Panel ID="pnl_iFramePage" runat="server">
            <asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
                <asp:HtmlIframe id="ifm_ErrorPage" runat="server" width="500" height="250" />
            </asp:Panel>
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    </form>
</body>
</html>
