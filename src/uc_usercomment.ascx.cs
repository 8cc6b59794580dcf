/*
 * Binds the dgv_UserComment grid to sam6_AuditComments rows for one UniqueErrorNo, passed in by a
 * caller through Refresh.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class uc_UserComment : System.Web.UI.UserControl
{
    protected GridView dgv_UserComment;

    #region "Page Event"

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.app_global_asax)Context.ApplicationInstance);
        }
    }

    #endregion

    #region "Event For Get DataView"

    /// <summary>
    /// Replaces the grid's contents on each call; nothing loads it in Page_Load.
    /// </summary>
    public void Refresh(string vUniqueErrorNo)
    {
        string[] WhereColumns;
        string[] WhereValues;

        // Parallel arrays: each column name pairs with the value at the same index, so lengths
        // must match.
        WhereColumns = new string[] { "UniqueErrorNo" };
        WhereValues = new string[] { vUniqueErrorNo };

        PhoenixUtils.sub_GridView(dgv_UserComment, "sam6_AuditComments", WhereColumns, WhereValues);
    }
    #endregion
}
