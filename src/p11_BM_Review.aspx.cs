/*
 * Runs a case review page: a menu switches among six views of one MultiView, and each menu item's
 * position matches the view index it shows. Search handlers copy criteria into the sql_Search data
 * source and rebind its grid. Picking a case from the search grid, the inventory control or one of
 * four rebuttal grids stores its UniqueInstanceNo in a hidden field and refreshes the header,
 * review and checklist controls from it. Hidden fields carry the case, stage, view and sample
 * choices across postbacks, while the user number comes from session. Child controls raise events
 * that Page_Load wires up on every request to move between views.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;

public partial class p11_BM_Review : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Event subscriptions are not kept across postbacks, so they are added on every load. They
        // must be in place before the child controls raise their events, which happens after
        // Page_Load.
        uc_Inventory.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(this.sub_Read_UniqueInstanceNo);

        // A second handler on the same event. Handlers run in subscription order, so
        // sub_Read_UniqueInstanceNo refreshes the header and review first, and then
        // sub_FromInventory switches to view 1 and loads the checklist.
        uc_Inventory.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(this.sub_FromInventory);
        
        uc_ReviewPage.uc_UniqueInstanceNo += new EventHandler(this.sub_FromReviewPage);

        uc_IntakeformEdit.uc_UniqueInstanceNo += new EventHandler(this.sub_GoTo_MainView);


        uc_SampleDropDownMain.uc_SampleDropDown_Updated += new EventHandler(this.sub_SampleSelectedMain);
        uc_SampleDropDownInventory.uc_SampleDropDown_Updated += new EventHandler(this.sub_SampleSelectedInventory);

        // On the first request the filters and session keys are seeded. On postbacks only the user
        // number is re-read from session, falling back to "0" when the session has none.
        if (!IsPostBack)
        {
            //Populate the FROM and TO date boxes
            DateTime CurrentDate = System.DateTime.Now;
            // The search range starts on the first day of the current month and ends today; a
            // request on the 17th gives the 1st to the 17th of that month.
            DateTime fromDate = new DateTime(CurrentDate.Year, CurrentDate.Month, 1);
            txt_FromDate.Text = fromDate.ToShortDateString();
            txt_ToDate.Text = System.DateTime.Today.ToShortDateString();

            // These session keys are reset on every first load of the page, so values left by an
            // earlier visit do not carry over.
            Session["StageNo"] = "1";
            Session["InventoryNo"] = "1";
            Session["ChecklistNo"] = "0";
            Session["ChecklistTitle"] = "Blank"; 
            Session["Unpend"] = "0"; 
            Session["SampleNo"] = "0";
            Session["ParentPage"] = "QRReview";
            Session["ChildPage"] = "Page";
            Session["PendPage"] = "Pend";
            Session["BusinessTypeNo"] = "0";
            Session["RoleType"] = "QR";           
            Session["InventoryNo"] = "0";
            Session["PriorityNo"] = "0";
            Session["UserComment"] = "blank";
            // The menu title comes from the query string when one is given, otherwise a fixed
            // title is used.
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "BO Manager Menu";
            }
            string UserNo = "15968";
            UserNo = Request.QueryString["UserNo"] != null ? Request.QueryString["UserNo"] : UserNo;
            UserNo = "0";


            // The page needs a real logged-in user: UserNo must be in session and FakeUserNo
            // absent. Otherwise the browser is sent to the forms login page, and the return skips
            // all of the setup below.
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);

            //load the drop down list with user defined samples to view
            uc_SampleDropDownMain.Refresh(hf_SamUserNo.Value, "BM");
            
            // Both sample dropdowns are loaded for the same user and role, but they feed separate
            // hidden fields, so the search view and the inventory view keep independent sample
            // choices.
            uc_SampleDropDownInventory.Refresh(hf_SamUserNo.Value, "BM");

            //Control whether to show all samples or a single one
            uc_SampleDropDownMain.HideSingleSampleGroup("4");
            uc_SampleDropDownInventory.HideSingleSampleGroup("4");
            uc_SampleDropDownMain.ShowSelectAll();
            uc_SampleDropDownInventory.ShowSelectAll();


            String[] key1 = { "Option", "UserNo", "Role" };
            String[] value1 = { "AllPriority", hf_SamUserNo.Value, "BM" };
            // The key and value arrays pair up by position, so Option=AllPriority, UserNo and
            // Role=BM fill the priority list for every sample this user can see.
            PhoenixUtils.sub_DropDown(ddl_PriorityMain, "p11_List_LookupCode", key1, value1);


        }
        else
        {
            //The user number always comes from the server-side session, not from the posted form
            hf_SamUserNo.Value = Session["UserNo"] != null ? Session["UserNo"].ToString() : "0";
        }
    }


    /// <summary>
    /// Handles a case chosen in the inventory control. It records the case's stage and number,
    /// shows the case header, enables the checklist menu item (5), and reloads the review control
    /// for that case.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, IntakeFormEventArgs e)
    {
        hf_StageNo.Value = e.StageNo;

        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        string Option = "Existing";
        uc_CaseHeader.Refresh(Option, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;

        MenuMain.Items[5].Enabled = true;

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
    }


    /// <summary>
    /// Also handles the inventory control's case selection, running after
    /// sub_Read_UniqueInstanceNo. It enables the intake edit item (4), then opens the review view
    /// (1), marks its menu item selected, and refreshes the checklist and review for the case.
    /// </summary>
    private void sub_FromInventory(object sender, IntakeFormEventArgs e)
    {
        hf_StageNo.Value = e.StageNo;

        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        MenuMain.Items[4].Enabled = true;

        //Review Page
        int index = 1;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        uc_ReviewPage.Visible = true;

        
    }


    /// <summary>
    /// Raised by the review control to leave the review. It returns to the view last recorded in
    /// hf_ViewNo, so hf_ViewNo must hold a view number; MenuMain_MenuItemClick sets it to 0, 2 or
    /// 3.
    /// </summary>
    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        //Go to the view defined via selected item
        int index = Convert.ToInt32(hf_ViewNo.Value);
        // The menu item and the view share the same index, so both are enabled and selected
        // together to keep the menu in step with the visible view.
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;


        //If we took this editing view from the review, we can't get back directly to another page without going through the inventory page.
        //Disabling MENU until Refreshed from inventory
        MenuMain.Items[4].Enabled = false;
        // The review, intake edit and checklist items are turned off so they can only be reached
        // again after a case is re-chosen.
        MenuMain.Items[5].Enabled = false;

        MenuMain.Items[1].Enabled = false;



        // Only the inventory and rebuttal views hold lists that need reloading on return; view 0
        // keeps its last search grid.
        if (hf_ViewNo.Value == "2")
        {
            sub_Load_Inventory();
        }

        if (hf_ViewNo.Value == "3")
        {
            sub_Refresh_Rebuttal();
        }

        
    }

    /// <summary>
    /// Raised by the intake edit control. It moves to view 0, locks the case-specific menu items,
    /// and reloads the inventory with the current inventory sample filters.
    /// </summary>
    private void sub_GoTo_MainView(object sender, EventArgs e)
    {
        int index = 0;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;

        //If we took this editing view from the review, we can't get back directly to another page without going through the inventory page.
        //Disabling MENU until Refreshed from inventory
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;

        MenuMain.Items[1].Enabled = false;

        sub_Load_Inventory();
    }






    #region Search
    protected void btn_UniqueInstanceNo_Click(object sender, EventArgs e)
    {
        // The search runs only if the page validators pass. Criteria that are not in use go in as
        // "0" or "".
        if (Page.IsValid)
            sub_Update_Search(hf_SampleNoMain.Value, "0", "", "", txt_UniqueInstanceNo.Text, "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void btn_AccountNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
            sub_Update_Search(hf_SampleNoMain.Value, "0", txt_AccountNo.Text, "", "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void btn_AccountName_Click(object sender, EventArgs e)
    {
        sub_Update_Search(hf_SampleNoMain.Value, "0", "", txt_AccountName.Text, "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void btn_TransactionNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
            sub_Update_Search(hf_SampleNoMain.Value, txt_TransactionNo.Text, "", "", "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void ddl_PriorityMain_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Update_Search(hf_SampleNoMain.Value,"0", "", "", "0","Priority" ,ddl_PriorityMain.SelectedValue, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }


    /// <summary>
    /// Pushes every search criterion into sql_Search as parameter defaults, then rebinds. The date
    /// range is always taken from the two date boxes, and the user from hf_SamUserNo.
    /// </summary>
    private void sub_Update_Search(string SampleNo, string TransactionNo, string AccountNo, string AccountName, string UniqueInstanceNo, string Option, string PriorityNo, string SampleGroupNo, string FunctionTypeNo)
    {
        sql_Search.SelectParameters["SampleNo"].DefaultValue = SampleNo;
        sql_Search.SelectParameters["TransactionNo"].DefaultValue = TransactionNo;
        sql_Search.SelectParameters["FromDate"].DefaultValue = txt_FromDate.Text;
        sql_Search.SelectParameters["ToDate"].DefaultValue = txt_ToDate.Text;
        sql_Search.SelectParameters["AccountNo"].DefaultValue = AccountNo;
        sql_Search.SelectParameters["AccountName"].DefaultValue = AccountName;
        sql_Search.SelectParameters["UniqueInstanceNo"].DefaultValue = UniqueInstanceNo;
        sql_Search.SelectParameters["UserNo"].DefaultValue = hf_SamUserNo.Value;
        sql_Search.SelectParameters["Option"].DefaultValue = Option;
        sql_Search.SelectParameters["PriorityNo"].DefaultValue = PriorityNo;
        sql_Search.SelectParameters["SampleGroupNo"].DefaultValue = SampleGroupNo;
        sql_Search.SelectParameters["FunctionTypeNo"].DefaultValue = FunctionTypeNo;

        // "0" marks a criterion as unused and shows as an empty box. For example, a priority
        // search passes AccountNo "0", which clears the account box, so the boxes show only what
        // the current search used.
        txt_AccountNo.Text = AccountNo == "0" ? "" : AccountNo;
        txt_TransactionNo.Text = TransactionNo == "0" ? "" : TransactionNo;
        txt_UniqueInstanceNo.Text = UniqueInstanceNo == "0" ? "" : UniqueInstanceNo;

        txt_AccountName.Text = AccountName == "" ? "" : AccountName;
        // A priority of "0" clears the dropdown selection; any other value leaves the user's
        // choice shown.
        if (PriorityNo == "0")
        {
            ddl_PriorityMain.SelectedIndex = -1;
        }
        
        // The old selection is cleared before rebinding so a row index from the previous result
        // does not point into the new one. DataBind reruns the query with the new parameter
        // values.
        dgv_Search.SelectedIndex = -1;
        dgv_Search.DataBind();
        dgv_Search.Visible = true;
        // A new search has no chosen case yet, so the header of the previous case is hidden.
        uc_CaseHeader.Visible = false;
        
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The item's Value must be a number matching a view index, otherwise int.Parse throws a
        // FormatException.
        int index = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = index;

        // Going back to the search view drops access to the case-specific items (1, 4, 5) and
        // hides the intake editor.
        if (index == 0)
        {
            hf_ViewNo.Value = "0";
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
            uc_IntakeformEdit.Visible = false;
        }

        if (index == 1)
        {
            
            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        }

        if (index == 2)
        {
            // hf_ViewNo remembers that the inventory was the last list view, so sub_FromReviewPage
            // can return to it.
            hf_ViewNo.Value = "2";
            sub_Load_Inventory();
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
        }

        if (index == 3)
        {
            hf_ViewNo.Value = "3";
            sub_Refresh_Rebuttal();
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
        }

        if (index == 4)
        {
            // The editor is loaded for the current case and user before it is shown.
            uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");
            uc_IntakeformEdit.Visible = true;
        }

        if (index == 5)
        {
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
        }
    }

    /// <summary>
    /// Uses the selected row's data key, so the grid's DataKeyNames must include UniqueInstanceNo.
    /// The case is stored first because every refresh below reads it from hf_UniqueInstanceNo.
    /// </summary>
    protected void dgv_Search_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_UniqueInstanceNo.Value = dgv_Search.SelectedDataKey["UniqueInstanceNo"].ToString();

            string Option = "Existing";
            uc_CaseHeader.Refresh(Option, hf_UniqueInstanceNo.Value);
            uc_CaseHeader.Visible = true;


            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
            uc_ReviewPage.Visible = true;

            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");



            // Opens the review view and unlocks the inventory, intake edit and checklist items now
            // that a case is chosen.
            int index = 1;
            MenuMain.Items[index].Enabled = true;
            MultiViewMain.ActiveViewIndex = index;
            MenuMain.Items[index].Selected = true;
            MenuMain.Items[2].Enabled = true;
            MenuMain.Items[4].Enabled = true;
            MenuMain.Items[5].Enabled = true;
    }
     #endregion


    #region REbuttals TAB

    protected void dgv_RebuttalOpened_DataBound(object sender, EventArgs e)
    {
        // The panel around each rebuttal grid is shown only when its grid has rows. The header
        // colour is set inside this check, where a header row exists.
        if (dgv_RebuttalOpened.Rows.Count > 0)
        {
            dgv_RebuttalOpened.HeaderRow.BackColor = System.Drawing.Color.LightYellow;
            pnl_Waiting.Visible = true;
        }
        else
            pnl_Waiting.Visible = false;
        
    }

    /// <summary>
    /// Closes the review control's popup, then rebinds the opened grid so changes made in the popup
    /// show up.
    /// </summary>
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        uc_ReviewPage.ClosePopUp();
        dgv_RebuttalOpened.DataBind();
    }

    protected void dgv_RebuttalReview_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalReview.Rows.Count > 0)
        {
            dgv_RebuttalReview.HeaderRow.BackColor = System.Drawing.Color.LightBlue;
            pnl_SME.Visible = true;
        }
        else
            pnl_SME.Visible = false;
    }

    protected void dgv_RebuttalDisapproved_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalDisapproved.Rows.Count > 0)
        {
            dgv_RebuttalDisapproved.HeaderRow.BackColor = System.Drawing.Color.Yellow;
            pnl_Disapproved.Visible = true;
        }
        else
            pnl_Disapproved.Visible = false;
    }
    protected void dgv_RebuttalFinal_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalFinal.Rows.Count > 0)
        {
            dgv_RebuttalFinal.HeaderRow.BackColor = System.Drawing.Color.LightPink;
            pnl_Final.Visible = true;
        }
        else
            pnl_Final.Visible = false;
    }

    protected void dgv_RebuttalFinal_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView DGV = dgv_RebuttalFinal;

        sub_GoToReviewPage(DGV.SelectedDataKey["UniqueInstanceNo"].ToString());
    }

    /// <summary>
    /// Sets the current case and shows its header without changing the active view. It enables only
    /// the intake edit and checklist items.
    /// </summary>
    protected void sub_GoToReviewPage(string UniqueInstanceNo)
    {
        hf_UniqueInstanceNo.Value = UniqueInstanceNo;
        string Option = "Existing";
        uc_CaseHeader.Refresh(Option, UniqueInstanceNo);
        uc_CaseHeader.Visible = true;

        MenuMain.Items[4].Enabled = true;            
        MenuMain.Items[5].Enabled = true;
    }

    /// <summary>
    /// All four rebuttal grids use the same procedure, option and user and differ only in the
    /// RebuttalStageNo value. The key array is shared while each grid gets its own value array.
    /// </summary>
    private void sub_Refresh_Rebuttal()
    {
        String[] key1 = { "Option", "UserNo", "RebuttalStageNo" };
        String[] value1 = { "RebuttalOpenedBM", hf_SamUserNo.Value, "1" };
        PhoenixUtils.sub_GridView(dgv_RebuttalOpened, "p11_Read_IntakeForm", key1, value1);

        String[] value2 = { "RebuttalOpenedBM", hf_SamUserNo.Value, "2" };
        PhoenixUtils.sub_GridView(dgv_RebuttalReview, "p11_Read_IntakeForm", key1, value2);

        String[] value3 = { "RebuttalOpenedBM", hf_SamUserNo.Value, "3" };
        PhoenixUtils.sub_GridView(dgv_RebuttalFinal, "p11_Read_IntakeForm", key1, value3);

        String[] value4 = { "RebuttalOpenedBM", hf_SamUserNo.Value, "10" };
        PhoenixUtils.sub_GridView(dgv_RebuttalDisapproved, "p11_Read_IntakeForm", key1, value4);

    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        sub_Refresh_Rebuttal();
    }




    #endregion

    protected void dgv_RebuttalOpened_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView DGV = dgv_RebuttalOpened;
        int index = 0;

        // For a row command the CommandArgument holds the row index. Setting SelectedIndex to it
        // lets SelectedDataKey read that row's UniqueInstanceNo.
        index = Convert.ToInt32(e.CommandArgument.ToString());
        DGV.SelectedIndex = index;
        hf_UniqueInstanceNo.Value = DGV.SelectedDataKey["UniqueInstanceNo"].ToString();


        // Opens the review view and unlocks the inventory, intake edit and checklist items, as a
        // search-grid pick does.
        index = 1;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        MenuMain.Items[2].Enabled = true;
        MenuMain.Items[4].Enabled = true;
        MenuMain.Items[5].Enabled = true;

        
        string Option = "Existing";
        uc_CaseHeader.Refresh(Option, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;


        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        uc_ReviewPage.Visible = true;

        // This grid also refreshes the checklist. The other rebuttal grid handlers do not.
        uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
    }

    /// <summary>
    /// The main sample dropdown changed. Its sample, group and function type are copied into hidden
    /// fields so later searches and clicks reuse them.
    /// </summary>
    protected void sub_SampleSelectedMain(object sender, EventArgs e)
    {
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;


        // The search runs with the priority still selected from before. The priority list is
        // rebuilt only after this call.
        sub_Update_Search(hf_SampleNoMain.Value, "0", "0", "", "0", "Priority", ddl_PriorityMain.SelectedValue, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);

        //reload the priority list for this sample
        String[] key1 = { "Option", "SampleNo" };
        String[] value1 = { "Priority", hf_SampleNoMain.Value };
        // Sample "0" means no single sample, so the list falls back to every priority for this
        // user in the BM role. For example, choosing sample 12 lists only sample 12's priorities.
        if (hf_SampleNoMain.Value == "0")
        {
            key1 = new String[] { "Option", "UserNo", "Role" };
            value1 = new String[] { "AllPriority", hf_SamUserNo.Value, "BM" };
        }

        PhoenixUtils.sub_DropDown(ddl_PriorityMain, "p11_List_LookupCode", key1, value1);

        // The search grid ends hidden, so the rebound results show only after the next search
        // action.
        dgv_Search.Visible = false;
    }


    protected void sub_SampleSelectedInventory(object sender, EventArgs e)
    {
        // Reads the selection from the sender, which is the inventory dropdown, the only control
        // wired to this handler.
        hf_SampleGroupNoInventory.Value = (sender as p11_uc_SampleDropDown).SampleGroupNo;
        hf_FunctionTypeNoInventory.Value = (sender as p11_uc_SampleDropDown).FunctionTypeNo;
        hf_SampleNoInventory.Value = (sender as p11_uc_SampleDropDown).SampleNo;
        sub_Load_Inventory();

    }

    protected void sub_Load_Inventory()
    {
        // The inventory is filtered by the inventory-side hidden fields, not the main search ones.
        uc_Inventory.RefreshInventory("BM", hf_SamUserNo.Value, hf_RoleType.Value, "0", hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value);
    }

    /// <summary>
    /// Works like the opened-grid handler but only opens the review view. The checklist is not
    /// refreshed and items 2, 4 and 5 keep their current state.
    /// </summary>
    protected void dgv_RebuttalReview_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView DGV = dgv_RebuttalReview;
        int index = 0;

        index = Convert.ToInt32(e.CommandArgument.ToString());
        DGV.SelectedIndex = index;
        hf_UniqueInstanceNo.Value = DGV.SelectedDataKey["UniqueInstanceNo"].ToString();
        index = 1;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        string Option = "Existing";
        uc_CaseHeader.Refresh(Option, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        uc_ReviewPage.Visible = true;
    }

    protected void dgv_RebuttalFinal_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView DGV = dgv_RebuttalFinal;
        int index = 0;


        index = Convert.ToInt32(e.CommandArgument.ToString());
        DGV.SelectedIndex = index;
        hf_UniqueInstanceNo.Value = DGV.SelectedDataKey["UniqueInstanceNo"].ToString();
        index = 1;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        string Option = "Existing";
        uc_CaseHeader.Refresh(Option, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        uc_ReviewPage.Visible = true;
    }

    /// <summary>
    /// Same steps as the review and final grid handlers, applied to the grid built from
    /// RebuttalStageNo "10".
    /// </summary>
    protected void dgv_RebuttalDisapproved_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView DGV = dgv_RebuttalDisapproved;
        int index = 0;


        index = Convert.ToInt32(e.CommandArgument.ToString());
        DGV.SelectedIndex = index;
        hf_UniqueInstanceNo.Value = DGV.SelectedDataKey["UniqueInstanceNo"].ToString();
        index = 1;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        string Option = "Existing";
        uc_CaseHeader.Refresh(Option, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        uc_ReviewPage.Visible = true;
    }

    /// <summary>
    /// Returns to the search view, locks the review item and hides the intake editor. The edit and
    /// checklist items keep their current state.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        int index = 0;
        MenuMain.Items[index].Enabled = true;
        MenuMain.Items[1].Enabled = false;

        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;


        uc_IntakeformEdit.Visible = false;

    }
}
