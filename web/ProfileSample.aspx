<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/uc_profileSample.ascx" TagPrefix="uc" TagName="ProfileSample" %>
<script runat="server">
    // The host of uc_profileSample: it shows the sample whose number is entered (Refresh takes it).
    protected void btn_Show_Click(object sender, EventArgs e)
    {
        uc_ProfileSample.Refresh(txt_SampleNo.Text);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        Sample No: <asp:TextBox ID="txt_SampleNo" runat="server" />
        <asp:Button ID="btn_Show" runat="server" Text="Show" OnClick="btn_Show_Click" />
        <uc:ProfileSample ID="uc_ProfileSample" runat="server" />
    </form>
</body>
</html>
