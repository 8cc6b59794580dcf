/*
 * Runs the open intake report page: the user picks a date range and samples, then Go feeds those
 * choices and the session user number into the grid's data source and binds it. On first load,
 * Page_Load fills default dates and requires a signed-in user. The sample drop-down's update event
 * copies its list into a hidden field, which is where btn_Go_Click reads it. After each bind, the
 * Excel export panel is shown only when the grid has rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Caching;
using System.Data.SqlClient;



public class p11_Report_BO_OpenIntake_BO : System.Web.UI.Page, IRequiresSessionState
{
    protected ScriptManager sm_Audit_Dashboard;
    protected Label Label1;
    protected Label lbl_Sample;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected ImageButton ibt_StartDate;
    protected AjaxControlToolkit.CalendarExtender cal_StartDate;
    protected TextBox txt_StartDate;
    protected ImageButton ibt_EndDate;
    protected AjaxControlToolkit.CalendarExtender cal_EndDate;
    protected TextBox txt_EndDate;
    protected Button btn_Go;
    protected Table tbl_2;
    protected Table tbl_1;
    protected ImageButton ibt_Excel1;
    protected Label lbl_ViewExcel1;
    protected Panel pnl_Excel1;
    protected telririx.PhoenixGridView dgv_Primary;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected HiddenField hf_StartDate;
    protected HiddenField hf_EndDate;
    protected HiddenField hf_SampleList;
    protected HiddenField hf_SamUserNo;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // This is subscribed on every request, postbacks included, because event wiring is not
        // kept between requests; without it, sample changes would never reach hf_SampleList.
        uc_SampleDropDown.uc_SampleDropDown_Updated += sub_SampleSelected;
        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
                Label1.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            else
                Label1.Text = "Open Intake Report BO";

            DateTime currentTime = DateTime.Now;
            // The default range runs from the first of the current month to today, so on the 17th
            // it spans the 1st through the 17th.
            DateTime d = new DateTime(currentTime.Year, currentTime.Month, 1);
            txt_StartDate.Text = d.ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();


            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;

            string seekuserno = "0";

            // Only a real UserNo with no FakeUserNo lets the page render; otherwise the redirect
            // and return skip the drop-down refresh.
            if (Session["UserNo"] != null
                 && Session["FakeUserNo"] == null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();

            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }



            uc_SampleDropDown.Refresh(true);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Dates are read from the text boxes on each click, so later edits count even though the
        // hidden fields keep the first-load values.
        sql_Primary.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_Primary.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        object userNo = Session["UserNo"];
        // A missing session value is sent as "0", not null.
        sql_Primary.SelectParameters["UserNo"].DefaultValue = userNo != null ? userNo.ToString() : "0";
        dgv_Primary.DataBind();
    }
    protected void ibt_Excel1_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            string ast = "OpenIntake_BO_Report";
            telririx.PhoenixGridView agrd = dgv_Primary;
            // The export takes whatever rows the grid currently holds, so Go must have been
            // clicked first.
            UtilsForGridview.ExportToExcel(agrd, ast);
        }
        catch (Exception)
        {
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        telririx.PhoenixGridView agrd = dgv_Primary;
        // Hiding the panel on empty results keeps the export button away when there is nothing to
        // export.
        if (agrd.Rows.Count > 0)
            pnl_Excel1.Visible = true;
        else
            pnl_Excel1.Visible = false;
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {

        hf_SampleList.Value = uc_SampleDropDown.SampleList;

    }
}
