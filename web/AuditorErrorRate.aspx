<%@ Page Language="C#" AutoEventWireup="true" Inherits="AuditorErrorRate" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Auditor Error Rate</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:HiddenField ID="hf_ReportOption" runat="server" />
        <p>
            <asp:Label ID="lbl_ReportMonth" runat="server" Text="Report Month" />
            <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
            QA Supervisor <asp:DropDownList ID="ddl_Supervisor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
            Period <asp:DropDownList ID="ddl_ReportPeriod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SelectedIndexChanged" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" />
            <asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" />
        </p>
        <asp:Label ID="lbl_ReportName" runat="server" />
        <standin:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" ShowFooter="true" EmptyDataText="No audits."
            OnRowDataBound="dgv_Primary_RowDataBound" OnDataBound="dgv_Primary_DataBound" />
    </form>
</body>
</html>
