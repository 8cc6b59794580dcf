/*
 * Shows a quick tip for one field in a popup. On first load it reads the field and section numbers
 * from the query string, fetches the tip with a stored procedure and fills the page. The close
 * button asks the parent page to close the popup.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class p11_QuickTip : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on first request keeps postbacks, such as the close click, from running the
        // lookup again.
        if (!IsPostBack)
        {

            string N = Request.QueryString["FieldNo"].ToString();
            string S = Request.QueryString["SectionNo"].ToString();

            lbl_FieldNo.Text = HttpUtility.HtmlEncode(N);
            System.Data.DataTable dt_QuickTip = new System.Data.DataTable();
            String[] strColumn ={ "Option", "FieldNo", "SectionNo" };
            String[] strParameter = { "Select", N, S };
            dt_QuickTip = PhoenixUtils.sub_StoredProcedure_DataTable("p11_OpenQuickTip", strColumn, strParameter);
            // Only the first row is used. With no rows, the controls keep their markup defaults.
            if (dt_QuickTip.Rows.Count > 0)
            {
                txt_QuickTip.Text = dt_QuickTip.Rows[0]["QuickTip"].ToString();
                lbl_SourceDocument.Text = HttpUtility.HtmlEncode(dt_QuickTip.Rows[0]["SourceDocument"].ToString());
                lbl_Field.Text = HttpUtility.HtmlEncode(dt_QuickTip.Rows[0]["Field"].ToString());
                lbl_Section.Text = HttpUtility.HtmlEncode(dt_QuickTip.Rows[0]["Section"].ToString());
            }
        }
        Master.bodyClass = "popup";
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Session["Page"] = "QuickTip";
        // Clicks the parent page's button whose id ends in btn_CloseFeedBackPopUp.
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
    }
}
