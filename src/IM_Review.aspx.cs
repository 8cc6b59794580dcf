/*
 * Runs a five-pane review page. A menu selects panes in a MultiView, and events from embedded user
 * controls move the user between the main intake list (view 0), a review pane (1), an inventory
 * list (2), case detail (3) and a checklist (4). Choosing a record from either list stores its
 * stage and instance numbers in hidden fields, refreshes the header and review controls, and opens
 * view 1 with menu items 3 and 4 enabled. Going back to view 0 disables items 1, 3 and 4 again.
 * Hidden fields carry the user number, sample filters and current view between postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web.Security;


public partial class p11_IM_Review : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Handlers are attached on every request, postbacks included, because event subscriptions
        // on controls do not persist between requests. Without this, user-control events raised
        // during a postback would reach no handler.
        uc_Inventory.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(sub_Read_UniqueInstanceNo);
        uc_Inventory_Main.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(sub_FromInventory);
        uc_ReviewPage.uc_UniqueInstanceNo += new EventHandler(sub_FromReviewPage);
        uc_CaseDetail.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        uc_Checklist.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        uc_SampleDropDownInventory.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedInventory);
        uc_SampleDropDownMain.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedMain);
        if (!IsPostBack)
        {
            // These session values are set only on the first request; postbacks leave them as they
            // are.
            Session["StageNo"] = "8";
            Session["SequenceNo"] = "0";
            Session["RoleType"] = "IM";
            Session["InventoryNo"] = "100";

            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "IM Review";
            }

            string Cur_UserNo = "17730";

            if (Request.QueryString["UserNo"] != null)
            {
                Cur_UserNo = Request.QueryString["UserNo"];
            }


            Cur_UserNo = "0";// Testing
            // The hidden field is filled only when a session user exists and no FakeUserNo entry
            // is set. Otherwise the request goes to the forms-authentication login page, and the
            // return skips all control setup below.
            if (!(Session["UserNo"] == null) && Session["FakeUserNo"] == null)
            {
                // This is for deployment
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                // No authenticated session user: send to sign-in
                FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);

            // Both drop-downs are loaded for the same user and role. The Main one feeds the intake
            // list through sub_SampleSelectedMain, and the Inventory one feeds the inventory list
            // through sub_SampleSelectedInventory.
            uc_SampleDropDownMain.Refresh(hf_SamUserNo.Value, "IM");
            uc_SampleDropDownMain.ShowSelectAll();

            uc_SampleDropDownInventory.Refresh(hf_SamUserNo.Value, "IM");
            uc_SampleDropDownInventory.ShowSelectAll();

            uc_Inventory_Main.HideInventory();


            // The three trailing "0" values match those the menu uses when view 0 is reopened, not
            // any saved drop-down selection.
            uc_Inventory_Main.RefreshIntake("IM", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", "0", "0", "0");
        }
        else
        {
            // On postback the user number is re-read from session. Convert.ToString returns an
            // empty string instead of throwing if the entry is gone.
            hf_SamUserNo.Value = Convert.ToString(Session["UserNo"]);
        }
    }

    /// <summary>
    /// The selection is copied into hidden fields because sub_Load_Inventory reads only those
    /// fields, both now and on every later reload.
    /// </summary>
    protected void sub_SampleSelectedInventory(object sender, EventArgs e)
    {
        hf_SampleGroupNoInventory.Value = uc_SampleDropDownInventory.SampleGroupNo;
        hf_FunctionTypeNoInventory.Value = uc_SampleDropDownInventory.FunctionTypeNo;
        hf_SampleNoInventory.Value = uc_SampleDropDownInventory.SampleNo;
        sub_Load_Inventory();
    }

    /// <summary>
    /// The saved main selection is reapplied by sub_FromReviewPage and sub_GoTo_MainView. The
    /// menu's view-0 path passes zeros instead.
    /// </summary>
    protected void sub_SampleSelectedMain(object sender, EventArgs e)
    {
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;
        uc_Inventory_Main.RefreshIntake("IM", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }


    /// <summary>
    /// This is the one place the inventory list is reloaded. It is called after an inventory sample
    /// change, on opening view 2, when the review pane reports back while view 2 was last chosen,
    /// and from sub_GoTo_MainView.
    /// </summary>
    protected void sub_Load_Inventory()
    {
        uc_Inventory.RefreshInventory("IM", hf_SamUserNo.Value, hf_RoleType.Value, "0", hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value);
    }

    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        // hf_ViewNo holds the view last picked from the menu, so it must parse as an integer that
        // indexes an existing menu item. For example, with "2" the inventory pane is re-enabled,
        // shown and reloaded.
        int Cur_View = Convert.ToInt32(hf_ViewNo.Value);

        MenuMain.Items[Cur_View].Enabled = true;
        MultiViewMain.ActiveViewIndex = Cur_View;
        MenuMain.Items[Cur_View].Selected = true;

        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;

        uc_Inventory_Main.RefreshIntake("IM", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        if (Cur_View == 2)
        {
            sub_Load_Inventory();
        }
    }


    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value is the index of the pane it opens; for example, Value "3" shows
        // case detail. The index is saved in hf_ViewNo for sub_FromReviewPage.
        int Cur_ActiveView = Int32.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = Cur_ActiveView;
        hf_ViewNo.Value = Cur_ActiveView.ToString();
        if (Cur_ActiveView == 0)
        {
            uc_Inventory_Main.RefreshIntake("IM", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", "0", "0", "0");
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[4].Enabled = false;
        }

        if (Cur_ActiveView == 1)
        {
            // The review pane is rebuilt from the stage and instance numbers stored by the last
            // record selection.
            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        }

        if (Cur_ActiveView == 2)
        {
            // Opening the inventory pane clears the current record's detail and checklist access;
            // item 1 is left as it was.
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            sub_Load_Inventory();
        }

        if (Cur_ActiveView == 3)
        {
            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");
        }
        if (Cur_ActiveView == 4)
        {
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
        }
    }

    /// <summary>
    /// This handler and sub_FromInventory differ only in the type string passed to
    /// uc_CaseHeader.Refresh: "Existing" here and "CaseHeader" there.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, IntakeFormEventArgs e)
    {
        hf_StageNo.Value = e.StageNo;
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        string Cur_Type = "Existing";
        uc_CaseHeader.Refresh(Cur_Type, hf_UniqueInstanceNo.Value);

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        int Cur_View = 1;

        MenuMain.Items[Cur_View].Enabled = true;
        MultiViewMain.ActiveViewIndex = Cur_View;
        MenuMain.Items[Cur_View].Selected = true;

        // Case detail and checklist become reachable only once a record's instance number is
        // known.
        MenuMain.Items[3].Enabled = true;
        MenuMain.Items[4].Enabled = true;
    }

    private void sub_FromInventory(object sender, IntakeFormEventArgs e)
    {
        hf_StageNo.Value = e.StageNo;
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        string Cur_Type = "CaseHeader";
        uc_CaseHeader.Refresh(Cur_Type, hf_UniqueInstanceNo.Value);

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        int Cur_View = 1;

        MenuMain.Items[Cur_View].Enabled = true;
        MultiViewMain.ActiveViewIndex = Cur_View;
        MenuMain.Items[Cur_View].Selected = true;

        MenuMain.Items[3].Enabled = true;
        MenuMain.Items[4].Enabled = true;
    }

    /// <summary>
    /// Case detail and checklist both use this handler to return to view 0. It re-disables items 1,
    /// 3 and 4 and reloads both lists with the saved sample selections.
    /// </summary>
    private void sub_GoTo_MainView(object sender, EventArgs e)
    {
        int Cur_View = 0;

        MenuMain.Items[Cur_View].Enabled = true;
        MultiViewMain.ActiveViewIndex = Cur_View;
        MenuMain.Items[Cur_View].Selected = true;

        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;

        sub_Load_Inventory();
        uc_Inventory_Main.RefreshIntake("IM", hf_SamUserNo.Value, hf_InventoryNoInventory.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    /// <summary>
    /// The navigation is the same as sub_GoTo_MainView, but neither list is reloaded.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        int Cur_View = 0;

        MenuMain.Items[Cur_View].Enabled = true;
        MultiViewMain.ActiveViewIndex = Cur_View;
        MenuMain.Items[Cur_View].Selected = true;

        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;
    }

    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        uc_ReviewPage.ClosePopUp();
    }

    /// <summary>
    /// This shows view 1 and then disables its own menu item, so the pane is visible while its item
    /// cannot be clicked.
    /// </summary>
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        int Cur_View = 1;

        MenuMain.Items[Cur_View].Enabled = true;
        MultiViewMain.ActiveViewIndex = Cur_View;
        MenuMain.Items[Cur_View].Selected = true;

        MenuMain.Items[1].Enabled = false;
    }
}
