/*
 * Shows an encoded menu title from the query string on first load, reloads the grid from a stored
 * procedure filtered by the chosen option, and totals a column in the footer after each bind.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class BuddyGroupAssignment : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // Totaling and footer alignment are skipped when the bind returns no rows.
        if (dgv_Primary.Rows.Count > 0)
        {
            UtilsForGridview.CountTotal(dgv_Primary, 1, 1);
            dgv_Primary.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Right;
        }
    }

    protected void ddl_Option_SelectedIndexChanged(object sender, EventArgs e)
    {
        string[] _PhoenixColumn = { "OptionNo" };
        // The selected option is paired by position with the OptionNo column name.
        string[] _PhoenixValue = { ddl_Option.SelectedValue };
        PhoenixUtils.sub_GridView(dgv_Primary, @"sam20_BuddyGroupAuditorList", _PhoenixColumn, _PhoenixValue);
    }
}
