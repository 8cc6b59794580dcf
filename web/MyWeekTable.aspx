<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/uc_MyWeekTable.ascx" TagPrefix="uc" TagName="MyWeekTable" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_MyWeekTable.CallingPageMethod = new Action<string>(FromWeekTable);
    }
    public void FromWeekTable(string mValue)
    {
        lbl_Message.Text = mValue + ": " + DateTime.Now.ToString("T");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My Week Table</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <asp:Label ID="lbl_Message" runat="server" />
        <uc:MyWeekTable ID="uc_MyWeekTable" runat="server" />
    </form>
</body>
</html>
