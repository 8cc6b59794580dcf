/*
 * Runs a report page that lists records for one business manager over a date range. On first load
 * it sets the menu title, fills the manager dropdown and defaults the range to the start of the
 * current month through today. A manager change stores its value in a hidden field, which the Go
 * button passes with both dates to the grid's data source before binding. Binding shows the Excel
 * export panel only when rows came back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Security.Cryptography;

public partial class p11_Report_NotInScope : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DateTime lvDTmeCurrentDate = System.DateTime.Now;
            // Keeps the current year and month with day 1, so any day in a month gives the first
            // of that month as the start date.
            DateTime lvDteSpecificDate = new DateTime(lvDTmeCurrentDate.Year, lvDTmeCurrentDate.Month, 1);

            txt_FromDate.Text = lvDteSpecificDate.ToShortDateString();
            txt_ToDate.Text = System.DateTime.Today.ToShortDateString();

            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Not In Scope Report";
            }

            string[] alQueryString = new string[] { "Option" };
            string[] alTextName = new string[] { "NotInScopeBM" };

            PhoenixUtils.sub_DropDown(ddl_BusinessManager, "p11_List_LookupCode", alQueryString, alTextName);
        }
    }
    protected void ddl_BusinessManager_SelectedIndexChanged(object sender, EventArgs e)
    {
        // btn_Go_Click reads this hidden field, so the grid filters on the manager last picked
        // through this event.
        hf_UserNo.Value = this.ddl_BusinessManager.SelectedValue;
    }
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // The parameters are set before DataBind so the query runs with these values.
        sql_Primary.SelectParameters["Option"].DefaultValue = "Select";
        sql_Primary.SelectParameters["UserNo"].DefaultValue = this.hf_UserNo.Value;
        sql_Primary.SelectParameters["FromDate"].DefaultValue = this.txt_FromDate.Text;
        sql_Primary.SelectParameters["ToDate"].DefaultValue = this.txt_ToDate.Text;

        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;
    }
    protected void ibt_Excel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            UtilsForGridview.ExportToExcel(dgv_Primary, "NotInScope");
        }
        catch (Exception lvErrObj)
        { }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // Hides the export panel when the grid has no rows, so an empty grid offers no export.
        pnl_Excel_NotInScope.Visible = (dgv_Primary.Rows.Count > 0) ? true : false;
        dgv_Primary.ShowFooter = false;
    }
}
