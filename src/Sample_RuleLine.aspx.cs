/*
 * Runs a master-detail page: selecting a grid row shows the details view, its Select command hides
 * it again, and each completed details update rebinds the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using telririx;

public class Sample_RuleLine : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected GridView dgv_Primary;
    protected PhoenixSqlDataSource sql_GridView;
    protected DetailsView ddv_Primary;
    protected PhoenixSqlDataSource sql_DetailsView;
    protected Table tbl_Top;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // HTML-encoding the query-string title makes any markup in it display as literal text.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
    }
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select"){ddv_Primary.Visible = false;}
    }
    protected void sql_DetailsView_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinding reloads the grid's rows so it shows the values just saved.
        dgv_Primary.DataBind();
    }
}
