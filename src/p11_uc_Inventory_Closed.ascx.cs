/*
 * Reports closed inventory aging for a date range and a chosen set of samples. On the first load
 * both date boxes are set to yesterday and the sample list is refreshed, while the drop-down's
 * update event is subscribed on every request. A sample selection is stored in hidden fields, and
 * the search button copies those values into two data sources' select parameters once page
 * validation passes. Each grid's DataBound handler shows or hides its Excel panel by row count,
 * and the export buttons send a grid to Excel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using telririx;

public partial class p11_uc_Inventory_Closed : System.Web.UI.UserControl
{
    #region Page Events
    //====================================================================================================
    // Begin Event Handlers
    //====================================================================================================

    //====================================================================================================
    /// <summary>
    /// When the page is loaded
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //register our event handler method
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        // The event subscription sits before this check so the handler is attached on postbacks
        // too, when selections arrive.
        if (!this.IsPostBack)
        {
            // Both boxes get the same day, so the default search covers a single day.
            txt_StartDate.Text = DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy");
            txt_EndDate.Text = DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy");

            //Set list of samples
            this.uc_SampleDropDown.Refresh(true);
        }
    }

    protected void dgv_ClosedInventory_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView gv = dgv_ClosedInventory;
        if (gv.Rows.Count > 0)
        {
            // Clearing the class removes the hiding style, so the export button appears only when
            // the grid has rows.
            this.pnl_Excel_Aging.CssClass = "";
        }
        else
        {
            this.pnl_Excel_Aging.CssClass = "hideExcelButton";
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        if (this.Page.IsValid == true)
        {
            pnl_ClosedInventory.Visible = true;
            pnl_Detailed.Visible = true;
            //Set query string parameters
            this.sql_ClosedInventory.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;

            this.sql_IntakeForm.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
            this.sql_IntakeForm.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
        }
    }

    protected void ibt_ExcelAging_Click(object sender, ImageClickEventArgs e)
    {
        string filename = "Aging_Report";

        // Any exception is caught and ignored, so a failed export leaves the page as it was.
        try
        {
            PhoenixGridView gv = dgv_ClosedInventory;
            UtilsForGridview.ExportToExcel(gv, filename);
        }
        catch (Exception ex)
        {

        }
    }

    protected void ibt_ExcelClosedAging_Click(object sender, ImageClickEventArgs e)
    {
        string filename = "Aging_Report_Closed";
        try
        {
            PhoenixGridView gv = dgv_Primary;
            UtilsForGridview.ExportToExcel(gv, filename);
        }
        catch (Exception ex)
        {

        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView gv = dgv_Primary;
        if (gv.Rows.Count > 0)
        {
            pnl_Excel_ClosedAging.CssClass = "";
            // Cell 34 holds the label, and cells 37 to 39 hold footer values that are turned into
            // averages below.
            gv.FooterRow.Cells[34].Text = "Average Days: ";
            // The loop adds one per row, so i ends equal to the row count.
            int i = 0;
            foreach (GridViewRow row in dgv_Primary.Rows)
            {
                if (dgv_Primary.Rows.Count > 0)
                {
                    i++;
                }
            }
            // The footer text is parsed with the current culture and divided by the row count, so
            // a footer of 45 with 3 rows becomes "15.00"; text that does not parse throws.
            gv.FooterRow.Cells[37].Text = string.Format("{0:0.00}", Convert.ToDouble(gv.FooterRow.Cells[37].Text) / i);
            gv.FooterRow.Cells[38].Text = string.Format("{0:0.00}", Convert.ToDouble(gv.FooterRow.Cells[38].Text) / i);
            gv.FooterRow.Cells[39].Text = string.Format("{0:0.00}", Convert.ToDouble(gv.FooterRow.Cells[39].Text) / i);
        }
        else
        {
            pnl_Excel_ClosedAging.CssClass = "hideExcelButton";
        }
    }

    protected void cv_DateRange_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // Any text that is not in MM/dd/yyyy form marks the input invalid, so the date boxes must
        // hold exactly this format.
        DateTime StartDate;
        DateTime EndDate;
        if (!DateTime.TryParseExact(txt_StartDate.Text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out StartDate)
            || !DateTime.TryParseExact(txt_EndDate.Text, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out EndDate))
        {
            args.IsValid = false;
            return;
        }
        // Only spans over 30 days fail: a start 31 days before the end is rejected, 30 passes, and
        // an end before the start gives negative days and passes.
        TimeSpan tsDateDifference = EndDate - StartDate;
        double ddays = tsDateDifference.TotalDays;

        if (ddays > 30)
        {
            args.IsValid = false;
        }
        else
        {
            args.IsValid = true;
        }
    }

    protected void sub_SampleSelected(object sender, System.EventArgs e)
    {
        // This copies the selection when the drop-down raises its update event.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
    }
    #endregion
}
