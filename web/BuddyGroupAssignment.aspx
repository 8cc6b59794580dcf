<%@ Page Language="C#" AutoEventWireup="true" Inherits="BuddyGroupAssignment" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Buddy Group Assignment</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:DropDownList ID="ddl_Option" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Option_SelectedIndexChanged">
            <asp:ListItem Value="0" Text="-- Select --" />
            <asp:ListItem Value="1" Text="Active auditors" />
            <asp:ListItem Value="2" Text="All auditors, inactive included" />
        </asp:DropDownList>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnDataBound="dgv_Primary_DataBound"
            EmptyDataText="No buddy groups.">
            <Columns>
                <asp:BoundField DataField="BuddyGroup" HeaderText="Buddy group" FooterText="Total" />
                <asp:BoundField DataField="Auditors" HeaderText="Auditors" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
