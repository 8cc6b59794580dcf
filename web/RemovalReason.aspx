<%@ Page Language="C#" AutoEventWireup="true" Inherits="RemovalReason" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error Removal Reason</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <p>
            From <asp:DropDownList ID="ddl_FromMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_FromMonth_SelectedIndexChanged" />
            <asp:CompareValidator ID="cv_ddl_FromMonth" runat="server" ControlToValidate="ddl_FromMonth" ControlToCompare="ddl_ToMonth" Operator="LessThanEqual" Type="String" ErrorMessage="From month after To month" Display="Dynamic" />
            To <asp:DropDownList ID="ddl_ToMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ToMonth_SelectedIndexChanged" />
            <asp:CompareValidator ID="cv_ddl_ToMonth" runat="server" ControlToValidate="ddl_ToMonth" ControlToCompare="ddl_FromMonth" Operator="GreaterThanEqual" Type="String" ErrorMessage="To month before From month" Display="Dynamic" />
            QA Supervisor <asp:DropDownList ID="ddl_Supervisor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Supervisor_SelectedIndexChanged" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" OnClick="ibt_Excel_Click" />
            <asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" />
        </p>
        <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RemovalReason" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="List" />
                <asp:Parameter Name="FromDate" />
                <asp:Parameter Name="ToDate" />
                <asp:Parameter Name="SupervisorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UniqueCallNo" AutoGenerateColumns="true"
            Visible="false" EmptyDataText="No removed errors." OnRowCommand="dgv_Primary_RowCommand">
            <Columns>
                <asp:ButtonField Text="Detail" CommandName="Detail" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_dgv_Excel" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_RemovalReason" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Excel" />
                <asp:Parameter Name="FromDate" />
                <asp:Parameter Name="ToDate" />
                <asp:Parameter Name="SupervisorNo" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:GridView ID="dgv_Excel" runat="server" DataSourceID="sql_dgv_Excel" AutoGenerateColumns="true" Visible="false" />
        <asp:LinkButton ID="lb_iFramePage" runat="server" />
        <asp:Panel ID="pnl_iFramePage" runat="server">
            <asp:Button ID="btn_CloseQuestion" runat="server" Text="Close" CausesValidation="false" CommandName="CloseDetail"
                OnClick="btn_CloseQuestion_Click" OnCommand="btn_OnCommand" />
            <asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
                <asp:HtmlIframe id="ifm_Child" runat="server" width="900" height="500" />
            </asp:Panel>
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    </form>
</body>
</html>
