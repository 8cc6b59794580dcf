<%@ Page Language="C#" AutoEventWireup="true" Inherits="Report_RootCauseTrending" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Root Cause Trending</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <p>
            Sample Group <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" />
            Start Date <asp:TextBox ID="txt_StartDate" runat="server" MaxLength="10" />
            <asp:Button ID="btn_Go" runat="server" Text="Go" Enabled="false" OnClick="btn_Go_Click" />
            <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" Visible="false" OnClick="ibt_Excel_Click" />
            <asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" Visible="false" />
        </p>
        <p>
            Start <asp:Label ID="lbl_Start" runat="server" /> End <asp:Label ID="lbl_End" runat="server" />
            <asp:Label ID="lbl_Count" runat="server" />
        </p>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="true" EmptyDataText="No errors." OnDataBound="dgv_Primary_DataBound" />
    </form>
</body>
</html>
