/*
 * Shows an error heading naming the failed page, taken from the aspxerrorpath query value on the
 * first, non-postback load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class CEM_ErrorPage : System.Web.UI.Page
{
    protected Label lbl_ErrorPage;
    protected Label Label1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A missing query value becomes empty, and slashes are stripped before HTML-encoding,
            // so "/a/b.aspx" shows as "ab.aspx".
            lbl_ErrorPage.Text = "<H1>Error has occurred on web page: <font color=red>" + HttpUtility.HtmlEncode((Request.QueryString["aspxerrorpath"] ?? "").Replace("/", "")) + "</font></H1>";
        }
    }
}
