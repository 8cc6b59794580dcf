/*
 * Runs a multi-view review page where each MenuMain item value is the index of a view in
 * MultiViewMain, and user-control events and button handlers move one case between those views.
 * The open case lives in hidden fields (hf_UniqueInstanceNo, hf_SampleNoIntake, hf_StageNo),
 * alongside session keys seeded on first load; several handlers copy Session["UniqueInstanceNo"]
 * and Session["SampleNo"] into those fields. On view 0, sub_Refresh_ChecklistSetup reads
 * per-sample field rules, configures the selection lists and validators, and sub_Refresh_Checklist
 * then fills the checklist list once the required choices are made. Checklist rows are added,
 * updated, deleted or opened in iframe pop-ups through dgv_Checklist and sql_Checklist, and each
 * grid bind re-runs sub_MoveToQA_Button_Control to decide whether the case can move on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Data;
using telririx;

public partial class p11_QR_Review : System.Web.UI.Page {
    /// <summary>
    /// Subscribes the user-control events on every request, postbacks included, because delegates
    /// added to control events are not kept between requests. Moving these lines inside the
    /// !IsPostBack block would leave events raised on postback with no handler. Some handlers are
    /// shared or indirect: uc_IntakeformEdit's event goes to btn_Return_Click, uc_Checklist's to
    /// the view-0 reset and uc_ReviewPage's to the inventory view.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {

        uc_IntakeFormRecord_All.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo);
        uc_IntakeFormRecord_All2.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo2);
        uc_IntakeformEdit.uc_UniqueInstanceNo += new EventHandler(btn_Return_Click);
        uc_Inventory.uc_UniqueInstanceNo += new EventHandler<IntakeFormEventArgs>(sub_FromInventory);
        uc_Inventory.uc_PendIntakes += new EventHandler<PendIntakesEventArgs>(sub_LoadPendIntakes);
        uc_Checklist.uc_UniqueInstanceNo += new EventHandler(sub_GoToView0);
        uc_ReviewPage.uc_UniqueInstanceNo += new EventHandler(sub_GoToView3);
        uc_SampleDropDownInventory.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedInventory);
        uc_SampleDropDownMain.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedMain);

        // Seeds the session keys only on the first request. Later handlers call ToString() on them
        // without a null check, so they must exist before any of those handlers runs. For example,
        // btn_RefreshChecklist_Click reads Session["PendPage"] and MenuMain_MenuItemClick reads
        // Session["StageNo"].
        if (!IsPostBack) {
            this.Session["StageNo"] = "1";
            this.Session["UniqueInstanceNo"] = "0";
            this.Session["ChecklistNo"] = "0";
            this.Session["ChecklistTitle"] = "Blank";
            this.Session["Unpend"] = "0";
            this.Session["ParentPage"] = "QRReview";
            this.Session["ChildPage"] = "Page";
            this.Session["PendPage"] = "Pend";
            this.Session["BusinessTypeNo"] = "0";
            this.Session["RoleType"] = "QR";
            this.Session["InventoryNo"] = "0";
            this.Session["SampleNo"] = "0";

            // A MenuTitle query-string value replaces the default menu title shown by the master
            // page.
            if (Request.QueryString["MenuTitle"] != null) {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            } else {
                Master.MenuTitle = "QR Review";
            }

            string testUserNo = "0";

            // The page needs Session["UserNo"] and no Session["FakeUserNo"]. Otherwise it
            // redirects to the forms-authentication login page and returns, so none of the setup
            // below runs on that request. The user number kept in hf_SamUserNo is passed to the
            // control refreshes, list lookups and pop-up URLs that follow.
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null) {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);

            // Both sample drop-downs load for the "QR" role. The inventory one feeds the team and
            // member filters through sub_SampleSelectedInventory. The main one feeds the
            // data-entry queue through sub_SampleSelectedMain.
            uc_SampleDropDownInventory.Refresh(hf_SamUserNo.Value, "QR");
            uc_SampleDropDownInventory.ShowSelectAll();
            uc_SampleDropDownMain.Refresh(hf_SamUserNo.Value, "QR");
            uc_SampleDropDownMain.ShowSelectAll();


            // The team and member filters stay hidden until rbt_ShowBuddy is "1". Each gets a
            // placeholder whose value "0" is what sub_Load_Inventory treats as no filter.
            ddl_QRTeam.Visible = false;
            ddl_Auditor.Visible = false;
            ddl_QRTeam.Items.Insert(0, new ListItem("-- Select QR Team --", "0"));
            ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
            
            // The first view shown is the stage-1 data-entry queue, with no case open.
            sub_GoToView0(false);
        }
    }

    /// <summary>
    /// Fills the team list for the sample picked in the inventory drop-down. It is called only when
    /// that sample is not "0".
    /// </summary>
    protected void sub_QRTeamNo_DropDown() {
        string[] parameterNames = { "Option", "SampleNo" };
        string[] parameterValues = { "QRTeamList" , uc_SampleDropDownInventory.SampleNo};
        PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", parameterNames, parameterValues);
    }

    /// <summary>
    /// Choosing a team loads its members and enables the member list. Choosing the placeholder "0"
    /// cuts the member list back to its own placeholder and disables it, so a member of an earlier
    /// team is no longer sent as a filter. The inventory reloads in both cases.
    /// </summary>
    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e) {      
       if (ddl_QRTeam.SelectedValue != "0"){
           sub_AuditorNo_DropDown();
           ddl_Auditor.Enabled = true;
       }
       else{
         ddl_Auditor.Items.Clear();
         ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
         ddl_Auditor.Enabled = false;
       }
       sub_Load_Inventory();
    }

    /// <summary>
    /// The member list depends on both the selected team and the current user number.
    /// </summary>
    protected void sub_AuditorNo_DropDown() {       
        string[] parameterNames = { "Option", "TeamNo", "UserNo"};
        string[] parameterValues = { "QRTeamMemberList", ddl_QRTeam.SelectedValue, hf_SamUserNo.Value };
        PhoenixUtils.sub_DropDown(ddl_Auditor, "p11_List_LookupCode", parameterNames, parameterValues);
    }

    protected void ddl_Auditor_SelectedIndexChanged(object sender, EventArgs e) {
        sub_Load_Inventory();
    }

    /// <summary>
    /// Handles a case picked in uc_Inventory by copying the event's case, stage, sample and
    /// inventory number into hidden fields, then choosing a destination from StageNo and
    /// InventoryNo. Stage "1" with inventory "3" opens checklist setup on view 0. Stage "2" with
    /// inventory "3" opens the pend view. Any inventory number above 3 opens the review page on
    /// view 6. Other combinations only update the hidden fields, and Convert.ToInt32 throws if
    /// InventoryNo is not numeric.
    /// </summary>
    private void sub_FromInventory(object sender, IntakeFormEventArgs e) {
        hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        hf_StageNo.Value = e.StageNo;
        hf_SampleNoIntake.Value = e.SampleNo;
        hf_InventoryNo.Value = e.InventoryNo;

        if (hf_StageNo.Value == "1" && hf_InventoryNo.Value == "3") { //Additional Checklists
            sub_Refresh_ChecklistSetup();
        }

        if (hf_StageNo.Value == "2" && hf_InventoryNo.Value == "3") { //Pend Checklist
            // The target handler ignores its sender and args, so nulls are enough. When MenuMain
            // item 1 is not selected, it keeps the hidden-field values set just above instead of
            // reading session.
            sub_Read_UniqueInstanceNo2(null, null);
        }

        // Review path: the header and review control are refreshed with the case and hf_RoleType
        // before view 6 is shown. Tabs 4 to 6 are enabled so the edit, checklist-view and review
        // tabs can be reached for this case.
        if (Convert.ToInt32(hf_InventoryNo.Value) > 3) {
            uc_CaseHeader1.Refresh("CaseHeader", hf_UniqueInstanceNo.Value);
            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
            this.uc_ReviewPage.Visible = true;
            int j = 6;
            MenuMain.Items[j].Enabled = true;
            MultiViewMain.ActiveViewIndex = j;
            MenuMain.Items[j].Selected = true;
            MenuMain.Items[4].Enabled = true; ;
            MenuMain.Items[5].Enabled = true; ;
            MenuMain.Items[6].Enabled = true; ;
        }    
    }

    /// <summary>
    /// Filters the hold grid's data source by the release date from the event, rebinds it and shows
    /// view 2. MenuMain_MenuItemClick sets the same parameter to a fixed date when view 2 is chosen
    /// from the menu instead.
    /// </summary>
    protected void sub_LoadPendIntakes(object sender, PendIntakesEventArgs e) {
        this.sql_IntakeForm.SelectParameters["DateReleased"].DefaultValue = e.DateReleased;
        dgv_PrimaryHold.DataBind();
        int i = 2;
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;
    }

    /// <summary>
    /// Caches the sample's field rules in session so sub_GetDynamicChecklistFields can return them
    /// without another stored-procedure call. It must run after hf_SampleNoIntake holds the current
    /// case's sample, or the previous sample's rules are returned.
    /// </summary>
    protected void sub_RefreshDynamicChecklistFields() {
        string[] parameterNames = { "SampleNo"};
        string[] parameterValues = { hf_SampleNoIntake.Value };
        Session["DynamicChecklistFields"] = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicChecklistFields", parameterNames, parameterValues);
    }

    /// <summary>
    /// Returns null if no rules were cached in this session. The cast throws if something other
    /// than a DataTable was stored under that key.
    /// </summary>
    protected DataTable sub_GetDynamicChecklistFields() {
        return (DataTable)Session["DynamicChecklistFields"];
    }

    /// <summary>
    /// Builds the checklist data-entry screen on view 0 for the case in hf_UniqueInstanceNo and the
    /// sample in hf_SampleNoIntake. It enables tabs 4 and 5, shows the case header, and hides the
    /// queue and Get Next controls while the case is open. It then reads the sample's field rules
    /// and, for each optional field, loads the options and sets visibility, editability and
    /// required validation from the matching rule row. It ends by reloading the checklist list and
    /// applying the selected checklist level.
    /// </summary>
    private void sub_Refresh_ChecklistSetup() {
        MenuMain.Items[4].Enabled = true;
        MenuMain.Items[5].Enabled = true;

        int i = 0;             
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;

        uc_CaseHeader.Refresh("Existing", hf_UniqueInstanceNo.Value);
        pnl_Main.Visible = true;

        btn_GetNext.Enabled = false;
        uc_SampleDropDownMain.Visible = false;
        pnl_IntakeFormRecord.Visible = false;
        
        btn_ShowWIP.Enabled = true;

        rbt_ChecklistLevel.Enabled = true;
        btn_Add.Enabled = true;
        btn_Update.Enabled = false;
        cell_Checklist.Visible = false;
        ddl_Checklist.Items.Clear();
        ddl_Checklist.Items.Add(new ListItem("-- Select Checklist --", "0"));

        // Each Select returns the rule rows whose LookupTitle matches. An empty array means the
        // sample does not use that field, and only the first row of a match is read below.
        sub_RefreshDynamicChecklistFields();
        DataTable dt = sub_GetDynamicChecklistFields();
        DataRow[] dr_PrimaryChecklistLabel = dt.Select("LookupTitle = 'Primary Checklist Label'");
        DataRow[] dr_ChecklistIndicator = dt.Select("LookupTitle = 'Checklist Indicator'");
        DataRow[] dr_SecondaryChecklistLabel = dt.Select("LookupTitle = 'Secondary Checklist Label'");
        DataRow[] dr_DocumentType = dt.Select("LookupTitle = 'Document Type'");
        DataRow[] dr_BusinessType = dt.Select("LookupTitle = 'Business Type'");
        DataRow[] dr_ProductTypeRadio = dt.Select("LookupTitle = 'Product Radio Button'");
        DataRow[] dr_FundingType = dt.Select("LookupTitle = 'Funding Type'");
        DataRow[] dr_WorkType = dt.Select("LookupTitle = 'Work Type'");
        DataRow[] dr_ProductTypeDDL = dt.Select("LookupTitle = 'Product Drop Down'");
        DataRow[] dr_BenefitOptionsAdd = dt.Select("LookupTitle = 'New Benefit Options Add'");

        // Hides the secondary panel only when the sample has a primary label or checklist
        // indicator and none of the selection fields or a secondary label. Example: rules
        // containing only 'Primary Checklist Label' hide it, and adding a 'Work Type' rule shows
        // it. sub_ChecklistLevel_Control overrides this when level "1", "2" or "3" is selected.
        pnl_Secondary.Visible = !((dr_PrimaryChecklistLabel.Length > 0 || dr_ChecklistIndicator.Length > 0 ) && 
                                    dr_DocumentType.Length == 0 && dr_BusinessType.Length == 0 && dr_ProductTypeRadio.Length == 0 && dr_FundingType.Length == 0 && dr_WorkType.Length == 0 && dr_ProductTypeDDL.Length == 0 && dr_SecondaryChecklistLabel.Length == 0);
        
        //Product Radio Buttons
        string[] parameterNames = { "Option", "Category", "SampleNo" };
        string[] parameterValues = { "Options", "Product Radio Button", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(rbt_ProductType, "p11_Get_DynamicChecklistOptions", parameterNames, parameterValues);
        // Pattern used for each field. The cell shows when a rule row exists, the control is
        // editable only when IsEditable is "1", and its required validator runs only when
        // IsRequired is "1". A rule with IsEditable "0" still shows its options, but locked.
        cell_ProductType.Visible = dr_ProductTypeRadio.Length > 0 && dr_ProductTypeRadio[0] != null;
        rbt_ProductType.Enabled = dr_ProductTypeRadio.Length > 0 && dr_ProductTypeRadio[0] != null && dr_ProductTypeRadio[0]["IsEditable"].ToString() == "1";
        rfv_ProductType.Enabled = dr_ProductTypeRadio.Length > 0 && dr_ProductTypeRadio[0] != null && dr_ProductTypeRadio[0]["IsRequired"].ToString() == "1";

        //Funding Type
        string[] parameterNames2 = { "Option", "Category", "SampleNo" };
        string[] parameterValues2 = { "Options", "Funding Type", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(rbt_FundingType, "p11_Get_DynamicChecklistOptions", parameterNames2, parameterValues2);
        cell_FundingType.Visible = dr_FundingType.Length > 0 && dr_FundingType[0] != null;
        rbt_FundingType.Enabled = dr_FundingType.Length > 0 && dr_FundingType[0] != null && dr_FundingType[0]["IsEditable"].ToString() == "1";
        rfv_FundingType.Enabled = dr_FundingType.Length > 0 && dr_FundingType[0] != null && dr_FundingType[0]["IsRequired"].ToString() == "1";

        //Business Type
        string[] parameterNames3 = { "Option", "Category", "SampleNo" };
        string[] parameterValues3 = { "Options", "Business Type", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(rbt_BusinessType, "p11_Get_DynamicChecklistOptions", parameterNames3, parameterValues3);
        cell_BusinessType.Visible = dr_BusinessType.Length > 0 && dr_BusinessType[0] != null;
        rbt_BusinessType.Enabled = dr_BusinessType.Length > 0 && dr_BusinessType[0] != null && dr_BusinessType[0]["IsEditable"].ToString() == "1";
        rfv_BusinessType.Enabled = dr_BusinessType.Length > 0 && dr_BusinessType[0] != null && dr_BusinessType[0]["IsRequired"].ToString() == "1";

        //Checklists
        string[] parameterNames4 = { "Option", "SampleNo" };
        string[] parameterValues4 = { "Checklist Level", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(rbt_ChecklistLevel, "p11_Get_DynamicChecklistOptions", parameterNames4, parameterValues4);
        pnl_ChecklistSelection.Visible = true;
        pnl_Primary.Visible = true;
        // With no levels, both the level choice and the primary panel are hidden. With exactly one
        // level, only the choice is hidden, since there is nothing to pick. With two or more, both
        // stay visible and the selected level decides the panels.
        if (rbt_ChecklistLevel.Items.Count == 0) {
            pnl_ChecklistSelection.Visible = false;
            pnl_Primary.Visible = false;
        } else if (rbt_ChecklistLevel.Items.Count == 1) {
            pnl_ChecklistSelection.Visible = false;
        }

        // Rule labels are HTML-encoded before display. The secondary label falls back to
        // "Additional Checklist" when its rule is missing or its label encodes to an empty string.
        // The primary label falls back only when the rule is missing, so an empty primary label
        // shows blank.
        lbl_PrimaryLevel.Text = dr_PrimaryChecklistLabel.Length > 0 && dr_PrimaryChecklistLabel[0] != null ? HttpUtility.HtmlEncode(dr_PrimaryChecklistLabel[0]["ChecklistLabel"].ToString()) : "Primary Checklist";
        lbl_SecondaryLevel.Text = dr_SecondaryChecklistLabel.Length > 0 && dr_SecondaryChecklistLabel[0] != null && HttpUtility.HtmlEncode(dr_SecondaryChecklistLabel[0]["ChecklistLabel"].ToString()) != "" ? HttpUtility.HtmlEncode(dr_SecondaryChecklistLabel[0]["ChecklistLabel"].ToString()) : "Additional Checklist";
       
        //Document Type
        string[] parameterNames5 = { "Option", "Category", "SampleNo" };
        string[] parameterValues5 = { "Options", "Document Type", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(rbt_DocumentType, "p11_Get_DynamicChecklistOptions", parameterNames5, parameterValues5);
        // The document-type panel appears when the sample has that rule, but it is disabled here,
        // so the type is display-only and comes from the stored value loaded below.
        pnl_DocumentType.Visible = dr_DocumentType.Length > 0 && dr_DocumentType[0] != null;
        pnl_DocumentType.Enabled = false;
     
        // With more than one document type, the case's stored DocumentTypeNo is fetched and
        // preselected. A result of "0" leaves the list unselected. A value missing from the list
        // makes the SelectedValue setter throw. With a single type, nothing is preselected here.
        if (rbt_DocumentType.Items.Count > 1) {
            string[] parameterNames6 = { "Option", "UniqueInstanceNo" };
            string[] parameterValues6 = { "DocumentTypeNo", hf_UniqueInstanceNo.Value };
            string documentTypeNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", parameterNames6, parameterValues6);
            if (documentTypeNo != "0") {
                rbt_DocumentType.SelectedValue = documentTypeNo;
            }
        }

        //Work Type
        string[] parameterNames7 = { "Option", "Category", "SampleNo" };
        string[] parameterValues7 = { "Options", "Work Type", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(rbt_WorkType, "p11_Get_DynamicChecklistOptions", parameterNames7, parameterValues7);
        cell_WorkType.Visible = dr_WorkType.Length > 0 && dr_WorkType[0] != null;
        rbt_WorkType.Enabled = dr_WorkType.Length > 0 && dr_WorkType[0] != null && dr_WorkType[0]["IsEditable"].ToString() == "1";
        rfv_WorkType.Enabled = dr_WorkType.Length > 0 && dr_WorkType[0] != null && dr_WorkType[0]["IsRequired"].ToString() == "1";

        //Product Drop Down
        string[] parameterNames8 = { "Option", "SampleNo" };
        string[] parameterValues8 = { "ProductDropDownOptions", hf_SampleNoIntake.Value };
        PhoenixUtils.sub_List(ddl_ProductType, "p11_Get_DynamicChecklistOptions", parameterNames8, parameterValues8);
        cell_ddl_ProductType.Visible = dr_ProductTypeDDL.Length > 0 && dr_ProductTypeDDL[0] != null;
        ddl_ProductType.Enabled = dr_ProductTypeDDL.Length > 0 && dr_ProductTypeDDL[0] != null && dr_ProductTypeDDL[0]["IsEditable"].ToString() == "1";
        cv_ddl_ProductType.Enabled = dr_ProductTypeDDL.Length > 0 && dr_ProductTypeDDL[0] != null && dr_ProductTypeDDL[0]["IsRequired"].ToString() == "1";

        //Set Levels
        if (pnl_ChecklistSelection.Visible) { //Only show if more than one level
            DataTable ds = new DataTable();
            string[] parameterNamesB = { "Option", "UniqueInstanceNo" };
            string[] parameterValuesB = { "Count", hf_UniqueInstanceNo.Value };
            ds = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_ChecklistListTitle", parameterNamesB, parameterValuesB);
            if (ds.Rows.Count == 1) {
                rbt_ChecklistLevel.SelectedValue = ds.Rows[0]["ChecklistLevelNo"].ToString();
            }
            else {
                rbt_ChecklistLevel.SelectedValue = "3";
            }
        }

        //Ben Opt Add
        bool BenOptShow = dr_BenefitOptionsAdd.Length > 0 && dr_BenefitOptionsAdd[0] != null;
        // The grid's first column and the benefit-option cell show only when the sample has the
        // 'New Benefit Options Add' rule. Each row of tbl_BenOptLevel is first hidden, enabled and
        // has its validator (the second control of its first cell) enabled. An option whose
        // LookUpNo equals the row's FieldValue attribute then makes the row visible, disables it
        // when IsEditable is "0" and turns its validator off when IsRequired is "0". Rows with no
        // matching option stay hidden.
        cell_BenOptLevel.Visible = BenOptShow;
        dgv_Checklist.Columns[0].Visible = BenOptShow;
        string[] parameterNames12 = { "Option", "Category", "SampleNo" };
        string[] parameterValues12 = { "Options", "New Benefit Options Add", hf_SampleNoIntake.Value };
        DataTable ds12 = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicChecklistOptions", parameterNames12, parameterValues12);
        foreach (TableRow tr in tbl_BenOptLevel.Rows) {
            tr.Visible = false;
            tr.Enabled = true;
            ((tr.Cells[0].Controls[1]) as BaseValidator).Enabled = true;
            foreach (DataRow dr12 in ds12.Rows) {
                if (dr12["LookUpNo"].ToString() == tr.Attributes["FieldValue"]) {
                    tr.Visible = true;
                    if (dr12["IsEditable"].ToString() == "0"){
                        tr.Enabled = false;
                    }
                    if (dr12["IsRequired"].ToString() == "0") {
                        ((tr.Cells[0].Controls[1]) as BaseValidator).Enabled = false;
                    }
                }
            }
        }

        // Runs last because sub_Refresh_Checklist reads the radio selections and validator states
        // set above. Calling the level handler with nulls applies the preselected level and
        // rebinds the grid.
        sub_Refresh_Checklist();
        rbt_ChecklistLevel_SelectedIndexChanged(null, null);
    }

    /// <summary>
    /// Handles uc_IntakeFormRecord_All's event. The case and sample come from session, the stage is
    /// set to "1", and checklist setup opens.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, EventArgs e) {
        hf_UniqueInstanceNo.Value = this.Session["UniqueInstanceNo"].ToString();
        hf_SampleNoIntake.Value = this.Session["SampleNo"].ToString();
        hf_StageNo.Value = "1";
        sub_Refresh_ChecklistSetup();
    }

    /// <summary>
    /// Opens a pended case on view 1 with its header and uc_Checklist, and enables tabs 4 and 5.
    /// The case and sample are read from session only while menu item 1 is selected; otherwise the
    /// hidden fields set by the caller, such as sub_FromInventory, are used.
    /// </summary>
    private void sub_Read_UniqueInstanceNo2(object sender, EventArgs e) {
        if (MenuMain.Items[1].Selected) {
            hf_UniqueInstanceNo.Value = this.Session["UniqueInstanceNo"].ToString();
            hf_SampleNoIntake.Value = this.Session["SampleNo"].ToString();
        }
        MenuMain.Items[4].Enabled = true;
        MenuMain.Items[5].Enabled = true;
        this.uc_IntakeFormRecord_All2.Visible = false;
        uc_CaseHeader2.Refresh("CaseHeader", hf_UniqueInstanceNo.Value);
        this.uc_CaseHeader2.Visible = true;
        this.uc_Checklist.Visible = true;
        this.uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, hf_SampleNoIntake.Value);
        int i = 1;
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;
    }

    /// <summary>
    /// Reloads uc_Checklist for the case in session, keeping the current hf_SampleNoIntake.
    /// </summary>
    private void sub_Open_Checklist(object sender, EventArgs e) {
        hf_UniqueInstanceNo.Value = this.Session["UniqueInstanceNo"].ToString();
        this.uc_Checklist.Visible = true;
        this.uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, hf_SampleNoIntake.Value);
    }

    /// <summary>
    /// Parses the clicked item's value as a view index, makes that view active and copies the item
    /// text to the master's module name, then runs per-index setup. Indexes 4 and 5 do their setup
    /// only when a case is open (hf_UniqueInstanceNo not "0"); with no case, the view switches but
    /// nothing is refreshed. int.Parse throws if an item value is not numeric.
    /// </summary>
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e) {
        int i = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = i;
        Master.Module = e.Item.Text;

        if (i == 0) { //DataEntryScreen
            this.sub_GoToView0(false);
        }

        if (i == 1) { //DataEntryPend
            this.sub_GoToView1();
        }

        if (i == 2) { //PrimaryHold
            // Going to the hold list closes the open case and disables tabs 4 to 6. The grid is
            // rebound with the release-date filter set to a fixed date.
            hf_UniqueInstanceNo.Value = "0";
            this.sql_IntakeForm.SelectParameters["DateReleased"].DefaultValue = "1/1/2018";
            dgv_PrimaryHold.DataBind();
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
            MenuMain.Items[6].Enabled = false;
        }

        if (i == 3) { //ProductionInventory
            this.sub_GoToView3();
        }

        if (i == 4 && hf_UniqueInstanceNo.Value != "0") { //IntakeFormEdit
            // Stages "1", "2" and "3" open the edit control in "EditOnly" mode; any other stage
            // uses "Yes". All other tabs are disabled while editing. The way back is
            // uc_IntakeformEdit's event, which Page_Load routes to btn_Return_Click to re-enable
            // items 0 to 3 and 5.
            if (this.Session["StageNo"].ToString() == "1" || this.Session["StageNo"].ToString() == "2" || this.Session["StageNo"].ToString() == "3") {
                uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "EditOnly");
            }
            else {
                uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");
            }
            MenuMain.Items[i].Enabled = true;
            MultiViewMain.ActiveViewIndex = i;
            MenuMain.Items[i].Selected = true;
            MenuMain.Items[0].Enabled = false;
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[2].Enabled = false;
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[5].Enabled = false;
            MenuMain.Items[6].Enabled = false;
        }

        if (i == 5 && hf_UniqueInstanceNo.Value != "0") { //ChecklistView
            uc_ChecklistView.Refresh(hf_UniqueInstanceNo.Value, "No");
            MenuMain.Items[i].Enabled = true;
            MultiViewMain.ActiveViewIndex = i;
            MenuMain.Items[i].Selected = true;
        }

        if (i == 6) {
            // The review tab refreshes with whatever case is in hf_UniqueInstanceNo, including
            // "0".
            uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        }
    }


    /// <summary>
    /// Copies the inventory sample, group and function type into hidden fields and resets
    /// hf_InventoryNo to "0". A real sample enables and reloads the team list and cuts the member
    /// list back to its placeholder. Sample "0" disables both lists and leaves only their
    /// placeholders. The inventory is reloaded afterwards either way.
    /// </summary>
    protected void sub_SampleSelectedInventory(object sender, EventArgs e) {
        hf_SampleNoInventory.Value = uc_SampleDropDownInventory.SampleNo;
        hf_SampleGroupNoInventory.Value = uc_SampleDropDownInventory.SampleGroupNo;
        hf_FunctionTypeNoInventory.Value = uc_SampleDropDownInventory.FunctionTypeNo;
        hf_InventoryNo.Value = "0";

        if (hf_SampleNoInventory.Value != "0") {
            ddl_QRTeam.Enabled = true;
            sub_QRTeamNo_DropDown();
            ddl_Auditor.Enabled = false;
            ddl_Auditor.Items.Clear();
            ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }
        else {
            ddl_QRTeam.Enabled = false;
            ddl_Auditor.Enabled = false;
            ddl_QRTeam.Items.Clear();
            ddl_QRTeam.Items.Insert(0, new ListItem("-- Select QR Team --", "0"));
            ddl_Auditor.Items.Clear();
            ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }
        sub_Load_Inventory();
    }

    /// <summary>
    /// Stores the main sample choice and reloads the stage-1 queue for it. These hidden fields are
    /// also what btn_GetNext_Click and sub_GoToView0 pass to the queue and header.
    /// </summary>
    protected void sub_SampleSelectedMain(object sender, EventArgs e) {
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        uc_IntakeFormRecord_All.RefreshChecklist(hf_SamUserNo.Value, "1", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value, hf_SampleNoMain.Value, false);
    }

    /// <summary>
    /// Asks the case header for a new audit for the main sample choice, then resets to view 0
    /// passing true, which sub_GoToView0 forwards as the last argument of the queue refresh.
    /// </summary>
    protected void btn_GetNext_Click(object sender, EventArgs e) {
        uc_CaseHeader.Refresh("NewAudit", hf_SamUserNo.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value, hf_SampleNoMain.Value);
        sub_GoToView0(true);
    }

    /// <summary>
    /// Runs only when all enabled validators pass. The form goes into sql_Checklist's update
    /// parameters with Option "Insert", and Update executes that command, so one command serves
    /// both insert and update. DocumentTypeNo receives the checklist level selection. ProductTypeNo
    /// comes from the radio list when its cell is visible, otherwise from the drop-down.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e) {
        if (Page.IsValid) {
            sql_Checklist.UpdateParameters["Option"].DefaultValue = "Insert";
            sql_Checklist.UpdateParameters["PlanType"].DefaultValue = ddl_Checklist.SelectedItem.ToString();
            sql_Checklist.UpdateParameters["ChecklistNo"].DefaultValue = ddl_Checklist.SelectedValue;
            sql_Checklist.UpdateParameters["PlanNameList"].DefaultValue = txt_PlanNameList.Text;
            sql_Checklist.UpdateParameters["Existing"].DefaultValue = rbt_ProductType.SelectedValue;
            sql_Checklist.UpdateParameters["UniquePlanSelectionNo"].DefaultValue = hf_UniquePlanSelectionNo.Value;
            sql_Checklist.UpdateParameters["DocumentTypeNo"].DefaultValue = rbt_ChecklistLevel.SelectedValue;
            sql_Checklist.UpdateParameters["ProductTypeNo"].DefaultValue = cell_ProductType.Visible ? rbt_ProductType.SelectedValue : ddl_ProductType.SelectedValue;
            sql_Checklist.UpdateParameters["BusinessTypeNo"].DefaultValue = rbt_BusinessType.SelectedValue;
            sql_Checklist.UpdateParameters["FundingTypeNo"].DefaultValue = rbt_FundingType.SelectedValue;
            sql_Checklist.UpdateParameters["Schedule"].DefaultValue = txt_Schedule.Text;
            sql_Checklist.UpdateParameters["Oploc"].DefaultValue = txt_Oploc.Text;
            sql_Checklist.UpdateParameters["GEC"].DefaultValue = txt_GEC.Text;
            sql_Checklist.UpdateParameters["DocNo"].DefaultValue = txt_DocNo.Text;
            sql_Checklist.UpdateParameters["PsuedoSSN"].DefaultValue = txt_PsuedoSSN.Text;
            sql_Checklist.UpdateParameters["WorkTypeNo"].DefaultValue = rbt_WorkType.SelectedValue;

            sql_Checklist.Update();

            btn_Reset_Click(null, null);
            // The reset above rebinds the grid, whose DataBound handler may enable btn_MoveToQA.
            // This line runs after it, so the button ends disabled after every add.
            btn_MoveToQA.Enabled = false;
        }
    }

    /// <summary>
    /// Recomputes readiness flags from the bound rows. hf_PlanReady becomes "False" when any row
    /// has CountSelected 0 or the grid is empty. hf_AllowDelete becomes "False" when there is at
    /// least one row. Example: two rows with CountSelected 3 and 0 give hf_PlanReady "False" and
    /// hf_AllowDelete "False". The flags feed sub_MoveToQA_Button_Control at the end.
    /// </summary>
    protected void dgv_Checklist_DataBound(object sender, EventArgs e) {
        PhoenixGridView gv = (PhoenixGridView)dgv_Checklist;

        int intValue = 0;
        hf_PlanReady.Value ="True";
        hf_AllowDelete.Value = "True";

        foreach (GridViewRow row in gv.Rows) {
            // Only rows with a numeric CountSelected get their buttons set or affect readiness. On
            // those rows, Remove and Select are enabled unless Locked is non-zero, which disables
            // both and labels them "Locked". Copy shows only when IsReOpened is 0. IsReOpened and
            // Locked are converted without a check, so non-numeric values throw.
            if (Int32.TryParse(gv.DataKeys[row.RowIndex].Values["CountSelected"].ToString(), out intValue)) {
                if (Convert.ToInt32(gv.DataKeys[row.RowIndex].Values["CountSelected"].ToString()) == 0) {
                    hf_PlanReady.Value = "False";
                    btn_MoveToQA.Enabled = false;
                }

                Button btn_Delete = row.FindControl("btn_Delete") as Button;
                Button btn_Select = row.FindControl("btn_Select") as Button;    
                Button btn_Copy = row.FindControl("btn_Copy") as Button;

              
                btn_Delete.Enabled = true;
                btn_Delete.Text = "Remove";
                btn_Copy.Visible = false;
                
                btn_Select.Enabled = true;
                btn_Select.Text = "Select";

                if (Convert.ToInt32(gv.DataKeys[row.RowIndex].Values["IsReOpened"].ToString()) == 0) {
                    btn_Copy.Visible = true;
                }

                if (Convert.ToInt32(gv.DataKeys[row.RowIndex].Values["Locked"].ToString()) != 0) {
                    btn_Delete.Enabled = false;
                    btn_Delete.Text = "Locked";
                    btn_Select.Enabled = false;
                    btn_Select.Text = "Locked";
                }
            }
        }

        // The footer row is hidden whenever rows exist.
        if (gv.Rows.Count > 0) {
            gv.FooterRow.Visible = false;
            hf_AllowDelete.Value = "False";
        } else {
            hf_PlanReady.Value ="False";            
        }

        sub_MoveToQA_Button_Control();
    }

    /// <summary>
    /// Acts only when the grid has rows. The command argument is used as the row index, that row is
    /// selected, and its keys fill hidden fields and preselect the product, business and funding
    /// radios when their cells are visible and the key is not empty. The product drop-down is
    /// reloaded before its value is set, because its options depend on those radios. The checklist
    /// list is reloaded after that. The command name then chooses the action.
    /// </summary>
    protected void dgv_Checklist_RowCommand(object sender, GridViewCommandEventArgs e) {
        PhoenixGridView gv = (PhoenixGridView)dgv_Checklist;

        if (gv.Rows.Count > 0) {
            int index = Convert.ToInt32(e.CommandArgument.ToString());
            gv.SelectedIndex = index;
            hf_SelectedIndex.Value = index.ToString();
            hf_UniquePlanSelectionNo.Value = gv.SelectedDataKey["UniquePlanSelectionNo"].ToString();
            hf_CheckListNo.Value = gv.SelectedDataKey["ChecklistNo"].ToString(); 
            var ProductTypeNo = gv.SelectedDataKey["ProductTypeNo"].ToString(); 
            var BusinessTypeNo = gv.SelectedDataKey["BusinessTypeNo"].ToString(); 
          
            //Set Radio Buttons
            if (gv.SelectedDataKey["ProductTypeNo"].ToString() != "" && cell_ProductType.Visible) {
                rbt_ProductType.SelectedValue = gv.SelectedDataKey["ProductTypeNo"].ToString();
            }
            if (gv.SelectedDataKey["BusinessTypeNo"].ToString() != "" && cell_BusinessType.Visible) {
                rbt_BusinessType.SelectedValue = gv.SelectedDataKey["BusinessTypeNo"].ToString();
            }
            if (gv.SelectedDataKey["FundingTypeNo"].ToString() != "" && cell_FundingType.Visible) {
                rbt_FundingType.SelectedValue = gv.SelectedDataKey["FundingTypeNo"].ToString();
            }
           
            //Set dynamic Drop Downs
            sub_Refresh_Product_DropDown();
            if (gv.SelectedDataKey["ProductTypeNo"].ToString() != "" && cell_ddl_ProductType.Visible) {
                ddl_ProductType.SelectedValue = gv.SelectedDataKey["ProductTypeNo"].ToString();
            }
            sub_Refresh_Checklist();
            
            btn_Add.Enabled = true;
            // Any '&' in the plan type and plan name becomes '~' so the value cannot start a new
            // parameter in the pop-up query string.
            String inputPlan = gv.SelectedDataKey["PlanType"].ToString().Replace("&", "~");
            String inputChecklistNo = gv.SelectedDataKey["ChecklistNo"].ToString();
            String inputPlanName = gv.SelectedDataKey["PlanName"].ToString().Replace("&", "~");

            // Select loads the row into the form and switches to update mode, with Add off and
            // Update on. A non-empty Existing value overrides the product radio set earlier from
            // ProductTypeNo.
            if (e.CommandName == "Select") {                
                txt_PlanNameList.Text = gv.SelectedDataKey["PlanName"].ToString();
                ddl_Checklist.SelectedValue = gv.SelectedDataKey["ChecklistNo"].ToString();

                String insertRbList = gv.SelectedDataKey["Existing"].ToString();
                if (insertRbList != "") {
                    rbt_ProductType.SelectedValue = gv.SelectedDataKey["Existing"].ToString();
                }
                txt_Schedule.Text = gv.SelectedDataKey["Schedule"].ToString();
                txt_Oploc.Text = gv.SelectedDataKey["Oploc"].ToString();
                txt_GEC.Text = gv.SelectedDataKey["GEC"].ToString();
                txt_DocNo.Text = gv.SelectedDataKey["DocNo"].ToString();
                txt_PsuedoSSN.Text = gv.SelectedDataKey["PsuedoSSN"].ToString();

                btn_Add.Enabled = false;
                btn_Update.Enabled = true;
            }

            // CheckList opens the checklist pop-up for this row with AccountLevel=0. The lookup
            // result "1" passes ShowCheckListTemplate=true; any other result passes false.
            if (e.CommandName == "CheckList") {
                string[] parameterNames = { "Option", "SampleNo" };
                string[] parameterValues = { "SampleChecklistTemplates", hf_SampleNoIntake.Value };
                string includeTemplate = PhoenixUtils.sub_StoredProcedure_Scalar("p11_List_LookupCode", parameterNames, parameterValues);
                string showTemplate = includeTemplate == "1" ? "true" : "false";

                ifm_Child.Attributes.Add("src", "p11_QR_Review_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value +
                    "&ShowCheckListTemplate=" + showTemplate +"&AccountLevel=0" + "&PlanType=" + inputPlan + "&UniquePlanSelectionNo=" +
                    hf_UniquePlanSelectionNo.Value + "&ChecklistNo=" + inputChecklistNo);
                mpe_iFramePage.Show();
            }

            // Delete removes the row by its UniquePlanSelectionNo and returns the form to add mode
            // with the plan text and both drop-down selections cleared.
            if (e.CommandName == "Delete") {
                this.sql_Checklist.DeleteParameters["UniquePlanSelectionNo"].DefaultValue = hf_UniquePlanSelectionNo.Value;              
                sql_Checklist.Delete();
                txt_PlanNameList.Text = "";
                btn_Add.Enabled = true;
                btn_Update.Enabled = false;
                ddl_ProductType.SelectedIndex = -1;
                ddl_Checklist.SelectedIndex = -1;
            }

            // Copy opens the plan-name pop-up for the selected row and checklist.
            if (e.CommandName == "Copy") {
                ifm_Child.Attributes.Add("src", "p11_PlanName_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&UniquePlanSelectionNo=" +
                    hf_UniquePlanSelectionNo.Value + "&ChecklistNo=" + inputChecklistNo);
                mpe_iFramePage.Show();
            }
        }     
    }

    /// <summary>
    /// Returns from the edit view. It refreshes the header, sets the master module to item 0's
    /// text, updates the primary label for the still-open case and re-enables the tabs that edit
    /// mode disabled, except item 6. sub_GoToView0 then closes the case and disables tabs 4 to 6
    /// again.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e) {
        uc_CaseHeader.Refresh("CaseHeader", hf_UniqueInstanceNo.Value);
        Master.Module = MenuMain.Items[0].Text;
        sub_AccountLevelSections();
        MenuMain.Items[0].Enabled = true;
        MenuMain.Items[1].Enabled = true;
        MenuMain.Items[2].Enabled = true;
        MenuMain.Items[3].Enabled = true;
        MenuMain.Items[5].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
        sub_GoToView0(false);
    }

    protected void rbt_ChecklistLevel_SelectedIndexChanged(object sender, EventArgs e) {
        sub_ChecklistLevel_Control();
    }

    /// <summary>
    /// Maps the selected level to the panels: "1" shows primary only, "2" secondary only, and "3"
    /// both. For "1", secondary still shows when the level choice is hidden yet more than one level
    /// exists. "2" and "3" reload the checklist list. Any other value, including no selection,
    /// leaves both panels as they were. The primary label and grid are then refreshed, and the grid
    /// bind re-evaluates btn_MoveToQA.
    /// </summary>
    protected void sub_ChecklistLevel_Control() {
        switch (rbt_ChecklistLevel.SelectedValue) {
            case "1":
                pnl_Primary.Visible = true;
                pnl_Secondary.Visible = false;
                if (!this.pnl_ChecklistSelection.Visible && this.rbt_ChecklistLevel.Items.Count > 1) {
                    pnl_Secondary.Visible = true;
                }
                break;
            case "2":
                pnl_Primary.Visible = false;
                pnl_Secondary.Visible = true;
                sub_Refresh_Checklist();
                break;
            case "3":
                pnl_Primary.Visible = true;
                pnl_Secondary.Visible = true;
                sub_Refresh_Checklist();
                break;
        }        
        
        sub_AccountLevelSections();
        dgv_Checklist.DataBind();
    }

    /// <summary>
    /// Decides btn_MoveToQA from the visible panels and two flags. With both panels, it needs the
    /// account result and hf_PlanReady both "True". With primary only, it needs the account result.
    /// With secondary only, it needs hf_PlanReady. With neither panel, the button keeps its state.
    /// The scalar "0" means not ready; any other value means ready. Example: both panels shown, a
    /// scalar of "2" and one grid row with CountSelected 0 leave the button disabled.
    /// </summary>
    protected void sub_MoveToQA_Button_Control() {
        string[] parameterNames = { "Option", "UniqueInstanceNo" };
        string[] parameterValues = { "ReadyToAudit", hf_UniqueInstanceNo.Value };
        string rdy = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_PlanSelection", parameterNames, parameterValues);
        hf_AccountReady.Value = rdy == "0" ? "False" : "True";

        if (pnl_Primary.Visible && pnl_Secondary.Visible) {
            if (hf_AccountReady.Value == "True" && hf_PlanReady.Value == "True") {
                btn_MoveToQA.Enabled = true;
            }
            else {
                btn_MoveToQA.Enabled = false;
            }
        } else if (pnl_Primary.Visible) {
            if (hf_AccountReady.Value == "True") {
                btn_MoveToQA.Enabled = true;
            } else {
                btn_MoveToQA.Enabled = false;
            }
        } else if (pnl_Secondary.Visible) {
            if (hf_PlanReady.Value  == "True") {
                btn_MoveToQA.Enabled = true;
            } else {
                btn_MoveToQA.Enabled = false;
            }
        }

        // The page-level delete button shows only when hf_AllowDelete is still "True". That
        // requires an empty checklist grid and, if the primary panel is visible, an account that
        // is not ready.
        btn_Delete.Visible = false;
        if (pnl_Primary.Visible && hf_AccountReady.Value  == "True") {
            hf_AllowDelete.Value  = "False";
        }
        if (hf_AllowDelete.Value  == "True") {
            btn_Delete.Visible = true;
        }
    }

    /// <summary>
    /// Closes the review pop-up, refreshes the review control for the current case and removes the
    /// iframe source so the iframe stops rendering the pop-up address.
    /// </summary>
    protected void btn_ClosePopUp_Click(object sender, EventArgs e) {
        this.uc_ReviewPage.ClosePopUp();
        this.uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        ifm_Child.Attributes.Remove("src");
    }

    /// <summary>
    /// After a pop-up save, the iframe source is cleared and the grid rebound, which re-runs the
    /// readiness checks in its DataBound handler. The primary label is refreshed afterwards.
    /// </summary>
    protected void btn_SavePopUp_Click(object sender, EventArgs e) {        
        ifm_Child.Attributes.Remove("src");
        dgv_Checklist.DataBind();
        sub_AccountLevelSections();
    }

    /// <summary>
    /// Does nothing while no intake sample is set ("0"). Otherwise it shows the session checklist
    /// title, three spaces and the primary-level scalar, all HTML-encoded together.
    /// </summary>
    protected void sub_AccountLevelSections() {
        if (hf_SampleNoIntake.Value != "0"){
            string[] parameterNames = { "Option", "UniqueInstanceNo" };
            string[] parameterValues = { "PrimaryLevel", hf_UniqueInstanceNo.Value };
            string accountLevel = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_PlanSelection", parameterNames, parameterValues);
            lbl_PrimaryLevelSection.Text = HttpUtility.HtmlEncode(Session["ChecklistTitle"].ToString() + "   " + accountLevel); 
        }
    }

    /// <summary>
    /// After a pend reason is saved, the open case is closed, the setup panels are hidden and the
    /// stage-1 queue returns for the main sample choice. Unlike sub_GoToView0, it leaves the menu,
    /// the tabs and the session stage unchanged.
    /// </summary>
    protected void btn_SavePendReasonPopUp_Click(object sender, EventArgs e) {
        ifm_Child.Attributes.Remove("src");    
        hf_UniqueInstanceNo.Value = "0";
        pnl_Main.Visible = false;
        pnl_Primary.Visible = false;
        pnl_Secondary.Visible = false;

        btn_GetNext.Enabled = true;
        uc_SampleDropDownMain.Visible = true;
        uc_IntakeFormRecord_All.RefreshChecklist(hf_SamUserNo.Value, "1", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value, hf_SampleNoMain.Value, false);

        pnl_IntakeFormRecord.Visible = true;
    }

    /// <summary>
    /// Opens the checklist pop-up at account level (AccountLevel=1) using the checklist number and
    /// title held in session. UniquePlanSelectionNo is 0 both in the hidden field and in the URL,
    /// so no grid row is targeted.
    /// </summary>
    protected void btn_ShowSection_Click(object sender, EventArgs e) {
        String chkTitle = Session["ChecklistTitle"].ToString();
        string checklistNo = Session["ChecklistNo"].ToString();
        hf_UniquePlanSelectionNo.Value = "0";

        ifm_Child.Attributes.Add("src", "p11_QR_Review_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value +
            "&AccountLevel=1" + "&PlanType=" + chkTitle + "&UniquePlanSelectionNo=0&ChecklistNo=" + checklistNo);
        mpe_iFramePage.Show();
    }

    protected void btn_CloseFeedBackPopUp_Click(object sender, EventArgs e) {
        this.uc_Checklist.ClosePopUp();
    }

    /// <summary>
    /// Closes uc_Checklist's pop-up only when the session stage is "2", the value sub_GoToView1
    /// sets for the pend view.
    /// </summary>
    protected void btn_ClosePendPopUp_Click(object sender, EventArgs e) {
        string stageNo = this.Session["StageNo"].ToString();
        if (stageNo == "2") {
            this.uc_Checklist.ClosePopUp();
        }
    }

    /// <summary>
    /// Event-handler form so uc_Checklist's event can reset to view 0.
    /// </summary>
    protected void sub_GoToView0(object sender, EventArgs e) {
        sub_GoToView0(false);
    }

    /// <summary>
    /// Resets to the stage-1 data-entry view: stage "1" in session, no open case, setup panels
    /// hidden, queue and Get Next shown, and tabs 4 to 6 disabled. The queue is then reloaded for
    /// the main sample choice, with fromGetNext passed as its last argument.
    /// </summary>
    protected void sub_GoToView0(bool fromGetNext) {
        hf_ViewNo.Value = "0";
        Session["StageNo"]="1";
        hf_UniqueInstanceNo.Value = "0";

        btn_ShowWIP.Enabled = false;
        pnl_Main.Visible = false;
        pnl_Primary.Visible = false;
        pnl_Secondary.Visible = false;
        btn_GetNext.Enabled = true;
        uc_SampleDropDownMain.Visible = true;
        pnl_IntakeFormRecord.Visible = true;
        MenuMain.Items[0].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
        MenuMain.Items[6].Enabled = false;

        uc_IntakeFormRecord_All.RefreshChecklist(hf_SamUserNo.Value, "1", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value, hf_SampleNoMain.Value, fromGetNext);
        txt_PlanNameList.Text = "";

    }

    /// <summary>
    /// Event-handler form of the pend-view reset.
    /// </summary>
    protected void sub_GoToView1(object sender, EventArgs e){
        sub_GoToView1();
    }

    /// <summary>
    /// Pend view: stage "2" in session and no open case. The stage-2 queue loads with sample, group
    /// and function type all "0". The header and checklist are hidden and tabs 4 to 6 disabled.
    /// </summary>
    protected void sub_GoToView1() {       
        hf_ViewNo.Value = "1";
        Session["StageNo"]="2";
        hf_UniqueInstanceNo.Value = "0";
        uc_IntakeFormRecord_All2.RefreshChecklist(hf_SamUserNo.Value, "2", "0", "0", "0", false);
        uc_IntakeFormRecord_All2.Visible = true;
        MenuMain.Items[1].Enabled = true;
        MultiViewMain.ActiveViewIndex = 1;
        MenuMain.Items[1].Selected = true;
        this.uc_CaseHeader2.Visible = false;
        this.uc_Checklist.Visible = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
        MenuMain.Items[6].Enabled = false;
    }

    /// <summary>
    /// Event-handler form so uc_ReviewPage's event can return to the inventory view.
    /// </summary>
    protected void sub_GoToView3(object sender, EventArgs e) {
        sub_GoToView3();     
    }

    /// <summary>
    /// Inventory view: the open case is cleared in both session and the hidden field, the inventory
    /// reloads with the current filters, and tabs 4 to 6 are disabled.
    /// </summary>
    protected void sub_GoToView3() {
        hf_ViewNo.Value = "3";
        Session["UniqueInstanceNo"] = "0";
        hf_UniqueInstanceNo.Value = "0";
        sub_Load_Inventory();
        MenuMain.Items[3].Enabled = true;
        MultiViewMain.ActiveViewIndex = 3;
        MenuMain.Items[3].Selected = true;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
        MenuMain.Items[6].Enabled = false;
    }

    /// <summary>
    /// Makes two calls in sequence: Create with the selected checklist level, then SetAuditedField
    /// for the same case. The case number then goes into session, and view 1 shows the case header
    /// in "Existing" mode with uc_Checklist loaded.
    /// </summary>
    protected void btn_MoveToQA_Click(object sender, EventArgs e) {
        string[] parameterNames = { "Option", "UniqueInstanceNo", "ChecklistLevelNo" };
        string[] parameterValues = { "Create", hf_UniqueInstanceNo.Value, rbt_ChecklistLevel.SelectedValue };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Create_Checklist", parameterNames, parameterValues);
        Session["UniqueInstanceNo"] = hf_UniqueInstanceNo.Value;

        string[] parameterNames2 = { "Option", "UniqueInstanceNo"};
        string[] parameterValues2 = { "SetAuditedField", hf_UniqueInstanceNo.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Create_Checklist", parameterNames2, parameterValues2);

        this.uc_IntakeFormRecord_All2.Visible = false;
        uc_CaseHeader2.Refresh("Existing", hf_UniqueInstanceNo.Value);
        this.uc_CaseHeader2.Visible = true;
        this.uc_Checklist.Visible = true;
        this.uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, hf_SampleNoIntake.Value);
        int i = 1;
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;
    }

    /// <summary>
    /// Opens the pend-reason pop-up for the open case with FromPage=C and HoldStatus=false.
    /// </summary>
    protected void btn_PendQueue_Click(object sender, EventArgs e) {
        ifm_PendReason.Attributes.Add("src", "p11_PendReason_PopUp.aspx?FromPage=C&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value +
            "&SampleNo=" + hf_SampleNoIntake.Value + "&UserNo=" + hf_SamUserNo.Value + "&HoldStatus=false");
        mpe_PendReason.Show();
    }

    /// <summary>
    /// Copies the clicked hold row's stage, case, sample and hold status into hidden fields, then
    /// opens the pend-reason pop-up with FromPage=1 and HoldStatus=true. btn_RefreshChecklist_Click
    /// uses the hf_StageNo set here to choose where an unpend returns.
    /// </summary>
    protected void dgv_PrimaryHold_RowCommand(object sender, GridViewCommandEventArgs e) {
        GridView gv = this.dgv_PrimaryHold;
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        gv.SelectedIndex = index;
        hf_StageNo.Value = this.dgv_PrimaryHold.SelectedDataKey["StageNo"].ToString();
        hf_UniqueInstanceNo.Value = this.dgv_PrimaryHold.SelectedDataKey["UniqueInstanceNo"].ToString();
        hf_SampleNoIntake.Value = this.dgv_PrimaryHold.SelectedDataKey["SampleNo"].ToString();
        hf_HoldStatus.Value = this.dgv_PrimaryHold.SelectedDataKey["HoldStatus"].ToString();
        ifm_PendReason.Attributes.Add("src", "p11_PendReason_PopUp.aspx?FromPage=1&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value +
           "&SampleNo=" + hf_SampleNoIntake.Value + "&UserNo=" + hf_SamUserNo.Value + "&HoldStatus=true");
        mpe_PendReason.Show();
    }

    /// <summary>
    /// The header row is styled only when rows were bound, since HeaderRow can be null for an empty
    /// grid.
    /// </summary>
    protected void dgv_PrimaryHold_DataBound(object sender, EventArgs e) {
        if (dgv_PrimaryHold.Rows.Count > 0) {
            dgv_PrimaryHold.HeaderRow.BackColor = Color.Ivory;
        }
    }

    /// <summary>
    /// Uses the same command as btn_Add_Click with Option "Update". Only the plan, checklist,
    /// existing and text parameters are set here; the type parameters are not. The row is
    /// identified by hf_UniquePlanSelectionNo from the selected grid row.
    /// </summary>
    protected void btn_Update_Click(object sender, EventArgs e) {
        if (Page.IsValid) {
            sql_Checklist.UpdateParameters["Option"].DefaultValue = "Update";
            sql_Checklist.UpdateParameters["PlanType"].DefaultValue = ddl_Checklist.SelectedItem.ToString();
            sql_Checklist.UpdateParameters["ChecklistNo"].DefaultValue = ddl_Checklist.SelectedValue;
            sql_Checklist.UpdateParameters["PlanNameList"].DefaultValue = txt_PlanNameList.Text;
            sql_Checklist.UpdateParameters["Existing"].DefaultValue = rbt_ProductType.SelectedValue;
            sql_Checklist.UpdateParameters["UniquePlanSelectionNo"].DefaultValue = hf_UniquePlanSelectionNo.Value;

            sql_Checklist.UpdateParameters["Schedule"].DefaultValue = txt_Schedule.Text;
            sql_Checklist.UpdateParameters["Oploc"].DefaultValue = txt_Oploc.Text;
            sql_Checklist.UpdateParameters["GEC"].DefaultValue = txt_GEC.Text;
            sql_Checklist.UpdateParameters["DocNo"].DefaultValue = txt_DocNo.Text;
            sql_Checklist.UpdateParameters["PsuedoSSN"].DefaultValue = txt_PsuedoSSN.Text;

            sql_Checklist.Update();

            btn_Reset_Click(null, null);
        }
    }

    /// <summary>
    /// Puts the form back in add mode by clearing the text fields and list selections and
    /// deselecting the grid row. The rebind at the end re-runs the grid's DataBound checks, which
    /// re-evaluate btn_MoveToQA.
    /// </summary>
    protected void btn_Reset_Click(object sender, EventArgs e) {
        txt_PlanNameList.Text = "";
        btn_Add.Enabled = true;
        btn_Update.Enabled = false;
        ((GridView)dgv_Checklist).SelectedIndex = -1;
        ddl_Checklist.SelectedIndex = -1;
        ddl_ProductType.SelectedIndex = -1;

        txt_Schedule.Text = "";
        txt_Oploc.Text = "";
        txt_GEC.Text = "";
        txt_DocNo.Text = "";
        txt_PsuedoSSN.Text = "";

        sql_Checklist.DataBind();
        dgv_Checklist.DataBind();
    }


    /// <summary>
    /// Reloads the stage-2 queue with no sample filter and hides the case header and checklist.
    /// Tabs 4 and 5 are disabled, but hf_UniqueInstanceNo keeps its value.
    /// </summary>
    protected void btn_RefreshQRReview_Click(object sender, EventArgs e) {
        uc_IntakeFormRecord_All2.Visible = true;
        uc_IntakeFormRecord_All2.RefreshChecklist(hf_SamUserNo.Value, "2", "0", "0", "0", false);
        uc_Checklist.Visible = false;
        uc_CaseHeader2.Visible = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
    }

    /// <summary>
    /// Branches on Session["PendPage"]. "Pend" rebinds the hold list and shows view 2. "Unpend"
    /// subtracts one from hf_StageNo: stage "1" gives 0 and reopens checklist setup, while stage
    /// "2" gives 1 and reopens the case on view 1. Example: a hold row with StageNo "2" returns to
    /// view 1. Other stages do nothing, and a non-numeric stage throws.
    /// </summary>
    protected void btn_RefreshChecklist_Click(object sender, EventArgs e) {
        int dgvNo;
        if (Session["PendPage"].ToString() == "Pend") {          
            dgv_PrimaryHold.DataBind();
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
            MenuMain.Items[2].Enabled = true;
            MultiViewMain.ActiveViewIndex = 2;
            MenuMain.Items[2].Selected = true;
        }
        if (Session["PendPage"].ToString() == "Unpend") {
            dgvNo = Convert.ToInt32(hf_StageNo.Value) - 1;
           
            if (dgvNo == 0) { //Unpend from Queue - reset
                hf_StageNo.Value = "1";
                sub_Refresh_ChecklistSetup();
            }            
            if (dgvNo == 1) { //Unpend from Pend Page - return
                MenuMain.Items[4].Enabled = true;
                MenuMain.Items[5].Enabled = true;
                uc_IntakeFormRecord_All2.Visible = false;
                uc_CaseHeader2.Refresh("Existing", hf_UniqueInstanceNo.Value);
                uc_CaseHeader2.Visible = true;
                uc_Checklist.Visible = true;
                uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, hf_SampleNoIntake.Value);
                MenuMain.Items[dgvNo].Enabled = true;
                MultiViewMain.ActiveViewIndex = dgvNo;
                MenuMain.Items[dgvNo].Selected = true;
            }
        }
    }

    /// <summary>
    /// Choosing another checklist forgets the selected row and returns the form to add mode, so Add
    /// creates a new row instead of changing the last one selected.
    /// </summary>
    protected void ddl_Checklist_SelectedIndexChanged(object sender, EventArgs e) {
        btn_Update.Enabled = false;
        btn_Add.Enabled = true;
        hf_UniquePlanSelectionNo.Value = "0";
    }
    /// <summary>
    /// Item 1 is enabled so it can be selected, then disabled again, which leaves view 1 active
    /// while its tab cannot be clicked.
    /// </summary>
    protected void btn_Checklist_Click(object sender, EventArgs e) {
        int i = 1;
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;
        MenuMain.Items[1].Enabled = false;
    }

    protected void btn_ClosePopUpFromParent_Click(object sender, EventArgs e) {
        this.uc_ChecklistView.ClosePopUp();
    }

    /// <summary>
    /// Clears the inventory grid's selection, then shows the team and member filters only for value
    /// "1". A chosen member enables both lists; otherwise a chosen inventory sample enables only
    /// the team list; otherwise both are disabled. Hidden filters keep their selections, and
    /// sub_Load_Inventory reads them regardless of visibility.
    /// </summary>
    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e) {
        GridView gv = (GridView)this.uc_Inventory.FindControl("dgv_Inventory");
        gv.SelectedIndex = -1;

        hf_ShowBuddy.Value = rbt_ShowBuddy.SelectedValue;        
        if (hf_ShowBuddy.Value == "1") {           
            ddl_QRTeam.Visible = true;
            ddl_Auditor.Visible = true;

            if (ddl_Auditor.SelectedValue != "0"){
                ddl_Auditor.Enabled = true;
                ddl_QRTeam.Enabled = true;
            }else if (hf_SampleNoInventory.Value != "0"){          
                ddl_QRTeam.Enabled = true;
            }else{
                ddl_QRTeam.Enabled = false;
                ddl_Auditor.Enabled = false;            
            }
        }else{
            ddl_QRTeam.Visible = false;
            ddl_Auditor.Visible = false;
        }
        sub_Load_Inventory();     
    }

    /// <summary>
    /// Chooses the RefreshInventory overload. When either the team or the member is not "0", both
    /// are passed; when both are "0", the shorter call leaves them out. The other arguments are the
    /// user, role, show-buddy choice and the inventory sample, group and function type.
    /// </summary>
    protected void sub_Load_Inventory() {
        string qrTeam = ddl_QRTeam.SelectedValue;
        string auditor = ddl_Auditor.SelectedValue;

        if (auditor != "0" || qrTeam != "0"){
            uc_Inventory.RefreshInventory("Auditor", hf_SamUserNo.Value, hf_RoleType.Value, rbt_ShowBuddy.SelectedValue, hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value, qrTeam, auditor, true);
        }else{                  
            uc_Inventory.RefreshInventory("Auditor", hf_SamUserNo.Value, hf_RoleType.Value, rbt_ShowBuddy.SelectedValue, hf_SampleNoInventory.Value, hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value, true);
        }
        uc_Inventory.Visible = true;
    }

    /// <summary>
    /// A product radio change only affects the checklist list, so only that list is reloaded.
    /// </summary>
    protected void rbt_ProductType_SelectedIndexChanged(object sender, EventArgs e) {
        sub_Refresh_Checklist();
    }
    /// <summary>
    /// Business, work and funding types narrow the product drop-down, so it is reloaded before the
    /// checklist list that reads it.
    /// </summary>
    protected void rbt_BusinessType_SelectedIndexChanged(object sender, EventArgs e) {
        sub_Refresh_Product_DropDown();
        sub_Refresh_Checklist();
    }
    protected void rbt_WorkType_SelectedIndexChanged(object sender, EventArgs e) {
        sub_Refresh_Product_DropDown();
        sub_Refresh_Checklist();
    }

    protected void rbt_FundingType_SelectedIndexChanged(object sender, EventArgs e) {
        sub_Refresh_Product_DropDown();
        sub_Refresh_Checklist();
    }

    /// <summary>
    /// A product change disables Update and reloads the checklist list; Add keeps its current
    /// state.
    /// </summary>
    protected void ddl_ProductType_SelectedIndexChanged(object sender, EventArgs e) {     
        btn_Update.Enabled = false;
        sub_Refresh_Checklist();
    }

    /// <summary>
    /// Loads product options from the current document, business, funding and work selections. A
    /// radio list with nothing selected passes an empty string.
    /// </summary>
    protected void sub_Refresh_Product_DropDown() { 
        string[] parameterNames = { "Option", "SampleNo", "DocumentTypeNo", "BusinessTypeNo", "FundingTypeNo", "WorkTypeNo" };
        string[] parameterValues = { "ProductDropDownOptions", hf_SampleNoIntake.Value, rbt_DocumentType.SelectedValue , rbt_BusinessType.SelectedValue, rbt_FundingType.SelectedValue, rbt_WorkType.SelectedValue  };
        PhoenixUtils.sub_List(ddl_ProductType, "p11_Get_DynamicChecklistOptions", parameterNames, parameterValues);
    }

    /// <summary>
    /// Always shows the checklist cell and resets the list to its placeholder. Checklists are then
    /// loaded only when every required choice is made: each enabled required validator needs its
    /// list selected, a visible document panel needs a document type, and an enabled product
    /// drop-down validator needs an index above 0, so the first item does not count. If none of the
    /// five selection cells is visible, the list loads regardless.
    /// </summary>
    protected void sub_Refresh_Checklist() {
        cell_Checklist.Visible = true;
        ddl_Checklist.Items.Clear();
        ddl_Checklist.Items.Add(new ListItem("-- Select Checklist --", "0"));

        string productTypeNo = rbt_ProductType.Items.Count > 0 && rbt_ProductType.SelectedValue != "" ? rbt_ProductType.SelectedValue :"0";          
        string businessTypeNo = rbt_BusinessType.Items.Count > 0 && rbt_BusinessType.SelectedValue != "" ? rbt_BusinessType.SelectedValue : "0";
        string documentTypeNo = rbt_DocumentType.Items.Count > 0 && rbt_DocumentType.SelectedValue != "" ? rbt_DocumentType.SelectedValue : "0";
        string workTypeNo = rbt_WorkType.Items.Count > 0  && rbt_WorkType.SelectedValue != "" ? rbt_WorkType.SelectedValue : "0";
        string fundingTypeNo = rbt_FundingType.Items.Count > 0 && rbt_FundingType.SelectedValue != "" ? rbt_FundingType.SelectedValue : "0";
        string legProductTypeNo = ddl_ProductType.Items.Count > 0 && ddl_ProductType.SelectedValue != "" ? ddl_ProductType.SelectedValue : "0";

        // Operator precedence makes this (all required choices made) || (no selection cell
        // visible). Empty selections are sent as "0". Example: funding type required but
        // unselected, with no cell hidden, leaves only the placeholder.
        if (
            (!rfv_ProductType.Enabled || (rfv_ProductType.Enabled && rbt_ProductType.SelectedIndex > -1)) &&
            (!rfv_BusinessType.Enabled || (rfv_BusinessType.Enabled && rbt_BusinessType.SelectedIndex > -1)) &&
            (!pnl_DocumentType.Visible || (pnl_DocumentType.Visible && rbt_DocumentType.SelectedIndex > -1)) &&
            (!rfv_WorkType.Enabled || (rfv_WorkType.Enabled && rbt_WorkType.SelectedIndex > -1)) &&
            (!rfv_FundingType.Enabled || (rfv_FundingType.Enabled && rbt_FundingType.SelectedIndex > -1)) &&
            (!cv_ddl_ProductType.Enabled || (cv_ddl_ProductType.Enabled && ddl_ProductType.SelectedIndex > 0)) ||
            (!cell_ProductType.Visible && !cell_FundingType.Visible && !cell_BusinessType.Visible && !cell_WorkType.Visible && !cell_ddl_ProductType.Visible ) 
           ) {
               string[] parameterNames = { "Option", "SampleNo", "FundingTypeNo", "BusinessTypeNo", "DocumentTypeNo", "ProductTypeNo", "WorkTypeNo", "LegProductTypeNo" };
               string[] parameterValues = { "CheckList", hf_SampleNoIntake.Value, fundingTypeNo, businessTypeNo, documentTypeNo, productTypeNo, workTypeNo, legProductTypeNo };
               PhoenixUtils.sub_DropDown(ddl_Checklist, "p11_List_Checklist", parameterNames, parameterValues);
           } 
    }

    /// <summary>
    /// Cleans the plan-name list with the shared helper and writes it back to the text box, so the
    /// saved value is the cleaned one. An empty result fails with "* Add Plan". Names repeated
    /// under a case-insensitive current-culture comparison fail with the duplicate message.
    /// Example: "A,b,a" splits into three names with two distinct, so it fails.
    /// </summary>
    protected void cv_PlanNames_ServerValidate(object source, ServerValidateEventArgs args) {
        string cleanedUpPlanNameList = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlanNameList.Text);
        string[] words = cleanedUpPlanNameList.Split(',');

        txt_PlanNameList.Text = cleanedUpPlanNameList;

        if (txt_PlanNameList.Text.Length == 0) {
            cv_PlanNames.Text = "* Add Plan";
            args.IsValid = false;
            return;
        }

        if (words.Length != words.Distinct(StringComparer.CurrentCultureIgnoreCase).Count()) {
            cv_PlanNames.Text = "* Duplicate Plan Names Not Allowed";
            args.IsValid = false;
            return;
        }

        args.IsValid = true;
    }

    /// <summary>
    /// Finds its text box through the validator's TextBoxID attribute within the validator's
    /// parent. The text must be non-empty and all digits, and Char.IsDigit also accepts Unicode
    /// decimal digits beyond 0-9.
    /// </summary>
    protected void cv_IsDigit_ServerValidate(object source, ServerValidateEventArgs args) {
        CustomValidator cv = (CustomValidator)source;
        String txtID = cv.Attributes["TextBoxID"];
        TextBox txt = (TextBox)cv.Parent.FindControl(txtID);

        args.IsValid = txt.Text.Length > 0 && txt.Text.All(Char.IsDigit);
    }

    /// <summary>
    /// Same lookup, but exactly nine digits are required, so "12345678" and "1234567890" both fail.
    /// </summary>
    protected void cv_IsDigit9_ServerValidate(object source, ServerValidateEventArgs args) {
        CustomValidator cv = (CustomValidator)source;
        String txtID = cv.Attributes["TextBoxID"];
        TextBox txt = (TextBox)cv.Parent.FindControl(txtID);

        args.IsValid = txt.Text.Length == 9 && txt.Text.All(Char.IsDigit);
    }

    /// <summary>
    /// Same lookup; the text must be non-empty and contain only letters or digits, so a space or
    /// hyphen fails.
    /// </summary>
    protected void cv_IsLetterOrDigit_ServerValidate(object source, ServerValidateEventArgs args) {
        CustomValidator cv = (CustomValidator)source;
        String txtID = cv.Attributes["TextBoxID"];
        TextBox txt = (TextBox)cv.Parent.FindControl(txtID);

        args.IsValid = txt.Text.Length > 0 && txt.Text.All(Char.IsLetterOrDigit);
    }

    /// <summary>
    /// Opens the notes pop-up with ModuleName=Delete and NewValue=1 for the open case. Nothing is
    /// deleted by this handler itself.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e) {
        ifm_Notes.Attributes.Add("src", "p11_User_Notes_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value +
            "&ModuleName=Delete&NewValue=1&UserNo=" + hf_SamUserNo.Value);
        mpe_Notes.Show();      
    }

    /// <summary>
    /// After the delete notes pop-up closes, the page resets to view 0 with no case open.
    /// </summary>
    protected void btn_DeleteAndClosePopUp_Click(object sender, EventArgs e) {
        sub_GoToView0(false);
    }

    /// <summary>
    /// Clears the pop-up iframe source and rebinds the checklist grid, which re-runs its DataBound
    /// readiness checks.
    /// </summary>
    protected void btn_ClosePlanNamePopUp_Click(object sender, EventArgs e) {
        ifm_Child.Attributes.Remove("src");
        dgv_Checklist.DataBind();
    }
}
