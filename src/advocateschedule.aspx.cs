/*
 * Code-behind for a page where the signed-in auditor picks a sample and builds that sample's
 * schedule for one week. Page_Load records the auditor from the session, works out the next week's
 * start and end dates and fills the sample list. Choosing a sample runs a week-schedule check, and
 * only a reply of "Go" loads the staging and missing-session grids. Picking a row in the missing
 * grid shows that advocate's week, and Save moves the staged rows into sessions. Hidden fields and
 * Session["StartDate"] carry the auditor, sample and week dates across postbacks, and the grid
 * header handlers read that session date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class AdvocateSchedule : System.Web.UI.Page
{
    protected ScriptManager sm_ServiceWorkOrder_Detail;
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    /// <summary>
    /// Week start as a short date string; every query for the chosen week reads this value, not the
    /// text box.
    /// </summary>
    protected HiddenField hf_StartDate;
    protected HiddenField hf_SampleNo;
    protected HiddenField hf_AuditorNo;
    protected HiddenField hf_StopDate;
    /// <summary>
    /// Holds the first MyMessage value from sam10_Find_WeekSchedule; only the exact text "Go" lets
    /// the staging and missing grids load.
    /// </summary>
    protected HiddenField hf_FoundCalls;
    protected Label lbl_ScheduleDate;
    protected DropDownList ddl_SampleList;
    protected Label lbl_Message;
    protected DropDownList ddl_SampleReady;
    protected Button btn_MyOpenHour;
    protected ImageButton ibt_StartDate;
    protected AjaxControlToolkit.CalendarExtender cal_StartDate;
    protected TextBox txt_StartDate;
    protected GridView dgv_StagingTable;
    protected GridView dgv_SessionMissing;
    protected Button btn_ReDo;
    protected Button btn_Save;
    protected GridView dgv_AdvocateSchedule;
    protected GridView dgv_AuditorSchedule;
    protected Table tbl_Schedule;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so later postbacks keep the hidden-field values set
        // here.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            // Requires Session["UserNo"] to be set, because ToString is called on it directly.
            hf_AuditorNo.Value = Session["UserNo"].ToString();
            sub_NextSampleDate();
            sub_MySampleList(1);
        }
    }
    protected void sub_NextSampleDate()
    {
        string Today;
        string[] Col2 = new string[2] { "AuditorNo", "SampleNo" };
        string[] Data2 = new string[2] { hf_AuditorNo.Value, hf_SampleNo.Value };
        // On first load hf_SampleNo has not been set yet, so only the auditor number carries
        // information here.
        Today = PhoenixUtils.sub_StoredProcedure_Scalar("sam10_Monday", Col2, Data2);
        DateTime myDate = Convert.ToDateTime(Today);
        // The round trip through ToShortDateString drops any time part, so the start is a bare
        // date.
        Today = myDate.ToShortDateString();
        DateTime myDate2 = Convert.ToDateTime(Today);
        // The end is six days after the start, so the shown range covers seven calendar days
        // including both ends.
        DateTime myDate3 = myDate2.AddDays(6);
        string Sat = myDate3.ToShortDateString();
        hf_StartDate.Value = Today;
        // Stored in Session as well because both RowCreated handlers read the week start from
        // there when they build the date header.
        Session["StartDate"] = Today;
        hf_StopDate.Value = Sat;
        lbl_ScheduleDate.Text = "<h2>Next Schedule Date: " + Today + " - " + Sat + "</h2>";
        txt_StartDate.Text = Today;
    }
    protected void sub_MySampleList(int OptionNo)
    {
        string[] Col2 = new string[1] { "AuditorNo" };
        string[] Data2 = new string[1] { hf_AuditorNo.Value };
        PhoenixUtils.sub_DropDown(ddl_SampleList, "sam10_List_MySample", Col2, Data2);
        // Option 2 also rebinds the ready list, which runs ddl_SampleReady_DataBound and can hide
        // that list.
        if (OptionNo == 2) ddl_SampleReady.DataBind();
    }
    protected void sub_ReadStagingTable()
    {
        // Index 0 counts as no sample chosen, so the staging grid is not loaded or shown then.
        if (ddl_SampleList.SelectedIndex > 0)
        {
            string[] Col2 = new string[1] { "AuditorNo" };
            string[] Data2 = new string[1] { hf_AuditorNo.Value };
            PhoenixUtils.sub_GridView(dgv_StagingTable, "sam10_ReadStagingTable", Col2, Data2);
            dgv_StagingTable.DataBind();
            dgv_StagingTable.Visible = true;
        }
    }
    protected void sub_AuditorSchedule()
    {
        string[] Col2 = new string[3] { "AuditorNo", "AdvocateNo", "ScheduleDate" };
        // An AdvocateNo of "0" requests the auditor's own week rather than an advocate's.
        string[] Data2 = new string[3] { hf_AuditorNo.Value, "0", hf_StartDate.Value };
        PhoenixUtils.sub_GridView(dgv_AuditorSchedule, "sam10_Find_AuditorWeekTable", Col2, Data2);
    }
    protected void sub_SessionMissing()
    {
        string[] Col2 = new string[4] { "AuditorNo", "SampleNo", "Option", "ScheduleDate" };
        string[] Data2 = new string[4] { hf_AuditorNo.Value, hf_SampleNo.Value, "1", hf_StartDate.Value };
        PhoenixUtils.sub_GridView(dgv_SessionMissing, "sam10_SessionMissing", Col2, Data2);
        dgv_SessionMissing.Visible = true;
    }
    protected void dgv_StagingTable_DataBound(object sender, EventArgs e)
    {
        if (dgv_StagingTable.Rows.Count > 0)
        {
            dgv_StagingTable.FooterRow.Cells[0].Text = dgv_StagingTable.Rows.Count.ToString() + " Sessions";
            dgv_StagingTable.FooterRow.Cells[0].HorizontalAlign = HorizontalAlign.Right;
        }
    }
    protected void sub_FindSchedule()
    {
        // The week check must run first, because it sets hf_FoundCalls, which decides whether the
        // two grids below are loaded.
        sub_Find_WeekSchedule();
        if (hf_FoundCalls.Value=="Go")
        {
            sub_ReadStagingTable();
            sub_SessionMissing();
            // The advocate grid is hidden because it belongs to a row picked in the missing grid
            // before that grid was reloaded.
            dgv_AdvocateSchedule.Visible = false;
        }
    }
    protected void btn_ReDo_Click(object sender, EventArgs e)
    {
        sub_FindSchedule();
    }
    protected void sub_Find_WeekSchedule()
    {
        DataTable myDataTable;
        string[] Col2 = new string[3] { "AuditorNo", "SampleNo", "ScheduleDate" };
        // Reads the date from the text box, so a date the user typed is used even if hf_StartDate
        // still holds the older week.
        string[] Data2 = new string[3] { hf_AuditorNo.Value, ddl_SampleList.SelectedValue, txt_StartDate.Text };
        myDataTable = PhoenixUtils.sub_StoredProcedure_DataTable("sam10_Find_WeekSchedule", Col2, Data2);
        if (myDataTable.Rows.Count > 0)
        {
            hf_FoundCalls.Value = myDataTable.Rows[0]["MyMessage"].ToString();
        }
        else
        {
            hf_FoundCalls.Value = "";
        }
        // Any reply other than "Go", including an empty result, is shown as the message and resets
        // the list to index 0, which turns the page back to no sample chosen.
        if (hf_FoundCalls.Value != "Go")
        {
            lbl_Message.Text = hf_FoundCalls.Value;
            ddl_SampleList.SelectedIndex = 0;
        }
    }
    protected void dgv_SessionMissing_DataBound(object sender, EventArgs e)
    {
        if (dgv_SessionMissing.Rows.Count > 0)
        {
            UtilsForGridview.CountTotal(dgv_SessionMissing, 1, 1);
            // Column 1 is the column whose footer total is written by the call above.
            dgv_SessionMissing.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Center;
        }
    }
    protected void dgv_SessionMissing_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_SampleList.SelectedIndex > 0)
        {
            dgv_AdvocateSchedule.Visible = true;
            dgv_SessionMissing.Visible = true;
            // The advocate number comes from the DataKeys of the selected row, so the grid's
            // DataKeyNames must include AdvocateNo.
            string AdvocateNo = dgv_SessionMissing.SelectedDataKey["AdvocateNo"].ToString();
            string[] Col2 = new string[3] { "AuditorNo", "AdvocateNo", "ScheduleDate" };
            string[] Data2 = new string[3] { hf_AuditorNo.Value, AdvocateNo, hf_StartDate.Value };
            PhoenixUtils.sub_GridView(dgv_AdvocateSchedule, "sam10_Find_AdvocateWeekTable", Col2, Data2);
        }
    }
    protected void dgv_AdvocateSchedule_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // Read on every created row, so Session["StartDate"] must hold a parseable date whenever
        // this grid renders.
        DateTime myDate = Convert.ToDateTime(Session["StartDate"].ToString());
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            // Builds an extra header row that is inserted above the grid's own header to show
            // dates.
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell HeaderDateCell = new TableCell();
            HeaderDateCell.Text = "";
            HeaderGridRow.Cells.Add(HeaderDateCell);
            HeaderDateCell = new TableCell();
            HeaderDateCell.Text = myDate.ToShortDateString();
            // Each pass adds the cell made on the pass before and then makes the next day's cell,
            // so the row gets a blank cell plus seven dates from start to start+6; the cell for
            // start+7 made on the last pass is never added.
            for (int i = 0; i < 7; i++)
            {
                myDate = myDate.AddDays(1);
                HeaderGridRow.Cells.Add(HeaderDateCell);
                HeaderDateCell = new TableCell();
                HeaderDateCell.Text = myDate.ToShortDateString();
            }
            // Controls[0] is the grid's inner table, and index 0 places the date row above the
            // normal header.
            dgv_AdvocateSchedule.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }
    protected void dgv_AdvocateSchedule_DataBound(object sender, EventArgs e)
    {
        if (dgv_AdvocateSchedule.Rows.Count > 0)
        {
            btn_MyOpenHour.Visible = true;
            // Header cell 7 is the last of the seven day columns after the time-zone column 0, and
            // it is drawn red on white.
            dgv_AdvocateSchedule.HeaderRow.Cells[7].ForeColor = System.Drawing.Color.Red;
            dgv_AdvocateSchedule.HeaderRow.Cells[7].BackColor = System.Drawing.Color.White;
            // Selecting row 0 is what lets SelectedDataKey read that row's TimeZone for the corner
            // header cell.
            dgv_AdvocateSchedule.SelectedIndex = 0;
            dgv_AdvocateSchedule.HeaderRow.Cells[0].Text = dgv_AdvocateSchedule.SelectedDataKey["TimeZone"].ToString();
        }
        else btn_MyOpenHour.Visible = false;
    }
    protected void ddl_SampleList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_SampleList.SelectedIndex > 0)
        {
            hf_SampleNo.Value = ddl_SampleList.SelectedValue;
            sub_FindSchedule();
            if (hf_FoundCalls.Value=="Go")
            {
                // Staging column 3 stays hidden while the schedule is still a draft; the Save and
                // ready-list views show it again.
                dgv_StagingTable.Columns[3].Visible = false;
                btn_ReDo.Enabled = true;
                btn_Save.Enabled = true;
            }
        }
        else
        {
            lbl_Message.Text = "";
            dgv_StagingTable.Visible = false;
            dgv_SessionMissing.Visible = false;
            dgv_AdvocateSchedule.Visible = false;
            btn_ReDo.Enabled = false;
            btn_Save.Enabled = false;
        }
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lbl_Message.ForeColor = System.Drawing.Color.DarkSeaGreen;
        lbl_Message.Text = "Weekly schedules for " + ddl_SampleList.SelectedItem + " created!";
        string[] Col2 = new string[4] { "AuditorNo", "SampleNo", "ScheduleDate", "OptionNo" };
        string[] Data2 = new string[4] { hf_AuditorNo.Value, hf_SampleNo.Value, hf_StartDate.Value, "2" };
        // Option "2" of sam10_MoveToSession moves the staged week for this auditor, sample and
        // start date into sessions.
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam10_MoveToSession", Col2, Data2);
        sub_MySampleList(1);
        // Runs after the plain reload so the ready list is also rebound and shows the sample that
        // was just saved.
        sub_MySampleList(2);
        string[] Col4 = new string[3] { "AuditorNo", "SampleNo", "ScheduleDate" };
        string[] Data4 = new string[3] { hf_AuditorNo.Value, hf_SampleNo.Value, hf_StartDate.Value };
        // The final view is read with the current hf_StartDate, which sub_NextSampleDate only
        // moves forward after this step.
        PhoenixUtils.sub_GridView(dgv_StagingTable, "sam10_Read_WeekSchedule_Final", Col4, Data4);
        dgv_StagingTable.Columns[3].Visible = true;
        dgv_StagingTable.Visible = true;
        dgv_StagingTable.DataBind();
        dgv_SessionMissing.Visible = false;
        dgv_AdvocateSchedule.Visible = false;
        btn_Save.Enabled = false;
        btn_ReDo.Enabled = false;
        lbl_Message.Text = "Saved!";
        // Last step, so the page moves on to the next week only after the saved week has been read
        // and shown.
        sub_NextSampleDate();
    }
    protected void ddl_SampleList_DataBound(object sender, EventArgs e)
    {
        // A single item means only the first entry is present and no sample can be scheduled.
        if (ddl_SampleList.Items.Count == 1)
        {
            btn_ReDo.Enabled = false;
            btn_Save.Enabled = false;
        }
    }
    protected void ddl_SampleReady_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_SampleNo.Value = ddl_SampleReady.SelectedValue;
        btn_ReDo.Enabled = false;
        btn_Save.Enabled = false;
        dgv_StagingTable.Visible = true;
        dgv_SessionMissing.Visible = false;
        dgv_AdvocateSchedule.Visible = false;
        // Binding to null first empties the grid before the ready sample's week is loaded into it.
        dgv_StagingTable.DataSource = null;
        dgv_StagingTable.DataBind();
        string[] Col2 = new string[3] { "AuditorNo", "SampleNo", "OptionNo" };
        // Uses the ready list's value directly, although hf_SampleNo was set from it a few lines
        // above.
        string[] Data2 = new string[3] { hf_AuditorNo.Value, ddl_SampleReady.SelectedValue, "1" };
        PhoenixUtils.sub_GridView(dgv_StagingTable, "sam10_Read_WeekSchedule", Col2, Data2);
        dgv_StagingTable.Columns[3].Visible = true;
    }
    protected void ddl_SampleReady_DataBound(object sender, EventArgs e)
    {
        if (ddl_SampleReady.Items.Count == 1)
        {
            // Hidden when it holds one item, because there is then no ready sample to pick.
            ddl_SampleReady.Visible = false;
        }
        else
        {
            ddl_SampleReady.Visible = true;
        }
    }
    protected void dgv_AuditorSchedule_DataBound(object sender, EventArgs e)
    {
        if (dgv_AuditorSchedule.Rows.Count > 0)
        {
            dgv_AuditorSchedule.HeaderRow.Cells[7].ForeColor = System.Drawing.Color.Red;
            dgv_AuditorSchedule.HeaderRow.Cells[7].BackColor = System.Drawing.Color.White;
            dgv_AuditorSchedule.SelectedIndex = 0;
            dgv_AuditorSchedule.HeaderRow.Cells[0].Text = dgv_AuditorSchedule.SelectedDataKey["TimeZone"].ToString();
        }
    }
    protected void dgv_AuditorSchedule_RowCreated(object sender, GridViewRowEventArgs e)
    {
        DateTime myDate = Convert.ToDateTime(Session["StartDate"].ToString());
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell HeaderDateCell = new TableCell();
            HeaderDateCell.Text = "";
            HeaderGridRow.Cells.Add(HeaderDateCell);
            HeaderDateCell = new TableCell();
            HeaderDateCell.Text = myDate.ToShortDateString();
            for (int i = 0; i < 7; i++)
            {
                myDate = myDate.AddDays(1);
                HeaderGridRow.Cells.Add(HeaderDateCell);
                HeaderDateCell = new TableCell();
                HeaderDateCell.Text = myDate.ToShortDateString();
            }
            dgv_AuditorSchedule.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }
    protected void btn_MyOpenHour_Click(object sender, EventArgs e)
    {
        // The button text itself is the toggle state, so it must read exactly "Show Mine" or "Hide
        // Mine".
        if (btn_MyOpenHour.Text == "Show Mine")
        {
            sub_AuditorSchedule();
            dgv_AuditorSchedule.Visible = true;
            btn_MyOpenHour.Text = "Hide Mine";
        }
        else
        {
            dgv_AuditorSchedule.Visible = false;
            btn_MyOpenHour.Text = "Show Mine";
        }
    }
    protected void dgv_StagingTable_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only in the ready-sample view is a cell 3 value of "False" blanked, and each call walks
        // the rows the grid already holds.
        if (ddl_SampleReady.SelectedIndex > 0)
        {
            GridView gv = dgv_StagingTable;
            foreach (GridViewRow row in gv.Rows)
            {
                string Session = row.Cells[3].Text;
                if (Session == "False")
                {
                    row.Cells[3].Text = "";
                }
            }
        }
    }
    protected void txt_StartDate_TextChanged(object sender, EventArgs e)
    {
        //Get Monday
        string Today;
        string[] Col2 = new string[1] { "ScheduleDate" };
        string[] Data2 = new string[1] { txt_StartDate.Text };
        // Only the typed date is sent here, unlike sub_NextSampleDate, which also sends the
        // auditor and sample.
        Today = PhoenixUtils.sub_StoredProcedure_Scalar("sam10_Monday", Col2, Data2);
        DateTime myDate = Convert.ToDateTime(Today);
        Today = myDate.ToShortDateString();
        string[] Col4 = new string[1] { "Today" };
        string[] Data4 = new string[1] { Today };
        // The end date here comes from a second procedure rather than from adding six days.
        string Sun = PhoenixUtils.sub_StoredProcedure_Scalar("sam10_Sunday", Col4, Data4);
        hf_StartDate.Value = Today;
        // The text box is left as typed, while the hidden field and Session now hold the week
        // start the procedure returned.
        Session["StartDate"] = Today;
        hf_StopDate.Value = Sun;
        lbl_ScheduleDate.Text = "<h2>Next Schedule Date: " + Today + " - " + Sun + "</h2>";
        lbl_Message.Text = "";
    }
}
