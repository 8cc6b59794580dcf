/*
 * Drives a two-tab report page where each tab filters audit records by samples, a date range, a QR
 * team, a team member and an audit stage, then binds a grid. On first load both tabs get
 * month-to-date dates and the stage lists are filled, while the team lists stay disabled. Picking
 * samples in the user control stores them in a hidden field and fills the team list, and picking a
 * team fills the member list. The Go button copies every filter into the data source and binds it.
 * The grid's DataBound handler writes a record count into the footer and shows the Excel export
 * panel only when rows exist.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.Profile;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using telririx;

/// <summary>
/// Every control is duplicated for the second tab with a History suffix, and each handler pair does
/// the same work against its own set of controls.
/// </summary>
public class p11_Report_PendReport : System.Web.UI.Page
{
    protected ScriptManager sm_Audit_Dashboard;
    protected Label Label1;
    protected Menu MenuMain;
    protected Panel One;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected ImageButton ibt_StartDate;
    protected AjaxControlToolkit.CalendarExtender cal_StartDate;
    protected TextBox txt_StartDate;
    protected ImageButton ibt_EndDate;
    protected AjaxControlToolkit.CalendarExtender cal_EndDate;
    protected TextBox txt_EndDate;
    protected DropDownList ddl_QRTeam;
    protected DropDownList ddl_QRTeamMember;
    protected DropDownList ddl_AuditStage;
    protected PhoenixButton btn_Go;
    protected Panel pnl_Inventory;
    protected ImageButton ibt_ExcelAuditor;
    protected Label lbl_ViewExcelAuditor;
    protected Panel pnl_Excel_Auditor;
    protected PhoenixGridView dgv_Primary;
    protected View View0;
    protected p11_uc_SampleDropDown uc_SampleDropDownHistory;
    protected ImageButton ibt_StartDate_History;
    protected AjaxControlToolkit.CalendarExtender cal_StartDate_History;
    protected TextBox txt_StartDate_History;
    protected ImageButton ibt_EndDate_History;
    protected AjaxControlToolkit.CalendarExtender cal_EndDate_History;
    protected TextBox txt_EndDate_History;
    protected DropDownList ddl_QRTeamHistory;
    protected DropDownList ddl_QRTeamMemberHistory;
    protected DropDownList ddl_AuditStageHistory;
    protected PhoenixButton btn_Go_History;
    protected Panel Panel1;
    protected ImageButton ibt_ExcelHistory;
    protected Label lbl_ViewExcelHistory;
    protected Panel pnl_Excel_History;
    protected PhoenixGridView dgv_History;
    protected PhoenixSqlDataSource sql_Primary;
    protected PhoenixSqlDataSource sql_History;
    protected HiddenField hf_SampleList;
    protected HiddenField hf_SampleListHistory;
    protected View View1;
    protected MultiView MultiViewMain;

    /// <summary>
    /// Casts the context profile to the typed profile, which throws if the configured profile is of
    /// another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The handlers are attached on every request, postbacks included, because event
        // subscriptions do not survive between requests and the user control can only raise its
        // update to handlers already attached.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);
        uc_SampleDropDownHistory.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedHistory);

        if (!IsPostBack)
        {
            DateTime date = DateTime.Now;
            // Builds the first day of the current month from today's date, so on the 17th of a
            // month the range runs from the 1st to today.
            DateTime firstDay = new DateTime(date.Year, date.Month, 1);
            // ToShortDateString uses the current culture's format, and this text is later passed
            // unchanged as the StartDate parameter.
            txt_StartDate.Text = firstDay.ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();

            txt_StartDate_History.Text = firstDay.ToShortDateString();
            txt_EndDate_History.Text = DateTime.Today.ToShortDateString();

            String[] Name, Value;

            // Name and Value are paired by index, so "Option" gets "LookupWithSelect" and
            // "LookupCategory" gets "Audit Stage".
            Name = new String[] { "Option", "LookupCategory" };
            Value = new String[] { "LookupWithSelect", "Audit Stage" };
            PhoenixUtils.sub_DropDown(ddl_AuditStage, "p11_List_LookupCode", Name, Value);
            PhoenixUtils.sub_DropDown(ddl_AuditStageHistory, "p11_List_LookupCode", Name, Value);

            uc_SampleDropDown.Refresh(true);
            uc_SampleDropDownHistory.Refresh(true);

            // When no sample list is held, the team and member lists are reduced to a placeholder
            // and disabled until samples are chosen.
            if (hf_SampleList.Value == "")
            {
                sub_ClearDropDown("QR Team", ddl_QRTeam);
                sub_ClearDropDown("Team Member", ddl_QRTeamMember);

                ddl_QRTeam.Enabled = false;
                ddl_QRTeamMember.Enabled = false;
            }
            if (hf_SampleListHistory.Value == "")
            {
                sub_ClearDropDown("QR Team", ddl_QRTeamHistory);
                sub_ClearDropDown("Team Member", ddl_QRTeamMemberHistory);

                ddl_QRTeamHistory.Enabled = false;
                ddl_QRTeamMemberHistory.Enabled = false;
            }
        }
   }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value must be a whole-number view index, because Int32.Parse throws on
        // any other text.
        int intPageIndex = Int32.Parse(e.Item.Value);
        this.MultiViewMain.ActiveViewIndex = intPageIndex;
    }

    /// <summary>
    /// Runs when the main tab's sample control reports a change, and rebuilds the dependent team
    /// list from the new sample list.
    /// </summary>
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        hf_SampleList.Value = uc_SampleDropDown.SampleList;

        // Clearing the selections keeps a team or member chosen for the old samples from carrying
        // over into the next query.
        ddl_QRTeam.SelectedIndex = -1;
        ddl_QRTeamMember.SelectedIndex = -1;
        // The member list stays disabled until a team is picked in
        // ddl_QRTeam_SelectedIndexChanged.
        ddl_QRTeamMember.Enabled = false;

        // An empty sample list leaves both dependent lists with only their placeholder and returns
        // before any lookup runs.
        if (hf_SampleList.Value == "")
        {
            sub_ClearDropDown("QR Team", ddl_QRTeam);
            sub_ClearDropDown("Team Member", ddl_QRTeamMember);

            ddl_QRTeam.Enabled = false;
            return;
        }


        
        String[] Name, Value;

        Name = new String[]{"Option","SampleList"};
        // The whole sample list goes to the lookup as a single string value.
        Value = new String[]{"QRTeamListBySamples", hf_SampleList.Value};
        PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", Name, Value);

        ddl_QRTeam.Enabled = true;
        
    }

    /// <summary>
    /// Handles the History tab the same way sub_SampleSelected handles the main tab, using the
    /// History controls and hidden field.
    /// </summary>
    protected void sub_SampleSelectedHistory(object sender, EventArgs e)
    {
        hf_SampleListHistory.Value = uc_SampleDropDownHistory.SampleList;

        ddl_QRTeamHistory.SelectedIndex = -1;
        ddl_QRTeamMemberHistory.SelectedIndex = -1;
        ddl_QRTeamMemberHistory.Enabled = false;

        if (hf_SampleListHistory.Value == "")
        {
            sub_ClearDropDown("QR Team", ddl_QRTeamHistory);
            sub_ClearDropDown("Team Member", ddl_QRTeamMemberHistory);

            ddl_QRTeamHistory.Enabled = false;
            return;
        }



        String[] Name, Value;

        Name = new String[] { "Option", "SampleList" };
        Value = new String[] { "QRTeamListBySamples", hf_SampleListHistory.Value };
        PhoenixUtils.sub_DropDown(ddl_QRTeamHistory, "p11_List_LookupCode", Name, Value);

        ddl_QRTeamHistory.Enabled = true;

    }



    protected void btn_Go_Click(object sender, EventArgs e)
    {

        // The values are set as parameter defaults, so a placeholder "0" or an empty date box is
        // passed through as it is.
        sql_Primary.SelectParameters["Option"].DefaultValue = "Main";
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        sql_Primary.SelectParameters["QRTeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        sql_Primary.SelectParameters["AuditorNo"].DefaultValue = ddl_QRTeamMember.SelectedValue;
        sql_Primary.SelectParameters["StageNo"].DefaultValue = ddl_AuditStage.SelectedValue;
        sql_Primary.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_Primary.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;

        // Binding the data source runs the query, and dgv_Primary_DataBound then updates the
        // footer and the export panel.
        sql_Primary.DataBind();
    }
    protected void btn_Go_History_Click(object sender, EventArgs e)
    {

        // Only the Option value "History" sets this query apart from the main tab's query, apart
        // from reading the History tab's controls.
        sql_History.SelectParameters["Option"].DefaultValue = "History";
        sql_History.SelectParameters["SampleList"].DefaultValue = hf_SampleListHistory.Value;
        sql_History.SelectParameters["QRTeamNo"].DefaultValue = ddl_QRTeamHistory.SelectedValue;
        sql_History.SelectParameters["AuditorNo"].DefaultValue = ddl_QRTeamMemberHistory.SelectedValue;
        sql_History.SelectParameters["StageNo"].DefaultValue = ddl_AuditStageHistory.SelectedValue;
        sql_History.SelectParameters["StartDate"].DefaultValue = txt_StartDate_History.Text;
        sql_History.SelectParameters["EndDate"].DefaultValue = txt_EndDate_History.Text;

        sql_History.DataBind();
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // The footer's third cell receives the count, so the grid needs at least three columns and
        // a footer row.
        PhoenixGridView dgv = dgv_Primary;

        if (dgv.Rows.Count > 0)
        {
            // One row gives "1 record" and three rows give "3 records".
            if (dgv.Rows.Count == 1)
                dgv.FooterRow.Cells[2].Text = dgv.Rows.Count.ToString() + " record";
            else
                dgv.FooterRow.Cells[2].Text = dgv.Rows.Count.ToString() + " records";

            // Export is offered only when rows exist, so an empty result hides the Excel panel.
            pnl_Excel_Auditor.Visible = true;
        }
        else
            pnl_Excel_Auditor.Visible = false;
    }
    /// <summary>
    /// Follows the same footer and panel rules as dgv_Primary_DataBound, applied to the History
    /// grid.
    /// </summary>
    protected void dgv_History_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView dgv = dgv_History;

        if (dgv.Rows.Count > 0)
        {
            if (dgv.Rows.Count == 1)
                dgv.FooterRow.Cells[2].Text = dgv.Rows.Count.ToString() + " record";
            else
                dgv.FooterRow.Cells[2].Text = dgv.Rows.Count.ToString() + " records";

            pnl_Excel_History.Visible = true;
        }
        else
            pnl_Excel_History.Visible = false;
    }

    protected void ibt_ExcelHistory_Click(object sender, ImageClickEventArgs e)
    {
        String fileName = "Pend_Hold_Report_AuditorHistory";
        // Any exception from the export is caught and dropped, so a failed export leaves the page
        // unchanged with no message.
        try
        {
            PhoenixGridView gv = dgv_History;
            UtilsForGridview.ExportToExcel(gv, fileName);
        }
        catch (Exception) { }
    }
    protected void ibt_ExcelAuditor_Click(object sender, ImageClickEventArgs e)
    {
        // This name is the file name passed to the export, while the History grid is exported
        // under its own name.
        String fileName = "Pend_Hold_Report_Auditor";
        try
        {
            PhoenixGridView gv = dgv_Primary;
            UtilsForGridview.ExportToExcel(gv, fileName);
        }
        catch (Exception) { }
    }


    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The member list is disabled first, so choosing the "0" placeholder leaves it disabled
        // while its earlier items stay in place.
        ddl_QRTeamMember.Enabled = false;
        // "0" is the placeholder value that sub_ClearDropDown writes, and only a real team number
        // triggers the member lookup.
        if (ddl_QRTeam.SelectedValue != "0")
        {
            String[] Name, Value;

            Name = new String[] { "Option", "TeamNo" };
            Value = new String[] { "QRTeamMemberList", ddl_QRTeam.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_QRTeamMember, "p11_List_LookupCode", Name, Value);

            ddl_QRTeamMember.Enabled = true;
        }
    }
    protected void ddl_QRTeamHistory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // This is the History tab's counterpart to ddl_QRTeam_SelectedIndexChanged.
        ddl_QRTeamMemberHistory.Enabled = false;
        if (ddl_QRTeamHistory.SelectedValue != "0")
        {
            String[] Name, Value;

            Name = new String[] { "Option", "TeamNo" };
            Value = new String[] { "QRTeamMemberList", ddl_QRTeamHistory.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_QRTeamMemberHistory, "p11_List_LookupCode", Name, Value);

            ddl_QRTeamMemberHistory.Enabled = true;
        }
    }


    /// <summary>
    /// Replaces every item with a single "-- Select X --" entry whose value "0" is the value that
    /// the team change handlers check for.
    /// </summary>
    protected void sub_ClearDropDown(String text, DropDownList dropDownList)
    {
        dropDownList.Items.Clear();
        dropDownList.Items.Add(new ListItem("-- Select " + text + " --", "0"));
    }


}
