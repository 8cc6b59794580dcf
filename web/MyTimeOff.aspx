<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" %>
<%@ Register Src="~/nc_MyTimeOff.ascx" TagPrefix="uc" TagName="MyTimeOff" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_MyTimeOff.CallingPageMethod = new Action<string>(FromTimeOff);
    }
    public void FromTimeOff(string mValue)
    {
        lbl_Message.Text = mValue + " time off bookings";
    }
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My Time Off</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <asp:Label ID="lbl_Message" runat="server" />
        <uc:MyTimeOff ID="uc_MyTimeOff" runat="server" />
    </form>
</body>
</html>
