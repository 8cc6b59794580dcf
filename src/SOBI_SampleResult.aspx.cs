/*
 * On first load, the page shows the menu title from the query string and fills the grid from
 * "[sam20_Status_WeeklySample]" with empty parameter and column arrays; each data bind then totals
 * grid columns and labels the footer with the row count.
 */
#region Using Directions

using System;

#endregion

public class SOBI_SampleResult : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected System.Web.UI.WebControls.GridView dgv_Primary;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region Page load.

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // HtmlEncode keeps any markup in the query value from rendering as HTML.
            lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);

            string[] parameter = new string[0];
		    string[] Columname = new string[0];

            PhoenixUtils.sub_GridView(dgv_Primary, "[sam20_Status_WeeklySample]", parameter, Columname);

        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        UtilsForGridview.CountTotal(dgv_Primary, 8, 11);

        // The footer is written only when rows exist; five rows give "5 Samples" in its second
        // cell.
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + " Samples";
            dgv_Primary.FooterRow.Cells[1].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
    }

    #endregion

}
