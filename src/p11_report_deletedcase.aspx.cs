/*
 * Runs a date-range report page filtered by a chosen sample list. Page_Load hooks the sample
 * dropdown's update event and fills default dates on first load. Picking samples stores the list
 * in a hidden field and hides any shown results. Go copies the dates and list into the query
 * parameters and binds the grid. The bind result decides whether the Excel export panel appears.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_Report_DeletedCase : System.Web.UI.Page
{
    protected ScriptManager sm_Audit_Dashboard;
    protected Label Label1;
    protected ImageButton ibt_StartDate;
    protected TextBox txt_StartDate;
    protected ImageButton ibt_EndDate;
    protected TextBox txt_EndDate;
    protected Panel pnl_Inventory;
    protected ImageButton ibt_ExcelAuditor;
    protected Label lbl_ViewExcelAuditor;
    protected Panel pnl_Excel_Auditor;
    protected HiddenField hf_SampleList;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The handler is attached again on every request, postbacks included, so that
        // sub_SampleSelected still runs when the dropdown changes.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!IsPostBack)
        {
            DateTime dt = DateTime.Now;
            // This defaults the range to the current month so far: a visit in mid-March gives 1
            // March through today.
            DateTime dt1 = new DateTime(dt.Year, dt.Month, 1);
            txt_StartDate.Text = dt1.ToShortDateString();

            txt_EndDate.Text = DateTime.Today.ToShortDateString();
            dgv_Primary.ShowFooter = false;
            uc_SampleDropDown.Refresh(true);
        }
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // The hidden field keeps the selection across postbacks for btn_Go_Click to read.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        // Results from the old selection stay hidden until Go is clicked again.
        dgv_Primary.Visible = false;
        pnl_Excel_Auditor.Visible = false;
    }


    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sql_Primary.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_Primary.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;
    }

    protected void ibt_ExcelAuditor_Click(object sender, ImageClickEventArgs e)
    {
        String sFileName = "DeletedCase_Report";
        telririx.PhoenixGridView dgv = dgv_Primary;
        // An empty grid produces no export file.
        if (dgv.Rows.Count > 0)
            PhoenixUtils.exportToExcel(dgv, sFileName);
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        telririx.PhoenixGridView dgv = dgv_Primary;

        // The export panel shows only when the bind returned rows.
        if (dgv.Rows.Count > 0)
            pnl_Excel_Auditor.Visible = true;
        else
            pnl_Excel_Auditor.Visible = false;
    }
}
