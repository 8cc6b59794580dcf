/*
 * Builds an export page where the user picks a group, a sample type and a report month, then loads
 * matching rows into a grid and can export that grid to Excel. On first load the two dropdowns are
 * filled through PhoenixUtils. Go fills the grid and shows the results panel. Changing any of the
 * three selections hides the panel and grid again, so Go must be pressed again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class PG_Export : System.Web.UI.Page
{
    #region FORMEVENTS
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the dropdowns only on the first request keeps the user's selections across
        // postbacks.
        if (IsPostBack == false)
        {
            // HtmlEncode stops query string text from rendering as markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            PhoenixUtils.sub_DropDown(ddl_SampleType, "sam20_PGExport", new string[] { "OptionNo" }, new string[] { "10" });
            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "sam3_ReportMonth", new string[] { "ReportMonth" }, new string[] { "Today" });
        }
    }
    #endregion

    #region CONTROLEVENTS

    protected void btn_Go_Click(object sender, EventArgs e)
    {

        // Names and values are paired by position in the two arrays.
        PhoenixUtils.sub_GridView(dgv_Primary, "sam20_PGExport", new string[] { "OptionNo", "SampleTypeNo", "ReportMonth"},
                                                       new string[] { rbt_Group.SelectedValue, ddl_SampleType.SelectedValue, ddl_ReportMonth.SelectedValue });

        if (dgv_Primary.Rows.Count > 0)
        {
            pnl_001.Visible = true;
            dgv_Primary.Visible = true;
            // With 12 rows in group "1", the footer reads "12 Calls".
            if (rbt_Group.SelectedValue == "1")
            {
                dgv_Primary.FooterRow.Cells[0].Text = dgv_Primary.Rows.Count.ToString() + " Calls";
                dgv_Primary.FooterRow.Cells[0].HorizontalAlign = HorizontalAlign.Center;
            }
        }
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The file name joins sample type text, group text and month value with underscores.
            UtilsForGridview.ExportToExcel(dgv_Primary, ""+this.ddl_SampleType.SelectedItem.ToString()+"_"+ this.rbt_Group.SelectedItem.ToString()+"_PG_Export_"+ this.ddl_ReportMonth.SelectedValue + "");          
        }
        catch (Exception ex)
        {
        }
    }

    protected void ddl_SampleType_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_001.Visible = false;
        dgv_Primary.Visible = false;
    }

    protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_001.Visible = false;
        dgv_Primary.Visible = false;
    }

    protected void rbt_Group_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_001.Visible = false;
        dgv_Primary.Visible = false;
    }
    #endregion
}
