<%@ Page Language="C#" AutoEventWireup="true" Inherits="ATA_Report" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ATA Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
        <h2>ATA Report</h2>
        <p>
            Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" />
            Start Date <asp:TextBox ID="txt_StartDate" runat="server" MaxLength="10" />
            <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
            <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" Format="MM/dd/yyyy" />
            End Date <asp:TextBox ID="txt_EndDate" runat="server" MaxLength="10" />
            <asp:ImageButton ID="ibt_EndDate" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
            <asp:CalendarExtender ID="cal_EndDate" runat="server" TargetControlID="txt_EndDate" PopupButtonID="ibt_EndDate" Format="MM/dd/yyyy" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_ATA" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" Visible="false" OnClick="ibt_ATA_Click" />
            <asp:Label ID="lbl_ATA" runat="server" Text="Export to Excel" Visible="false" />
        </p>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" EmptyDataText="No audits." />
    </form>
</body>
</html>
