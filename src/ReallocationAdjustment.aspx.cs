/*
 * Runs a web form for scheduling sample reallocations. A menu switches between views, and button
 * commands toggle which insert panels, buttons and schedule-grid columns are visible. Data source
 * events copy values from controls inside two details views into the insert parameters before each
 * insert runs. Choosing a sample list rebuilds a layers grid with one row per strata number, and
 * choosing a sample group clears that grid. Page_Load does no setup, so each handler changes only
 * the controls it touches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;
using System.Data.SqlClient;
using telririx;

public partial class ReallocationAdjustment : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void mn_Schedule_OnMenuItemClick(object sender, MenuEventArgs e)
    {
        // The menu item's Value is parsed as the view index, so a non-numeric value throws
        // FormatException and an index outside the view count throws when set.
        mv_ReallocationSchedule.ActiveViewIndex = Int32.Parse(e.Item.Value);
        // Switching views clears the history selection and hides its detail panel so no stale
        // detail shows, then rebinds the month list and resets the schedule tab through Refresh.
        gv_ScheduledList_History.SelectedIndex = -1;
        pn_ScheduleHistoryDetail.Visible = false;
        dd_ReportMonth_History.DataBind();
        Refresh();
    }

    protected void sql_ScheduleList_OnInserting(object sender, SqlDataSourceCommandEventArgs e)
    {
        // The action number comes from the hidden field that the "Schedule" command sets to "1" or
        // the "RetroFeed" command sets to "3", so one of those commands must have run first. The
        // other values are found by ID inside dv_NewSchedule, and a missing control throws on the
        // cast result.
        e.Command.Parameters["@ReallocatedActionNo"].Value = hf_ReallocatedActionNo.Value;
        e.Command.Parameters["@SampleGroupNo"].Value = ((CodeListDropDown)dv_NewSchedule.FindControl("cldd_SampleGroup")).SelectedValue;
        e.Command.Parameters["@ScheduleTime"].Value = ((CodeListDropDown)dv_NewSchedule.FindControl("cldd_ScheduleTime")).SelectedValue;
        e.Command.Parameters["@SampleNo"].Value = ((DropDownList)dv_NewSchedule.FindControl("dd_SampleList")).SelectedValue;
        e.Command.Parameters["@ReportMonth"].Value = ((DropDownList)dv_NewSchedule.FindControl("dd_ReportMonth")).SelectedValue;
    }

    protected void sql_AdjScheduleList_OnInserting(object sender, SqlDataSourceCommandEventArgs e)
    {
        // Mirrors the regular insert, but sets no action number and adds SampleSize as the raw
        // text-box text. No parsing happens here, so converting that text is left to the
        // parameter.
        e.Command.Parameters["@SampleGroupNo"].Value = ((CodeListDropDown)dv_NewAdjSchedule.FindControl("cldd_SampleGroup")).SelectedValue;
        e.Command.Parameters["@ScheduleTime"].Value = ((CodeListDropDown)dv_NewAdjSchedule.FindControl("cldd_ScheduleTime")).SelectedValue;
        e.Command.Parameters["@SampleNo"].Value = ((DropDownList)dv_NewAdjSchedule.FindControl("dd_SampleList")).SelectedValue;
        e.Command.Parameters["@ReportMonth"].Value = ((DropDownList)dv_NewAdjSchedule.FindControl("dd_ReportMonth")).SelectedValue;
        e.Command.Parameters["@SampleSize"].Value = ((TextBox)dv_NewAdjSchedule.FindControl("tb_SampleSize")).Text;
    }
    protected void sql_AdjScheduleList_OnInserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        
        // Rebinds the schedule grid after an adjustment insert so the new row appears.
        gv_ScheduleList.DataBind();
    }

    protected void sql_ScheduleList_OnDeleted(object sender, EventArgs e)
    {

        // After a delete, both history grids are rebound so the list and its detail drop the
        // removed row.
        gv_ScheduleHistoryDetail.DataBind();
        gv_ScheduledList_History.DataBind();
    }
    
    
    protected void gv_ScheduledList_History_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Only reveals the detail panel; its content comes from the grid inside it.
        pn_ScheduleHistoryDetail.Visible = true;
    }
    
    //History Tab
    protected void dd_ReportMonth_History_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // A new month changes the history list, so the old row selection and its detail are
        // cleared.
        gv_ScheduledList_History.SelectedIndex = -1;
        pn_ScheduleHistoryDetail.Visible = false;
    }



    //Reallocation
    protected void bt_OnCommand(object sender, CommandEventArgs e)
    {
        // The command name comes from the clicked button; a name not listed here has no effect.
        switch (e.CommandName)
        {

            case "Remove": //Remove
                // Remove mode starts only when the schedule grid has rows, so with an empty grid
                // the command does nothing.
                if (gv_ScheduleList.Rows.Count > 0)
                {
                    gv_ScheduleList.SelectedIndex = -1;
                    pn_NewSchedule.Visible = false;
                    pn_NewAdjSchedule.Visible = false;
                    // Remove mode hides column 10 and shows column 11; Refresh swaps them back.
                    gv_ScheduleList.Columns[10].Visible = false;
                    gv_ScheduleList.Columns[11].Visible = true;
                    bt_RetroFeed.Visible = false;
                    bt_New.Visible = false;
                    bt_AdjNew.Visible = false;
                    bt_Remove.Visible = false;
                    bt_Cancel.Visible = true;
                    pn_NewSchedule.Visible = false;
                    
                }
                break;

            case "Schedule": //New Reallocation Schedule
                gv_ScheduleList.SelectedIndex = -1;
                pn_NewAdjSchedule.Visible = false;
                pn_NewSchedule.Visible = true;
                lbl_Title.Text = "New Reallocation Schedule";
                // Both new-schedule commands share dv_NewSchedule and differ only in the title and
                // this action number, which the insert handler reads.
                hf_ReallocatedActionNo.Value = "1";
                dv_NewSchedule.ChangeMode(DetailsViewMode.Insert);
                break;

            case "RetroFeed": //New RetroFeed Schedule
                gv_ScheduleList.SelectedIndex = -1;
                pn_NewAdjSchedule.Visible = false;
                pn_NewSchedule.Visible = true;
                lbl_Title.Text = "New Retro Feed Schedule";
                hf_ReallocatedActionNo.Value = "3";
                dv_NewSchedule.ChangeMode(DetailsViewMode.Insert);
                break;
            
            // Only hides both panels; the insert itself is done by the data source.
            case "Insert":
                pn_NewSchedule.Visible = false;
                pn_NewAdjSchedule.Visible = false;
                break;
            
            // Cancel and Delete both leave remove mode through Refresh.
            case "Cancel":
                Refresh();
                break;
            
            case "Cancel_NewSchedule":
                pn_NewSchedule.Visible = false;
                break;
            
            case "Cancel_AdjustedDetail":
                // Clearing the grid selection is what closes the adjusted detail.
                gv_ScheduleList.SelectedIndex = -1;
                break;
            
            case "Cancel_NewAdjSchedule":
                pn_NewAdjSchedule.Visible = false;
                break;
            
            case "Close_HistoryDetail":
                pn_ScheduleHistoryDetail.Visible = false;
                gv_ScheduledList_History.SelectedIndex = -1;
                break;
            
            // Unlike the other new-schedule commands, this one sets no title and no action number,
            // because the adjustment insert does not use one.
            case "AdjSchedule":
                gv_ScheduleList.SelectedIndex = -1;
                pn_NewSchedule.Visible = false;
                pn_NewAdjSchedule.Visible = true;
                dv_NewAdjSchedule.ChangeMode(DetailsViewMode.Insert);
                break;

            case "Delete":
                Refresh();
                break;

        }
    }

    protected void dd_SampleList_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // gv_Layers and its data source are looked up inside dv_NewAdjSchedule; if either is
            // not found, using the null result throws and the catch leaves the grid unchanged.
            GridView gv_Layers = (GridView)dv_NewAdjSchedule.FindControl("gv_Layers");
            DataTable dt = new DataTable();
            dt.Columns.Add("StrataNo");
            dt.Columns.Add("SampleSize");
            SqlDataSource sql_gv_SampleSize = (SqlDataSource)dv_NewAdjSchedule.FindControl("sql_gv_SampleSize");
            // The cast to DataView holds when the data source returns a DataSet-backed result.
            DataView dv_SampleSize = (DataView) sql_gv_SampleSize.Select(DataSourceSelectArguments.Empty);
            // The default has to be set before the rows are added so each new row starts with a
            // SampleSize of "0".
            dt.Columns["SampleSize"].DefaultValue = "0";
            // One row is added per strata number from MinStrataNo to MaxStrataNo inclusive,
            // so a range of 3 to 6 gives 4 rows. Only the first row of the select result is read.
            // If it returns no rows, the index throws, the catch swallows it and gv_Layers keeps
            // its old binding.
            for (int i = Convert.ToInt32( dv_SampleSize[0]["MinStrataNo"].ToString()); i <= Convert.ToInt32(dv_SampleSize[0]["MaxStrataNo"].ToString()); i++)
            {
                // Only StrataNo is given, so SampleSize takes the column default.
                dt.Rows.Add(i);
            }
            gv_Layers.DataSource = dt;
            gv_Layers.DataBind();

        }
        catch (Exception)
        {
            //Nothing to do
        }
    }
    protected void cldd_SampleGroup_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Binding a table with no columns or rows empties the layers grid, because a new
            // sample group makes the old strata range stale.
            GridView gv_Layers = (GridView)dv_NewAdjSchedule.FindControl("gv_Layers");
            DataTable dt = new DataTable();
            gv_Layers.DataSource = dt;
            gv_Layers.DataBind();

        }
        catch 
        {
            //Nothing to do
        }
    }
    protected void gvScheduleList_OnDataBound(object sender, EventArgs e)
    {
        foreach (GridViewRow gvr in gv_ScheduleList.Rows)
        {
            try
            {
                // A row's detail button is shown only when its label reads "2". A row missing
                // either control throws, and the catch skips it, leaving that button unchanged.
                if (((Label)gvr.FindControl("lb_ShowDetail")).Text == "2")
                    ((ImageButton)gvr.FindControl("ibt_Detail")).Visible = true;
            }
            catch (Exception)
            {
                //Nothing to do
            }
            
            
        }
    }



    //Refresh control
    private void Refresh()
    {
        // Undoes every change the Remove command made and closes both insert panels, but leaves
        // the grid's row selection as it is.
        bt_RetroFeed.Visible = true;
        bt_New.Visible = true;
        bt_AdjNew.Visible = true;
        bt_Remove.Visible = true;
        bt_Cancel.Visible = false;
        gv_ScheduleList.Columns[10].Visible = true;
        gv_ScheduleList.Columns[11].Visible = false;
        pn_NewSchedule.Visible = false;
        pn_NewAdjSchedule.Visible = false;       
    }
}
