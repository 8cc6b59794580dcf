/*
 * Lists and edits sample records, filtered by sample group, office, level, status and free text.
 * On the first request it fills three filter dropdowns from a code list and keeps the Windows
 * login name, without its domain prefix, in a hidden field. The filter handlers and a finished
 * update call DefaultSearch, which rebinds the sample grid and hides both detail panels. Grid row
 * commands then open a buddy-group list or the details view for the chosen sample, and buddy-group
 * rows fill the member grid. The details view shows or hides rows by position, depending on
 * whether group "3" is selected.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;
using System.Security.Principal;

public partial class SampleSetup : System.Web.UI.Page
{
    #region Global Variables

    ///Define Profile and ApplicationInstance properties to solve intellisense error from Visual Studio
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return (ASP.app_global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            PhoenixUtils.sub_DropDown(
                ddl_SampleGroup,
                "sam5_System_CodeList",
                new string[] { "LookupCategory" }, 
                new string[] { "SampleGroup" }
                );

            PhoenixUtils.sub_DropDown(ddl_Office,
                "sam5_System_CodeList",
                new string[] { "LookupCategory" },
                new string[] { "Office" }
                );

            PhoenixUtils.sub_DropDown(ddl_Level,
                "sam5_System_CodeList",
                new string[] { "LookupCategory" },
                new string[] { "Level" }
                );

            WindowsIdentity user = WindowsIdentity.GetCurrent();
            try
            {
                int _namelength = user.Name.Length;
                // A name such as "DOMAIN\abc" gives IndexOf 6, so _letter is 7 and Substring(7, 10
                // - 7) keeps "abc". With no backslash IndexOf is -1, _letter is 0 and the whole
                // name is kept.
                int _letter = user.Name.IndexOf(@"\") + 1;
                hf_LoginID.Value = user.Name.Substring(_letter, _namelength - _letter);
            }
            finally { if (user != null) user.Dispose(); }
        }
    }

    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        //After Change the Group, the button should be show the correnpond Platfrom.
        hf_PlatformNo.Value = ddl_SampleGroup.SelectedValue.ToString();
        // Group "3" filters by office instead of level. The level filter is reset to its first
        // entry before it is hidden, so a choice the user can no longer see does not narrow the
        // search.
        if (ddl_SampleGroup.SelectedValue.ToString() == "3")
        {
            ddl_Level.SelectedIndex = 0;
            ddl_Office.Visible = true;
            ddl_Level.Visible = false;
        }
        else
        {
            ddl_Office.Visible = false;
            ddl_Level.Visible = true;
            ddl_Office.SelectedIndex = 0;
        }
        DefaultSearch();
    }

    protected void ddl_Office_SelectedIndexChanged(object sender, EventArgs e)
    {
        DefaultSearch();
    }

    protected void ddl_Product_SelectedIndexChanged(object sender, EventArgs e)
    {
        DefaultSearch();
    }

    protected void ddl_Level_SelectedIndexChanged(object sender, EventArgs e)
    {
        DefaultSearch();
    }

    protected void rbt_Status_SelectedIndexChanged(object sender, EventArgs e)
    {
        DefaultSearch();
    }

    protected void btn_Search_OnClick(object sender, EventArgs e)
    {
        // A single space is sent as the Search value when the box is empty.
        hf_Search.Value = " ";
        // A text search resets every filter to its first entry, so the text is matched across all
        // groups, offices, levels and statuses.
        if (txt_Search.Text.Length > 0)
        {
            ddl_SampleGroup.SelectedIndex = 0;
            ddl_Office.SelectedIndex = 0;
            rbt_Status.SelectedIndex = 0;
            ddl_Level.SelectedIndex = 0;
            hf_Search.Value = txt_Search.Text;
        }

        this.pnl_SampleDetail.Visible = false;
        this.pnl_BuddyGroup.Visible = false;

        // Parameter names and values are paired by position, so both arrays must keep the same
        // order and length.
        PhoenixUtils.sub_GridView(dgv_Sample,
            "sam6_SampleSetup",
            new string[] { "SampleGroupNo", "Option", "CurrentStatus", "OfficeNo", "SampleLevelNo", "Search" },
            new string[] { ddl_SampleGroup.SelectedValue.ToString(), "2", rbt_Status.SelectedValue.ToString(), ddl_Office.SelectedValue.ToString(), ddl_Level.SelectedValue.ToString(), hf_Search.Value }
            );

        // The buddy-group grid is emptied so it does not show rows for a sample that is no longer
        // selected.
        this.dgv_BuddyGroup.DataSource = null;
        this.dgv_BuddyGroup.DataBind();
    }

    /// <summary>
    /// Does the same as btn_Search_OnClick, except that it leaves the filter selections as they
    /// are.
    /// </summary>
    protected void DefaultSearch()
    {
        hf_Search.Value = " ";
        if (txt_Search.Text.Length > 0)
        {
            hf_Search.Value = txt_Search.Text;
        }
        this.pnl_SampleDetail.Visible = false;
        this.pnl_BuddyGroup.Visible = false;

        PhoenixUtils.sub_GridView(dgv_Sample,
            "sam6_SampleSetup",
            new string[] { "SampleGroupNo", "Option", "CurrentStatus", "OfficeNo", "SampleLevelNo", "Search" },
            new string[] { ddl_SampleGroup.SelectedValue.ToString(), "2", rbt_Status.SelectedValue.ToString(), ddl_Office.SelectedValue.ToString(), ddl_Level.SelectedValue.ToString(), hf_Search.Value }
            );

        this.dgv_BuddyGroup.DataSource = null;
        this.dgv_BuddyGroup.DataBind();
    }

    protected void dgv_Sample_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument carries the row index. Selecting that row first lets SelectedDataKey
        // return its SampleNo, which is then kept in a hidden field across postbacks.
        int _index = Convert.ToInt32(e.CommandArgument.ToString());
        this.dgv_Sample.SelectedIndex = _index;
        hf_SampleNo.Value = this.dgv_Sample.SelectedDataKey["SampleNo"].ToString();

        if (e.CommandName == "BuddyGroup")
        {
            this.pnl_SampleDetail.Visible = false;
            this.pnl_BuddyGroup.Visible = true;

            // Buddy groups are fetched with Option "11" for this sample and the current login. The
            // member grid is then cleared because it belonged to the previous buddy group.
            PhoenixUtils.sub_GridView(dgv_BuddyGroup,
                "sam6_BuddyGroup",
                new string[] { "SampleNo", "Option", "LoginID" },
                new string[] { hf_SampleNo.Value, "11", CurrentLoginID() }
                );

            this.dgv_Member.DataSource = null;
            this.dgv_Member.DataBind();
        }
        else if (e.CommandName == "Profile")
        {
            this.pnl_SampleDetail.Visible = true;
            this.pnl_BuddyGroup.Visible = false;
            this.ddv_SampleDetail.DataBind();
        }
    }

    private static string CurrentLoginID()
    {
        // Strips the domain prefix the same way Page_Load does. The using block disposes the
        // identity even if Name throws.
        using (WindowsIdentity user = WindowsIdentity.GetCurrent())
        {
            int _letter = user.Name.IndexOf(@"\") + 1;
            return user.Name.Substring(_letter);
        }
    }

    protected void dgv_BuddyGroup_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int _index = Convert.ToInt32(e.CommandArgument.ToString());
        this.dgv_BuddyGroup.SelectedIndex = _index;
        // TeamNo comes from the data key of the clicked row and is used as the member query's
        // parameter with Option "3".
        string _TeamNo = this.dgv_BuddyGroup.SelectedDataKey["TeamNo"].ToString();

        if (e.CommandName == "Member")
        {
            PhoenixUtils.sub_GridView(dgv_Member,
                "sam6_BuddyGroup",
                new string[] { "TeamNo", "Option" },
                new string[] { _TeamNo, "3" }
                );
        }
    }

    protected void lbt_NewSample_Click(object sender, EventArgs e)
    {
        this.pnl_SampleDetail.Visible = true;
        this.pnl_BuddyGroup.Visible = false;
        // DataBind must run before FindControl, because the status checkbox only exists once the
        // insert template has been built. A new sample then starts with the box ticked.
        ddv_SampleDetail.ChangeMode(DetailsViewMode.Insert);
        ddv_SampleDetail.DataBind();
        ((CheckBox)ddv_SampleDetail.FindControl("cb_Status")).Checked = true;
    }

    /// <summary>
    /// Reruns the current search after an update, so the grid shows the saved values.
    /// </summary>
    protected void SqlDataSource1_OnUpdated(object sender, SqlDataSourceStatusEventArgs e)
    {
        DefaultSearch();
    }
    
    protected void ddv_SampleDetail_OnDataBound(object sender, EventArgs e)
    {
        ddv_SampleDetail_ViewControl();
    }

    protected void ddv_SampleDetail_ViewControl()
    {
        // Rows are addressed by index, so 10, 11, 14 and 15 follow the field order of the details
        // view. Adding or moving fields there shifts which rows these lines show or hide.
        if (((DropDownList)ddv_SampleDetail.FindControl("ddl_SampleGroup")).SelectedValue.ToString() == "3")
        {
            ddv_SampleDetail.Rows[10].Visible = true;
            ddv_SampleDetail.Rows[11].Visible = true;
            ddv_SampleDetail.Rows[14].Visible = false;
            ddv_SampleDetail.Rows[15].Visible = true;
        }
        else
        {
            ddv_SampleDetail.Rows[10].Visible = false;
            ddv_SampleDetail.Rows[11].Visible = false;
            ddv_SampleDetail.Rows[14].Visible = true;
            ddv_SampleDetail.Rows[15].Visible = false;
        }
    }

    /// <summary>
    /// Reapplies the row visibility when the group dropdown inside the details view changes, before
    /// any rebind happens.
    /// </summary>
    protected void ddl_SampleGroup_SelectedIndexChanged1(object sender, EventArgs e)
    {
        ddv_SampleDetail_ViewControl();
    }
}
