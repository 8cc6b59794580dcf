/*
 * Shows the signed-in user's schedule conflicts and lets them move a session to an open slot.
 * Refresh fills the conflict and purged grids, then reports the conflict count to the host page
 * through a delegate. The grid RowCommand handlers form a chain. Selecting a conflict row lists
 * open blocks. Picking a block stores its date in a hidden field and lists start times. Picking a
 * time saves the change and refreshes. The later steps read the conflict grid's SelectedDataKey,
 * so a conflict row must be selected first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class uc_MyScheduleConflict : System.Web.UI.UserControl
{
    /// <summary>
    /// Holds the Date of the block picked in dgv_Available, so dgv_Next3Day_RowCommand can read it
    /// on a later postback.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hf_StartDate;
    
    protected global::System.Web.UI.WebControls.GridView dgv_MyConflict;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Available;
    
    protected global::System.Web.UI.WebControls.Label lbl_StartDate;
    
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_StartDate;
    
    protected global::AjaxControlToolkit.CalendarExtender cal_StartDate;
    
    protected global::System.Web.UI.WebControls.Panel pnl_calendar;
    
    protected global::System.Web.UI.WebControls.Panel pnl_Next;
    
    protected global::System.Web.UI.WebControls.TableCell tbc_Next;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Next3Day;
    
    protected global::System.Web.UI.WebControls.GridView dgv_OpenHours;
    
    protected global::System.Web.UI.WebControls.Table tbl_Top;
    
    protected global::System.Web.UI.WebControls.Label lbl_Purged;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Purged;
    
    /// <summary>
    /// Host-page callback set through CallingPageMethod. It must be assigned before Refresh runs,
    /// including the first Page_Load, or sub_SendValue dereferences null.
    /// </summary>
    private System.Delegate delPageMethod;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Refresh();
        }
    }

    public System.Delegate CallingPageMethod
    {
        set
        {
            delPageMethod = value;
        }
    }

    /// <summary>
    /// Wraps the single string in an object array because DynamicInvoke takes its arguments as
    /// object[]. The host delegate must accept exactly one string-compatible parameter.
    /// </summary>
    protected void sub_SendValue(string mValue)
    {
        object[] obj = new object[1];
        obj[0] = mValue;
        delPageMethod.DynamicInvoke(obj);
    }

    /// <summary>
    /// Session["UserNo"] must be set, or ToString on null throws. This also hides the calendar
    /// panel, so any open rescheduling state is closed.
    /// </summary>
    public void Refresh()
    {
        string[] pCol_Name, pCol_Value, pCol_Name1, pCol_Value1;

        pCol_Name = new string[] { "UserNo" };
        pCol_Value = new string[] { Session["UserNo"].ToString() };

        PhoenixUtils.sub_GridView(dgv_MyConflict, "sam3_Find_ConflictCount", pCol_Name, pCol_Value);
        // The footer is touched only when rows exist, so the guard avoids touching the footer on
        // an empty result.
        if (dgv_MyConflict.Rows.Count > 0)
        {
            dgv_MyConflict.FooterRow.Visible = false;
        }

        // The host receives the row count as text: three conflict rows send "3".
        int iConflict = dgv_MyConflict.Rows.Count;
        sub_SendValue(iConflict.ToString());

        //Purged Session
        pCol_Name1 = new string[] { "AuditorNo", "OptionNo" };
        // The purged list uses OptionNo "2" here, while restoring from it in dgv_Purged_RowCommand
        // passes "3".
        pCol_Value1 = new string[] { Session["UserNo"].ToString(), "2" };
        PhoenixUtils.sub_GridView(dgv_Purged, "sam2_Get_Schedule", pCol_Name1, pCol_Value1);

        pnl_calendar.Visible = false;
    }

    protected void dgv_MyConflict_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        dgv_OpenHours.Visible = false;
        int iIndex;
        // CommandArgument is read as a row index before CommandName is checked, so every command
        // on this grid must carry a numeric argument.
        iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_MyConflict.SelectedIndex = iIndex;
        string sSessionNo = dgv_MyConflict.SelectedDataKey["SessionNo"].ToString();
        // Formats the SessionDate key as month and day without leading zeros and a four-digit
        // year.
        string sSessionDate = string.Format("{0:M/d/yyyy}", dgv_MyConflict.SelectedDataKey["SessionDate"]);
        // Clears the start-time grid and the date box so choices from a previously selected
        // conflict do not linger.
        dgv_Next3Day.DataSource = null;
        dgv_Next3Day.DataBind();
        txt_StartDate.Text = "";

        string[] pCol_Name, pCol_Value, pCol_Name1, pCol_Value1;
        string srUrl;

        if (e.CommandName == "Select")
        {
            pnl_Next.Visible = true;
            pnl_calendar.Visible = true;
            dgv_Available.Visible = true;
            pCol_Name = new string[] { "SessionNo", "StartDate" };
            pCol_Value = new string[] { sSessionNo, sSessionDate };

            PhoenixUtils.sub_GridView(dgv_Available, "[sam3_Find_OpenBlock_Both_10Days]", pCol_Name, pCol_Value);
            if (dgv_Available.Rows.Count > 0) { dgv_Available.FooterRow.Visible = false; }
        }
        if (e.CommandName == "Retro")
        {
            Session["RealtimeMenuNo"] = "3";
            srUrl = "Evaluation_RealTime_PTO.aspx?SessionNo=" + sSessionNo + "&SessionDate=" + sSessionDate + "&SampleType=Retrospective";
            // Response.Redirect(string) ends the current response, so the branches below do not
            // run for Retro.
            Response.Redirect(srUrl);
        }
        // The command name itself is passed as UserType, so both buttons share one lookup.
        if (e.CommandName == "Advocate" || e.CommandName == "Auditor")
        {
            pnl_Next.Visible = false;
            dgv_OpenHours.Visible = true;
            pCol_Name1 = new string[] { "SessionNo", "UserType" };
            pCol_Value1 = new string[] { sSessionNo, e.CommandName };

            PhoenixUtils.sub_GridView(dgv_OpenHours, "[sam3_Find_OpenHours]", pCol_Name1, pCol_Value1);
            if (dgv_OpenHours.Rows.Count > 0) { dgv_OpenHours.FooterRow.Visible = false; }
         }
        if (e.CommandName == "Purge")
        {
            pCol_Name1 = new string[] { "SessionNo", "OptionNo" };
            pCol_Value1 = new string[] { sSessionNo, "2" };

            // Purge calls the session procedure with OptionNo "2" and then rebuilds both lists
            // through Refresh.
            PhoenixUtils.sub_GridView(dgv_Available, "[sam3_Find_Session]", pCol_Name1, pCol_Value1);
            Refresh();
        }
    }
    protected void dgv_Available_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int iIndex;
        iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Available.SelectedIndex = iIndex;
        // SessionNo comes from the conflict grid's selection, not this grid, so a conflict row
        // must already be selected.
        string sSessionNo = dgv_MyConflict.SelectedDataKey["SessionNo"].ToString();
        string sDate = dgv_Available.SelectedDataKey["Date"].ToString();
        string sStartTime = dgv_Available.SelectedDataKey["StartTime"].ToString();
        string sStopTime = dgv_Available.SelectedDataKey["StopTime"].ToString();
        hf_StartDate.Value = sDate;
        
        string[] pCol_Name, pCol_Value;
        if (e.CommandName == "Select")
        {
            // Only the block's start and stop times go to the procedure; its date is kept in
            // hf_StartDate for the save step.
            pCol_Name = new string[] { "StartTime", "StopTime" };
            pCol_Value = new string[] { sStartTime, sStopTime };

            dgv_Next3Day.Visible = true;
            PhoenixUtils.sub_GridView(dgv_Next3Day, "sam3_ShowBlockBy10", pCol_Name, pCol_Value);
            if (dgv_Next3Day.Rows.Count > 0) { dgv_Next3Day.FooterRow.Visible = false; }
        }
    }
    /// <summary>
    /// Fires when the user enters a date. It relists open blocks for the selected conflict from
    /// that date, with OptionNo "2".
    /// </summary>
    protected void txt_StartDate_TextChanged(object sender, EventArgs e)
    {
        string sSessionNo = dgv_MyConflict.SelectedDataKey["SessionNo"].ToString();
        string strSaveDate = txt_StartDate.Text;
        string[] pCol_Name, pCol_Value;

        pCol_Name = new string[] { "SessionNo", "ScheduleDate", "OptionNo" };
        pCol_Value = new string[] { sSessionNo, strSaveDate, "2" };

        PhoenixUtils.sub_GridView(dgv_Available, "[sam3_Find_OpenBlock_Both]", pCol_Name, pCol_Value);
        // With no blocks, the start-time grid is hidden. Otherwise it is emptied but left visible,
        // ready for a new block choice.
        if (dgv_Available.Rows.Count == 0)
        {
            dgv_Next3Day.Visible = false;
        }
        else
        {
            dgv_Next3Day.DataSource = null;
            dgv_Next3Day.DataBind();
            dgv_Next3Day.Visible = true;
            dgv_Available.FooterRow.Visible = false;
        }
    }

    protected void dgv_Next3Day_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int iIndex;
        iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Next3Day.SelectedIndex = iIndex;
        if (e.CommandName == "Select")
        {
            string sSessionNo = dgv_MyConflict.SelectedDataKey["SessionNo"].ToString();
            // The date comes from the hidden field set in dgv_Available_RowCommand, so a block
            // must have been picked on an earlier postback.
            string sStartDate = hf_StartDate.Value;
            string sStartTime = dgv_Next3Day.SelectedDataKey["StartTime"].ToString();

            string[] pCol_Name, pCol_Value;

            pCol_Name = new string[] { "SessionNo", "SessionDate", "StartTime" };
            pCol_Value = new string[] { sSessionNo, sStartDate, sStartTime };
            // Saves the new time as a non-query. Refresh then rebuilds the conflict list, and the
            // picker grids are hidden.
            PhoenixUtils.sub_StoredProcedure_NonQuery("[sam3_Change_SessionTime]", pCol_Name, pCol_Value);

            Refresh();
            dgv_Next3Day.Visible = false;
            dgv_Available.Visible = false;
        }
    }
    /// <summary>
    /// Runs after the purged grid binds, and shows its heading only when it has rows.
    /// </summary>
    protected void dgv_Purged_DataBound(object sender, EventArgs e)
    {
        if (dgv_Purged.Rows.Count > 0)
        {
            lbl_Purged.Visible = true;
        }
        else
        {
            lbl_Purged.Visible = false;
        }
    }
    protected void dgv_Purged_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int iIndex;
        iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Purged.SelectedIndex = iIndex;
        string sSessionNo = dgv_Purged.SelectedDataKey["SessionNo"].ToString();

        string[] pCol_Name, pCol_Value;
        pCol_Name = new string[] { "SessionNo", "OptionNo" };
        // Restoring passes OptionNo "3" for the chosen purged session. Refresh then rebinds both
        // the conflict and purged grids, replacing what this call put into dgv_Purged.
        pCol_Value = new string[] { sSessionNo, "3" };

        PhoenixUtils.sub_GridView(dgv_Purged, "[sam3_Find_Session]", pCol_Name, pCol_Value);
        Refresh();
    }
}
