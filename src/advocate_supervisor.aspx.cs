/*
 * Web page where a user enters a user number, searches by rebinding a grid, or saves by running
 * the stored procedure with that number and option "I". Both buttons refresh the grid through
 * DataBind, which re-queries its bound data source.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.SessionState;

public class Advocate_Supervisor : System.Web.UI.Page, IRequiresSessionState
{
    #region controls
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected TextBox txt_UserNo;
    protected Button btn_Search;
    protected GridView dgv_Primary;
    protected Button btn_Save;
    protected telririx.PhoenixSqlDataSource sql_UpdateRule;
    protected HtmlForm form1;
    #endregion

    #region page_load
    new protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    new protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }
    #endregion

    #region Events
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Focus and the title are set on every request except callbacks, so postbacks from either
        // button also reset them.
        if (!IsCallback)
        {
           txt_UserNo.Focus();
           // Encoding the query-string value keeps any markup in it displayed as text.
           lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    protected void btn_Search_Click(object sender, System.EventArgs e)
    {
        string temp = txt_UserNo.Text;
        dgv_Primary.DataBind();
    }

    protected void sql_UpdateRule_Deleting(object sender, System.Web.UI.WebControls.SqlDataSourceCommandEventArgs e)
    {

    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Names and values pair by position, so both arrays must keep the same length and order.
        string[] stParam = new string[] { "UserNo", "Option" };
        string[] stParamValues = new string[] { txt_UserNo.Text, "I" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_FindAdvocateSupervisor", stParam, stParamValues);
        // Rebinding after the procedure makes the grid reload and show its effect.
        dgv_Primary.DataBind();
    }
    #endregion
}
