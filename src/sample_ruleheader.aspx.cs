/*
 * Shows an HTML-encoded menu title from the query string and links a grid to a details view:
 * selecting a grid row shows the details view, its Select command hides it, and saving rebinds the
 * grid.
 */
using telririx;
using System;

public partial class Sample_RuleHeader : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Encoding stops markup in the query string from rendering as HTML.
        lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);
    }
    protected void ddv_Primary_ItemCommand(object sender, System.Web.UI.WebControls.DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            ddv_Primary.Visible = false;
        }
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
    }
    protected void sql_DetailsView_Updated(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e)
    {
        // Rebinds so the grid shows the values just saved.
        dgv_Primary.DataBind();
    }
}
