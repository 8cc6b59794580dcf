<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    // The start page. A visitor not yet signed in is sent to login.aspx (from the browser, so the
    // request carries this page as its referrer); a signed-in user sees the menus assigned to
    // them, each page opening in the frame with its MenuTitle.
    protected DataTable Menus;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserNo"] == null || Session["UserNo"].ToString() == "0")
            return;
        Menus = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_User_Transaction",
            new string[] { "UserNo", "Option", "MenuGroupNo", "ApplicationNo" },
            new string[] { Session["UserNo"].ToString(), "3", "0", "0" });
    }
</script>
<!DOCTYPE html>
<html>
<head>
    <title>Phoenix</title>
</head>
<body>
<% if (Menus == null) { %>
    <script>window.location.replace('login.aspx');</script>
    <a id="signin" href="login.aspx">Sign in</a>
<% } else { %>
    <div id="menu" style="float:left; width:20%">
        <p id="user"><%= HttpUtility.HtmlEncode(Session["UserName"]) %></p>
        <% string group = null;
           foreach (DataRow row in Menus.Rows) {
               if (row["MenuGroup"].ToString() != group) { group = row["MenuGroup"].ToString(); %>
        <h4><%= HttpUtility.HtmlEncode(group) %></h4>
        <%     } %>
        <div><a target="main" href="<%= HttpUtility.HtmlAttributeEncode(row["PageName"] + "?MenuTitle=" + HttpUtility.UrlEncode(row["MenuTitle"].ToString())) %>"><%= HttpUtility.HtmlEncode(row["MenuTitle"]) %></a></div>
        <% } %>
        <p><a target="main" href="logout.aspx">Logout</a></p>
    </div>
    <iframe name="main" style="float:left; width:78%; height:95vh; border:0"></iframe>
<% } %>
</body>
</html>
