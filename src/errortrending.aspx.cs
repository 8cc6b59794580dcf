/*
 * Shows a report grid for a chosen sample group and month range, and can export that grid to
 * Excel. On first load it sets the title from the query string and fills the three drop-down lists
 * through PhoenixUtils. The Go button binds the grid from the current selections. The Excel button
 * exports the grid under a file name built from the same selections.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class ErrorTrending : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected DropDownList ddl_SampleGroup;
    protected DropDownList ddl_FromMonth;
    protected DropDownList ddl_ToMonth;
    protected ImageButton ibt_Excel;
    protected Label lbl_ViewExcel;
    protected Button btn_Go;
    protected GridView dgv_Primary;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query-string text is HTML-encoded so it appears as plain text in the label.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "sam20_OtherReport", new string[] { "OptionNo" }, new string[] { "9" });
            PhoenixUtils.sub_DropDown(ddl_FromMonth, "ReportMonth", new string[] { "Option" }, new string[] { "S" });
            PhoenixUtils.sub_DropDown(ddl_ToMonth, "ReportMonth", new string[] { "Option" }, new string[] { "S" });
        }

    }

    protected void sub_LoadReport()
    {
        // The sample group is passed by its value, but both months are passed by their displayed
        // text.
        PhoenixUtils.sub_GridView(dgv_Primary, "sam20_ErrorTrending", new string[] { "SampleGroupNo", "FromDate","ToDate" }
                                             , new string[] { ddl_SampleGroup.SelectedValue, ddl_FromMonth.SelectedItem.ToString(), ddl_ToMonth.SelectedItem.ToString() });
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sub_LoadReport();
    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        string fileName = "";
        fileName = ddl_SampleGroup.SelectedItem.ToString() + "_ErrorTrending_";
        // The file name holds one month when both lists match, for example "G_ErrorTrending_M1",
        // and a range otherwise, "G_ErrorTrending_M1 to M2".
        if (ddl_FromMonth.SelectedValue == ddl_ToMonth.SelectedValue)
        {
            fileName = fileName + ddl_FromMonth.SelectedItem.ToString();
        }
        else
        {
            fileName = fileName + ddl_FromMonth.SelectedItem.ToString() + " to " + ddl_ToMonth.SelectedItem.ToString();
        }
        try
        {
            UtilsForGridview.ExportToExcel(dgv_Primary, fileName);
        }
        catch (Exception)
        {

        }

    }
    protected void ddl_FromMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Copying the index works because Page_Load fills both month lists with the same call and
        // arguments.
        ddl_ToMonth.SelectedIndex = ddl_FromMonth.SelectedIndex;
    }
}
