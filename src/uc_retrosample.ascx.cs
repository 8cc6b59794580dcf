/*
 * Shows the signed-in user's schedule sessions in a grid loaded from the sam2_Get_Schedule stored
 * procedure, with the radio list choosing which option the procedure runs. Row commands either
 * redirect to the real-time evaluation page for the chosen session or delete it and reload. The
 * host page can register a delegate for values sent back from the control.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public class uc_RetroSample : System.Web.UI.UserControl
{
    protected HiddenField hf_StartDate;
    protected RadioButtonList rbt_ShowBuddy;
    protected GridView dgv_Primary;
    protected Table tbl_Top;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Refresh();
        }
    }

    private Delegate delPageMethod;
  

    public Delegate CallingPageMethod
    {
        set { delPageMethod = value; }
    }

    /// <summary>
    /// CallingPageMethod must be set before this runs, because a null delPageMethod throws.
    /// </summary>
    protected void sub_SendValue(String mValue)
    {
        Object[] parameters = { mValue };
        delPageMethod.DynamicInvoke(parameters);
    }

    public void Refresh()
    {
        string OptionNo;
        // Selection "0" maps to option 2, and any other value, including no selection, maps to 4.
        if (rbt_ShowBuddy.SelectedValue == "0")
        { OptionNo = "2"; }
        else
        { OptionNo = "4"; }
         string[] Column = { "AuditorNo", "OptionNo" };
        // Session["UserNo"] must be set, because a null value throws here.
        string[] Data = { Session["UserNo"].ToString(), OptionNo };
        PhoenixUtils.sub_GridView(dgv_Primary, "sam2_Get_Schedule", Column, Data);
    }

    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        Int32 index = Convert.ToInt32(e.CommandArgument.ToString());
        // Selecting the row by its CommandArgument index lets SelectedDataKey read that row's
        // SessionNo and SessionDate keys.
        dgv_Primary.SelectedIndex = index;

        String SessionNo = dgv_Primary.SelectedDataKey["SessionNo"].ToString();
        DateTime SessionDate = Convert.ToDateTime(dgv_Primary.SelectedDataKey["SessionDate"]);
        string vDate = SessionDate.ToShortDateString();

        if (e.CommandName == "RealTime")
        {
            Session["RealtimeMenuNo"] = "3";
            // vDate uses the server culture's short date format.
            string nextpage = "Evaluation_RealTime_PTO.aspx?SessionNo=" + SessionNo + "&SessionDate=" + vDate + "&SampleType=" + "Retrospective"; ;
            Response.Redirect(nextpage );
        }
        if (e.CommandName == "DeleteSession")
        {
            string[] Column = { "OptionNo", "SessionNo" };
            // Deleting uses the same procedure with option 5, and Refresh then rebinds the grid.
            string[] Data = { "5", SessionNo };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_Get_Schedule", Column, Data);
            Refresh();
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        if (dgv_Primary.Rows.Count > 0)
        {
            // With 7 rows, the fourth footer cell reads "7 Sessions".
            dgv_Primary.FooterRow.Cells[3].Text = dgv_Primary.Rows.Count.ToString() + " Sessions";
            dgv_Primary.FooterRow.Cells[3].HorizontalAlign = HorizontalAlign.Right;
        }
    }
    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        Refresh();
    }
}
