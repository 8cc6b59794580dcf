<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/UserControl/bia_uc_InventoryList.ascx" TagPrefix="uc" TagName="InventoryList" %>
<%@ Register Src="~/UserControl/bia_uc_ReviewPage.ascx" TagPrefix="uc" TagName="ReviewPage" %>
<script runat="server">
    // The host of bia_uc_ReviewPage: an intake picked from the BIA list (it sets the session keys) opens in the review page
    // for the chosen role; a Submit refreshes the list with the new stage.
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_InventoryList.uc_InventoryList += InstancePicked;
        uc_ReviewPage.uc_UniqueInstanceNo += StageMoved;
        if (!IsPostBack) RefreshList();
    }

    protected void ddl_RoleType_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshList();
    }

    void RefreshList()
    {
        uc_InventoryList.Refresh(ddl_RoleType.SelectedValue, "", "", "", "", "", "", "", "", "", "", "", "", Session["UserNo"].ToString(), "");
    }

    void InstancePicked(object sender, EventArgs e)
    {
        uc_ReviewPage.Refresh(Session["UserNo"].ToString(), Session["StageNo"].ToString(), Session["UniqueInstanceNo"].ToString(), ddl_RoleType.SelectedValue);
    }

    void StageMoved(object sender, EventArgs e)
    {
        RefreshList();
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>BIA Error Review</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        Review as:
        <asp:DropDownList ID="ddl_RoleType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_RoleType_SelectedIndexChanged">
            <asp:ListItem Value="BO" Text="BO" />
            <asp:ListItem Value="CSE" Text="CSE" />
        </asp:DropDownList>
        <uc:InventoryList ID="uc_InventoryList" runat="server" />
        <uc:ReviewPage ID="uc_ReviewPage" runat="server" />
    </form>
</body>
</html>
