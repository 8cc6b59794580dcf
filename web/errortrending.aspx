<%@ Page Language="C#" AutoEventWireup="true" Inherits="ErrorTrending" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error Trending</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <p>
            Sample Group <asp:DropDownList ID="ddl_SampleGroup" runat="server" />
            From <asp:DropDownList ID="ddl_FromMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_FromMonth_SelectedIndexChanged" />
            To <asp:DropDownList ID="ddl_ToMonth" runat="server" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" />
            <asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" />
        </p>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" EmptyDataText="No errors." />
    </form>
</body>
</html>
