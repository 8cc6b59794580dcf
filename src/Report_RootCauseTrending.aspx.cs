/*
 * Runs a report page: the first load shows the menu title and fills the sample group list, and
 * choosing a group enables Go. Go binds the grid for that group and the entered start date, then
 * reveals the Excel export controls. Binding fires the grid's DataBound handler, which records the
 * end time and row count, so the start and end labels bracket one load. Changing the group hides
 * the grid and clears those labels and export controls until Go is pressed again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Report_RootCauseTrending : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack != true)
        {
            // The title comes from the query string, so it is HTML-encoded before display.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "sam20_OtherReport", new string[] { "OptionNo" }, new string[] { "9" });
        }

    }
    //***********************************************
    public override void VerifyRenderingInServerForm(Control control) { }
    //***********************************************
    protected void sub_LoadReport()
    {
        // Parameter names and values are passed as parallel arrays, matched by position.
        PhoenixUtils.sub_GridView(dgv_Primary, "sam20_RootCauseTrending", new string[] { "SampleGroupNo",  "PickDate" }, new string[] { ddl_SampleGroup.SelectedValue, txt_StartDate.Text  });
    }

    //***********************************************
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        lbl_Start.Text = DateTime.Now.ToLongTimeString();
        sub_LoadReport();
        ibt_Excel.Visible = true;
        lbl_ViewExcel.Visible = true;
    }
    //***********************************************
    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {

        string Title = "";
        // The export name joins the selected group's display text with a fixed suffix.
        Title = ddl_SampleGroup.SelectedItem.ToString() + "_RootCauseTrending_Weekly";
        try
        {
            UtilsForGridview.ExportToExcel(dgv_Primary, Title);
        }
        catch (Exception) { }
    }
    //***********************************************
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
         lbl_End.Text = DateTime.Now.ToLongTimeString();
         lbl_Count.Text = dgv_Primary.Rows.Count.ToString() + " Records";
         dgv_Primary.Visible = true;
    }
    //***********************************************
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Primary.Visible = false;
        lbl_Count.Text = "";
        lbl_Start.Text = "";
        lbl_End.Text = "";
        ibt_Excel.Visible = false;
        lbl_ViewExcel.Visible = false;
        // Go stays disabled while the list's first entry is selected.
        if (ddl_SampleGroup.SelectedIndex == 0)
        {
            btn_Go.Enabled = false;
        }
        else
        {
            btn_Go.Enabled = true;
        }
    }

    //***********************************************
}
