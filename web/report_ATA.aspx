<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_ATA" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ATA Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <p>
            Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" />
            <asp:Label ID="lbl_DateStart" runat="server" Text="Start Date" />
            <asp:TextBox ID="txt_DateStart" runat="server" MaxLength="10" />
            <asp:ImageButton ID="ibt_DateStart" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
            <asp:CalendarExtender ID="cal_DateStart" runat="server" TargetControlID="txt_DateStart" PopupButtonID="ibt_DateStart" Format="MM/dd/yyyy" />
            <asp:CompareValidator ID="cv_tbDateStart" runat="server" ControlToValidate="txt_DateStart" Operator="DataTypeCheck" Type="Date" ErrorMessage="Not a date" Display="Dynamic" />
            <asp:RequiredFieldValidator ID="rfv_DateStart" runat="server" ControlToValidate="txt_DateStart" ErrorMessage="Start date required" Display="Dynamic" />
            <asp:Label ID="Label1" runat="server" Text="End Date" />
            <asp:TextBox ID="txt_DateEnd" runat="server" MaxLength="10" />
            <asp:ImageButton ID="ibt_DateEnd" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" OnClientClick="return false;" />
            <asp:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txt_DateEnd" PopupButtonID="ibt_DateEnd" Format="MM/dd/yyyy" />
            <asp:RequiredFieldValidator ID="rfv_DateEnd" runat="server" ControlToValidate="txt_DateEnd" ErrorMessage="End date required" Display="Dynamic" />
            <asp:CompareValidator ID="cv_tbDateEnd" runat="server" ControlToValidate="txt_DateEnd" ControlToCompare="txt_DateStart" Operator="GreaterThanEqual" Type="Date" ErrorMessage="End date before start date" Display="Dynamic" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" OnClick="ibt_Excel_Click" />
            <asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" />
        </p>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" EmptyDataText="No audits." />
    </form>
</body>
</html>
