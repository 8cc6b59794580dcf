/*
 * A web report page where the user picks samples, a date range and a QR team, views the matching
 * rows in a grid and can export them to Excel. Page_Load hooks the sample control's update event
 * on every request, and on first load only it fills the team list and sets a default seven-day
 * range. Picking samples stores the sample list in a hidden field and reloads the team list for
 * those samples. The Go button pushes the team and samples into the data source, settles the dates
 * into hidden fields and binds the grid, whose DataBound handler shows the export panel only when
 * rows return.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using telririx;

public partial class p11_Report_SMEQuestion : System.Web.UI.Page
{
    protected ScriptManager sm_Audit_Dashboard;
    protected Label Label1;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected ImageButton ibt_StartDate;
    protected AjaxControlToolkit.CalendarExtender cal_StartDate;
    protected TextBox txt_StartDate;
    protected ImageButton ibt_EndDate;
    protected AjaxControlToolkit.CalendarExtender cal_EndDate;
    protected TextBox txt_EndDate;
    protected DropDownList ddl_QRTeam;
    protected PhoenixButton btn_Go;
    protected Table tbl_Main;
    protected Panel pnl_Inventory;
    protected ImageButton ibt_ExcelSMEQuestion;
    protected Label lbl_ViewExcelSMEQuestion;
    protected Panel pnl_Excel_SMEQuestion;
    protected PhoenixGridView dgv_Primary;
    protected PhoenixSqlDataSource sql_Primary;
    protected HiddenField hf_StartDate;
    protected HiddenField hf_EndDate;
    protected HiddenField hf_SampleList;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return (ASP.app_global_asax)this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // ASP.NET does not keep event subscriptions across postbacks, so this runs outside the
        // IsPostBack check; otherwise sample changes made on a postback would never reach
        // sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);
        if (!IsPostBack)
        {
            PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", new string[2] { "Option", "SampleNo" },
                                            new string[2] { "QRTeamList", "0" });

            // Default range runs from seven days before today up to today, in the server's short
            // date format.
            txt_StartDate.Text = System.DateTime.Today.AddDays(-7).ToShortDateString();
            txt_EndDate.Text = System.DateTime.Today.ToShortDateString();
            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;

            uc_SampleDropDown.Refresh(true);
            uc_SampleDropDown.ShowSelectAll();
        }
    }
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // Kept in a hidden field so the selection survives postbacks and btn_Go_Click can later
        // pass it as the SampleList parameter.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;

        PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", new string[2] { "Option", "SampleList" },
                                               new string[2] { "QRTeamListBySamples", hf_SampleList.Value });

    }
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Selection parameters
        sql_Primary.SelectParameters["QRTeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        // These parameters are set before the validity check, so they take effect even when the
        // page is invalid and the grid still binds.
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;

        if (Page.IsValid)
        {
            // Validate date inputs
            DateTime dtStartDate, dtEndDate;

            // Set IFormatProvider properly, to parse what you expect to parse
            bool bCorrectDateStart = DateTime.TryParseExact(txt_StartDate.Text, "M/d/yyyy",
                new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dtStartDate);

            bool bCorrectDateEnd = DateTime.TryParseExact(txt_EndDate.Text, "M/d/yyyy",
                new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dtEndDate);

            // If not parsable, then set to default
            if (!bCorrectDateStart || !bCorrectDateEnd)
            {
                // If either date fails to parse as M/d/yyyy, both are reset to the default
                // range, not just the bad one.
                txt_StartDate.Text = System.DateTime.Today.AddDays(-7).ToShortDateString();
                txt_EndDate.Text = System.DateTime.Today.ToShortDateString();
            }
            // Set hidden values necessarily
            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;
        }
        // Bound once the hidden dates hold this request's range (bound before, the query ran
        // with the previous dates and, under Mono, the Excel button missed its next click).
        dgv_Primary.DataBind();
        // The grid is shown even when the query returns nothing; in that case
        // dgv_Primary_DataBound hides the export panel instead.
        dgv_Primary.Visible = true;
    }

    protected void ibt_ExcelSMEQuestion_Click(object sender, ImageClickEventArgs e)
    {
        string strReportName = @"Report_SME_QnA";
        PhoenixGridView dgv_Inventory = dgv_Primary;

        // With no rows in the grid, the click does nothing.
        if (dgv_Inventory.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(dgv_Inventory, strReportName);
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView dgv_Inventory = dgv_Primary;

        // Manage visibility if the Gridview has rows returned
        if (dgv_Inventory.Rows.Count > 0)
        {
            // DataBound fires after each DataBind, so the panel follows the latest result.
            pnl_Excel_SMEQuestion.Visible = true;
        }
        else
        {
            pnl_Excel_SMEQuestion.Visible = false;
        }
    }
}
