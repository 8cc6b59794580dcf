/*
 * Runs a tabbed review page: a Menu picks which View of MultiViewMain is shown, and user controls
 * for the intake list, inventory, review, case detail and checklist are refreshed as tabs change.
 * Page_Load subscribes to the controls' events on every request. On first load it also sets
 * session defaults, requires a session user, and fills the sample dropdowns and the intake list.
 * Hidden fields carry the user number, the chosen case, the current tab and both dropdowns'
 * selections across postbacks, so later handlers reuse them. Picking a case enables menu items 1,
 * 3 and 4, and returning to the main view disables them again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class p11_CSE_Review : System.Web.UI.Page
{
    protected DefaultProfile Profile => (DefaultProfile)Context.Profile;

    protected new ASP.app_global_asax ApplicationInstance => (ASP.app_global_asax)Context.ApplicationInstance;

    public new Site Master => (Site)base.Master;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Handlers are attached on every request, postbacks included, because event subscriptions
        // are not kept between requests and the controls raise these events while a postback is
        // processed.
        uc_Inventory.uc_UniqueInstanceNo += sub_Read_UniqueInstanceNo;
        uc_Inventory_Main.uc_UniqueInstanceNo += sub_FromInventory;
        uc_ReviewPage.uc_UniqueInstanceNo += sub_FromReviewPage;
        // Case detail and checklist both send the user back to the main view through the same
        // handler.
        uc_CaseDetail.uc_UniqueInstanceNo += sub_GoTo_MainView;
        uc_Checklist.uc_UniqueInstanceNo += sub_GoTo_MainView;
        uc_SampleDropDownInventory.uc_SampleDropDown_Updated += sub_SampleSelectedInventory;
        uc_SampleDropDownMain.uc_SampleDropDown_Updated += sub_SampleSelectedMain;

        // Defaults and the login check run only on the first request; a postback only reloads the
        // user number.
        if (!IsPostBack)
        {
            //set module view defaults
            Session["StageNo"] = "8";
            Session["SequenceNo"] = "0";
            Session["RoleType"] = "CSE";
            Session["InventoryNo"] = "100";

            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "CSE Review";
            }

            string loginSet = "17712";

            loginSet = (Request.QueryString["UserNo"] != null) ? Request.QueryString["UserNo"] : loginSet;
            loginSet = "0";

            // Setup goes on only when the session holds UserNo and has no FakeUserNo entry.
            // Otherwise RedirectToLoginPage sends the browser to the login page, and the return
            // skips the rest of the setup.
            if(Session["UserNo"] != null && Session["FakeUserNo"] == null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);
            uc_SampleDropDownMain.Refresh(hf_SamUserNo.Value, "CSE");
            uc_SampleDropDownMain.ShowSelectAll();

            uc_SampleDropDownInventory.Refresh(hf_SamUserNo.Value, "CSE");
            uc_SampleDropDownInventory.ShowSelectAll();

            uc_Inventory_Main.HideInventory();

            // No dropdown choice exists yet, so the sample, sample group and function type are
            // passed as "0", the same values tab 0 uses.
            uc_Inventory_Main.RefreshIntake("CSE", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", "0", "0", "0");
        }
        else
        {
            //the user number always comes from the session, never from the posted form
            hf_SamUserNo.Value = (Session["UserNo"] != null) ? Session["UserNo"].ToString() : "0";
        }
    }

    /// <summary>
    /// The inventory dropdown's choice is saved in hidden fields so that every later
    /// sub_Load_Inventory call, from a tab click or a return, uses it too.
    /// </summary>
    protected void sub_SampleSelectedInventory(object sender, EventArgs e)
    {
        hf_SampleGroupNoInventory.Value = uc_SampleDropDownInventory.SampleGroupNo;
        hf_FunctionTypeNoInventory.Value = uc_SampleDropDownInventory.FunctionTypeNo;
        hf_SampleNoInventory.Value = uc_SampleDropDownInventory.SampleNo;

        sub_Load_Inventory();
    }

    /// <summary>
    /// These hidden fields are kept apart from the inventory tab's fields, and sub_FromReviewPage
    /// and sub_GoTo_MainView reuse them when they reload the intake list.
    /// </summary>
    protected void sub_SampleSelectedMain(object sender, EventArgs e)
    {
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;
        uc_Inventory_Main.RefreshIntake("CSE", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    /// <summary>
    /// Reloads the inventory tab from the saved inventory-dropdown fields. It is called after a
    /// dropdown change, on tab 2, and when the user returns from the review or detail views.
    /// </summary>
    protected void sub_Load_Inventory()
    {
        uc_Inventory.RefreshInventory("CSE", hf_SamUserNo.Value, hf_RoleType.Value, "0", hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value);
    }

    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        // hf_ViewNo is written by MenuMain_MenuItemClick. For example, after a click on tab 2 it
        // holds "2": view 2 is shown, items 1, 3 and 4 are disabled, and the inventory list is
        // reloaded along with the intake list.
        int viewNo = Convert.ToInt32(hf_ViewNo.Value);

        MenuMain.Items[viewNo].Enabled = true;
        MultiViewMain.ActiveViewIndex = viewNo;
        MenuMain.Items[viewNo].Selected = true;
        MenuMain.Items[1].Enabled = false;

        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;

        uc_Inventory_Main.RefreshIntake("CSE", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        if (viewNo == 2)
        {
            sub_Load_Inventory();
        }
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Menu item values are view indexes, so the value "3" shows the view at index 3.
        int index = int.Parse(e.Item.Value);

        //display the item selected
        MultiViewMain.ActiveViewIndex = index;

        //Set so that back from other screens will remember which tab we were on
        hf_ViewNo.Value = index.ToString();

        // Tab 0 reloads the intake list with "0" sample values, ignoring the main dropdown's saved
        // choice. It also disables the case-specific items 1, 3 and 4.
        if (index == 0)
        {
            uc_Inventory_Main.RefreshIntake("CSE", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", "0", "0", "0");
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[4].Enabled = false;
        }

        if (index == 1)
        {
            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        }

        if (index == 2)
        {
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            sub_Load_Inventory();
        }

        if (index == 3)
        {
            // Tabs 3 and 4 read hf_UniqueInstanceNo. These items are enabled only by the two
            // case-pick handlers, which set that field.
            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value,("Yes"));
        }

        if (index == 4)
        {
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, ("Yes"));
        }
    }

    /// <summary>
    /// Raised by uc_Inventory when a case is picked. It records the stage and case number,
    /// refreshes the header and the review for that case, opens tab 1 and enables tabs 3 and 4.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, IntakeFormEventArgs e)
    {
        hf_StageNo.Value = e.StageNo;
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        string pageFrom = "Existing";
        uc_CaseHeader.Refresh(pageFrom, hf_UniqueInstanceNo.Value);
        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);

        int intViewNo = 1;
        MenuMain.Items[intViewNo].Enabled = true;
        MultiViewMain.ActiveViewIndex = intViewNo;
        MenuMain.Items[intViewNo].Selected = true;
        MenuMain.Items[3].Enabled = true;
        MenuMain.Items[4].Enabled = true;

    }

    /// <summary>
    /// Does the same for a pick from the main intake list. Only the origin string passed to
    /// uc_CaseHeader differs: "CaseHeader" here, "Existing" there.
    /// </summary>
    private void sub_FromInventory(object sender, IntakeFormEventArgs e)
    {
        hf_StageNo.Value = e.StageNo;
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        string pageFrom = "CaseHeader";
        uc_CaseHeader.Refresh(pageFrom, hf_UniqueInstanceNo.Value);
        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);

        int intViewNo = 1;
        MenuMain.Items[intViewNo].Enabled = true;
        MultiViewMain.ActiveViewIndex = intViewNo;
        MenuMain.Items[intViewNo].Selected = true;
        MenuMain.Items[3].Enabled = true;
        MenuMain.Items[4].Enabled = true;

    }

    /// <summary>
    /// Unlike btn_Return_Click, this also reloads both lists with the saved dropdown selections.
    /// </summary>
    private void sub_GoTo_MainView(object sender, EventArgs e)
    {
        int intViewNo = 0;
        MenuMain.Items[intViewNo].Enabled = true;
        MultiViewMain.ActiveViewIndex = intViewNo;
        MenuMain.Items[intViewNo].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;

        sub_Load_Inventory();
        uc_Inventory_Main.RefreshIntake("CSE", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void btn_Return_Click(object sender, EventArgs e)
    {
        int intViewNo = 0;
        MenuMain.Items[intViewNo].Enabled = true;
        MultiViewMain.ActiveViewIndex = intViewNo;
        MenuMain.Items[intViewNo].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;
    }

    /// <summary>
    /// Closing the popup is left to uc_ReviewPage.
    /// </summary>
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        uc_ReviewPage.ClosePopUp();
    }

    /// <summary>
    /// Shows view 1 and selects its menu item. The item ends up disabled, because the last line
    /// overrides the first Enabled assignment.
    /// </summary>
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        int intViewNo = 1;
        MenuMain.Items[intViewNo].Enabled = true;
        MultiViewMain.ActiveViewIndex = intViewNo;
        MenuMain.Items[intViewNo].Selected = true;
        MenuMain.Items[1].Enabled = false;
    }
}
