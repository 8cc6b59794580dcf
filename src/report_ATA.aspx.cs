/*
 * Lets a user choose a report month and a date range, then shows the matching rows in a grid that
 * can be exported to Excel. The month list loads once on first load; Go passes the choices to
 * PhoenixUtils.sub_GridView under the name sam20_ATA_Extract, and changing the month hides the
 * grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Report_ATA : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the list only on first load keeps the user's selection across postbacks.
        if (IsPostBack == false)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            string[] field = { "Option" };
            string[] strParam = { "S" };
            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", field, strParam);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        dgv_Primary.Visible = true;

        string[] field = { "ReportMonth", "FromDate", "ToDate" };
        // Values pair with the field names by position; the month's display text is sent, not its
        // value.
        string[] strParam = { ddl_ReportMonth.SelectedItem.ToString(), txt_DateStart.Text, txt_DateEnd.Text };
        PhoenixUtils.sub_GridView(dgv_Primary, "sam20_ATA_Extract", field, strParam);
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        string s = "";
        s = "PG_ATA_Report_";

        // The export file name is built from the start and end date text.
        s = s + txt_DateStart.Text + " to " + txt_DateEnd.Text;

        try
        {
            UtilsForGridview.ExportToExcel(dgv_Primary, s);
        }
        catch (System.Exception)
        {

        }
    }
    protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Hiding the grid stops old rows from seeming to match the new month until Go is pressed.
        dgv_Primary.Visible = false;
    }
}
