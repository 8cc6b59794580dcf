<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/uc_evaluationsession.ascx" TagPrefix="uc" TagName="EvaluationSession" %>
<script runat="server">
    // The host of uc_evaluationsession: loads it (its markup does not wire its Page_Load) and takes the picked SessionNo.
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_EvaluationSession.CallingPageMethod = new Action<string>(SessionPicked);
        if (!IsPostBack) uc_EvaluationSession.Refresh();
    }

    void SessionPicked(string sessionNo)
    {
        hl_Session.Text = "Open session " + sessionNo;
        hl_Session.NavigateUrl = "Evaluation_RealTime_PTO.aspx?SessionNo=" + sessionNo + "&SessionDate=&SampleType=Real Time";
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Evaluation Sessions</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        <uc:EvaluationSession ID="uc_EvaluationSession" runat="server" />
        <asp:HyperLink ID="hl_Session" runat="server" />
    </form>
</body>
</html>
