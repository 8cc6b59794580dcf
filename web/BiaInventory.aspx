<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/UserControl/bia_uc_InventoryList.ascx" TagPrefix="uc" TagName="InventoryList" %>
<script runat="server">
    // The host of bia_uc_InventoryList: lists the intakes for the chosen view mode and shows the one picked (the session keys the list sets).
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_InventoryList.uc_InventoryList += InstancePicked;
        if (!IsPostBack) RefreshList();
    }

    protected void ddl_ViewMode_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshList();
    }

    void RefreshList()
    {
        uc_InventoryList.Refresh(ddl_ViewMode.SelectedValue, "", "", "", "", "", "", "", "", "", "", "", "", Session["UserNo"].ToString(), "");
    }

    void InstancePicked(object sender, EventArgs e)
    {
        lbl_Selected.Text = "Selected instance " + Session["UniqueInstanceNo"] + ", platform " + Session["PlatformNo"] + ", stage " + Session["StageNo"];
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>BIA Inventory</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><%: Request.QueryString["MenuTitle"] %></h2>
        View as:
        <asp:DropDownList ID="ddl_ViewMode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ViewMode_SelectedIndexChanged">
            <asp:ListItem Value="QM" Text="QM" />
            <asp:ListItem Value="CSE" Text="CSE" />
            <asp:ListItem Value="BO" Text="BO" />
        </asp:DropDownList>
        <uc:InventoryList ID="uc_InventoryList" runat="server" />
        <asp:Label ID="lbl_Selected" runat="server" />
    </form>
</body>
</html>
