/*
 * Shows a call-record search page: normal loads focus the call-number box and show the menu title
 * from the query string, and the search button rebinds the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class CallrecordSupervisor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsCallback)
        {
            txt_UniqueCallNo.Focus();
            // Encoding makes the query-string value display as literal text, not markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(this.Request.QueryString["MenuTitle"]);
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        this.dgv_Primary.DataBind();
    }
}
