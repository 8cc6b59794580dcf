/*
 * A user control for entering time-off blocks step by step. Choosing a date fills the start-time
 * list; choosing a start fills the stop-time list; choosing a stop shows the notes box and add
 * button. Adding sends the session user's entry to a stored procedure, rebinds the grid and passes
 * the new row count to the hosting page through a delegate. Each grid bind resets the entry
 * fields, and the grid can be exported to Excel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;

public class uc_MyTimeOff : System.Web.UI.UserControl
{
    protected Label lbl_ViewExcel;
    protected ImageButton ibt_Excel;
    protected GridView dgv_TimeOffHours;
    protected Label lbl_Break;
    protected TextBox txt_BreakDate;
    protected ImageButton ibt_BreakDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected Label lbl_StartTime;
    protected DropDownList ddl_BreakStartTime;
    protected Label lbl_StopTime;
    protected DropDownList ddl_BreakStopTime;
    protected TextBox txt_Notes;
    protected Button btn_AddBreak;
    protected Panel pnl_save;
    protected telririx.PhoenixSqlDataSource sql_Secondary;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return (ASP.app_global_asax)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The hosting page must set this through CallingPageMethod before any break is added.
    /// sub_SendValue calls it with one string argument, so the target needs a matching signature.
    /// </summary>
    Delegate delPageMethod;
    public Delegate CallingPageMethod
    {
        set { delPageMethod = value; }
    }

    protected void sub_SendValue(string mValue)
    {
        object[] obj = new object[1];

        obj[0] = mValue;

        // The single-element array becomes the delegate's argument list.
        delPageMethod.DynamicInvoke(obj);
    }

    protected void btn_AddBreak_Click(object sender, EventArgs e)
    {
        string UserNo = Session["UserNo"].ToString();

        string[] Columns = new string[] { "UserNo", "StartDate", "StartTime", "StopTime", "OptionNo", "Notes" };
        // Each value pairs by position with Columns, so both arrays must keep the same order and
        // length.
        string[] Values = new string[] { Session["UserNo"].ToString(), txt_BreakDate.Text, ddl_BreakStartTime.SelectedValue, ddl_BreakStopTime.SelectedValue, "8", txt_Notes.Text };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_Get_PTOTable", Columns, Values);

        dgv_TimeOffHours.DataBind();
        // This count is taken after the rebind, so it includes the block just added.
        sub_SendValue(dgv_TimeOffHours.Rows.Count.ToString());
    }
    protected void ddl_BreakStartTime_SelectedIndexChanged(object sender, EventArgs e)
    {
        string[] Columns = new string[] { "TimeBlockNo", "BreakDate", "UserNo", "Option" };
        string[] Values = new string[] { ddl_BreakStartTime.SelectedValue, txt_BreakDate.Text,  Session["UserNo"].ToString(), "Stop" };
        // The stop-time choices depend on the chosen start block, the date and the user.
        PhoenixUtils.sub_DropDown(ddl_BreakStopTime, "sam2_TimeBlock", Columns, Values);
        
        lbl_StopTime.Visible = true;
        ddl_BreakStopTime.Visible = true;
    }
    protected void txt_BreakDate_TextChanged(object sender, EventArgs e)
    {
        string[] Columns = new string[] { "TimeBlockNo", "BreakDate", "UserNo", "Option" };
        // A date change reloads the start list and hides the stop controls, so a stop time left
        // from an earlier date cannot be reused.
        string[] Values = new string[] { "0:00", txt_BreakDate.Text, Session["UserNo"].ToString(), "Start" };
        PhoenixUtils.sub_DropDown(ddl_BreakStartTime, "sam2_TimeBlock", Columns, Values);

        lbl_StartTime.Visible = true;
        lbl_StopTime.Visible = false;
        ddl_BreakStartTime.Visible = true;
        ddl_BreakStopTime.Visible = false;
 
    }

    /// <summary>
    /// This runs after every bind, including the one in btn_AddBreak_Click, so each add returns the
    /// form to the date-only state.
    /// </summary>
    protected void dgv_TimeOffHours_DataBound(object sender, EventArgs e)
    {
        txt_BreakDate.Text = "";
        lbl_StartTime.Visible = false;
        lbl_StopTime.Visible = false;
        ddl_BreakStartTime.Visible = false;
        ddl_BreakStopTime.Visible = false;
        txt_Notes.Text = "";
        txt_Notes.Visible = false;

        btn_AddBreak.Visible = false;

        foreach (GridViewRow dRow in dgv_TimeOffHours.Rows) {
            // This sits inside the loop, so the footer cell is hidden only when the grid has rows.
            dgv_TimeOffHours.FooterRow.Cells[6].Visible = false;
            if (dRow.Cells[6].Text == "No")
            {
                ((Button)dRow.FindControl("btn_Edit")).Visible = false;
                ((LinkButton)dRow.FindControl("lbt_Delete")).Visible = false;
            }
        }
        // With zero rows the footer stays visible.
        if (dgv_TimeOffHours.Rows.Count > 0)
        {
            dgv_TimeOffHours.FooterRow.Visible = false;
        }
    }
    protected void ddl_BreakStopTime_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Notes.Visible = true;
        txt_Notes.Focus();
        btn_AddBreak.Visible = true;

    }
    protected void btn_Excel_Click(object sender, EventArgs e)
    {
        // The file name uses the server culture's short date format.
        UtilsForGridview.ExportToExcel(dgv_TimeOffHours, "MyTimeOff_" + DateTime.Today.ToShortDateString());
    }
}
