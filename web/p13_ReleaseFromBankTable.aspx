<%@ Page Language="C#" AutoEventWireup="true" Inherits="p13_ReleaseFromBankTable" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Release From Bank</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Table ID="tbl_top" runat="server">
            <asp:TableRow><asp:TableCell><asp:Label ID="Label1" runat="server" Text="How many" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_HowMany" runat="server" Text="0" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label2" runat="server" Text="Sample No" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_SampleNo" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label3" runat="server" Text="From date (yyyy-mm-dd)" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_FromDate" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label4" runat="server" Text="To date (yyyy-mm-dd)" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_ToDate" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label5" runat="server" Text="Duration at most" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_InDuration" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label6" runat="server" Text="Stage No" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_StageNo" runat="server" /></asp:TableCell></asp:TableRow>
            <asp:TableRow><asp:TableCell><asp:Label ID="Label7" runat="server" Text="Advocate No" /></asp:TableCell>
                <asp:TableCell><asp:TextBox ID="txt_AdvocateNo" runat="server" /></asp:TableCell></asp:TableRow>
        </asp:Table>
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
    </form>
</body>
</html>
