/*
 * Builds a web page that shows an auditor error-rate report in the grid dgv_Primary and can export
 * it to Excel. On first load it fills the report-month, supervisor and report-period dropdowns.
 * The Go button and any dropdown change both call sub_GetMonthReport. That method sets a heading
 * and binds the grid from "sam20_AuditorErrorRate", using the three selected values as parameters.
 * During binding, zero cells are blanked and footer totals are added.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class AuditorErrorRate : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request keeps the user's dropdown choices across postbacks;
        // refilling would reset them.
        if (!IsPostBack)
        {
            // The title comes from the query string, so it is HTML-encoded before display.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "sam3_ReportMonth", new string[] { "ReportMonth" }, new string[] { "Today"});
            lbl_ReportName.Text = "<h3>Monthly</h3>";
            PhoenixUtils.sub_DropDown(ddl_Supervisor, "sam3_QAsupervisor", new string[] { }, new string[] { });

            PhoenixUtils.sub_DropDown(ddl_ReportPeriod, "sam5_System_CodeList", new string[] { "LookupCategory" }, new string[] { "ReportPeriod" });
        }
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        // Any export exception is caught and ignored, so no file is produced and no error is
        // shown.
        try
        {
            UtilsForGridview.ExportToExcel(dgv_Primary, "ErrorRate_"+ddl_ReportMonth.SelectedValue);
        }
        catch (Exception ex)
        {
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sub_GetMonthReport();
    }

    protected void sub_GetMonthReport()
    {
        string[] alColumns;
        string[] alCaptions;

        // Period "2" spans three months from the selected date, ending the day before the same day
        // three months later. Convert.ToDateTime throws if the month value cannot be parsed.
        if (ddl_ReportPeriod.SelectedValue == "2")
        {
            lbl_ReportName.Text = "<h3>Rolling 3 Month Report  " + System.Convert.ToDateTime(ddl_ReportMonth.SelectedValue).ToShortDateString() + " to " + System.Convert.ToDateTime(ddl_ReportMonth.SelectedValue).AddMonths(3).AddDays(-1).ToShortDateString() + "</h3>";
        }
        else if (ddl_ReportPeriod.SelectedValue == "3")
        {
            lbl_ReportName.Text = "<h3>YTD</h3>";
        }
        else
        {
            lbl_ReportName.Text = "<h3>Monthly Report " + System.Convert.ToDateTime(ddl_ReportMonth.SelectedValue).ToShortDateString() + "</h3>";
        }
        // Column names pair by position with the values in alCaptions, so both arrays must keep
        // the same order.
        alColumns = new string[] { "ReportMonth", "ReportOption", "SupervisorNo" };
        alCaptions = new string[] { ddl_ReportMonth.SelectedValue, ddl_ReportPeriod.SelectedValue, ddl_Supervisor.SelectedValue };


        PhoenixUtils.sub_GridView(dgv_Primary, "sam20_AuditorErrorRate", alColumns, alCaptions);
    }

    protected void dgv_Primary_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        GridView gv = dgv_Primary;
        // Exact matches of "0" or "0.00 %" are blanked in columns 2–4 and 6–9; column 5 is left as
        // is.
        foreach (GridViewRow gr in gv.Rows)
        { 
            if(gr.Cells[2].Text =="0")
            {
                gr.Cells[2].Text="";
            }
            if(gr.Cells[3].Text =="0")
            {
                gr.Cells[3].Text="";
            }
            if(gr.Cells[4].Text =="0")
            {
                gr.Cells[4].Text="";
            }
            if(gr.Cells[6].Text =="0")
            {
                gr.Cells[6].Text="";
            }
            if(gr.Cells[7].Text =="0.00 %")
            {
                gr.Cells[7].Text="";
            }
            if (gr.Cells[8].Text == "0")
            {
                gr.Cells[8].Text = "";
            }
            if (gr.Cells[9].Text == "0.00 %")
            {
                gr.Cells[9].Text = "";
            }
            
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // Footer totals run only when the grid has rows.
        if (dgv_Primary.Rows.Count > 0)
        {
            UtilsForGridview.CountTotal(dgv_Primary, 2, 9);
          
            dgv_Primary.FooterRow.HorizontalAlign = HorizontalAlign.Right;
        }
    }
    protected void ddl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // This shared handler rebuilds the report whenever a dropdown selection changes.
        sub_GetMonthReport();
    }
}
