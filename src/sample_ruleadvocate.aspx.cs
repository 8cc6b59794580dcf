using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class sample_RuleAdvocate : System.Web.UI.Page
{
    //*****************************************************************************
    //  Event Handler:  Page_Load
    //*****************************************************************************
    protected void Page_Load(object sender, EventArgs e)
    {
        // The query value is HTML-encoded because it comes from the address and is shown as page
        // text; a missing MenuTitle gives null and the label shows empty.
        lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
    }

    //*****************************************************************************
    //  Event Handler:  SQL_DetailsView_Updated
    //
    //  OBJECTIVE:  To refresh the GridView control when a selected item has 
    //  been edited and applied.
    //*****************************************************************************
    protected void sql_DetailsView_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        //**** Refresh the GridView data source. ********
        dgv_Primary.DataBind();
    }

    //*****************************************************************************
    //  Event Handler:  DDV_Primary_ItemCommand
    //
    //  OBJECTIVE:  To close the DetailsView control when a "Select" command
    //  is raised from it.
    //*****************************************************************************
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        // Only the "Select" command hides the panel; other commands such as Edit or Update leave
        // it open.
        if (e.CommandName == "Select")
        {
            // Hidden until a grid row is chosen again, which shows it through the
            // SelectedIndexChanged handler.
            ddv_Primary.Visible = false;
        }
    }

    /// <summary>
    /// Every row selection reopens the detail panel, even if it was closed.
    /// </summary>
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e) 
    {
        ddv_Primary.Visible = true;
    }
}
