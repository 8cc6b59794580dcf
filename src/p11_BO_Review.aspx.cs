/*
 * Runs a review screen with six menu-driven views in a MultiView, kept in step across postbacks
 * through hidden fields that hold the user number, the selected case, its stage, the current view
 * and two sets of sample filters. The first request seeds session values, sends users with no
 * session user number to the login page, and loads priority counts, both sample dropdowns and the
 * main intake list. One sample selector filters the main list and priority counts, the other
 * filters the team dropdowns, the inventory grid and the rebuttal grids. When a user control
 * raises an event for a chosen case, the page stores the case number, opens view 1 and enables
 * menu items 4 and 5; the return handlers disable them again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class p11_BO_Review : System.Web.UI.Page
{
    /// <summary>
    /// Labels for the four priority buttons; sub_Refresh_PriorityButton appends ": " and a count,
    /// giving for example "Escalated: 3".
    /// </summary>
    string Priority1 = "Top Claim Hold";
    string Priority2 = "Escalated";
    string Priority3 = "Sensitive Account";
    string Priority4 = "GSP Restricted";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Handlers are attached on every request, postbacks included, because attached handlers do
        // not survive between requests; without this wiring, events raised by the user controls on
        // a postback would go unhandled.
        this.uc_Inventory.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(sub_FromInventory);
        this.uc_Inventory_Main.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(sub_Read_UniqueInstanceNo);
        this.uc_ReviewPage.uc_UniqueInstanceNo += new EventHandler(sub_FromReviewPage);
        // Both the case detail and checklist controls return to view 0 through the same handler.
        this.uc_CaseDetail.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        this.uc_Checklist.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);

        this.uc_SampleDropDownInventory.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedInventory);
        this.uc_SampleDropDownMain.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedMain);
        if (!Page.IsPostBack)
        {
            // sub_GoToReviewPage later copies Session["StageNo"] into hf_StageNo, so this seed
            // must exist before any rebuttal row is selected.
            Session["StageNo"] = "4";
            Session["BONo"] = "0";
            Session["SequenceNo"] = "0";
            Session["RoleType"] = "BO";
            // This inventory number is passed to every RefreshIntake call on the main list.
            hf_InventoryNoMain.Value = "100";
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Business Owner Review";
            }

            String TestNo = "15837";
            TestNo = (Request.QueryString["UserNo"] != null) ? Request.QueryString["UserNo"] : TestNo;
            TestNo = "0";

            // A session user number is required and the FakeUserNo key must be absent; otherwise
            // the request is redirected and the return stops any data from loading.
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

            // Counts are fetched with the main sample hidden fields as they stand on first load.
            sub_Refresh_PriorityButton();
            string[] Key1 = { "Option" };
            string[] Variable1 = { "RebuttalBusinessDay" };

            // The scalar result is HTML-encoded before it reaches the label.
            this.lbl_Allowed.Text = Server.HtmlEncode(PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", Key1, Variable1));

            // Both sample dropdowns are filled for this user with role "BO" and offered a
            // select-all entry.
            uc_SampleDropDownMain.Refresh(hf_SamUserNo.Value, "BO");
            uc_SampleDropDownMain.ShowSelectAll();
            uc_SampleDropDownInventory.Refresh(hf_SamUserNo.Value, "BO");
            uc_SampleDropDownInventory.ShowSelectAll();

            // The "0" filter arguments match the ones the view-0 menu click passes.
            uc_Inventory_Main.HideInventory();
            uc_Inventory_Main.RefreshIntake("BO", hf_SamUserNo.Value, hf_InventoryNoMain.Value, "1/1/2018", "0", "0", "0", "0", "0");
            // The team dropdowns stay hidden until buddy share "1" is chosen; their placeholder
            // value "0" is what every handler treats as no selection.
            ddl_BOTeam.Visible = false;
            ddl_BO.Visible = false;
            this.ddl_BOTeam.Items.Insert(0, new ListItem("-- Select BO Team --", "0"));
            this.ddl_BO.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }
        else
        {
            // On postbacks the user number is re-read from session and falls back to "0" instead
            // of redirecting.
            hf_SamUserNo.Value = (Session["UserNo"] != null) ? Session["UserNo"].ToString() : "0";
        }
    }

    //?????????????????? Inventory ??????????????????
    protected void sub_SampleSelectedInventory(object sender, EventArgs e)
    {
        // The three sample keys go into hidden fields so that later postbacks (sub_Load_Inventory,
        // sub_Refresh_Rebuttal) still see them.
        hf_SampleNoInventory.Value = uc_SampleDropDownInventory.SampleNo;
        hf_SampleGroupNoInventory.Value = uc_SampleDropDownInventory.SampleGroupNo;
        hf_FunctionTypeNoInventory.Value = uc_SampleDropDownInventory.FunctionTypeNo;

        // A real sample loads its team list; the member list is reset to the placeholder because
        // members depend on the chosen team. Sample "0" resets and disables both dropdowns.
        if (hf_SampleNoInventory.Value != "0")
        {
            sub_BOTeam_DropDown();
            ddl_BOTeam.Enabled = true;
            ddl_BO.Enabled = false;

            ddl_BO.Items.Clear();
            ddl_BO.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }

        else
        {
            ddl_BOTeam.Enabled = false;
            ddl_BO.Enabled = false;

            ddl_BOTeam.Items.Clear();
            ddl_BOTeam.Items.Insert(0, new ListItem("-- Select BO Team --", "0"));

            ddl_BO.Items.Clear();
            ddl_BO.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }

        // The inventory grid is reloaded in both branches so it always matches the new filter.
        sub_Load_Inventory();
    }


    protected void sub_BOTeam_DropDown()
    {
        string[] Key1 = { "Option", "SampleNo" };
        // Team choices are keyed by the inventory sample, not the main one.
        string[] Variable1 = { "BoTeamList", uc_SampleDropDownInventory.SampleNo };

        PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", Key1, Variable1);
    }

    protected void ddl_BOTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A chosen team loads its members; the placeholder clears and disables the member list.
        // Either way the inventory grid is reloaded.
        if (ddl_BOTeam.SelectedValue != "0")
        {

            sub_BO_DropDown();
            ddl_BO.Enabled = true;

        }

        else
        {
            ddl_BO.Items.Clear();
            ddl_BO.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
            ddl_BO.Enabled = false;

        }
        sub_Load_Inventory();
    }

    protected void sub_BO_DropDown()
    {
        string[] Key1 = { "Option","TeamNo", "UserNo" };
        // Member choices depend on both the selected team and the current user.
        string[] Variable1 = { "BoTeamMemberList", ddl_BOTeam.SelectedValue, hf_SamUserNo.Value }; 
        PhoenixUtils.sub_DropDown(ddl_BO, "p11_List_LookupCode", Key1, Variable1);
    }


    protected void ddl_BO_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Load_Inventory();
    }
    //?????????????????? END ??????????????????    
    
    //?????????????????? Main ??????????????????
    protected void sub_SampleSelectedMain(object sender, EventArgs e)
    {
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;

        // Reuses the refresh handler with null arguments, which reloads the priority counts and
        // the main list and clears the priority label.
        btn_Refresh_Click(null, null);
    }

    //?????????????????? END ??????????????????    

    protected void sub_Load_Inventory()
    {
        // When both team and member are "0", the shorter overload runs with no team filter.
        // Example: team "7" and member "0" take the first branch, with Buddy1 "7" and Buddy2 "0".
        string Buddy1 = ddl_BOTeam.SelectedValue;
        string Buddy2 = ddl_BO.SelectedValue;
        // hf_ShowBuddy is resynced from the radio list on every load.
        hf_ShowBuddy.Value = rbt_BuddyShare.SelectedValue;

        if (Buddy2 != "0" || Buddy1 != "0")
        {
            uc_Inventory.RefreshInventory("BO", hf_SamUserNo.Value, hf_RoleType.Value, hf_ShowBuddy.Value, hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value, Buddy1, Buddy2);
        }
        else
        {
            uc_Inventory.RefreshInventory("BO", hf_SamUserNo.Value, hf_RoleType.Value, hf_ShowBuddy.Value, hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value);
        }
    }

    protected void sub_Refresh_PriorityButton() 
    { 
        
        string[] Key2 = { "Option", "UserNo", "SampleNo", "SampleGroupNo", "FunctionTypeNo"};
        // The key and value arrays pair by position, so both must keep the same order and length.
        string[] Variable2 = { "BOLevel", hf_SamUserNo.Value, hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value }; 

        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_Priority", Key2, Variable2);
        // Default texts make the buttons read ": 0" when the procedure returns no rows; only the
        // first row is read otherwise.
        btn_Priority1.Text = Priority1 + ": 0";
        btn_Priority2.Text = Priority2 + ": 0";
        btn_Priority3.Text = Priority3 + ": 0";
        btn_Priority4.Text = Priority4 + ": 0";

        
        if (dt.Rows.Count > 0)
        {
            btn_Priority1.Text = Priority1 + ": " + dt.Rows[0]["1"].ToString();
            btn_Priority2.Text = Priority2 + ": " + dt.Rows[0]["2"].ToString();
            btn_Priority3.Text = Priority3 + ": " + dt.Rows[0]["SensitiveAccount"].ToString();
            btn_Priority4.Text = Priority4 + ": " + dt.Rows[0]["GSPRestricted"].ToString();
        }

    }

    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        // Returns to the view saved in hf_ViewNo, which must parse as an Int16 and index an
        // existing menu item. Items 1, 4 and 5 are then disabled because they depend on a selected
        // case.
        Int16 NextView = Convert.ToInt16(hf_ViewNo.Value);
        MenuMain.Items[NextView].Enabled = true;
        MultiViewMain.ActiveViewIndex = NextView;
        MenuMain.Items[NextView].Selected = true;

        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;

        // The main list and counts are refreshed with the main sample filters; after that, only
        // view 2 or 3 has its own content reloaded.
        uc_Inventory_Main.RefreshIntake("BO", hf_SamUserNo.Value, hf_InventoryNoMain.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        sub_Refresh_PriorityButton();

        if (NextView == 2)
        {
            sub_Load_Inventory(); ;
        }
        if (NextView == 3)
        {
            sub_Refresh_Rebuttal();
        }

    }
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The item value is the view index, and it is saved in hf_ViewNo so that
        // sub_FromReviewPage can come back here.
        int Position = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = Position;
        hf_ViewNo.Value = Position.ToString();
        if (Position == 0)
        {
            // View 0 reloads with every filter "0", unlike btn_Refresh_Click, which passes the
            // main sample keys. It also resets the stage to "4" and disables the case-bound items.
            uc_Inventory_Main.RefreshIntake("BO", hf_SamUserNo.Value, hf_InventoryNoMain.Value, "1/1/2018", "0", "0", "0", "0", "0");
            MenuMain.Items[1].Enabled = false;
            hf_StageNo.Value = "4";
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
        }
        if (Position == 1)
        {
            // Re-renders the review for whatever case hf_UniqueInstanceNo still holds.
            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        }
        if (Position == 2)
        {
            this.MenuMain.Items[4].Enabled = false;
            this.MenuMain.Items[5].Enabled = false;
            sub_Load_Inventory();
        }
        if (Position == 3)
        {
            sub_Refresh_Rebuttal();
        }

        if (Position == 4)
        {
            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");
        }
        if (Position == 5)
        {
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
        }
    }

    /// <summary>
    /// Event-signature wrapper so the parameterless version can also serve as a handler.
    /// </summary>
    protected void sub_GoToView2(object sender, EventArgs e)
    {
        sub_GoToView2();
    }

    protected void sub_GoToView2()
    {
        hf_ViewNo.Value = "2";
        // The session and hidden case numbers are both set to "0" so that no case stays selected
        // once the inventory view is shown.
        Session["UniqueInstanceNo"] = "0";
        hf_UniqueInstanceNo.Value = "0";
        sub_Load_Inventory();
        MenuMain.Items[2].Enabled = true;
        MultiViewMain.ActiveViewIndex = 2;
        MenuMain.Items[2].Selected = true;

        this.MenuMain.Items[4].Enabled = false;
        this.MenuMain.Items[5].Enabled = false;
    }

    private void sub_Refresh_Rebuttal()
    {
        // Four grids share Key2 and differ only in RebuttalStageNo "1", "2", "3" and "10"; the
        // fifth uses option "Rebuttal" with UniqueInstanceNo "0". Every grid is filtered by the
        // inventory sample.
        string[] Key2 = { "Option", "BONo", "RebuttalStageNo", "SampleNo" };
        string[] Variable2 = { "RebuttalReview", hf_SamUserNo.Value, "1", hf_SampleNoInventory.Value };
        PhoenixUtils.sub_GridView(dgv_RebuttalOpened, "p11_Read_IntakeForm", Key2, Variable2);

        string[] Variable3 = { "RebuttalReview", hf_SamUserNo.Value, "2", hf_SampleNoInventory.Value };
        PhoenixUtils.sub_GridView(dgv_RebuttalReview, "p11_Read_IntakeForm", Key2, Variable3);

        string[] Variable4 = { "RebuttalReview", hf_SamUserNo.Value, "3", hf_SampleNoInventory.Value };
        PhoenixUtils.sub_GridView(dgv_RebuttalFinal, "p11_Read_IntakeForm", Key2, Variable4);

        string[] Variable5 = { "RebuttalReview", hf_SamUserNo.Value, "10", hf_SampleNoInventory.Value };
        PhoenixUtils.sub_GridView(dgv_RebuttalDisapproved, "p11_Read_IntakeForm", Key2, Variable5);

        string[] Key3 = { "Option", "BONo", "SampleNo", "UniqueInstanceNo" };
        string[] Variable9 = { "Rebuttal", hf_SamUserNo.Value, hf_SampleNoInventory.Value, "0" };
        PhoenixUtils.sub_GridView(dgv_Rebuttal, "p11_Read_IntakeForm", Key3, Variable9);


    }

    /// <summary>
    /// Opens view 1 for a case picked from the main list, with header key "Existing" and no buddy
    /// flag. Menu items 4 and 5 become usable because a case is now set.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, IntakeFormEventArgs e)
    {
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        hf_StageNo.Value = e.StageNo;
        String Key = "Existing";
        uc_CaseHeader.Refresh(Key, hf_UniqueInstanceNo.Value);


        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        Int16 NextView = 1;
        MenuMain.Items[NextView].Enabled = true;
        MultiViewMain.ActiveViewIndex = NextView;
        MenuMain.Items[NextView].Selected = true;

        this.MenuMain.Items[4].Enabled = true;
        this.MenuMain.Items[5].Enabled = true;
    }


    /// <summary>
    /// Same as sub_Read_UniqueInstanceNo, except that the header uses key "CaseHeader" and the
    /// review page also receives hf_ShowBuddy.
    /// </summary>
    private void sub_FromInventory(object sender, IntakeFormEventArgs e)
    {
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        hf_StageNo.Value = e.StageNo;
        String Key = "CaseHeader";
        uc_CaseHeader.Refresh(Key, hf_UniqueInstanceNo.Value);

        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value, hf_ShowBuddy.Value);
        Int16 NextView = 1;
        MenuMain.Items[NextView].Enabled = true;
        MultiViewMain.ActiveViewIndex = NextView;
        MenuMain.Items[NextView].Selected = true;

        this.MenuMain.Items[4].Enabled = true;
        this.MenuMain.Items[5].Enabled = true;
    }
    /// <summary>
    /// Returns to view 0 and reloads both the inventory grid and the main list, using the main
    /// sample filters.
    /// </summary>
    private void sub_GoTo_MainView(object sender, EventArgs e)
    {
        int Position = 0;

        MenuMain.Items[Position].Enabled = true;
        MultiViewMain.ActiveViewIndex = Position;
        MenuMain.Items[Position].Selected = true;

        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;

        sub_Load_Inventory();
        uc_Inventory_Main.RefreshIntake("BO", hf_SamUserNo.Value, hf_InventoryNoMain.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value); 
    }
    /// <summary>
    /// Only switches views and menu states; no data is reloaded.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        int Position = 0;

        MenuMain.Items[Position].Enabled = true;
        MultiViewMain.ActiveViewIndex = Position;
        MenuMain.Items[Position].Selected = true;

        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
    }
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // After closing the popup, two rebuttal grids are rebound to their current data sources.
        uc_ReviewPage.ClosePopUp();
        dgv_Rebuttal.DataBind();
        dgv_RebuttalOpened.DataBind();

    }
    
    protected void btn_Priority1_Click(object sender, EventArgs e)
    {
        // Each priority button stores its number (1 to 4), reloads the list and copies its own
        // text, count included, into lbl_Priority.
        hf_PriorityNo.Value = "1";
        sub_Priority();
        lbl_Priority.Text = btn_Priority1.Text;
    }

    protected void btn_Priority2_Click(object sender, EventArgs e)
    {
        hf_PriorityNo.Value = "2";
        sub_Priority();
        lbl_Priority.Text = btn_Priority2.Text;
    }
    protected void btn_Priority3_Click(object sender, EventArgs e)
    {
        hf_PriorityNo.Value = "3";
        sub_Priority();
        lbl_Priority.Text = btn_Priority3.Text;
    }
    protected void btn_Priority4_Click(object sender, EventArgs e)
    {
        hf_PriorityNo.Value = "4";
        sub_Priority();
        lbl_Priority.Text = btn_Priority4.Text;
    }
    protected void sub_Priority()
    {
        // Uses option "BOPriority" and passes the priority number in the fifth argument, where the
        // plain "BO" calls pass "0".
        uc_Inventory_Main.RefreshIntake("BOPriority", hf_SamUserNo.Value, hf_InventoryNoMain.Value, "1/1/2018", hf_PriorityNo.Value, "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }
    protected void btn_Priority_Click(object sender, EventArgs e)
    {
        // Priority "0" with an empty label returns to the priority option without a specific
        // number.
        hf_PriorityNo.Value = "0";
        sub_Priority();
        lbl_Priority.Text = "";
    }
    protected void dgv_Rebuttal_DataBound(object sender, EventArgs e)
    {
        GridView sample = dgv_Rebuttal;
        // The panel and header colour are applied only when the grid has rows.
        if (dgv_Rebuttal.Rows.Count > 0)
        {
            pnl_Allowed.Visible = true;

            dgv_Rebuttal.HeaderRow.BackColor = System.Drawing.Color.LightGreen;
        }
        foreach (GridViewRow ItemRow in sample.Rows)
        {
            // Cell 12 is addressed by position, so reordering the grid's columns would highlight
            // the wrong column.
            if (ItemRow.Cells[12].Text == "True")
            {
                ItemRow.BackColor = System.Drawing.Color.Beige;
            }
        }
    }
    protected void dgv_Rebuttal_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected row's data key supplies the case number.
        hf_UniqueInstanceNo.Value = dgv_Rebuttal.SelectedDataKey["UniqueInstanceNo"].ToString();
        GridView grid = dgv_Rebuttal;
        sub_GoToReviewPage(grid.SelectedDataKey["UniqueInstanceNo"].ToString(), "10");
    }
    
    protected void btn_CloseFeedBackPopUp_Click(object sender, EventArgs e)
    {
    }
    protected void dgv_RebuttalOpened_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView grid = dgv_RebuttalOpened;
        // Each rebuttal grid hands its case to sub_GoToReviewPage with its own inventory number:
        // "10", "11", "12" or "20".
        sub_GoToReviewPage(grid.SelectedDataKey["UniqueInstanceNo"].ToString(), "11");
    }
    protected void dgv_RebuttalOpened_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalOpened.Rows.Count > 0)
        {
            // Header colours tell the rebuttal grids apart: yellow, blue, pink and plain yellow.
            pnl_Waiting.Visible = true;
            lbl_Opened.Visible = true;
            dgv_RebuttalOpened.HeaderRow.BackColor = System.Drawing.Color.LightYellow;
        }
        else
        {
            lbl_Opened.Visible = false;
        }
    }

    protected void dgv_RebuttalReview_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalReview.Rows.Count > 0)
        {
            pnl_SMEReview.Visible = true;
            lbl_Review.Visible = true;
            dgv_RebuttalReview.HeaderRow.BackColor = System.Drawing.Color.LightBlue;
        }
        else
        {
            lbl_Review.Visible = false;
        }
    }

    protected void dgv_RebuttalFinal_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalFinal.Rows.Count > 0)
        {
            pnl_Final.Visible = true;
            lbl_Final.Visible = true;
            dgv_RebuttalFinal.HeaderRow.BackColor = System.Drawing.Color.LightPink;
        }
        else
        {
            lbl_Final.Visible = false;
        }
    }
    protected void dgv_RebuttalFinal_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView grid = dgv_RebuttalFinal;
        sub_GoToReviewPage(grid.SelectedDataKey["UniqueInstanceNo"].ToString(), "20");
    }

    protected void dgv_RebuttalReview_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView grid = dgv_RebuttalReview;
        sub_GoToReviewPage(grid.SelectedDataKey["UniqueInstanceNo"].ToString(), "12");
    }
    protected void dgv_RebuttalDisapproved_DataBound(object sender, EventArgs e)
    {
        if (dgv_RebuttalDisapproved.Rows.Count > 0)
        {
            pnl_Disapproved.Visible = true;
            dgv_RebuttalDisapproved.HeaderRow.BackColor = System.Drawing.Color.Yellow;
        }
        else
        {
            lbl_Disapproved.Visible = false;
        }
    }
    protected void dgv_RebuttalDisapproved_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView grid = dgv_RebuttalDisapproved;
        sub_GoToReviewPage(grid.SelectedDataKey["UniqueInstanceNo"].ToString(), "11");
    }

    /// <summary>
    /// The stage comes from Session["StageNo"] rather than the grid row, and Refresh receives the
    /// case number directly.
    /// </summary>
    protected void sub_GoToReviewPage(string UniqueInstanceNo, string InventoryNo)
    {

        hf_UniqueInstanceNo.Value = UniqueInstanceNo;
        hf_StageNo.Value = Session["StageNo"].ToString();

        String Key = "Existing";
        uc_CaseHeader.Refresh(Key, UniqueInstanceNo);


        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, UniqueInstanceNo, hf_RoleType.Value);
        Int16 NextView = 1;
        MenuMain.Items[NextView].Enabled = true;
        MultiViewMain.ActiveViewIndex = NextView;
        MenuMain.Items[NextView].Selected = true;

        this.MenuMain.Items[4].Enabled = true;
        this.MenuMain.Items[5].Enabled = true;
    }

    protected void rbt_BuddyShare_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Requires the inventory control to contain a GridView with the ID "dgv_Inventory";
        // otherwise the cast yields null and setting SelectedIndex throws. Clearing the selection
        // stops a stale row from staying highlighted.
        GridView GridView1 = (GridView)this.uc_Inventory.FindControl("dgv_Inventory");
        GridView1.SelectedIndex = -1;
        hf_ShowBuddy.Value = rbt_BuddyShare.SelectedValue;
        // With "1", enabling follows the current state: a chosen member enables both dropdowns, a
        // chosen sample enables only the team list, and otherwise both stay disabled.
        if (hf_ShowBuddy.Value == "1")
        {
            ddl_BOTeam.Visible = true;
            ddl_BO.Visible = true;
            if (ddl_BO.SelectedValue != "0")
            {
                ddl_BO.Enabled = true;
                ddl_BOTeam.Enabled = true;

            }
            else if (hf_SampleNoInventory.Value != "0")
            { 
                ddl_BOTeam.Enabled = true;
            }
            else
            {
                ddl_BOTeam.Enabled = false;
                ddl_BO.Enabled = false;
            }
        }
        else
        {
            ddl_BOTeam.Visible = false;
            ddl_BO.Visible = false;
        }
        sub_Load_Inventory();

    }
    protected void btn_ClosePopUpFromParent_Click(object sender, EventArgs e)
    {
        uc_Checklist.ClosePopUp();
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
    }
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        // Switches to view 1 and then disables its menu item, so it cannot be reselected from the
        // menu.
        int Position = 1;

        MenuMain.Items[Position].Enabled = true;
        MultiViewMain.ActiveViewIndex = Position;
        MenuMain.Items[Position].Selected = true;

        MenuMain.Items[1].Enabled = false;
    }
    protected void btn_Refresh_Click(object sender, EventArgs e)
    {
        // Drops any priority filter: counts and the main list reload with the main sample keys and
        // the priority label is cleared.
        sub_Refresh_PriorityButton();
        uc_Inventory_Main.RefreshIntake("BO", hf_SamUserNo.Value, hf_InventoryNoMain.Value, "1/1/2018", "0", "0", hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        lbl_Priority.Text = "";
    }

}
