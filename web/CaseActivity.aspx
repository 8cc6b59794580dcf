<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/UserControl/p11_uc_Activity.ascx" TagPrefix="uc" TagName="Activity" %>
<script runat="server">
    // The host of p11_uc_Activity: its grid reads the case from Session["UniqueInstanceNo"], set here from the number entered.
    protected void btn_Show_Click(object sender, EventArgs e)
    {
        Session["UniqueInstanceNo"] = txt_UniqueInstanceNo.Text;
        uc_Activity.DataBind();
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Case Activity</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        Unique Instance No: <asp:TextBox ID="txt_UniqueInstanceNo" runat="server" />
        <asp:Button ID="btn_Show" runat="server" Text="Show" OnClick="btn_Show_Click" />
        <uc:Activity ID="uc_Activity" runat="server" />
    </form>
</body>
</html>
