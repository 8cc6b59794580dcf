/*
 * Runs a master-detail code list page: selecting a grid row shows the details view, its Select
 * command hides it again, and each details update rebinds the grid so the list reflects the
 * change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;
public partial class sam_System_CodeList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Encoding keeps markup in the MenuTitle query value from rendering as HTML.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        
    }

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if ( e.CommandName == "Select" )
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
        dgv_Primary.DataBind();
    }
}
