/*
 * Shows the menu title from the query string, rebinds the grid on search, shows the details view
 * when a grid row is selected, hides it on its Select command, and refreshes the grid after the
 * details data source updates.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SupervisorSetup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The query-string value is HTML-encoded so it displays as text rather than markup.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        if (!IsPostBack)
        {
            // Focus is set only on the first load, not after postbacks.
            txt_SearchText.Focus();
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        dgv_Primary.DataBind();
    }
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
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
    protected void sql_DetailsView_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinding makes the grid show the values just saved through the details view.
        dgv_Primary.DataBind();
    }
}
