/*
 * Runs a search page in which the search button rebinds the grid, selecting a grid row reveals the
 * detail view, and the detail view's Select command hides it again; after the detail source
 * updates a record, the grid is rebound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using telririx;

public partial class CallRecordSetup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Encoding the query-string title makes any markup in it display as text.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        // Focus is set only on first load, so postbacks leave the cursor where it is.
        if (!IsPostBack)
        {
            txt_SearchText.Focus();
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        dgv_Primary.DataBind();
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
    }
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            ddv_Primary.Visible = false;
        }
    }

    protected void sql_Detail_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Without this rebind, the grid would keep showing the record's values from before the
        // update.
        dgv_Primary.DataBind();
    }
}
