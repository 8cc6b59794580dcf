/*
 * Code-behind for a report page: on first load it shows the menu title from the query string,
 * after the grid binds it writes the row count into the footer, and the Excel button exports the
 * grid under a name built from the selected month.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;

public class Report_PG : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected HiddenField hf_ReportOption;
    protected ScriptManager ScriptManager1;
    protected Label lbl_ReportMonth;
    protected telririx.PhoenixSqlDataSource sql_ddl_Month;
    protected telririx.PhoenixSqlDataSource sql_ddl_SampleType;
    protected telririx.PhoenixSqlDataSource sql_ddl_LOB;
    protected DropDownList ddl_ReportMonth;
    protected DropDownList ddl_SampleType;
    protected DropDownList ddl_LOB;
    protected CodeListDropDown ddl_ReportPeriod;
    protected ImageButton ibt_Excel;
    protected Label lbl_ViewExcel;
    protected telririx.PhoenixSqlDataSource sql_dgv_Primary;
    protected GridView dgv_Primary;
    protected Table tbl_top;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // HTML-encoding makes the query-string value show as text rather than be read as
            // markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // The footer is filled only when rows exist, and Cells[1] needs at least two columns; 12
        // bound rows give "12 Samples".
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.HorizontalAlign = HorizontalAlign.Right;
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + " Samples";

            dgv_Primary.FooterRow.HorizontalAlign = HorizontalAlign.Right;
            dgv_Primary.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Center;
        }
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The file name ends with the month drop-down's selected value, not its display text.
            UtilsForGridview.ExportToExcel(dgv_Primary, "PG_OverallScore_" + ddl_ReportMonth.SelectedValue);
        }
        catch (Exception)
        {
        }
    }
}
