/*
 * Master page holding the shared header labels and body element; content pages fill the menu
 * title, user name and module and add body classes through its properties. On load, the menu-title
 * panel is hidden if no title was set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Site : System.Web.UI.MasterPage
{
#region DECLARATION
    protected ContentPlaceHolder HeadContent;
    protected Label lbl_MenuTitle;
    protected Label lbl_UserName;
    protected Label lbl_Module;
    protected Panel pn_MenuTitle;
    protected ContentPlaceHolder MainContent;
    protected HtmlForm form1;
    protected HtmlGenericControl masterBody;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected global::ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
#endregion DECLARATION

    public String bodyClass
    {
        set
        {
            AttributeCollection attributes;
            attributes = this.masterBody.Attributes;
            // Appends instead of replacing, so each assignment adds one class after a space;
            // setting "a" then "b" on an empty class gives " a b".
            attributes["class"] = attributes["class"] + " " + value;
        }
    }

    public String MenuTitle
    {
        get
        {
            return lbl_MenuTitle.Text;
        }
        set
        {
            // Only the menu title is HTML-encoded; UserName and Module are stored as given.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(value);
        }
    }

    public String UserName
    {
        get
        {
            return lbl_UserName.Text;
        }
        set
        {
            lbl_UserName.Text = value;
        }
    }

    public String Module
    {
        get
        {
            return lbl_Module.Text;
        }
        set
        {
            lbl_Module.Text = value;
        }
    }

    public void setUserName(String usrName)
    {
        String[] vsNames, vsValues;

        vsNames = new String[] { "Option", "UserNo" };
        vsValues = new String[] { "UserNo", usrName };

        // Shows the scalar the stored procedure returns for Option "UserNo" and the given value,
        // not the value passed in.
        lbl_UserName.Text = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_UserNo", vsNames, vsValues);       
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Panel pn = (Panel)Page.Master.FindControl("pn_MenuTitle");
        Label lbl = (Label)Page.Master.FindControl("pn_MenuTitle").FindControl("lbl_MenuTitle");
        // The content page's own Load runs before this one, so a title set there keeps the panel
        // visible.
        if (lbl.Text == "")
        {
            pn.Style.Add("display", "none");
        }
    }
}
