/*
 * Web page that fills two drop-downs on first load, binds a grid to a SQL data source filtered by
 * the chosen month and sample group when Go is clicked, and exports that grid to Excel; changing a
 * selection hides the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using telririx;

public partial class Report_DailyReview : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled only on the first request, so postbacks keep the user's selections.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            string[] Text = { "Option" };
            string[] Value = { "S" };

            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", Text, Value);

            string[] Text1 = { "OptionNo" };
            string[] Value1 = { "9" };

            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "sam20_OtherReport", Text1, Value1);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        dgv_Primary.Visible = true;
        // The month uses the item's display text, while the group uses its value.
        SqlDataSource1.SelectParameters["ReportMonth"].DefaultValue = ddl_ReportMonth.SelectedItem.ToString();
        SqlDataSource1.SelectParameters["SampleGroupNo"].DefaultValue = ddl_SampleGroup.SelectedValue.ToString();
        // Parameters must be set before binding so the query uses them.
        dgv_Primary.DataBind();
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The file name carries today's date in the server culture's short format.
            UtilsForGridview.ExportToExcel(dgv_Primary, "Daily_Review_Extract_" + DateTime.Today.ToShortDateString());
        }
        catch (Exception)
        {

        }

    }

    protected void ddl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The grid stays hidden until Go rebinds it with the new selection.
        dgv_Primary.Visible = false;
    }
}
