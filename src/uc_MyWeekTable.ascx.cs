/*
 * Fills a range-type drop-down from a code-list lookup on first load, and signals the hosting page
 * with "Refresh" each time the week grid finishes binding. The page must assign CallingPageMethod
 * before the grid binds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class uc_MyWeekTable : System.Web.UI.UserControl
{
    protected DropDownList ddl_RangeType;
    protected GridView dgv_WeekTable;
    protected telririx.PhoenixSqlDataSource sql_WeekTable;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request keeps postbacks from rebuilding the list and resetting
        // the user's choice.
        if (!IsPostBack)
        {
            // Field names and values pair up by position: LookupCategory with "RangeType",
            // OptionNo with "0".
            string[] fld = { "LookupCategory", "OptionNo" };
            string[] val = { "RangeType", "0" };

            PhoenixUtils.sub_DropDown(this.ddl_RangeType, "sam5_System_CodeList", fld, val);

        }
    }

    Delegate delPageMethod;
    public Delegate CallingPageMethod
    {
        set { this.delPageMethod = value; }
    }

    protected void sub_SendValue(string mValue)
    {
        // DynamicInvoke passes mValue as the only argument, so the page's delegate must accept a
        // single string parameter.
        this.delPageMethod.DynamicInvoke(new object[] { mValue });
    }

    protected void dgv_WeekTable_DataBound(object sender, EventArgs e)
    {
        sub_SendValue("Refresh");
    }
}
