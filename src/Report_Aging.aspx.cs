/*
 * Switches the visible view of MultiViewMain to the index stored in whichever MenuMain item is
 * clicked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_Report_Aging : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value must be an integer index; int.Parse throws on non-numeric text.
        int intTargetView = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = intTargetView;
    }
}
