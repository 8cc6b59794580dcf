/*
 * Web page for managing QA teams and their members. Choosing a row in the team grid stores that
 * team's LookUpNo in hf_BuddyGroupNo, and every later member load, add and remove passes it as
 * TeamNo, so a team command must run before those actions. Members are read and changed through
 * the stored procedure sam7_QATeam_Transaction, with a different Option value for each action.
 * User search fills dgv_Auditor through sam3_FindUser. The Profile command and the Add link show
 * the team in ddv_TeamDetail, in read-only and insert mode respectively.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public partial class QASupervisorTeamSetup : System.Web.UI.Page
{
    /// <summary>
    /// Only on the first request does the page show the HTML-encoded MenuTitle query value and bind
    /// the team grid; postbacks keep the state they already have.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            dgv_Team.DataBind();
        }
    }
    /// <summary>
    /// Reloads the current team's members with Option 9 and writes a count into footer cell 0. For
    /// example, one row gives "1 Auditor" and three rows give "3 Auditors"; with no rows the footer
    /// is left unchanged.
    /// </summary>
    protected void sub_Load_BuddyGroupMember()
    {
        string sAuditor = " Auditors";
        string[] sKeyArr ={ "TeamNo", "Option" };
        string[] sValueArr ={ hf_BuddyGroupNo.Value, "9" };

        PhoenixUtils.sub_GridView(dgv_BuddyGroupMember, "sam7_QATeam_Transaction", sKeyArr, sValueArr);

        dgv_BuddyGroupMember.Visible = true;
        if (dgv_BuddyGroupMember.Rows.Count > 0)
        {
            if (dgv_BuddyGroupMember.Rows.Count == 1)
            {
                sAuditor = " Auditor";
            }
            dgv_BuddyGroupMember.FooterRow.Cells[0].Text = dgv_BuddyGroupMember.Rows.Count.ToString() + sAuditor;
            dgv_BuddyGroupMember.FooterRow.Cells[0].Font.Bold = false;
            dgv_BuddyGroupMember.FooterRow.Cells[0].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
    }

    protected void lbt_BackToList_Click(object sender, EventArgs e)
    {
        Reset();
    }
    /// <summary>
    /// Returns to the team list by hiding both panels and the profile control, then rebinds the
    /// grid so any changes appear.
    /// </summary>
    protected void Reset()
    {
        dgv_Team.Visible = true;
        pnl_Member.Visible = false;
        pnl_Profile.Visible = false;
        dgv_Team.DataBind();
        uc_ProfileUser.Visible = false;
    }
    /// <summary>
    /// Rebinds the team grid after a data source update so the saved values show.
    /// </summary>
    protected void SqlDataSource1_OnUpdated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Team.DataBind();
    }

    protected void dgv_Team_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is read as the row index, so every command in this grid must carry its
        // row index; both commands then use the selected row's keys.
        int iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Team.SelectedIndex = iIndex;
        hf_BuddyGroupNo.Value = dgv_Team.SelectedDataKey["LookUpNo"].ToString();
        lbl_SampleTitle.Text = HttpUtility.HtmlEncode(hf_BuddyGroupNo.Value + ". " + dgv_Team.SelectedDataKey["LookUpTitle"].ToString());

        if (e.CommandName == "Member")
        {
            dgv_Team.Visible = false;
            pnl_Profile.Visible = false;
            pnl_Member.Visible = true;

            // This repeats the footer count logic of sub_Load_BuddyGroupMember, but here the
            // grid's Visible flag is not set.
            string sTeammemeber = " Auditors";
            string[] sKeyArr ={ "TeamNo", "Option" };
            string[] sValueArr ={ hf_BuddyGroupNo.Value, "9" };            

            PhoenixUtils.sub_GridView(dgv_BuddyGroupMember, "sam7_QATeam_Transaction", sKeyArr, sValueArr);

            if (dgv_BuddyGroupMember.Rows.Count > 0)
            {
                if (dgv_BuddyGroupMember.Rows.Count == 1)
                {
                    sTeammemeber = " Auditor";
                }
                dgv_BuddyGroupMember.FooterRow.Cells[0].Text = dgv_BuddyGroupMember.Rows.Count.ToString() + sTeammemeber;
                dgv_BuddyGroupMember.FooterRow.Cells[0].Font.Bold = false;
                dgv_BuddyGroupMember.FooterRow.Cells[0].HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            }
            // Clears the search results and dgv_BuddyGroup so rows left over from a previously
            // opened team are not shown.
            dgv_Auditor.DataSource = null;
            dgv_Auditor.DataBind();

            dgv_BuddyGroup.DataSource = null;
            dgv_BuddyGroup.DataBind();
        }
        else if (e.CommandName == "Profile")
        {
            pnl_Member.Visible = false;
            pnl_Profile.Visible = true;

            // Switches back to read-only before binding, so the detail view never opens still in
            // insert or edit mode.
            if (ddv_TeamDetail.CurrentMode != DetailsViewMode.ReadOnly)
            {
                ddv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
            }
            ddv_TeamDetail.DataBind();
        }

    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        pnl_Profile.Visible = false;
        // An empty search box clears the results instead of querying; any other text is passed
        // unchanged as the Search parameter.
        if (txt_SearchString.Text == "")
        {
            dgv_Auditor.DataSource = null;
            dgv_Auditor.DataBind();
        }
        else
        {
            string[] sKeyArr ={ "Search" };
            string[] sValueArr ={ txt_SearchString.Text };

            PhoenixUtils.sub_GridView(dgv_Auditor, "sam3_FindUser", sKeyArr, sValueArr);
            dgv_Auditor.Visible = true;

        }

        dgv_BuddyGroup.DataSource = null;
        dgv_BuddyGroup.DataBind();
    }

    protected void lbt_Add_Click(object sender, EventArgs e)
    {
        pnl_Member.Visible = false;
        pnl_Profile.Visible = true;
        // Refreshes the profile control with "0" and puts the detail view in insert mode for a new
        // team.
        uc_ProfileUser.Refresh("0");
        ddv_TeamDetail.ChangeMode(DetailsViewMode.Insert);
    }


    protected void dgv_Auditor_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Auditor.SelectedIndex = iIndex;
        string sUserNo = dgv_Auditor.SelectedDataKey["UserNo"].ToString();

        if (e.CommandName == "Add")
        {
            dgv_BuddyGroupMember.Visible = true;
            string[] sKeyArr ={ "TeamNo", "UserNo", "Option", "AdminNo" };
            // Session["UserNo"] must be set, or ToString throws; it is sent as AdminNo, and the
            // target team is taken from hf_BuddyGroupNo.
            string[] sValueArr ={ hf_BuddyGroupNo.Value, sUserNo, "4", Session["UserNo"].ToString() };

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_QATeam_Transaction", sKeyArr, sValueArr);

            sub_Load_BuddyGroupMember();
            pnl_Search.Visible = true;
            // After a member is added, the search box regains focus and selects its text on focus,
            // ready for the next search.
            txt_SearchString.Attributes.Add("onfocus", "this.select();");
            txt_SearchString.Focus();
        }
        else if (e.CommandName == "Profile")
        {
            uc_ProfileUser.Visible = true;
            uc_ProfileUser.Refresh(sUserNo);
        }
    }

    protected void dgv_BuddyGroupMember_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_BuddyGroupMember.SelectedIndex = iIndex;
        if (e.CommandName == "Remove")
        {
            // Removal uses the same procedure with Option 6 and then reloads the member grid and
            // its footer count.
            string sUserNo = dgv_BuddyGroupMember.SelectedDataKey["UserNo"].ToString();
            string[] sKeyArr ={ "TeamNo", "UserNo", "Option", "AdminNo" };
            string[] sValueArr ={ hf_BuddyGroupNo.Value, sUserNo, "6", Session["UserNo"].ToString() };

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_QATeam_Transaction", sKeyArr, sValueArr);

            sub_Load_BuddyGroupMember();
        }
    }

}
