/*
 * Drives a page that lists assignments in a grid. The first load shows an HTML-encoded menu title
 * from the query string. Grid commands other than sorting look up the clicked row's schedule and
 * redirect to the evaluation page. After binding, a radio choice toggles one column and the footer
 * reports the row count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Services;

public partial class MyPTO : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Set only on first load; the label's view state keeps the text across postbacks.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    /// <summary>
    /// This empty override skips the check that server controls render inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }


    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName != "Sort")
        {
            // The command argument holds the clicked row's index, and selecting that row makes
            // SelectedValue return its data key.
            int index = Convert.ToInt32(e.CommandArgument.ToString());
            dgv_Primary.SelectedIndex = index;
            string[] Types = { "AssignmentNo", "OptionNo" };
            string[] Values = { dgv_Primary.SelectedValue.ToString(), "2" };
            DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam2_Get_Schedule", Types, Values);
            // Only the first returned row supplies the session number and date.
            string SessionNo = dt.Rows[0]["SessionNo"].ToString();
            string SessionDate = dt.Rows[0]["SessionDate"].ToString();


            if (e.CommandName == "RealTime")
            {
                // RealTime and Retro differ only in the session menu number and the SampleType
                // query value.
                Session["RealtimeMenuNo"] = "4";
                string url = "Evaluation_RealTime_PTO.aspx?SessionNo=" + SessionNo + "&SessionDate=" + SessionDate + "&SampleType=Real Time";
                Response.Redirect(url);
            }
            if (e.CommandName == "Retro")
            {
                Session["RealtimeMenuNo"] = "3";
                string url = "Evaluation_RealTime_PTO.aspx?SessionNo=" + SessionNo + "&SessionDate=" + SessionDate + "&SampleType=Retrospective";
                Response.Redirect(url);
            }

        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        if (rbt_ShowBuddy.SelectedValue == "0")
        {
            dgv_Primary.Columns[2].Visible = false;
        }
        else
        {
            dgv_Primary.Columns[2].Visible = true;
        }

        if (dgv_Primary.Rows.Count > 0)
        {
            // For example, five bound rows give the footer text "5 Advocates".
            dgv_Primary.FooterRow.Cells[3].Text = dgv_Primary.Rows.Count.ToString() + " Advocates";
            dgv_Primary.FooterRow.Cells[3].HorizontalAlign = HorizontalAlign.Right;
        }
    }
}
