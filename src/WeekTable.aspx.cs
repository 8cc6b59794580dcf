/*
 * Shows a grid with a details view beside it: picking a grid row reveals the details view, a
 * Select command in the details view hides it again, and a finished update through the details
 * view's data source rebinds the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using telririx;

public class Sample_WeekTable : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected GridView dgv_Primary;
    protected PhoenixSqlDataSource sql_GridView;
    protected DetailsView ddv_Primary;
    protected PhoenixSqlDataSource sql_DetailsView;
    protected Table tbl_Top;
    protected HtmlForm form1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
    }

    protected new ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)(this.Context.ApplicationInstance); }
    }
    
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included; encoding keeps the query text from being
        // rendered as markup.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
    }

    protected void sql_DetailsView_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinding queries the grid's data source again, so the grid shows the updated row.
        dgv_Primary.DataBind();
    }

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            // Stays hidden until the next grid selection makes it visible again.
            ddv_Primary.Visible = false;
        }
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
    }
}
