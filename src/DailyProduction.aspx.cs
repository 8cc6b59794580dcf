/*
 * Runs a daily production report page with filter, search, drill-down and Excel export. Each
 * filter dropdown copies its selection into a hidden field, and those fields carry the filters
 * across postbacks. Search copies the date boxes and hidden fields into the main data source's
 * parameters and rebinds the summary grid. Selecting a summary row binds two detail grids with
 * that row's keys plus the same hidden-field filters. Export hides one column and writes the
 * summary grid to a spreadsheet.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using telririx;
using System.Net.Mail;

public partial class DailyProduction : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on the first request, so a postback does not refill the dropdown and lose its
        // selection.
        if (!IsPostBack)
        {
            #region Page Title
            lbl_MenuTitle.Text = "Daily Production Report";
            #endregion 
            #region Sample Group

            // Fills the sample group list using the LookupCategory = SampleGroup pair as the
            // filter.
            PhoenixUtils.sub_DropDown(ddl_SampleGroupList, "sam5_System_CodeList", new String[] { "LookupCategory" }, new String[] { "SampleGroup" });

            #endregion

        }
    }
    protected void ibtExcel_OnClick(object sender, EventArgs e)
    {
        try
        {

            // Column index 9 (the tenth) is hidden so it is left out of the export. It stays
            // hidden for the rest of this request.
            gv_DailyProduction.Columns[9].Visible = false;
            
            // The file name takes today's date in the server culture's short format.
            UtilsForGridview.ExportToExcel(gv_DailyProduction, "Daily_Production_Report_" + DateTime.Today.ToShortDateString());
        }
        catch (Exception)
        {

        }
    }
 
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // Dates pass as raw text. The filters come from hidden fields, so a dropdown changed
        // without a later postback still holds its old value.
        sql_gvDailyProduction.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_gvDailyProduction.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        sql_gvDailyProduction.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
        sql_gvDailyProduction.SelectParameters["BuddyGroupNo"].DefaultValue = hf_BuddyGroupNo.Value;
        sql_gvDailyProduction.SelectParameters["QATeamNo"].DefaultValue = hf_QATeamNo.Value;
        gv_DailyProduction.DataBind();

        // Hides the detail grids so they don't show a row from an earlier search.
        gv_DetailsBySampleGroup.Visible = false;
        gv_DetailsByAudit.Visible = false;
    }
    protected void ddl_SampleGroupList_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_SampleGroupNo.Value = ddl_SampleGroupList.SelectedValue;
    }
    protected void ddl_BuddyGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_BuddyGroupNo.Value = ddl_BuddyGroup.SelectedValue;
    }
    protected void ddl_QASupervisor_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_QATeamNo.Value = ddl_QASupervisor.SelectedValue;
    }
    protected void gv_DailyProduction_SelectedIndexChanged(object sender, EventArgs e)
    {
        // With an empty summary grid there is no selected row to read keys from.
        if (gv_DailyProduction.Rows.Count > 0)
        {
            gv_DetailsBySampleGroup.Visible = true;
            gv_DetailsByAudit.Visible = true;

            // Both detail queries get the same ClosedDate, AuditorNo and filters. The filters are
            // read from the hidden fields now, so they may differ from the last search's.
            sql_gvDetailsBySampleGroup.SelectParameters["ClosedDate"].DefaultValue = gv_DailyProduction.DataKeys[gv_DailyProduction.SelectedIndex]["ClosedDate"].ToString();
            sql_gvDetailsBySampleGroup.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
            sql_gvDetailsBySampleGroup.SelectParameters["BuddyGroupNo"].DefaultValue = hf_BuddyGroupNo.Value;
            sql_gvDetailsBySampleGroup.SelectParameters["QATeamNo"].DefaultValue = hf_QATeamNo.Value;
            sql_gvDetailsBySampleGroup.SelectParameters["AuditorNo"].DefaultValue = gv_DailyProduction.SelectedDataKey["AuditorNo"].ToString();
            gv_DetailsBySampleGroup.DataBind();

            sql_gvDetailsByAudit.SelectParameters["ClosedDate"].DefaultValue = gv_DailyProduction.DataKeys[gv_DailyProduction.SelectedIndex]["ClosedDate"].ToString();
            sql_gvDetailsByAudit.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
            sql_gvDetailsByAudit.SelectParameters["BuddyGroupNo"].DefaultValue = hf_BuddyGroupNo.Value;
            sql_gvDetailsByAudit.SelectParameters["QATeamNo"].DefaultValue = hf_QATeamNo.Value;
            sql_gvDetailsByAudit.SelectParameters["AuditorNo"].DefaultValue = gv_DailyProduction.SelectedDataKey["AuditorNo"].ToString();
            gv_DetailsByAudit.DataBind();

        }
        else
        {
            gv_DetailsBySampleGroup.Visible = false;
            gv_DetailsByAudit.Visible = false;
        }
    }
    
   
}
