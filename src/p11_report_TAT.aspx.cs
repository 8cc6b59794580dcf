/*
 * Serves a turnaround report page that filters by samples, date range and team choices and shows
 * results in three grids, switched by a menu. On first load it sets default dates, loads the
 * sample drop-down and resets the four team lists. Picking samples stores the sample list in a
 * hidden field and fills the BO and QR team lists, and picking a team fills its member list. The
 * Go button copies every filter value into the same parameters on all three data sources and
 * rebinds the grids, and each grid's DataBound handler shows its Excel export panel only when rows
 * came back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;

public class p11_Report_TAT : System.Web.UI.Page
{

    #region Controls

    protected System.Web.UI.ScriptManager sm_Audit_Dashboard;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label lbl_Sample;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected System.Web.UI.WebControls.ImageButton ibt_StartDate;
    protected AjaxControlToolkit.CalendarExtender cal_StartDate;
    protected System.Web.UI.WebControls.TextBox txt_StartDate;
    protected System.Web.UI.WebControls.ImageButton ibt_EndDate;
    protected AjaxControlToolkit.CalendarExtender cal_EndDate;
    protected System.Web.UI.WebControls.TextBox txt_EndDate;
    protected System.Web.UI.WebControls.DropDownList ddl_BOTeam;
    protected System.Web.UI.WebControls.DropDownList ddl_BOTeamMember;
    protected System.Web.UI.WebControls.DropDownList ddl_QRTeam;
    protected System.Web.UI.WebControls.DropDownList ddl_QRTeamMember;
    protected telririx.PhoenixButton btn_Go;
    protected System.Web.UI.WebControls.Table tbl_Main;
    protected System.Web.UI.WebControls.Menu MenuMain;
    protected System.Web.UI.WebControls.Panel pnl_Inventory;
    protected System.Web.UI.WebControls.ImageButton ibt_ExcelOverall;
    protected System.Web.UI.WebControls.Label lbl_ViewExcelOverall;
    protected System.Web.UI.WebControls.Panel pnl_Excel_Overall;
    protected telririx.PhoenixGridView dgv_Primary;
    protected System.Web.UI.WebControls.View View0;
    protected System.Web.UI.WebControls.ImageButton ibt_ExcelIntake;
    protected System.Web.UI.WebControls.Label lbl_ViewExcelIntake;
    protected System.Web.UI.WebControls.Panel pnl_Excel_Intake;
    protected telririx.PhoenixGridView dgv_Secondary;
    protected System.Web.UI.WebControls.View View1;
    protected System.Web.UI.WebControls.ImageButton ibt_Stage;
    protected System.Web.UI.WebControls.Label lbl_Stage;
    protected System.Web.UI.WebControls.Panel pnl_Excel_Stage;
    protected telririx.PhoenixGridView dgv_Tertiary;
    protected System.Web.UI.WebControls.View View2;
    protected System.Web.UI.WebControls.MultiView MultiViewMain;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected telririx.PhoenixSqlDataSource sql_Secondary;
    protected telririx.PhoenixSqlDataSource sql_Tertiary;
    protected System.Web.UI.WebControls.HiddenField hf_SampleList;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion Controls

    #region Methods

    /// <summary>
    /// The cast throws InvalidCastException if the configured profile is not a DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    /// <summary>
    /// The cast fails at run time if the running application object is not the global.asax class.
    /// </summary>
    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)this.Context.ApplicationInstance; }
    }

    #endregion Methods

    #region Event Handlers

    protected void Page_Load(object sender, EventArgs e)
    {

        // The handler is attached on every request, postbacks included, because handlers wired in
        // code are not kept between requests; without it a sample change on a postback would never
        // reach sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        // The defaults are set only on first load, so dates and team choices the user changed
        // survive postbacks.
        if (!IsPostBack)
        {
            //--- Generate All The Date Options ---
            DateTime dt_currentDate = DateTime.Now;
            // The start date is the first day of the current month, so on the 17th it becomes the
            // 1st, and the end date is today; both use the current culture's short date format.
            DateTime dt_StartDate = new DateTime(dt_currentDate.Year, dt_currentDate.Month, 1);
            this.txt_StartDate.Text = dt_StartDate.ToShortDateString();
            this.txt_EndDate.Text = DateTime.Today.ToShortDateString();

            //--- Show Our Sample Types In the Sample Drop Down ---
            uc_SampleDropDown.Refresh(true);

            //--- Hide sample group 4 ---
            uc_SampleDropDown.HideSingleSampleGroup("4");

            //--- Reset Team Dropdowns when page loads ---
            sub_ResetTeamDropDowns();
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        //--- Pass values to all data sources ---
        this.sql_Primary.SelectParameters["SampleList"].DefaultValue = this.sql_Secondary.SelectParameters["SampleList"].DefaultValue = this.sql_Tertiary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        // Chained assignment evaluates right to left, so the Tertiary, Secondary and Primary
        // sources all get the same string. Dates go in as raw text, and a team or member list left
        // on its placeholder sends "0".
        this.sql_Primary.SelectParameters["StartDate"].DefaultValue = this.sql_Secondary.SelectParameters["StartDate"].DefaultValue = this.sql_Tertiary.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        this.sql_Primary.SelectParameters["EndDate"].DefaultValue = this.sql_Secondary.SelectParameters["EndDate"].DefaultValue = this.sql_Tertiary.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        this.sql_Primary.SelectParameters["BOTeamNo"].DefaultValue = this.sql_Secondary.SelectParameters["BOTeamNo"].DefaultValue = this.sql_Tertiary.SelectParameters["BOTeamNo"].DefaultValue = ddl_BOTeam.SelectedValue;
        this.sql_Primary.SelectParameters["BONo"].DefaultValue = this.sql_Secondary.SelectParameters["BONo"].DefaultValue = this.sql_Tertiary.SelectParameters["BONo"].DefaultValue = ddl_BOTeamMember.SelectedValue;
        this.sql_Primary.SelectParameters["QRTeamNo"].DefaultValue = this.sql_Secondary.SelectParameters["QRTeamNo"].DefaultValue = this.sql_Tertiary.SelectParameters["QRTeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        this.sql_Primary.SelectParameters["AuditorNo"].DefaultValue = this.sql_Secondary.SelectParameters["AuditorNo"].DefaultValue = this.sql_Tertiary.SelectParameters["AuditorNo"].DefaultValue = ddl_QRTeamMember.SelectedValue;

        //--- Bind Data ---
        this.dgv_Primary.DataBind();
        // All three grids are bound together so each one's DataBound handler sets its own export
        // panel, not only the one in the visible view.
        this.dgv_Secondary.DataBind();
        this.dgv_Tertiary.DataBind();
    }

    /// <summary>
    /// Any exception from the export is caught and discarded, so a failed export shows no error on
    /// the page.
    /// </summary>
    protected void ibt_ExcelOverall_Click(object sender, ImageClickEventArgs e)
    {
        string FilenamePrefix = "TAT_Report_Overall";

        try
        {
            // The cast passes the grid to the utility as a plain GridView; if it failed, the catch
            // below would swallow that too.
            GridView gv = (GridView)this.dgv_Primary;
            UtilsForGridview.ExportToExcel(gv, FilenamePrefix);
        }
        catch (Exception)
        { /* Do nothing */ }
    }

    /// <summary>
    /// Same as the overall export, but for the second grid and its own file prefix.
    /// </summary>
    protected void ibt_ExcelIntake_Click(object sender, ImageClickEventArgs e)
    {
        string FilenamePrefix = "TAT_Report_Intake";

        try
        {
            GridView gv = (GridView)this.dgv_Secondary;
            UtilsForGridview.ExportToExcel(gv, FilenamePrefix);
        }
        catch (Exception)
        { /* Do nothing */ }
    }

    /// <summary>
    /// Same as the overall export, but for the third grid and its own file prefix.
    /// </summary>
    protected void ibt_ExcelStage_Click(object sender, ImageClickEventArgs e)
    {
        string FilenamePrefix = "TAT_Report_Stage";

        try
        {
            GridView gv = (GridView)this.dgv_Tertiary;
            UtilsForGridview.ExportToExcel(gv, FilenamePrefix);
        }
        catch (Exception)
        { /* Do nothing */ }
    }

    /// <summary>
    /// When a bind returns zero rows, this hides the export panel so there is nothing to export.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView dgv = (GridView)this.dgv_Primary;
        this.pnl_Excel_Overall.Visible = (dgv.Rows.Count > 0);
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The menu item's Value must be a whole number that is a valid view index. int.Parse
        // throws on text that is not a number, and MultiView rejects an index outside its views.
        int iPageIndex = int.Parse(e.Item.Value);
        this.MultiViewMain.ActiveViewIndex = iPageIndex;
    }

    /// <summary>
    /// Shows the intake export panel only when the second grid has rows.
    /// </summary>
    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        GridView dgv = (GridView)this.dgv_Secondary;
        this.pnl_Excel_Intake.Visible = (dgv.Rows.Count > 0);
    }

    /// <summary>
    /// Shows the stage export panel only when the third grid has rows.
    /// </summary>
    protected void dgv_Tertiary_DataBound(object sender, EventArgs e)
    {
        GridView dgv = (GridView)this.dgv_Tertiary;
        this.pnl_Excel_Stage.Visible = (dgv.Rows.Count > 0);
    }

    /// <summary>
    /// Runs when the user control raises its update event after the sample selection changes.
    /// </summary>
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // The hidden field keeps the sample list across postbacks so btn_Go_Click can read it
        // later.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;

        //--- Reset Team Dropdowns when the sample selection changes ---
        sub_ResetTeamDropDowns();

        // With no samples chosen, the team lists stay disabled and hold only their placeholders
        // from the reset above.
        if (hf_SampleList.Value != "")
        {
            ddl_BOTeam.Enabled = true;
            ddl_QRTeam.Enabled = true;

            //--- Next Set Team BO ---
            string[] varnames_Team, varvals_Team, varnames_QRTeam, varvals_QRTeam;
            varnames_Team = new string[3] { "Option", "SampleList", "LocationSiteNo" };
            // The sample list goes in as the second value, matching the name order in
            // varnames_Team, and LocationSiteNo is passed as "0".
            varvals_Team = new string[3] { "BOTeamListByLocationSite", hf_SampleList.Value, "0" };
            PhoenixUtils.sub_DropDown(this.ddl_BOTeam, "p11_List_LookupCode", varnames_Team, varvals_Team);

            // The QR team lookup uses only the option and the sample list, with no location site
            // value.
            varnames_QRTeam = new string[2] { "Option", "SampleList" };
            varvals_QRTeam = new string[2] { "QRTeamListBySamples", hf_SampleList.Value };
            PhoenixUtils.sub_DropDown(this.ddl_QRTeam, "p11_List_LookupCode", varnames_QRTeam, varvals_QRTeam);
        }
    }

    /// <summary>
    /// A team change fills or clears only that team's member list. The chosen member goes back to
    /// "0" unless one is picked again.
    /// </summary>
    protected void ddl_BOTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Going back to the placeholder disables the member list and leaves only its placeholder.
        if (ddl_BOTeam.SelectedIndex == 0)
        {
            ddl_BOTeamMember.Items.Clear();
            ddl_BOTeamMember.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
            ddl_BOTeamMember.Enabled = false;
            return;
        }

        string[] varnames, varvals;
        varnames = new string[2] { "Option", "TeamNo" };
        varvals = new string[2] { "BOTeamMemberList", this.ddl_BOTeam.SelectedValue };
        // The member list is looked up by the team number in the selected item's value.
        PhoenixUtils.sub_DropDown(this.ddl_BOTeamMember, "p11_List_LookupCode", varnames, varvals);

        // The list is enabled only after it has been filled, so a member can't be chosen before
        // the team is known.
        ddl_BOTeamMember.Enabled = true;
    }

    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Mirrors the BO handler: index 0 clears and disables the QR member list.
        if (ddl_QRTeam.SelectedIndex == 0)
        {
            ddl_QRTeamMember.Items.Clear();
            ddl_QRTeamMember.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
            ddl_QRTeamMember.Enabled = false;
            return;
        }

        string[] varnames, varvals;
        varnames = new string[2] { "Option", "TeamNo" };
        varvals = new string[2] { "QRTeamMemberList", this.ddl_QRTeam.SelectedValue };
        // Fills the QR member list for the chosen QR team number.
        PhoenixUtils.sub_DropDown(this.ddl_QRTeamMember, "p11_List_LookupCode", varnames, varvals);

        ddl_QRTeamMember.Enabled = true;
    }

    #endregion Event Handlers

    #region Custom Methods

    /// <summary>
    /// Leaves each team and member list disabled with one placeholder item whose value is "0",
    /// which is what btn_Go_Click sends when nothing is chosen.
    /// </summary>
    protected void sub_ResetTeamDropDowns()
    {
        ddl_BOTeam.Enabled = false;
        ddl_BOTeamMember.Enabled = false;
        ddl_QRTeam.Enabled = false;
        ddl_QRTeamMember.Enabled = false;

        // Clearing comes first so repeated resets don't stack placeholders or keep items from an
        // earlier sample choice.
        ddl_BOTeam.Items.Clear();
        ddl_BOTeamMember.Items.Clear();
        ddl_QRTeam.Items.Clear();
        ddl_QRTeamMember.Items.Clear();

        ddl_BOTeam.Items.Insert(0, new ListItem("-- Select BO Team --", "0"));
        ddl_BOTeamMember.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        ddl_QRTeam.Items.Insert(0, new ListItem("-- Select QR Team --", "0"));
        ddl_QRTeamMember.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
    }

    #endregion Custom Methods
}
