<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/uc_MyScheduleConflict.ascx" TagPrefix="uc" TagName="MyScheduleConflict" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_MyScheduleConflict.CallingPageMethod = new Action<string>(FromConflict);
    }
    public void FromConflict(string mValue)
    {
        lbl_ConflictCount.Text = mValue + " conflicting sessions";
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My Schedule Conflicts</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <asp:Label ID="lbl_ConflictCount" runat="server" />
        <uc:MyScheduleConflict ID="uc_MyScheduleConflict" runat="server" />
    </form>
</body>
</html>
