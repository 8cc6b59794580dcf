/*
 * Builds weekly schedules for the user in session, one sample at a time. On first load it stores
 * the user number and a seven-day date range in hidden fields, and every later handler reads these
 * values. Choosing a sample runs a week-schedule procedure, then shows the staged rows and a grid
 * of missing sessions. Choosing a missing row shows that advocate's week, and a button toggles the
 * user's own week. Save runs a procedure that moves the staged rows, then rebinds both sample
 * lists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Drawing.Printing;
public partial class uc_AdvocateSchedule : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so the hidden fields keep the user and date range across
        // postbacks instead of being recomputed.
        if (!IsPostBack)
        {
            // The session must hold UserNo, because calling ToString on a missing entry throws.
            hf_AuditorNo.Value = Session["UserNo"].ToString();

            string[] ss_f1, ss_v1; string ss_date1, ss_date2;
            ss_f1 = new string[] { "AuditorNo", "SampleNo" };
            ss_v1 = new string[] { hf_AuditorNo.Value, hf_SampleNo.Value };
            // hf_SampleNo still holds its initial markup value here, because no sample has been
            // chosen yet.
            ss_date1 = PhoenixUtils.sub_StoredProcedure_Scalar("sam10_Monday", ss_f1, ss_v1);
            DateTime d1 = Convert.ToDateTime(ss_date1);
            // Converting to a short date string and parsing it again drops any time part, so the
            // stored start date is midnight of that day.
            ss_date1 = d1.ToShortDateString();
            DateTime d2 = Convert.ToDateTime(ss_date1);
            // Adding six days gives a seven-day range from the start day to the stop day.
            DateTime d3 = d2.AddDays(6);
            ss_date2 = d3.ToShortDateString();
            hf_StartDate.Value = ss_date1;
            hf_StopDate.Value = ss_date2;
            lbl_ScheduleDate.Text = "<h2>Schedule Date: " + ss_date1 + " - " + ss_date2 + "</h2>";
            // Option 1 fills only the sample list.
            sub_MySampleList(1);
        }
    }
    protected void sub_MySampleList(int OptionNo)
    {
        string[] ss_f1, ss_v1;

        ss_f1 = new string[] { "AuditorNo" };
        ss_v1 = new string[] { hf_AuditorNo.Value };

        PhoenixUtils.sub_DropDown(ddl_SampleList, "sam10_List_MySample", ss_f1, ss_v1);
        // Option 2 also rebinds ddl_SampleReady, which fires its DataBound handler and sets its
        // visibility.
        if (OptionNo == 2) ddl_SampleReady.DataBind();

    }

    protected void sub_ReadStagingTable()
    {
        string[] ss_f1, ss_v1;
        ss_f1 = new string[] { "AuditorNo" };
        ss_v1 = new string[] { hf_AuditorNo.Value };

        PhoenixUtils.sub_GridView(dgv_StagingTable, "sam10_ReadAutoSchedule", ss_f1, ss_v1);
        // This explicit DataBind fires dgv_StagingTable_DataBound, which writes the footer count
        // or disables Save.
        dgv_StagingTable.DataBind();
    }
    protected void sub_AuditorSchedule()
    {
        string[] ss_f1, ss_v1;

        ss_f1 = new string[] { "AuditorNo", "AdvocateNo", "ScheduleDate" };
        // AdvocateNo is passed as the fixed value "0", and the week starts at the hidden start
        // date.
        ss_v1 = new string[] { hf_AuditorNo.Value, "0", hf_StartDate.Value };

        PhoenixUtils.sub_GridView(dgv_AuditorSchedule, "sam10_Find_AuditorWeekTable", ss_f1, ss_v1);
    }
    protected void sub_SessionMissing()
    {
        string[] ss_f1, ss_v1;

        ss_f1 = new string[] { "AuditorNo", "SampleNo", "Option" };
        ss_v1 = new string[] { hf_AuditorNo.Value, hf_SampleNo.Value, "1" };

        PhoenixUtils.sub_GridView(dgv_SessionMissing, "sam10_SessionMissing", ss_f1, ss_v1);
    }
    protected void dgv_StagingTable_DataBound(object sender, EventArgs e)
    {
        if (dgv_StagingTable.Rows.Count > 0)
        {
            // Writes the row count into the first footer cell, so five staged rows read "5
            // Sessions".
            dgv_StagingTable.FooterRow.Cells[0].Text = dgv_StagingTable.Rows.Count.ToString() + " Sessions";
            dgv_StagingTable.FooterRow.Cells[0].HorizontalAlign = HorizontalAlign.Right;
        }
        else
        {
            // Save is only disabled here, and other handlers enable it again.
            btn_Save.Enabled = false;
        }
    }


    protected void btn_ReDo_Click(object sender, EventArgs e)
    {
        // Reruns the procedure for the current sample and start date, then rereads both grids so
        // they show the new result.
        sub_Find_WeekSchedule();
        sub_ReadStagingTable();
        sub_SessionMissing();
        dgv_AdvocateSchedule.Visible = false;
    }
    protected void sub_Find_WeekSchedule()
    {
        string[] ss_f1, ss_v1;

        ss_f1 = new string[] { "AuditorNo", "SampleNo", "ScheduleDate" };
        ss_v1 = new string[] { hf_AuditorNo.Value, ddl_SampleList.SelectedValue, hf_StartDate.Value };

        PhoenixUtils.sub_StoredProcedure_NonQuery("sam10_Find_WeekSchedule", ss_f1, ss_v1);
    }
    /// <summary>
    /// The footer is set only when rows exist, because FooterRow is not used on an empty grid.
    /// </summary>
    protected void dgv_SessionMissing_DataBound(object sender, EventArgs e)
    {
        if (dgv_SessionMissing.Rows.Count > 0)
        {
            UtilsForGridview.CountTotal(dgv_SessionMissing, 1, 1);
            dgv_SessionMissing.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Center;
        }
    }

    protected void dgv_SessionMissing_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_AdvocateSchedule.Visible = true;
        dgv_SessionMissing.Visible = true;

        // Takes the advocate from the selected row's AdvocateNo data key.
        string ss_AdvocateNo = dgv_SessionMissing.SelectedDataKey["AdvocateNo"].ToString();

        string[] ss_f1, ss_v1;

        ss_f1 = new string[] { "AuditorNo", "AdvocateNo", "ScheduleDate" };
        ss_v1 = new string[] { hf_AuditorNo.Value, ss_AdvocateNo, hf_StartDate.Value };

        PhoenixUtils.sub_GridView(dgv_AdvocateSchedule, "sam10_Find_AdvocateWeekTable", ss_f1, ss_v1);


    }

    protected void dgv_AdvocateSchedule_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // The start date is parsed for every created row, but it is used only for the header row.
        DateTime d1 = System.Convert.ToDateTime(hf_StartDate.Value);
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView ss_GridView = (GridView)sender;

            // Builds an extra header row with a blank first cell and seven date cells. The loop
            // adds the current cell before it advances the date, so with start day S the cells are
            // S through S+6. The S+7 cell is built but never added.
            GridViewRow ss_Grow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell ss_cell = new TableCell();
            ss_cell.Text = "";
            ss_Grow.Cells.Add(ss_cell);
            ss_cell = new TableCell();
            ss_cell.Text = d1.ToShortDateString();
            for (int ss_i = 0; ss_i < 7; ss_i++)
            {
                d1 = d1.AddDays(1);
                ss_Grow.Cells.Add(ss_cell);

                ss_cell = new TableCell();
                ss_cell.Text = d1.ToShortDateString();
            }

            // Controls[0] is the grid's inner table, and inserting at index 0 places the date row
            // above the normal header.
            dgv_AdvocateSchedule.Controls[0].Controls.AddAt(0, ss_Grow);
        }
    }

    protected void dgv_AdvocateSchedule_DataBound(object sender, EventArgs e)
    {
        if (dgv_AdvocateSchedule.Rows.Count > 0)
        {

            btn_MyOpenHour.Visible = true;

            // Header index 7 is the seventh day column, which is marked red on white.
            dgv_AdvocateSchedule.HeaderRow.Cells[7].ForeColor = System.Drawing.Color.Red;
            dgv_AdvocateSchedule.HeaderRow.Cells[7].BackColor = System.Drawing.Color.White;

            // Selecting row 0 makes SelectedDataKey available, so the first row's TimeZone key can
            // fill the top-left header cell. This also leaves the first row selected.
            dgv_AdvocateSchedule.SelectedIndex = 0;
            dgv_AdvocateSchedule.HeaderRow.Cells[0].Text = dgv_AdvocateSchedule.SelectedDataKey["TimeZone"].ToString();

        }
        else { btn_MyOpenHour.Visible = false; }
    }



    protected void ddl_SampleList_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_SampleNo.Value = ddl_SampleList.SelectedValue;
        dgv_StagingTable.Visible = true;
        dgv_SessionMissing.Visible = true;
        dgv_AdvocateSchedule.Visible = false;

        string[] ss_f1, ss_v1;
        ss_f1 = new string[] { "AuditorNo", "SampleNo", "ScheduleDate" };
        ss_v1 = new string[] { hf_AuditorNo.Value, ddl_SampleList.SelectedValue, hf_StartDate.Value };
        // Runs the same call as sub_Find_WeekSchedule, but uses the dropdown value that was just
        // copied into hf_SampleNo.
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam10_Find_WeekSchedule", ss_f1, ss_v1);
        sub_ReadStagingTable();
        sub_SessionMissing();
        // Hides column 3 for a sample being built. The ready-sample view shows it instead.
        dgv_StagingTable.Columns[3].Visible = false;
        btn_ReDo.Enabled = true;
        btn_Save.Enabled = true;

    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lbl_Message.ForeColor = System.Drawing.Color.DarkSeaGreen;
        // Concatenating SelectedItem uses its ToString, which yields the item's text. The message
        // is set before the procedure runs.
        lbl_Message.Text = "Weekly schedules for " + ddl_SampleList.SelectedItem + " created!";
        string[] ss_f1, ss_v1;
        ss_f1 = new string[] { "AuditorNo", "SampleNo", "ScheduleDate" };
        ss_v1 = new string[] { hf_AuditorNo.Value, hf_SampleNo.Value, hf_StartDate.Value };
        // The procedure receives the sample from the hidden field, which the last dropdown change
        // set.
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam10_MoveToSession", ss_f1, ss_v1);
        sub_MySampleList(1);
        // The second call rebinds the sample list again and also rebinds ddl_SampleReady, so the
        // list of ready samples is refreshed.
        sub_MySampleList(2);
        // Reuses the three-field arrays for the read, while the ready-sample handler passes only
        // AuditorNo and SampleNo.
        PhoenixUtils.sub_GridView(dgv_StagingTable, "sam10_Read_WeekSchedule", ss_f1, ss_v1);
        dgv_StagingTable.Columns[3].Visible = false;
        dgv_StagingTable.Visible = true;
        dgv_SessionMissing.Visible = false;
        dgv_AdvocateSchedule.Visible = false;

    }
    protected void ddl_SampleList_DataBound(object sender, EventArgs e)
    {
        // A single item left in the list is treated as no samples remaining, so the done message
        // is shown and both buttons are locked.
        if (ddl_SampleList.Items.Count == 1)
        {
            lbl_Message.Text = "All weekly schedules are created!";
            lbl_Message.ForeColor = System.Drawing.Color.Red;
            btn_ReDo.Enabled = false;
            btn_Save.Enabled = false;
        }
    }
    protected void ddl_SampleReady_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_SampleNo.Value = ddl_SampleReady.SelectedValue;
        // A ready sample is only viewed, so ReDo and Save stay disabled.
        btn_ReDo.Enabled = false;
        btn_Save.Enabled = false;
        dgv_StagingTable.Visible = true;
        dgv_SessionMissing.Visible = false;
        dgv_AdvocateSchedule.Visible = false;

        // Clearing and binding an empty source first empties the grid before the new read.
        dgv_StagingTable.DataSource = null;
        dgv_StagingTable.DataBind();

        string[] ss_f1, ss_v1;
        ss_f1 = new string[] { "AuditorNo", "SampleNo" };
        ss_v1 = new string[] { hf_AuditorNo.Value, ddl_SampleReady.SelectedValue };
        PhoenixUtils.sub_GridView(dgv_StagingTable, "sam10_Read_WeekSchedule", ss_f1, ss_v1);
        // Column 3 is shown only in this view, and the RowDataBound handler blanks its "False"
        // values.
        dgv_StagingTable.Columns[3].Visible = true;


    }
    protected void ddl_SampleReady_DataBound(object sender, EventArgs e)
    {
        // With just one item, the list is hidden.
        if (ddl_SampleReady.Items.Count == 1)
        {
            ddl_SampleReady.Visible = false;
        }
        else
        {
            ddl_SampleReady.Visible = true;
        }
    }
    protected void dgv_AuditorSchedule_DataBound(object sender, EventArgs e)
    {

        // Works like the advocate grid's DataBound: the seventh day column is highlighted and the
        // time zone goes in the top-left header cell.
        if (dgv_AuditorSchedule.Rows.Count > 0)
        {
            dgv_AuditorSchedule.HeaderRow.Cells[7].ForeColor = System.Drawing.Color.Red;
            dgv_AuditorSchedule.HeaderRow.Cells[7].BackColor = System.Drawing.Color.White;
            dgv_AuditorSchedule.SelectedIndex = 0;
            dgv_AuditorSchedule.HeaderRow.Cells[0].Text = dgv_AuditorSchedule.SelectedDataKey["TimeZone"].ToString();
        }
    }

    /// <summary>
    /// Builds the same dated header row as the advocate grid, with a blank cell and then days S
    /// through S+6.
    /// </summary>
    protected void dgv_AuditorSchedule_RowCreated(object sender, GridViewRowEventArgs e)
    {
        DateTime d1 = System.Convert.ToDateTime(hf_StartDate.Value);
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView ss_GridView = (GridView)sender;

            GridViewRow ss_Grow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            TableCell ss_cell = new TableCell();
            ss_cell.Text = "";
            ss_Grow.Cells.Add(ss_cell);
            ss_cell = new TableCell();
            ss_cell.Text = d1.ToShortDateString();
            for (int ss_i = 0; ss_i < 7; ss_i++)
            {
                d1 = d1.AddDays(1);
                ss_Grow.Cells.Add(ss_cell);

                ss_cell = new TableCell();
                ss_cell.Text = d1.ToShortDateString();
            }

            dgv_AuditorSchedule.Controls[0].Controls.AddAt(0, ss_Grow);
        }
    }
    protected void btn_MyOpenHour_Click(object sender, EventArgs e)
    {
        // The button text doubles as the toggle state, so changing either label text breaks the
        // switch.
        if (btn_MyOpenHour.Text == "Show Mine")
        {
            // Rereads the user's own week on every show, so it reflects the current start date.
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
        // Acts only when a ready sample is chosen, because column 3 is visible only in that view.
        if (ddl_SampleReady.SelectedIndex > 0)
        {
            GridView ss_gv = dgv_StagingTable;
            // RowDataBound fires once per row, and each call rescans the rows already added. Every
            // "False" cell in column 3 is therefore blank by the end of binding.
            foreach (GridViewRow items in ss_gv.Rows)
            {
                if (items.Cells[3].Text == "False")
                {
                    items.Cells[3].Text = "";
                }
            }
        }
    }
    protected void btn_Refresh_Click(object sender, EventArgs e)
    {

    }
}
