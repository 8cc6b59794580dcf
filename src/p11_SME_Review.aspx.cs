/*
 * Drives a review page: on first load it checks the session user, sets the menu title and binds
 * two grids, one from sql_Rebuttal and one from sql_Closed, filtered by that user number. Choosing
 * a row in either grid stores its UniqueInstanceNo in a hidden field, refreshes four user controls
 * with it and switches the MultiView to view 1. Events raised by uc_ReviewPage and uc_CaseDetail,
 * and the main menu, return to view 0, where menu items 1 to 3 are disabled again. Later postbacks
 * depend on session UserNo and on the hidden fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_SME_Review : System.Web.UI.Page
{

    #region Page Load Events

    protected void Page_Load(object sender, EventArgs e)
    {

        // These subscriptions are not kept between requests, so they are attached on every load,
        // postbacks included, for the user controls' events to reach sub_GoTo_MainView.
        uc_ReviewPage.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        uc_CaseDetail.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);

        if (!IsPostBack)
        {
            Session["RoleType"] = "SME"; Session["InventoryNo"] = "BO"; Session["UserComment"] = "blank";
            string _UserNo;
            _UserNo = "0";

            // A session whose FakeUserNo is set is sent to login the same as one with no UserNo,
            // and the return stops the grids from binding.
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "SME Rebuttal Review";
            }

            Master.setUserName(hf_SamUserNo.Value);
            // The user number goes in as the parameters' default value, so each following DataBind
            // query is filtered by it.
            sql_Rebuttal.SelectParameters["UserNo"].DefaultValue = hf_SamUserNo.Value;
            sql_Closed.SelectParameters["UserNo"].DefaultValue = hf_SamUserNo.Value;
            
            dgv_Rebuttal.DataBind(); dgv_Closed.DataBind();

        }
     }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {

        // Item values double as view indexes, so each must parse as an integer or int.Parse
        // throws.
        int _Selection = int.Parse(e.Item.Value);

        MultiViewMain.ActiveViewIndex = _Selection;

        if (_Selection == 0)
        {
            MenuMain.Items[1].Enabled = false; MenuMain.Items[2].Enabled = false;
            MenuMain.Items[3].Enabled = false; 
        }
    }

    private string CurrentUserNo()
    {
        object userNo = Session["UserNo"];
        // Falls back to "0" once the session has lost UserNo, rather than failing.
        return userNo != null ? userNo.ToString() : "0";
    }

    protected void sub_GoTo_MainView(object sender, EventArgs e)
    {
        sub_GoTo_View(0);

        MenuMain.Items[1].Enabled = false; MenuMain.Items[2].Enabled = false;
        MenuMain.Items[3].Enabled = false; 

        // The grids are rebound on return so that changes made in the detail views show in both
        // lists.
        sql_Rebuttal.SelectParameters["UserNo"].DefaultValue = CurrentUserNo();
        sql_Closed.SelectParameters["UserNo"].DefaultValue = CurrentUserNo();

        dgv_Rebuttal.DataBind(); dgv_Closed.DataBind();


    }

    protected void sub_GoTo_View(int i)
    {
        // The target item is enabled before it is selected; item 1 starts disabled once view 0 is
        // shown.
        MenuMain.Items[i].Enabled = true;

        MultiViewMain.ActiveViewIndex = i;

        MenuMain.Items[i].Selected = true;

        if (i == 0)
        {
            MenuMain.Items[1].Enabled = false; MenuMain.Items[2].Enabled = false;
            MenuMain.Items[3].Enabled = false; 
        }
    }

    #endregion

    #region Review Grid Events

    protected void dgv_Rebuttal_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (dgv_Rebuttal.Rows.Count > 0)
        {
            // hf_UniqueInstanceNo keeps the chosen case across postbacks; btn_ClosePopUp_Click
            // reads it back.
            hf_UniqueInstanceNo.Value = dgv_Rebuttal.SelectedDataKey["UniqueInstanceNo"].ToString();
            uc_CaseHeader.Refresh("Existing", hf_UniqueInstanceNo.Value);
            uc_ReviewPage.Refresh(CurrentUserNo(), "10",
                                hf_UniqueInstanceNo.Value, hf_RoleType.Value);

            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, CurrentUserNo(), "Yes");
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
            sub_GoTo_View(1);
            // Items 2 and 3 are enabled only here and in the closed-grid handler, so their views
            // open only after a case is chosen.
            MenuMain.Items[2].Enabled = true; MenuMain.Items[3].Enabled = true;
        }
    }

    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // After the popup closes, both grids are rebound and the review control is refreshed for
        // the stored case.
        uc_ReviewPage.ClosePopUp();

        sql_Rebuttal.SelectParameters["UserNo"].DefaultValue = CurrentUserNo();
        sql_Closed.SelectParameters["UserNo"].DefaultValue = CurrentUserNo();

        dgv_Rebuttal.DataBind(); dgv_Closed.DataBind();

        uc_ReviewPage.Refresh(CurrentUserNo(), "10",
                                hf_UniqueInstanceNo.Value, hf_RoleType.Value);

    }

    protected void btn_CloseFeedBackPopUp_Click(object sender, EventArgs e)
    {
        uc_Checklist.ClosePopUp();

    }

    protected void btn_ClosePopUpFromParent_Click(object sender, EventArgs e)
    {
        uc_Checklist.ClosePopUp();

    }

    /// <summary>
    /// Same steps as dgv_Rebuttal_SelectedIndexChanged, but reads the key from the closed-cases
    /// grid.
    /// </summary>
    protected void dgv_Closed_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (dgv_Closed.Rows.Count > 0)
        {
            hf_UniqueInstanceNo.Value = dgv_Closed.SelectedDataKey["UniqueInstanceNo"].ToString();
            uc_CaseHeader.Refresh("Existing", hf_UniqueInstanceNo.Value);
            uc_ReviewPage.Refresh(CurrentUserNo(), "10",
                                hf_UniqueInstanceNo.Value, hf_RoleType.Value);

            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, CurrentUserNo(), "Yes");
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
            sub_GoTo_View(1);

            MenuMain.Items[2].Enabled = true; MenuMain.Items[3].Enabled = true;
        }
    }

    #endregion

}
