/*
 * Shows an HTML-encoded menu title from the query string, fills the sample-group drop-down on
 * first load, and exports the overdue grid to Excel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Over48Hour : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipped on postback so the drop-down is not refilled and the user's selection kept.
        if (!IsPostBack)
        {
            this.lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"].ToString());
            PhoenixUtils.sub_DropDown(ddl_SampleGroupList, "sam5_System_CodeList", new string[] { "LookupCategory" }, new string[] { "SampleGroup" });
        }
    }
    
    protected void ibtExcel_OnClick(object sender, EventArgs e)
    {
        try
        {
            // The file name ends with today's date in the current culture's short format.
            UtilsForGridview.ExportToExcel(gv_Over48HourOverdue, @"Over_48_Hours_Report_" + DateTime.Today.ToShortDateString());
        }
        catch (Exception)
        {
        }
        
    }

    protected void gvOver48HourOverdue_OnDataBound(object sender, EventArgs e)
    {
        
    }
}
