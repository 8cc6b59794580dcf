/*
 * Opens cpe_Menu expanded on the page's first load and leaves it alone on postbacks.
 */
#region Using Directives
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
#endregion
public partial class CollapsibleMenuPage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipping postbacks keeps whatever Collapsed value cpe_Menu holds, rather than forcing it
        // open on every request.
        if (!IsPostBack)
        {
            cpe_Menu.Collapsed = false;
        }
    }
}
