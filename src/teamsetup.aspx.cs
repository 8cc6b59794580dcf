/*
 * Code-behind for an ASP.NET Web Forms page that lists buddy groups filtered by team type, office
 * and sample group, then lets the user manage one selected group's auditor members, its samples,
 * or its detail record. State crosses postbacks in hidden fields: hf_BuddyGroupNo is set by a
 * dgv_Team row command and passed as TeamNo by every member and sample handler, so one of those
 * commands must come first. All data goes through PhoenixUtils helpers that call stored
 * procedures; sam6_BuddyGroup is called with a different Option value for each list, add, remove
 * and save step. After each change, the affected grid is reloaded so it shows the new state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

/// <summary>
/// IRequiresSessionState is a marker interface that makes ASP.NET give this page read/write session
/// access.
/// </summary>
public class TeamSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected Label lbl_Message;
    /// <summary>
    /// Filled on a sample Save from the selected row's key and then passed as SampleNo to the
    /// status update.
    /// </summary>
    protected HiddenField hf_SampleNo;
    /// <summary>
    /// DefaultSearch reads this field instead of ddl_SampleGroup, so the filter changes only when
    /// the dropdown's change handler copies the value in.
    /// </summary>
    protected HiddenField hf_SampleGroupNo;
    /// <summary>
    /// Copied from ddl_TeamType in its change handler and read by DefaultSearch as TeamTypeNo.
    /// </summary>
    protected HiddenField hf_TeamTypeNo;
    /// <summary>
    /// Current group number, taken from the LookUpNo key of the chosen dgv_Team row.
    /// </summary>
    protected HiddenField hf_BuddyGroupNo;
    /// <summary>
    /// Account name without its domain part, set on first load and passed as LoginID to member add,
    /// remove and save calls but not to sample calls.
    /// </summary>
    protected HiddenField hf_LoginID;
    protected DropDownList ddl_TeamType;
    protected DropDownList ddl_SampleGroup;
    protected DropDownList ddl_Office;
    protected LinkButton lbt_Add;
    protected Table tbl_Search;
    protected GridView dgv_Team;
    protected DetailsView ddv_TeamDetail;
    protected telririx.PhoenixSqlDataSource SqlDataSource1;
    protected Panel pnl_Profile;
    protected Label lbl_SampleTitle;
    protected LinkButton lbt_BackToList;
    protected Table tbl_001;
    protected RadioButtonList rbt_SelectStatus;
    protected GridView dgv_BuddyGroupMember;
    protected Table Table2;
    protected Label lbl_Search;
    protected TextBox txt_SearchString;
    protected Button btn_Search;
    protected GridView dgv_Auditor;
    protected Table Table3;
    protected Panel pnl_Search;
    protected GridView dgv_BuddyGroup;
    protected Table Table4;
    protected Panel pnl_UserTeam;
    protected Table Table1;
    protected Panel pnl_Member;
    protected Label lbl_SampleTitle2;
    protected LinkButton lbt_BackToList2;
    protected RadioButtonList rbt_SelectStatus2;
    protected GridView dgv_BuddyGroupSample;
    protected Label lbl_Search2;
    protected TextBox txt_SampleSearch;
    protected Button btn_SampleSearch;
    protected GridView dgv_Sample;
    protected Table Table6;
    protected Panel pnl_Search2;
    protected GridView dgv_UserSample;
    protected Table Table7;
    protected Panel Panel2;
    protected Table Table5;
    protected Panel pnl_Sample;
    protected uc_ProfileUser uc_ProfileUser;
    protected Table tbl_Bottom;
    protected HtmlForm form1;

    /// <summary>
    /// Typed accessor that casts the context profile; the cast throws if the profile is of another
    /// type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; } }
    protected ASP.app_global_asax ApplicationInstance { get { return (ASP.app_global_asax)this.Context.ApplicationInstance; } }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Dropdowns and the login id are set only on the first request, so a postback does not
        // refill the lists over the user's choices.
        if (!IsPostBack)
        {
            //System data
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            //Page specific
            PhoenixUtils.sub_DropDown
                (ddl_SampleGroup,
                "sam5_System_CodeList",
                new string[] { "LookupCategory" },
                new string[] { "SampleGroup" }
                );
            PhoenixUtils.sub_DropDown
                (ddl_Office,
                "sam5_System_CodeList",
                new string[] { "LookupCategory" },
                new string[] { "Office" }
                );
            PhoenixUtils.sub_DropDown
                (ddl_TeamType,
                "sam5_System_CodeList",
                new string[] { "LookupCategory" },
                new string[] { "TeamType" }
                );

            // The disposed identity is that of the running Windows account. For "CORP\abc",
            // IndexOf gives 4, subLength 5, length 8, so Substring(5, 3) yields "abc". Without a
            // backslash, IndexOf is -1 and subLength 0, so the whole name is kept.
            using (System.Security.Principal.WindowsIdentity userName = System.Security.Principal.WindowsIdentity.GetCurrent())
            {
                int nLength = userName.Name.Length;
                int subLength = userName.Name.IndexOf("\\") + 1;
                hf_LoginID.Value = userName.Name.Substring(subLength, nLength-subLength);
            }
        }
    }
    /// <summary>
    /// Reloads the selected group's members (Option 9) filtered by the status radio list and writes
    /// a count in the footer. The dgv_Team Member branch and rbt_SelectStatus handler repeat these
    /// steps inline, so a change here may be needed there too.
    /// </summary>
    protected void sub_Load_BuddyGroupMember()
    {
        string strText = " Auditors";
        PhoenixUtils.sub_GridView(dgv_BuddyGroupMember, 
            "sam6_BuddyGroup",
            new string[] { "TeamNo", "CurrentStatus", "Option" },
            new string[] { hf_BuddyGroupNo.Value, rbt_SelectStatus.SelectedValue.ToString(), "9" }
            );
        dgv_BuddyGroupMember.Visible = true;

        //Display the total number of Member in a group as the Footer Title
        if (dgv_BuddyGroupMember.Rows.Count > 0)
        {
            if (dgv_BuddyGroupMember.Rows.Count == 1)
            {
                strText = " Auditor";
            }
            dgv_BuddyGroupMember.FooterRow.Cells[0].Text = dgv_BuddyGroupMember.Rows.Count.ToString() + strText;
            dgv_BuddyGroupMember.FooterRow.Cells[0].Font.Bold = false;
            dgv_BuddyGroupMember.FooterRow.Cells[0].HorizontalAlign = HorizontalAlign.Center;
        }
    }
    //Method for DropDownList
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reset already runs DefaultSearch with the old hidden value; the second DefaultSearch
        // after the copy is the one that applies the new sample group.
        Reset();
        hf_SampleGroupNo.Value = ddl_SampleGroup.SelectedValue.ToString();
        DefaultSearch();
    }
    protected void ddl_Office_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Office is read directly from ddl_Office, so Reset's search already uses the new office
        // and the following call repeats it.
        Reset();
        DefaultSearch();
    }
    protected void ddl_TeamType_SelectedIndexChanged(object sender, EventArgs e)
    {
        Reset();
        hf_TeamTypeNo.Value = ddl_TeamType.SelectedValue.ToString();
        DefaultSearch();
    }

    //Method for linkbutton
    protected void lbt_BackToList_Click(object sender, EventArgs e)
    {
        Reset();
    }

    /// <summary>
    /// Returns to the team list view: shows dgv_Team, hides the three panels, reruns the search and
    /// hides the user profile control.
    /// </summary>
    protected void Reset()
    {
        dgv_Team.Visible = true;
        pnl_Sample.Visible = false;
        pnl_Member.Visible = false;
        pnl_Profile.Visible = false;

        DefaultSearch();
        uc_ProfileUser.Visible = false;
    }
    /// <summary>
    /// Lists groups (Option 1) matching type, office and sample group, then binds null to
    /// dgv_Auditor so old user search results disappear.
    /// </summary>
    protected void DefaultSearch()
    {
        PhoenixUtils.sub_GridView(dgv_Team,
            "Sam6_BuddyGroup",
            new string[] { "TeamTypeNo", "OfficeNo","SampleGroupNo", "Option" },
            new string[] { hf_TeamTypeNo.Value, ddl_Office.SelectedValue, hf_SampleGroupNo.Value, "1"}
            );
        dgv_Auditor.DataSource = null;
        dgv_Auditor.DataBind();
    }

    /// <summary>
    /// After SqlDataSource1 reports an update, the team list is reloaded so edited values show in
    /// dgv_Team.
    /// </summary>
    protected void SqlDataSource1_OnUpdated(object sender, SqlDataSourceStatusEventArgs e)
    {
        DefaultSearch();
    }
    
    //Method for dgv_Team gridview
    protected void dgv_Team_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is read as the row index. It must be assigned to SelectedIndex before
        // SelectedDataKey is read, because that key comes from the selected row; a non-numeric
        // argument makes Convert throw.
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Team.SelectedIndex = rowIndex;
        hf_BuddyGroupNo.Value = dgv_Team.SelectedDataKey["LookUpNo"].ToString();
        // Both section titles show "number. title", e.g. group 12 titled North gives "12. North".
        lbl_SampleTitle.Text = HttpUtility.HtmlEncode(hf_BuddyGroupNo.Value + ". " + dgv_Team.SelectedDataKey["LookUpTitle"].ToString());
        lbl_SampleTitle2.Text = HttpUtility.HtmlEncode(hf_BuddyGroupNo.Value + ". " + dgv_Team.SelectedDataKey["LookUpTitle"].ToString());

        // Member view hides the team list, loads members with a footer count as in
        // sub_Load_BuddyGroupMember, and clears both search grids.
        if (e.CommandName == "Member")
        {
            dgv_Team.Visible = false;
            pnl_Sample.Visible = false;
            pnl_Profile.Visible = false;
            pnl_Member.Visible = true;

            string strText = " Auditors";
            PhoenixUtils.sub_GridView(dgv_BuddyGroupMember,
                "sam6_BuddyGroup",
                new string[] { "TeamNo", "CurrentStatus", "Option" },
                new string[] { hf_BuddyGroupNo.Value, rbt_SelectStatus.SelectedValue.ToString(), "9" }
                );

            //Display the total number of Member in a group as the Footer Title
            if (dgv_BuddyGroupMember.Rows.Count > 0)
            {
                if (dgv_BuddyGroupMember.Rows.Count == 1)
                {
                    strText = " Auditor";
                }
                dgv_BuddyGroupMember.FooterRow.Cells[0].Text = dgv_BuddyGroupMember.Rows.Count.ToString() + strText;
                dgv_BuddyGroupMember.FooterRow.Cells[0].Font.Bold = false;
                dgv_BuddyGroupMember.FooterRow.Cells[0].HorizontalAlign = HorizontalAlign.Center;
            }

            dgv_Auditor.DataSource = null;
            dgv_Auditor.DataBind();
            dgv_BuddyGroup.DataSource = null;
            dgv_BuddyGroup.DataBind();
        }
        else if (e.CommandName == "Sample")
        {
            dgv_Team.Visible = false;
            pnl_Sample.Visible = true;
            pnl_Member.Visible = false;
            pnl_Profile.Visible = false;
            dgv_Sample.Visible = false;

            SampleListRefresh();
        }
        else if (e.CommandName == "Profile")
        {
            pnl_Sample.Visible = false;
            pnl_Member.Visible = false;
            pnl_Profile.Visible = true;

            if (ddv_TeamDetail.CurrentMode != DetailsViewMode.ReadOnly)
            {
                ddv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
            }
            ddv_TeamDetail.DataBind();
        }
    }

    //Method for Team Member
    //Method for search button
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // An empty box clears results instead of calling sam3_FindUser; whitespace-only text is
        // not empty and is sent as the search. dgv_BuddyGroup is cleared in both cases.
        if (txt_SearchString.Text == "")
        {
            dgv_Auditor.DataSource = null;
            dgv_Auditor.DataBind();
        }
        else
        {
            PhoenixUtils.sub_GridView(
                dgv_Auditor,
                "sam3_FindUser",
                new string[] { "Search" },
                new string[] { txt_SearchString.Text }
                );
            dgv_Auditor.Visible = true;
        }
        dgv_BuddyGroup.DataSource = null;
        dgv_BuddyGroup.DataBind();
    }

    //Method for dgv_Auditor gridview
    protected void lbt_Add_Click(object sender, EventArgs e)
    {
        pnl_Sample.Visible = false;
        pnl_Member.Visible = false;
        pnl_Profile.Visible = true;

        uc_ProfileUser.Refresh("0");
        ddv_TeamDetail.ChangeMode(DetailsViewMode.Insert);
        ((CheckBox)ddv_TeamDetail.FindControl("cb_Status")).Checked = true;
    }
    protected void dgv_Auditor_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Auditor.SelectedIndex = rowIndex;
        string strUserNo = dgv_Auditor.SelectedDataKey["UserNo"].ToString();

        // Add inserts the user into the current group (Option 4), reloads the member list and
        // refocuses the search box for the next lookup.
        if (e.CommandName == "Add")
        {
            dgv_BuddyGroupMember.Visible = true;

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_BuddyGroup",
                new string[] { "TeamNo", "UserNo", "Option", "LoginID" }, 
                new string[] { hf_BuddyGroupNo.Value, strUserNo, "4", hf_LoginID.Value});
            sub_Load_BuddyGroupMember();

            pnl_Search.Visible = true;
            // The onfocus script selects the existing text so the next name replaces it when
            // typed.
            txt_SearchString.Attributes.Add("onfocus", "this.select();");
            txt_SearchString.Focus();
        }
        else if (e.CommandName == "Profile")
        {
            uc_ProfileUser.Visible = true;
            uc_ProfileUser.Refresh(strUserNo);
        }
    }

    protected void dgv_BuddyGroupMember_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_BuddyGroupMember.SelectedIndex = rowIndex;

        // Remove deletes the member with Option 6. Save sends the row's chosen status with Option
        // 7. Both reload the list and footer count afterwards.
        if (e.CommandName == "Remove")
        {
            string strUserNo = dgv_BuddyGroupMember.SelectedDataKey["UserNo"].ToString();
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_BuddyGroup",
                new string[] { "TeamNo", "UserNo", "Option", "LoginID" },
                new string[] { hf_BuddyGroupNo.Value, strUserNo, "6", hf_LoginID.Value });
            sub_Load_BuddyGroupMember();
        }
        else if (e.CommandName == "Save")
        {
            string strUserNo = dgv_BuddyGroupMember.SelectedDataKey["UserNo"].ToString();
            // SelectedRow is the row at the SelectedIndex set above, so the status radio list is
            // read from the clicked row.
            RadioButtonList rbl_Status = (RadioButtonList)dgv_BuddyGroupMember.SelectedRow.FindControl("rbt_CurrentStatus");
            string strStatus = rbl_Status.SelectedValue.ToString();

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_BuddyGroup",
                new string[] { "TeamNo", "UserNo","CurrentStatus", "Option", "LoginID" },
                new string[] { hf_BuddyGroupNo.Value, strUserNo, strStatus, "7", hf_LoginID.Value });
            sub_Load_BuddyGroupMember();
        }
    }
    
    //Method for rbt_SelectStatus radio button
    protected void rbt_SelectStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        string strText = " Auditors";
        PhoenixUtils.sub_GridView(dgv_BuddyGroupMember, 
            "sam6_BuddyGroup",
            new string[] { "TeamNo", "CurrentStatus", "Option" },
            new string[] { hf_BuddyGroupNo.Value, rbt_SelectStatus.SelectedValue.ToString(), "9" }
            );

        //Display the total number of Member in a group as the Footer Title
        if (dgv_BuddyGroupMember.Rows.Count > 0)
        {
            if (dgv_BuddyGroupMember.Rows.Count == 1)
            {
                strText = " Auditor";
            }
            dgv_BuddyGroupMember.FooterRow.Cells[0].Text = dgv_BuddyGroupMember.Rows.Count.ToString() + strText;
            dgv_BuddyGroupMember.FooterRow.Cells[0].Font.Bold = false;
            dgv_BuddyGroupMember.FooterRow.Cells[0].HorizontalAlign = HorizontalAlign.Center;
        }
        dgv_Auditor.DataSource = null;
        dgv_Auditor.DataBind();
        dgv_BuddyGroup.DataSource = null;
        dgv_BuddyGroup.DataBind();
    }
    /// <summary>
    /// Old search results are hidden before the sample list is reloaded with the new status filter.
    /// </summary>
    protected void rbt_SelectStatus2_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Sample.Visible = false;
        SampleListRefresh();
    }

    //Method for Sample Group
    protected void SampleListRefresh()
    {
        dgv_UserSample.Visible = false;
        txt_SampleSearch.Text = "";

        PhoenixUtils.sub_GridView(dgv_BuddyGroupSample,
            "sam6_BuddyGroup",
            new string[] { "TeamNo", "CurrentStatus", "Option" },
            new string[] { hf_BuddyGroupNo.Value , rbt_SelectStatus2.SelectedValue.ToString(), "10" }
            );
    }
    protected void dgv_BuddyGroupSample_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_BuddyGroupSample.SelectedIndex = rowIndex;

        // Remove sends the row's LookUpNo as SampleNo with Option 20. Save keeps it in hf_SampleNo
        // and sends the chosen status with Option 19. Neither passes LoginID.
        if (e.CommandName == "Remove")
        {
            string strGroupNo = dgv_BuddyGroupSample.SelectedDataKey["LookUpNo"].ToString();

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_BuddyGroup",
                new string[] { "TeamNo", "SampleNo", "Option"},
                new string[] { hf_BuddyGroupNo.Value, strGroupNo, "20" });
            SampleListRefresh();
        }
        else if (e.CommandName == "Save")
        {
            hf_SampleNo.Value = dgv_BuddyGroupSample.SelectedDataKey["LookUpNo"].ToString();
            RadioButtonList rbl_Status = (RadioButtonList)dgv_BuddyGroupSample.SelectedRow.FindControl("rbt_CurrentStatus");
            string strStatus = rbl_Status.SelectedValue.ToString();

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_BuddyGroup",
                new string[] { "TeamNo", "SampleNo" , "CurrentStatus","Option" },
                new string[] { hf_BuddyGroupNo.Value, hf_SampleNo.Value, strStatus,"19" });
            SampleListRefresh();
        }
    }

    //Method for dgv_Sample gridview
    protected void dgv_Sample_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Sample.SelectedIndex = rowIndex;

        // Profile only resets the user control with "0"; the chosen sample is not passed to it.
        if (e.CommandName == "Profile")
        {
            uc_ProfileUser.Refresh("0");
        }
        else if (e.CommandName == "Add")
        {
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_BuddyGroup",
                new string[] { "TeamNo", "SampleNo", "Option" },
                new string[] { hf_BuddyGroupNo.Value, dgv_Sample.SelectedValue.ToString(), "18" }
                );
            SampleListRefresh();
        }
    }

    //Method for btn_SampleSearch
    protected void btn_SampleSearch_Click(object sender, EventArgs e)
    {
        if (txt_SampleSearch.Text == "")
        {
            dgv_Sample.DataSource = null;
            dgv_Sample.DataBind();
        }
        else
        {
            PhoenixUtils.sub_GridView(
                dgv_Sample,
                "sam6_BuddyGroup",
                new string[] { "SampleTitle", "TeamNo", "Option" },
                new string[] { txt_SampleSearch.Text, hf_BuddyGroupNo.Value, "16" }
                );
            dgv_Sample.Visible = true;
        }
        dgv_UserSample.DataSource = null;
        dgv_UserSample.DataBind();
    }
}
