/*
 * Shows schedule conflicts and lets the user move a conflicting session. On the first request the
 * page sets its title from the query string and fills the conflict grid. Choosing a conflict row
 * fills a detail grid for that user, date and user type. Choosing a detail row calls
 * sam_Schedule_Find_NextSlot for that session, refreshes the conflict grid and hides the details.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class ScheduleConflict : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected Label lbl_Message;
    protected GridView dgv_Conflict;
    protected GridView dgv_Conflict_Detail;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Encoding makes the query text show as literal text, not markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            sub_Load();
        }
    }


    protected void dgv_Conflict_SelectedIndexChanged(object sender, EventArgs e)
    {
        string[] DetailKey = new string[] { "UserNo", "SessionDate", "UserType" };

        // The grid's data keys must include these three fields.
        string[] DetailValues = new string[] { dgv_Conflict.SelectedDataKey["UserNo"].ToString(),
                                               dgv_Conflict.SelectedDataKey["SessionDate"].ToString(),
                                               dgv_Conflict.SelectedDataKey["UserType"].ToString()                                              
                                              };

        // Key names and values are paired by position, so both arrays must keep the same order.
        PhoenixUtils.sub_GridView(dgv_Conflict_Detail, "sam_Schedule_Conflict_Detail", DetailKey, DetailValues);

        dgv_Conflict_Detail.Visible = true;
    }

    protected void dgv_Conflict_Detail_SelectedIndexChanged(object sender, EventArgs e)
    {
        string[] Key = new string[] { "SessionNo" };

        string[] Values = new string[] { dgv_Conflict_Detail.SelectedDataKey["SessionNo"].ToString()
                                       };

        PhoenixUtils.sub_StoredProcedure_NonQuery("[sam_Schedule_Find_NextSlot]", Key, Values);

        // Reloading makes the conflict list show the state after the procedure ran.
        sub_Load();

        // The detail rows belong to the old selection, so they are hidden.
        dgv_Conflict_Detail.Visible = false;
    }
    

    protected void sub_Load()
    {
        // The conflict query is called with no parameters.
        string[] Key = new string[] { };
        string[] Values = new string[] { };

        dgv_Conflict.DataSource = null;
        dgv_Conflict.DataBind();


        PhoenixUtils.sub_GridView(dgv_Conflict, "sam_Schedule_Conflict", Key, Values);
    }
}
