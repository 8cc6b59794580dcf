/*
 * Drives a QR recheck screen with two work lists: a main intake list filtered by priority and
 * sample, and an auditor inventory filtered by sample, team and team member. The user controls
 * raise events when a case is picked, a sample changes or a review ends. The page handles each by
 * storing stage and case numbers in hidden fields, switching MultiViewMain views and enabling or
 * disabling MenuMain items. Hidden fields carry the sample, priority and view choices across
 * postbacks, while the session holds the user number and the page context seeded on first load.
 * Menu items 1, 3 and 4 are turned on when a case is opened and turned off on each path back to a
 * list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class p11_QR_Recheck : System.Web.UI.Page
{
    #region Global
    /// <summary>
    /// Labels for the six priority buttons; sub_Refresh_PriorityButton sets each button's text to
    /// its label, a colon and a count.
    /// </summary>
    string Priority1 = "Top Claim Hold";
    string Priority2 = "Escalated";
    string Priority3 = "Sensitive Account";
    string Priority4 = "GSP Restricted";
    string Priority5 = "Fast Track";
    string Priority6 = "Off-Renewal Iterative Audit";

    private string SamUserNo
    {
        // Falls back to "0" when the session has no user number, so callers get a string instead
        // of a null reference on a postback after the session is gone.
        get { return Session["UserNo"] != null ? Session["UserNo"].ToString() : "0"; }
    }
    #endregion
    #region Event

    #region Page
    protected void Page_Load(object sender, EventArgs e)
    {
        // Handlers are attached on every request, postbacks included, because delegate
        // subscriptions are not kept between requests; attaching them only on first load would
        // leave later control events unhandled.
        this.uc_Inventory.uc_UniqueInstanceNo += sub_Read_UniqueInstanceNo;
        this.uc_Inventory_Main.uc_UniqueInstanceNo += sub_FromInventory;
        this.uc_ReviewPage.uc_UniqueInstanceNo += sub_FromReviewPage;
        this.uc_CaseDetail.uc_UniqueInstanceNo += sub_FromCaseDetail;
        this.uc_SampleDropDownInventory.uc_SampleDropDown_Updated += sub_SampleSelectedInventory;
        this.uc_SampleDropDownMain.uc_SampleDropDown_Updated += sub_SampleSelectedMain;
        if (!IsPostBack)
        {
            // Seeds the session context only on first load; StageNo is read later by
            // MenuMain_MenuItemClick for menu index 3, and InventoryNo is passed to the first
            // intake load below.
            Session["StageNo"] = "1";
            Session["UniqueInstanceNo"] = "0";
            Session["SampleNo"] = "0";
            Session["ParentPage"] = "QRRecheck";
            Session["ChildPage"] = "Page";
            Session["BusinessTypeNo"] = "0";
            Session["RoleType"] = "QR";
            Session["InventoryNo"] = "7";
            // Uses the MenuTitle query string value when present, otherwise a fixed title.
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "QR ReCheck";
            }
            #region TestPlatform

            string UserNo = "0";

            // With no user number in the session the page sends the user to the login page and
            // returns, so nothing below runs without a user.
            if (Session["UserNo"] != null)
            {
                this.hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            #endregion
            Master.setUserName(hf_SamUserNo.Value);

            // Both sample dropdowns are filled for this user in the QR role, each with a
            // select-all choice.
            this.uc_SampleDropDownInventory.Refresh(this.hf_SamUserNo.Value, "QR");
            this.uc_SampleDropDownInventory.ShowSelectAll();
            this.uc_SampleDropDownMain.Refresh(this.hf_SamUserNo.Value, "QR");
            this.uc_SampleDropDownMain.ShowSelectAll();
            // The main sample starts at "0", so the first priority counts and intake load are
            // requested with no sample chosen.
            this.hf_SampleNoMain.Value = "0";
            sub_Refresh_PriorityButton();

            this.uc_Inventory_Main.HideInventory();
            // The main intake list is hidden and loaded with priority "0" and "0" for sample,
            // sample group and function type.
            this.uc_Inventory_Main.RefreshIntake("QR", this.hf_SamUserNo.Value, Session["InventoryNo"].ToString(), "1/1/2018", "0", rbt_PriorityBuddy.SelectedValue,"0", "0", "0");

            // Team and member lists stay hidden until rbt_ShowBuddy is set to "1"; each gets a "0"
            // placeholder at index 0, which sub_Load_Inventory treats as no filter.
            this.ddl_QRTeam.Visible = false;
            this.ddl_Auditor.Visible = false;
            this.ddl_QRTeam.Items.Insert(0, new ListItem("-- Select QR Team --", "0"));
            this.ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }

    }

    #endregion
    #region DropDown

    protected void sub_QRTeam_DropDown()
    {
        // Loads the team list for the sample picked in the inventory sample dropdown; it is called
        // only when that sample is not "0".
        string[] key1 = { "Option", "SampleNo" };
        string[] value1 = { "QRTeamList", uc_SampleDropDownInventory.SampleNo };
        PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", key1, value1);
    }
    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A real team loads its members and enables the member list; the placeholder resets the
        // member list to its placeholder alone and disables it. Either way the inventory is
        // reloaded with the new filter.
        if (ddl_QRTeam.SelectedValue != "0")
        {
            sub_Auditor_DropDown();
            ddl_Auditor.Enabled = true;
        }
        else
        {
            ddl_Auditor.Items.Clear();
            ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
            ddl_Auditor.Enabled = false;
        }
        sub_Load_Inventory();

    }

    protected void sub_Auditor_DropDown()
    {
        // Members are looked up by the chosen team and the current user number.
        string[] key1 = { "Option", "TeamNo", "UserNo" };
        string[] value1 = { "QRTeamMemberList", ddl_QRTeam.SelectedValue, SamUserNo };
        PhoenixUtils.sub_DropDown(ddl_Auditor, "p11_List_LookupCode", key1, value1);
    }

    protected void ddl_Auditor_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Load_Inventory();
    }
    protected void sub_SampleSelectedMain(object sender, EventArgs e)
    {
        // Copies the main dropdown's choices into hidden fields so they survive postbacks, then
        // reruns the intake list with priority "0" and refreshes the counts with the same filters.
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;

        this.uc_Inventory_Main.RefreshIntake("QR", this.SamUserNo, Session["InventoryNo"].ToString(), "1/1/2018", "0", this.rbt_PriorityBuddy.SelectedValue, this.hf_SampleNoMain.Value, this.hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);

        sub_Refresh_PriorityButton();
    }
    #endregion
    #region Changes from Other pages

    private void sub_FromCaseDetail(object sender, EventArgs e)
    {
        String UniqueInstanceNo = Session["UniqueInstanceNo"].ToString();
        // Sends the user back to view 0 with menu item 0 selected.
        MenuMain.Items[0].Enabled = true; MultiViewMain.ActiveViewIndex = 0; MenuMain.Items[0].Selected = true;


    }
    private void sub_FromInventory(object sender, IntakeFormEventArgs e)
    {
        // Case picked from the main intake list: stores its stage and case numbers, loads the
        // header in "CaseHeader" mode and the review page, enables items 3 and 4, then opens view
        // 1.
        this.hf_StageNo.Value = e.StageNo;
        this.hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;

        string Status = "CaseHeader";
        MenuMain.Items[3].Enabled = true;
        MenuMain.Items[4].Enabled = true;
        uc_CaseHeader.Refresh(Status, hf_UniqueInstanceNo.Value);
        uc_ReviewPage.Refresh(SamUserNo, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        MenuMain.Items[1].Enabled = true; MultiViewMain.ActiveViewIndex = 1; MenuMain.Items[1].Selected = true;
    }
    protected void sub_Refresh_PriorityButton()
    {
        // Resets the chosen priority to "0", then asks p11_Get_Priority for counts using the user,
        // buddy option and the main sample filters.
        this.hf_PriorityNo.Value = "0";
        string[] key1 = { "Option", "UserNo", "ShowBuddy" , "SampleNo", "SampleGroupNo", "FunctionTypeNo"};
        string[] value1 = { "AuditorLevel", this.SamUserNo, rbt_PriorityBuddy.SelectedValue, hf_SampleNoMain.Value, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value };
        DataTable Table = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_Priority", key1, value1);
        // Every button first shows a count of 0, so an empty result still gives readable labels;
        // in that case each button keeps its current Enabled state.
        btn_Priority1.Text = Priority1 + ": " + "0";
        btn_Priority2.Text = Priority2 + ": " + "0";
        btn_Priority5.Text = Priority5 + ": " + "0";
        btn_Priority6.Text = Priority6 + ": " + "0";
        btn_Priority3.Text = Priority3 + ": " + "0";
        btn_Priority4.Text = Priority4 + ": " + "0";

        if (Table.Rows.Count > 0)
        {
            // Buttons 1 and 2 read columns "1" and "2", buttons 5 and 6 read columns "4" and "5",
            // and buttons 3 and 4 read the named columns. Only the first row is used.
            btn_Priority1.Text = Priority1 + ": " + Table.Rows[0]["1"].ToString();
            btn_Priority2.Text = Priority2 + ": " + Table.Rows[0]["2"].ToString();
            btn_Priority5.Text = Priority5 + ": " + Table.Rows[0]["4"].ToString();
            btn_Priority6.Text = Priority6 + ": " + Table.Rows[0]["5"].ToString();
            btn_Priority3.Text = Priority3 + ": " + Table.Rows[0]["SensitiveAccount"].ToString();
            btn_Priority4.Text = Priority4 + ": " + Table.Rows[0]["GSPRestricted"].ToString();
            // A count of "0" disables the button. For example, "1" = 3 and "2" = 0 gives "Top
            // Claim Hold: 3" enabled and "Escalated: 0" disabled.
            if (Table.Rows[0]["1"].ToString() == "0") { btn_Priority1.Enabled = false; } else { btn_Priority1.Enabled = true; }
            if (Table.Rows[0]["2"].ToString() == "0") { btn_Priority2.Enabled = false; } else { btn_Priority2.Enabled = true; }
            if (Table.Rows[0]["SensitiveAccount"].ToString() == "0") { btn_Priority3.Enabled = false; } else { btn_Priority3.Enabled = true; }
            if (Table.Rows[0]["GSPRestricted"].ToString() == "0") { btn_Priority4.Enabled = false; } else { btn_Priority4.Enabled = true; }
            if (Table.Rows[0]["4"].ToString() == "0") { btn_Priority5.Enabled = false; } else { btn_Priority5.Enabled = true; }
            if (Table.Rows[0]["5"].ToString() == "0") { btn_Priority6.Enabled = false; } else { btn_Priority6.Enabled = true; }
        }
    }
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The menu item's value is the view index, so menu values and view positions must stay in
        // step; a value that is not a number throws here.
        int index = int.Parse(e.Item.Value);

        MultiViewMain.ActiveViewIndex = index;


        // Index 0 turns off the case-only items and records 0 in hf_ViewNo, which
        // sub_FromReviewPage uses to return to this list.
        if (index == 0)
        {
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            hf_ViewNo.Value = index.ToString();
        }
        if (index == 1)
        {
            uc_ReviewPage.Refresh(SamUserNo, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);
        }
        if (index == 2)
        {

            // The chained assignment clears the case number in both the session and the hidden
            // field before the auditor inventory is reloaded.
            Session["UniqueInstanceNo"] = this.hf_UniqueInstanceNo.Value = "0";
            hf_ViewNo.Value = index.ToString();
            sub_Load_Inventory();

            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[3].Enabled = false;
            MenuMain.Items[4].Enabled = false;

        }
        if (index == 3)
        {
            // Reads the stage from the session, not from hf_StageNo. Stages "1" to "3" open case
            // detail as "EditOnly" and any other stage as "Yes".
            if (Session["StageNo"].ToString() == "1" || Session["StageNo"].ToString() == "2" || Session["StageNo"].ToString() == "3")
            {
                uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, SamUserNo, "EditOnly");
            }
            else
            {
                uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, SamUserNo, "Yes");
            }
        }
        if (index == 4)
        {
            this.uc_Checklist.Refresh(this.hf_UniqueInstanceNo.Value, "Yes");
        }
    }
    private void sub_Read_UniqueInstanceNo(object sender, IntakeFormEventArgs e)
    {
        // Case picked from the auditor inventory: same steps as sub_FromInventory, except that the
        // header is loaded with status "Existing".
        this.hf_StageNo.Value = e.StageNo;
        this.hf_UniqueInstanceNo.Value = e.UniqueInstanceNo;
        string Status = "Existing";

        this.uc_CaseHeader.Refresh(Status, this.hf_UniqueInstanceNo.Value);
        this.uc_ReviewPage.Refresh(this.SamUserNo, this.hf_StageNo.Value, this.hf_UniqueInstanceNo.Value, this.hf_RoleType.Value);

        int index = 1;
        this.MenuMain.Items[index].Enabled = true;
        this.MultiViewMain.ActiveViewIndex = index;
        this.MenuMain.Items[index].Selected = true;


        this.MenuMain.Items[3].Enabled = true;
        this.MenuMain.Items[4].Enabled = true;
    }
    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        // Returns to whichever list view hf_ViewNo recorded, then turns off the case-only items.
        int index = Convert.ToInt32(hf_ViewNo.Value);
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;

        // Reloads the intake list with priority "0", refills the inventory sample dropdown, resets
        // the inventory sample to "0" and refreshes the counts.
        this.uc_Inventory_Main.RefreshIntake("QR", this.SamUserNo, "7", "1/1/2018", "0", rbt_PriorityBuddy.SelectedValue, this.hf_SampleNoMain.Value, this.hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        this.uc_SampleDropDownInventory.Refresh(this.SamUserNo, "QR");

        this.hf_SampleNoInventory.Value = "0";
        sub_Refresh_PriorityButton();
    }
    #endregion
    #region Datagridview
    protected void dgv_Summary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        // Acts only on the header row. It builds a row of grouped captions spanning 3, 2, 2 and 2
        // columns.
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            HeaderRow.BackColor = System.Drawing.Color.LightBlue;
            HeaderRow.ForeColor = System.Drawing.Color.Black;
            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "Checklist";
            HeaderCell.ColumnSpan = 3;
            HeaderRow.Cells.Add(HeaderCell);

            HeaderCell = new TableCell();
            HeaderCell.Text = "Section";
            HeaderCell.ColumnSpan = 2;
            HeaderRow.Cells.Add(HeaderCell);
            HeaderCell = new TableCell();
            HeaderCell.Text = "Field";
            HeaderCell.ColumnSpan = 2;
            HeaderRow.Cells.Add(HeaderCell);
            HeaderCell = new TableCell();
            HeaderCell.Text = "Errors";
            HeaderCell.ColumnSpan = 2;
            HeaderRow.Cells.Add(HeaderCell);
        }
    }
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        // Goes back to view 0 and turns off the case-only items; unlike menu index 0, it leaves
        // hf_ViewNo unchanged.
        int index = 0;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MenuMain.Items[4].Enabled = false;
    }

    #endregion

    protected void sub_Load_Inventory()
    {

        // The team and member filters are used even while their lists are hidden, so a selection
        // made earlier still applies.
        string TeamNo = ddl_QRTeam.SelectedValue;
        string AuditorNo = ddl_Auditor.SelectedValue;
        // If either value is not "0", the overload with team and member is used. For example, team
        // "12" with member "0" still passes both.
        if (AuditorNo != "0" || TeamNo != "0") {
            this.uc_Inventory.RefreshInventory("Auditor", this.SamUserNo, this.hf_RoleType.Value, this.rbt_ShowBuddy.SelectedValue, this.hf_SampleNoInventory.Value, this.hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value, TeamNo, AuditorNo);
        }
        else
        {
            this.uc_Inventory.RefreshInventory("Auditor", this.SamUserNo, this.hf_RoleType.Value, this.rbt_ShowBuddy.SelectedValue, this.hf_SampleNoInventory.Value, this.hf_SampleGroupNoInventory.Value, hf_FunctionTypeNoInventory.Value);
        }
        uc_Inventory.Visible = true;

    }

    #endregion
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // Closes the review popup and reloads the review page for the current case.
        this.uc_ReviewPage.ClosePopUp();
        this.uc_ReviewPage.Refresh(this.SamUserNo, this.hf_StageNo.Value, this.hf_UniqueInstanceNo.Value, this.hf_RoleType.Value);
    }

    protected void btn_Priority1_Click(object sender, EventArgs e)
    {
        // Each priority button stores its number, reruns the intake list with it and copies its
        // label and count into lbl_Priority.
        this.hf_PriorityNo.Value = "1";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority1.Text;
    }

    protected void btn_Priority2_Click(object sender, EventArgs e)
    {
        this.hf_PriorityNo.Value = "2";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority2.Text;
    }

    protected void btn_Priority3_Click(object sender, EventArgs e)
    {
        this.hf_PriorityNo.Value = "3";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority3.Text;
    }

    protected void btn_Priority4_Click(object sender, EventArgs e)
    {
        this.hf_PriorityNo.Value = "4";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority4.Text;
    }

    protected void sub_Priority()
    {
        // Reruns the intake list with the stored priority number and the main sample filters; the
        // priority counts are not refreshed here.
        this.uc_Inventory_Main.RefreshIntake("QR", this.SamUserNo, "7", "1/1/2018", this.hf_PriorityNo.Value, rbt_PriorityBuddy.SelectedValue, this.hf_SampleNoMain.Value, this.hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void btn_Priority_Click(object sender, EventArgs e)
    {
        // Lists the intake with priority "0" and shows btn_Priority's text as the chosen label.
        this.hf_PriorityNo.Value = "0";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority.Text;
    }

    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Finds the grid inside the inventory control by its ID and clears its selection, so no
        // row stays selected when the list reloads.
        GridView Temp_GDV = (GridView)uc_Inventory.FindControl("dgv_Inventory");
        Temp_GDV.SelectedIndex = -1;
        // Option "1" shows both lists. If a member is already chosen, both lists are enabled; if
        // only a sample is chosen, just the team list is enabled; otherwise both are disabled. Any
        // other option hides them but keeps their selections.
        if (rbt_ShowBuddy.SelectedValue == "1")
        {
            ddl_QRTeam.Visible = true;
            ddl_Auditor.Visible = true;
            if (this.ddl_Auditor.SelectedValue != "0")
            {
                ddl_Auditor.Enabled = true;
                ddl_QRTeam.Enabled = true;
            }
            else if (this.hf_SampleNoInventory.Value != "0")
            {
                ddl_QRTeam.Enabled = true;
            }
            else
            {
                ddl_QRTeam.Enabled = false;
                ddl_Auditor.Enabled = false;
            }
        }
        else
        {
            ddl_QRTeam.Visible = false;
            ddl_Auditor.Visible = false;
        }
        sub_Load_Inventory();

    }

    protected void rbt_PriorityBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reruns the intake list with priority "0" for the new buddy option; the count refresh
        // that follows also resets hf_PriorityNo.
        this.uc_Inventory_Main.RefreshIntake("QR", this.SamUserNo, "7", "1/1/2018", "0", rbt_PriorityBuddy.SelectedValue, this.hf_SampleNoMain.Value, this.hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        sub_Refresh_PriorityButton();
    }

    protected void sub_SampleSelectedInventory(object sender, EventArgs e)
    {
        // Copies the inventory dropdown's choices into hidden fields and resets hf_InventoryNo to
        // "0".
        hf_SampleNoInventory.Value = uc_SampleDropDownInventory.SampleNo;
        hf_SampleGroupNoInventory.Value = uc_SampleDropDownInventory.SampleGroupNo;
        hf_FunctionTypeNoInventory.Value = uc_SampleDropDownInventory.FunctionTypeNo;
        hf_InventoryNo.Value = "0";

        // A real sample reloads the team list and resets the member list to a disabled
        // placeholder; sample "0" resets and disables both lists. The inventory is reloaded either
        // way.
        if (this.hf_SampleNoInventory.Value != "0")
        {
            ddl_QRTeam.Enabled = true;
            sub_QRTeam_DropDown();
            ddl_Auditor.Enabled = false;
            ddl_Auditor.Items.Clear();
            ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));

        }
        else
        {
            ddl_QRTeam.Enabled = false;
            ddl_Auditor.Enabled = false;
            ddl_QRTeam.Items.Clear();
            ddl_QRTeam.Items.Insert(0, new ListItem("-- Select QR Team --", "0"));
            ddl_Auditor.Items.Clear();
            ddl_Auditor.Items.Insert(0, new ListItem("-- Select Team Member --", "0"));
        }

        sub_Load_Inventory();

    }

    #region Checklist
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {

        // Switches to view 1 with menu item 1 selected; the last step leaves that item disabled.
        int index = 1;
        this.MenuMain.Items[index].Enabled = true;
        this.MultiViewMain.ActiveViewIndex = index;
        this.MenuMain.Items[index].Selected = true;
        this.MenuMain.Items[1].Enabled = false;
    }

    protected void btn_ClosePopUpFromParent_Click(object sender, EventArgs e)
    {
        // Closes the checklist popup.
        this.uc_Checklist.ClosePopUp();
    }
    #endregion

    protected void btn_Refresh_Click(object sender, EventArgs e)
    {
        // Counts are refreshed first, which resets hf_PriorityNo to "0". The intake list is then
        // reloaded with priority "0", and the priority label is cleared to match.
        sub_Refresh_PriorityButton();

        this.uc_Inventory_Main.RefreshIntake("QR", this.SamUserNo, "7", "1/1/2018", "0", rbt_PriorityBuddy.SelectedValue, this.hf_SampleNoMain.Value, this.hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        this.lbl_Priority.Text = "";
    }

    protected void btn_Priority5_Click(object sender, EventArgs e)
    {
        // Sends priority number "4", the same name as result column "4" from which this button's
        // count is taken.
        this.hf_PriorityNo.Value = "4";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority5.Text;

    }

    protected void btn_Priority6_Click(object sender, EventArgs e)
    {
        // Sends priority number "5", the same name as result column "5" from which this button's
        // count is taken.
        this.hf_PriorityNo.Value = "5";
        sub_Priority();
        this.lbl_Priority.Text = this.btn_Priority6.Text;
    }
}
