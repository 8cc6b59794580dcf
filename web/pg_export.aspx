<%@ Page Language="C#" AutoEventWireup="true" Inherits="PG_Export" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>PG Export</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        Sample Type <asp:DropDownList ID="ddl_SampleType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleType_SelectedIndexChanged" />
        Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" />
        <asp:RadioButtonList ID="rbt_Group" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rbt_Group_SelectedIndexChanged">
            <asp:ListItem Value="1" Text="Call" Selected="True" />
            <asp:ListItem Value="2" Text="Advocate" />
            <asp:ListItem Value="3" Text="Sample" />
        </asp:RadioButtonList>
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:Panel ID="pnl_001" runat="server" Visible="false">
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" /> View in Excel
        </asp:Panel>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" ShowFooter="true" Visible="false" />
    </form>
</body>
</html>
