/*
 * Code-behind for a QM review page. Users search intake records by sample, transaction, account,
 * unique instance or priority within a date range. Choosing a record, from the search grid or from
 * either intake user control, sends the id through Session["UniqueInstanceNo"] into
 * sub_Read_UniqueInstanceNo. That method reads the record's stage, inventory, sample group and
 * flags into hidden fields, then opens the record tabs of MenuMain and MultiViewMain. Those hidden
 * fields persist across postbacks and drive later grid formatting, button visibility and popup
 * URLs, so that loader must run before any record action. Priority, delete, reopen and rebuttal
 * open a notes popup in an iframe. Auditor and BO reassignment call update procedures directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;


public partial class p11_QM_Review : System.Web.UI.Page
{

    /// <summary>
    /// Typed wrappers over the context's profile, application instance and master page. They let
    /// the class call members such as Master.MenuTitle and Master.setUserName without casting each
    /// time.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    public new Site Master
    {
        get { return (Site)base.Master; }
    }
    /// <summary>
    /// Event subscriptions are not kept between requests, so the user-control handlers are attached
    /// on every request, postbacks included. Without this, events the controls raise during a
    /// postback would reach no handler. The defaults below run only on the first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both intake controls route to the same loader, which takes the record id from
        // Session["UniqueInstanceNo"]. That key must therefore hold the id by the time either
        // event fires.
        uc_IntakeFormRecord_All.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo);
        uc_IntakeformEdit.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo);

        // The main dropdown drives the search grid and its priority list. The inventory dropdown
        // only stores filters for the inventory grid.
        uc_SampleDropDownMain.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedMain);
        uc_SampleDropDownInventory.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelectedInventory);

        if (!IsPostBack)
        {
            // IntakeForm Open Date
            DateTime day = DateTime.Now;
            // The default search range runs from the first day of the current month to today, so
            // on the 17th it covers the 1st to the 17th. Every search reads its FromDate and
            // ToDate from these two text boxes.
            DateTime FromDateThisMonth = new DateTime(day.Year, day.Month, 1);
            txt_FromDate.Text = FromDateThisMonth.ToShortDateString();
            txt_ToDate.Text = DateTime.Today.ToShortDateString();

            // Update the Session
            Session["StageNo"] = "1";
            // These session values are set once per fresh load. This class itself takes the loaded
            // record's stage and inventory from hidden fields, not from these keys.
            Session["InventoryNo"] = "1";
            Session["RoleType"] = "QM";
            Session["PriorityNo"] = "0";

            // A caller can set the master page title through the MenuTitle query value; without it
            // the title falls back to "QM Menu".
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "QM Menu";
            }

            // For testing UAT
            string defaultNo = "0";
            // The page continues only for a signed-in UserNo when no FakeUserNo key is present;
            // otherwise it redirects to login. The return keeps the dropdowns below from being
            // filled for that request.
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

            // Both sample dropdowns are filled for this user in the QM role and given a select-all
            // entry. Their Updated events then feed the Main and Inventory hidden fields.
            uc_SampleDropDownMain.Refresh(hf_SamUserNo.Value,"QM");
            uc_SampleDropDownInventory.Refresh(hf_SamUserNo.Value,"QM");
            uc_SampleDropDownMain.ShowSelectAll();
            uc_SampleDropDownInventory.ShowSelectAll();

            // sub_DropDown takes a procedure name plus parallel arrays of parameter names and
            // values matched by position, so both arrays must have the same length and order.
            // "AllPriority" lists the priorities available to this user and role.
            string[] sp1 = { "Option", "UserNo", "Role" };
            string[] spv1 = { "AllPriority", hf_SamUserNo.Value, "QM" };
            PhoenixUtils.sub_DropDown(ddl_PriorityMain, "p11_List_LookupCode", sp1, spv1);


            string[] sp2 = { "Option", "LookupCategory", "CurrentStatus", "UserNo" };
            // The ReOpen list starts with a select entry. ddl_ReOpen_SelectedIndexChanged treats
            // its index 0 as no choice and disables btn_ReOpen for it.
            string[] spv2 = { "LookupWithSelect", "ReOpen", "1", hf_SamUserNo.Value };
            PhoenixUtils.sub_DropDown(ddl_ReOpen, "p11_List_LookupCode", sp2, spv2);

            

            txt_UniqueInstanceNo.Focus();
        }
    }

    /// <summary>
    /// Shows the review view, index 1. Throughout the class a menu item's index equals the view
    /// index it opens, so the item is enabled and selected to keep menu and view in step.
    /// </summary>
    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        int menuIndex = 1;
        MenuMain.Items[menuIndex].Enabled = true;
        MultiViewMain.ActiveViewIndex = menuIndex;
        MenuMain.Items[menuIndex].Selected = true;
    }

    /// <summary>
    /// Each search button sends its own criterion and neutral values for the rest: "0" for number
    /// criteria, "" for names, "Search" as the option and "0" for priority. The sample, group and
    /// function-type filters always come from the main dropdown's hidden fields.
    /// </summary>
    protected void btn_UniqueInstanceNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            sub_Update_Search(hf_SampleNoMain.Value, "0", "", "", txt_UniqueInstanceNo.Text, "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        }
    }

    protected void btn_AccountNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            sub_Update_Search(hf_SampleNoMain.Value, "0", txt_AccountNo.Text, "", "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        }
    }

    protected void btn_AccountName_Click(object sender, EventArgs e)
    {
        sub_Update_Search(hf_SampleNoMain.Value, "0", "", txt_AccountName.Text, "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }

    protected void btn_TransactionNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            sub_Update_Search(hf_SampleNoMain.Value, txt_TransactionNo.Text, "", "", "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
        }
    }

    /// <summary>
    /// A priority choice runs the "Priority" option with the chosen value and clears the other text
    /// criteria.
    /// </summary>
    protected void ddl_PriorityMain_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Update_Search(hf_SampleNoMain.Value, "0", "", "", "0", "Priority", ddl_PriorityMain.SelectedValue, hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value);
    }


    /// <summary>
    /// Copies every criterion into sql_Search's select parameter defaults; the date range and
    /// UserNo always come from the page, not from arguments. It then writes the criteria back into
    /// the text boxes and rebinds. Each caller can pass one criterion and have the other boxes
    /// cleared.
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

        // Placeholder zeros are not shown to the user: a transaction search for 555 writes 555
        // back into its box and leaves the account and instance boxes empty rather than showing
        // "0".
        txt_AccountNo.Text = AccountNo == "0" ? "" : AccountNo;
        txt_TransactionNo.Text = TransactionNo == "0" ? "" : TransactionNo;
        txt_UniqueInstanceNo.Text = UniqueInstanceNo == "0" ? "" : UniqueInstanceNo;
        txt_AccountName.Text = AccountName == "" ? "" : AccountName;
        // Priority "0" means no priority filter, so the dropdown selection is cleared back to its
        // first item.
        if (PriorityNo == "0") {
            ddl_PriorityMain.SelectedIndex = -1;
        }

        // refresh
        dgv_Search.SelectedIndex = -1;
        dgv_Search.DataBind();
        dgv_Search.Visible = true;
        uc_CaseHeader.Visible = false;
    }

    // RFQ --------------------------------------------------------
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value holds its view index as text; int.Parse throws if a Value is not
        // a whole number. Returning to view 0 disables items 1, 2, 4 and 5, which depend on a
        // loaded record.
        int intValue = int.Parse(e.Item.Value);

        MultiViewMain.ActiveViewIndex = intValue;
        if (intValue == 0)
        {
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[2].Enabled = false;
            MenuMain.Items[4].Enabled = false;
            MenuMain.Items[5].Enabled = false;
            uc_IntakeformEdit.Visible = false;
        }
        if (intValue == 3)
        {
            // View 3 is bound only when opened, so the inventory grid reflects the current filters
            // at that moment.
            sub_Load_Inventory();
        }
        if (intValue == 4)
        {
            // View 4 refreshes the editor in "EditOnly" mode. The loader refreshes the same
            // control with "No".
            uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value,"EditOnly");
        }
        if (intValue == 5)
        {
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "No");
        }
    }

    protected void sub_Load_Inventory()
    {
        dgv_Inventory.DataBind();
    }

    /// <summary>
    /// Does the same reset as choosing menu item 0: back to the search view, record tabs disabled,
    /// editor hidden.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        int index = 0;
        MenuMain.Items[index].Enabled = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;

        uc_IntakeformEdit.Visible = false;
    }


    /// <summary>
    /// The selected row's UniqueInstanceNo goes into the session first because
    /// sub_Read_UniqueInstanceNo reads the id from there, not from its arguments.
    /// </summary>
    protected void dgv_Search_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session["UniqueInstanceNo"] = dgv_Search.SelectedDataKey["UniqueInstanceNo"].ToString();
        sub_Read_UniqueInstanceNo(null, null);
    }

    protected void ddl_PriorityAudit_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder entry, so btn_Priority is enabled only for a real priority.
        if (ddl_PriorityAudit.SelectedIndex == 0)
        {
            btn_Priority.Enabled = false;
        }
        else { btn_Priority.Enabled = true; }
    }

    /// <summary>
    /// Adds a grouping header row above the grid's own header. Controls[0] is the grid's inner
    /// table, and AddAt(0) puts the new row first. The spans add up to 9 cells (3+2+2+2), which
    /// must match the grid's column count for the captions to line up.
    /// </summary>
    protected void dgv_Summary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            HeaderGridRow.BackColor = System.Drawing.Color.LightBlue;
            HeaderGridRow.ForeColor = System.Drawing.Color.Black;

            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "Checklist";
            HeaderCell.ColumnSpan = 3;
            HeaderGridRow.Cells.Add(HeaderCell);

            HeaderCell = new TableCell();
            HeaderCell.Text = "Section";
            HeaderCell.ColumnSpan = 2;
            HeaderGridRow.Cells.Add(HeaderCell);

            HeaderCell = new TableCell();
            HeaderCell.Text = "Field";
            HeaderCell.ColumnSpan = 2;
            HeaderGridRow.Cells.Add(HeaderCell);

            HeaderCell = new TableCell();
            HeaderCell.Text = "Errors";
            HeaderCell.ColumnSpan = 2;
            HeaderGridRow.Cells.Add(HeaderCell);

            dgv_Summary.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }

    /// <summary>
    /// Runs only when rows exist, because FooterRow is used throughout. After CountTotal handles
    /// columns 3 to 8, zeros are blanked in the footer and in every row so that only non-zero
    /// counts show.
    /// </summary>
    protected void dgv_Summary_DataBound(object sender, EventArgs e)
    {
        GridView gvDetails = dgv_Summary;
        if (gvDetails.Rows.Count > 0)
        {
            p11_GridView.CountTotal(dgv_Summary, 3, 8);
            gvDetails.FooterRow.HorizontalAlign = HorizontalAlign.Center;

            if (gvDetails.FooterRow.Cells[4].Text == "0")
                gvDetails.FooterRow.Cells[4].Text = "";
            if (gvDetails.FooterRow.Cells[5].Text == "0")
                gvDetails.FooterRow.Cells[5].Text = "";
            if (gvDetails.FooterRow.Cells[6].Text == "0")
                gvDetails.FooterRow.Cells[6].Text = "";
            if (gvDetails.FooterRow.Cells[7].Text == "0")
                gvDetails.FooterRow.Cells[7].Text = "";
            if (gvDetails.FooterRow.Cells[8].Text == "0")
                gvDetails.FooterRow.Cells[8].Text = "";


            foreach(GridViewRow dr in gvDetails.Rows)
            {
                if (dr.Cells[4].Text == "0")
                    dr.Cells[4].Text = "";
                if (dr.Cells[5].Text == "0")
                    dr.Cells[5].Text = "";
                if (dr.Cells[6].Text == "0")
                    dr.Cells[6].Text = "";
                if (dr.Cells[7].Text == "0")
                    dr.Cells[7].Text = "";
                if (dr.Cells[8].Text == "0")
                    dr.Cells[8].Text = "";

            }

                // Footer cells 7 and 8 are parsed as decimals here, so after blanking they must
                // hold numbers. The empty-text check also skips the division when either total was
                // 0. For example, 40 in cell 7 and 6 in cell 8 give 1 - 6/40 = 0.85, shown as "6
                // (85.00 %)" under the current culture's percent format.
                gvDetails.FooterRow.Cells[8].ForeColor = System.Drawing.Color.Red;
                gvDetails.FooterRow.HorizontalAlign = HorizontalAlign.Right;
                decimal percentage;
                if ((gvDetails.FooterRow.Cells[7].Text != "") && (gvDetails.FooterRow.Cells[8].Text != ""))
                {
                    percentage = Convert.ToDecimal(1) - ((Convert.ToDecimal(gvDetails.FooterRow.Cells[8].Text) / Convert.ToDecimal(gvDetails.FooterRow.Cells[7].Text)));
                    gvDetails.FooterRow.Cells[8].Text += " (" + string.Format("{0:p2}", percentage) + ")";
                }

        }
    }

    /// <summary>
    /// Same header technique as the summary grid. Here the spans add up to 14 cells (3+3+8).
    /// </summary>
    protected void dgv_ErrorCharged_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            GridView HeaderGrid = (GridView)sender;
            GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            HeaderGridRow.BackColor = System.Drawing.Color.LightBlue;
            HeaderGridRow.ForeColor = System.Drawing.Color.Black;

            TableCell HeaderCell = new TableCell();
            HeaderCell.Text = "Checklist";
            HeaderCell.ColumnSpan = 3;
            HeaderGridRow.Cells.Add(HeaderCell);

            HeaderCell = new TableCell();
            HeaderCell.Text = "Feedback";
            HeaderCell.ColumnSpan = 3;
            HeaderGridRow.Cells.Add(HeaderCell);

            HeaderCell = new TableCell();
            HeaderCell.Text = "Response";
            HeaderCell.ColumnSpan = 8;
            HeaderGridRow.Cells.Add(HeaderCell);

            dgv_ErrorCharged.Controls[0].Controls.AddAt(0, HeaderGridRow);
        }
    }



    /// <summary>
    /// Removes the iframe's class and src so the next popup starts empty. It then rebinds both
    /// review grids so changes made in the popup show at once.
    /// </summary>
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        pnl_iframeView.Visible = false;
        dgv_ErrorCharged.DataBind();
        dgv_Summary.DataBind();
    }

    /// <summary>
    /// Any command other than Sort carries the row index in CommandArgument. Setting SelectedIndex
    /// first makes SelectedDataKey and SelectedRow refer to that row, and the grid's DataKeyNames
    /// must include every key read below.
    /// </summary>
    protected void dgv_ErrorCharged_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView grid = dgv_ErrorCharged;
        if (e.CommandName != "Sort")
        {
            int index = 0;
            index = Convert.ToInt32(e.CommandArgument.ToString());
            grid.SelectedIndex = index;


            pnl_iframeView.Attributes.Add("class", "visible");
            pnl_iframeView.Visible = true;
            mpe_iFramePage.Show();
            string UniqueAuditFieldNo = grid.SelectedDataKey["UniqueAuditFieldNo"].ToString();
            string AuditorResponseNo =  grid.SelectedDataKey["AuditorResponseNo"].ToString();
            string BOResponseNo =  grid.SelectedDataKey["BOResponseNo"].ToString();
            string IMResponseNo =  grid.SelectedDataKey["IMResponseNo"].ToString();
            string CSEResponseNo =  grid.SelectedDataKey["CSEResponseNo"].ToString();
            string QMResponseNo =  grid.SelectedDataKey["QMResponseNo"].ToString();
            string BOTeamNo =  grid.SelectedDataKey["BOTeamNo"].ToString();
            string BOTeamName =  grid.SelectedDataKey["BOTeamName"].ToString();
            string SequenceNo = grid.SelectedDataKey["SequenceNo"].ToString();
            string StageNo = grid.SelectedDataKey["StageNo"].ToString();

            if (e.CommandName == "Detail")
            {
                // The popup receives the record and row context on its query string. ButtonText is
                // the row button's current caption, which dgv_ErrorCharged_DataBound sets to
                // "Comments" or "View" at stage 30.
                ifm_Child.Attributes.Add("src", "p11_Reviewpage_PopUp.aspx?UniqueAuditFieldNo=" + UniqueAuditFieldNo + 
                "&StageNo=" + StageNo + 
                "&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + 
                "&SequenceNo=" + SequenceNo + 
                "&ButtonText=" + (dgv_ErrorCharged.SelectedRow.FindControl("btn_Detail") as Button).Text + 
                "&UserNo=" + hf_SamUserNo.Value + 
                "&RoleType=" + hf_RoleType.Value + 
                "&InventoryNo=" + hf_InventoryNo.Value + 
                "&AuditorResponseNo=" + AuditorResponseNo + 
                "&BOResponseNo=" + BOResponseNo + 
                "&IMResponseNo=" + IMResponseNo + 
                "&CSEResponseNo=" + CSEResponseNo + 
                "&QMResponseNo=" + QMResponseNo + 
                "&BOTeamNo=" + BOTeamNo + 
                "&BOTeamName=" + BOTeamName + 
                "&IsAutoMoved=" + hf_IsAutoMoved.Value);
                mpe_iFramePage.Show();
            }
        }

    }

    /// <summary>
    /// Does not change the priority itself. It opens the notes popup with ModuleName Priority and
    /// the chosen value. The button is disabled so it stays off until the dropdown changes again.
    /// </summary>
    protected void btn_Priority_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Add("class", "visible");
        pnl_iframeView.Visible = true;
        ifm_Notes.Attributes.Add("src", "p11_User_Notes_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&ModuleName=Priority&NewValue=" + ddl_PriorityAudit.SelectedValue + "&UserNo=" + hf_SamUserNo.Value);
        mpe_Notes.Show();
        btn_Priority.Enabled = false;
    }

    /// <summary>
    /// A delete also goes through the notes popup, with ModuleName Delete and NewValue 1.
    /// </summary>
    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Add("class", "visible");
        pnl_iframeView.Visible = true;
        ifm_Notes.Attributes.Add("src", "p11_User_Notes_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&ModuleName=Delete" + "&NewValue=1&UserNo=" + hf_SamUserNo.Value);
        mpe_Notes.Show();
    }

    /// <summary>
    /// Applies only when rows exist. After CountTotal runs over columns 1 to 10, zero footer totals
    /// are blanked; unlike the summary grid, row cells keep their zeros.
    /// </summary>
    protected void dgv_Inventory_DataBound(object sender, EventArgs e)
    {
        GridView gvDetails = dgv_Inventory;
        if (gvDetails.Rows.Count > 0)
        {
            p11_GridView.CountTotal(gvDetails, 1, 10);
            gvDetails.FooterRow.HorizontalAlign = HorizontalAlign.Center;

            if (gvDetails.FooterRow.Cells[1].Text == "0")
                gvDetails.FooterRow.Cells[1].Text = "";
            if (gvDetails.FooterRow.Cells[2].Text == "0")
                gvDetails.FooterRow.Cells[2].Text = "";
            if (gvDetails.FooterRow.Cells[3].Text == "0")
                gvDetails.FooterRow.Cells[3].Text = "";
            if (gvDetails.FooterRow.Cells[4].Text == "0")
                gvDetails.FooterRow.Cells[4].Text = "";
            if (gvDetails.FooterRow.Cells[5].Text == "0")
                gvDetails.FooterRow.Cells[5].Text = "";
            if (gvDetails.FooterRow.Cells[6].Text == "0")
                gvDetails.FooterRow.Cells[6].Text = "";
            if (gvDetails.FooterRow.Cells[7].Text == "0")
                gvDetails.FooterRow.Cells[7].Text = "";
            if (gvDetails.FooterRow.Cells[8].Text == "0")
                gvDetails.FooterRow.Cells[8].Text = "";
            if (gvDetails.FooterRow.Cells[9].Text == "0")
                gvDetails.FooterRow.Cells[9].Text = "";
            if (gvDetails.FooterRow.Cells[10].Text == "0")
                gvDetails.FooterRow.Cells[10].Text = "";
        }
    }

    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Inventory.DataBind();
    }

    /// <summary>
    /// For this grid the command name is itself the inventory number and is kept in
    /// hf_InventoryNoInventory. The first data key is the row's sample group. Both go to the record
    /// control together with the buddy and sample filters.
    /// </summary>
    protected void dgv_Inventory_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView grid = dgv_Inventory;
        if (e.CommandName != "Sort")
        {
            int index = Convert.ToInt32(e.CommandArgument.ToString());
            grid.SelectedIndex = index;
            hf_InventoryNoInventory.Value = e.CommandName;

            string SampleGroupNo = grid.SelectedDataKey[0].ToString();
            uc_IntakeFormRecord_All.Visible = true;
            uc_IntakeFormRecord_All.RefreshInventory(hf_SamUserNo.Value, hf_InventoryNoInventory.Value, SampleGroupNo,"QM", hf_ShowBuddy.Value, hf_SampleGroupNoInventory.Value,hf_FunctionTypeNoInventory.Value,hf_SampleNoInventory.Value);
        }
    }

    /// <summary>
    /// Loads the record named in Session["UniqueInstanceNo"]; .ToString() throws if that key is
    /// absent. Each scalar call reuses sp2's names {"Option", "UniqueInstanceNo"} with a new value
    /// array whose first entry picks the field to return. InventoryNo comes from
    /// p11_Get_SystemValue instead.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, EventArgs e)
    {
        hf_UniqueInstanceNo.Value = Session["UniqueInstanceNo"].ToString();
        string[] sp1 = { "Option", "UniqueNo" };
        string[] spv1 = { "PriorityByInstanceNo", hf_UniqueInstanceNo.Value };
        PhoenixUtils.sub_DropDown(ddl_PriorityAudit, "p11_List_LookupCode", sp1, spv1);

        string[] sp2 = { "Option", "UniqueInstanceNo" };
        string[] spv2 = { "ErrorPoint", hf_UniqueInstanceNo.Value };
        hf_ErrorPoint.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, spv2);

        string[] sp3 = { "ReOpenAllowed", hf_UniqueInstanceNo.Value };
        hf_ReOpenAllowed.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp3);

        string[] sp4 = { "StageNo", hf_UniqueInstanceNo.Value };
        hf_StageNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp4);

        string[] sp5 = { "SequenceNo", hf_UniqueInstanceNo.Value };
        hf_SequenceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp5);

        string[] sp6 = { "SampleGroupNo", hf_UniqueInstanceNo.Value };
        hf_SampleGroupNoIntake.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp6);

        string[] sp7 = { "InventoryNo", hf_UniqueInstanceNo.Value };
        hf_InventoryNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", sp2, sp7);

        string[] sp8 = { "PriorityNo", hf_UniqueInstanceNo.Value };
        string PriorityNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp8);

        string[] sp9 = { "IsReOpened", hf_UniqueInstanceNo.Value };
        hf_IsReOpened.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp9);

        string[] sp10 = { "IsAutoMoved", hf_UniqueInstanceNo.Value };
        hf_IsAutoMoved.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp2, sp10);

        // deafult is disabled
        if (hf_StageNo.Value != "10" || hf_ReOpenAllowed.Value == "0")
        {
            ddl_ReOpen.Enabled = false;
        }
        else
        {
            ddl_ReOpen.Enabled = true;
        }

        // ddl_PriorityAudit has just been refilled for this record. The record's PriorityNo must
        // be one of its values, or setting SelectedValue throws.
        ddl_PriorityAudit.SelectedValue = PriorityNo;
        uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value,"No");
        uc_IntakeformEdit.Visible = true;
        string ControlMode = "Existing";
        uc_CaseHeader.Refresh(ControlMode, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;
        // The grids bind only after the hidden fields are filled. dgv_ErrorCharged_DataBound reads
        // hf_StageNo, hf_SampleGroupNoIntake and hf_InventoryNo to decide highlighting and
        // buttons.
        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();
        dgv_SME_Journal.DataBind();

        pnl_Button.Visible = true;
        // Go To View 1
        MenuMain.Items[1].Enabled = true;
        MultiViewMain.ActiveViewIndex = 1;
        MenuMain.Items[2].Enabled = true;
        MenuMain.Items[1].Selected = true;
        MenuMain.Items[4].Enabled = true;
        MenuMain.Items[5].Enabled = true;

        // Reset the Dropdown
        ddl_ReOpen.SelectedIndex = 0;
        sub_ShowAuditorMenu();
        // These run after sub_ShowAuditorMenu fills the BO team list. For sample group "4" they
        // disable team reassignment and rebuttal.
        ddl_BOTeam.Enabled = hf_SampleGroupNoIntake.Value != "4";
        btn_Rebuttal.Enabled = hf_SampleGroupNoIntake.Value != "4";
    }

    /// <summary>
    /// The QR auditor choice appears only when the record's inventory number is "0" to "3" and it
    /// has not been reopened. The BO team list is filled in every case.
    /// </summary>
    private void sub_ShowAuditorMenu()
    {
        if (
            (hf_InventoryNo.Value == "0" || hf_InventoryNo.Value == "1" || hf_InventoryNo.Value == "2" || hf_InventoryNo.Value == "3")
            && hf_IsReOpened.Value == "0"
            )
        {
            // Show option for QR 1st Review
            string[] sp1 = { "Option", "UniqueInstanceNo" };
            string[] spv1 = { "SampleRoutingNo", hf_UniqueInstanceNo.Value };
            string SampleRoutingNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", sp1, spv1);

            string[] sp2 = { "Option", "SampleRoutingNo", "UserNo" };
            string[] spv2 = { "MyQRTeamList", SampleRoutingNo, hf_SamUserNo.Value };
            PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", sp2, spv2);


            ddl_QRTeamMember.Items.Clear();
            ddl_QRTeamMember.Visible = false;
            ddl_QRTeam.Visible = true;
            btn_Auditor.Visible = true;
            // Relabels the list's first entry, so the MyQRTeamList lookup must return at least
            // that entry, or Items[0] throws.
            ddl_QRTeam.Items[0].Text = "-- Next Available Auditor --";
        }
        else
        {
            // Hide option for QR 1st Review
            ddl_QRTeam.Visible = false;
            ddl_QRTeamMember.Visible = false;
            btn_Auditor.Visible = false;
        }

        string[] sp3 = { "Option", "UniqueInstanceNo" };
        string[] spv3 = { "MyBOTeamList", hf_UniqueInstanceNo.Value };
        PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", sp3, spv3);

        ddl_BOTeam.Visible = true;
        ddl_BOTeamMember.Visible = false;
        btn_BOReassign.Visible = true;
    }



    /// <summary>
    /// Switches to view 1 and selects its menu item.
    /// </summary>
    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        int index = 1;
        MenuMain.Items[index].Enabled = true;
        MultiViewMain.ActiveViewIndex = index;
        MenuMain.Items[index].Selected = true;
        MenuMain.Items[1].Enabled = false;
    }

    /// <summary>
    /// sender must be a p11_uc_SampleDropDown, as attached in Page_Load. The filters are only
    /// stored here; dgv_Inventory_RowCommand and the inventory grid use them later.
    /// </summary>
    protected void sub_SampleSelectedInventory(object sender, EventArgs e)
    {
        hf_SampleGroupNoInventory.Value = (sender as p11_uc_SampleDropDown).SampleGroupNo;        
        hf_FunctionTypeNoInventory.Value = (sender as p11_uc_SampleDropDown).FunctionTypeNo;
        hf_SampleNoInventory.Value = (sender as p11_uc_SampleDropDown).SampleNo;
        
        uc_IntakeFormRecord_All.Visible = true;
        dgv_Inventory.SelectedIndex = -1;
    }

    /// <summary>
    /// Runs a fresh search for the chosen sample with no other criteria. Sample "0", the select-all
    /// choice, lists every priority for this user and role; any other sample lists only that
    /// sample's priorities.
    /// </summary>
    protected void sub_SampleSelectedMain(object sender, EventArgs e)
    {
        hf_SampleNoMain.Value = uc_SampleDropDownMain.SampleNo;
        hf_SampleGroupNoMain.Value = uc_SampleDropDownMain.SampleGroupNo;
        hf_FunctionTypeNoMain.Value = uc_SampleDropDownMain.FunctionTypeNo;
        sub_Update_Search(hf_SampleNoMain.Value, "0", "0", "", "0", "Search", "0", hf_SampleGroupNoMain.Value, hf_FunctionTypeNoMain.Value); 
        string[] sp1 = { "Option", "SampleNo" };
        string[] spv1 = { "Priority", hf_SampleNoMain.Value };
        if (hf_SampleNoMain.Value == "0")
        {
            string[] sp2 = { "Option", "UserNo", "Role" };
            string[] spv2 = { "AllPriority", hf_SamUserNo.Value, "QM" };
            sp1 = sp2;
            spv1 = spv2;
        }

        PhoenixUtils.sub_DropDown(ddl_PriorityMain, "p11_List_LookupCode", sp1, spv1);
        dgv_Search.Visible = true;
    }

    /// <summary>
    /// Opens the notes popup with ModuleName ReOpen and the chosen reopen value as NewValue.
    /// </summary>
    protected void btn_ReOpen_Click(object sender, EventArgs e)
    {
        
        pnl_iframeView.Attributes.Add("class", "visible");
        pnl_iframeView.Visible = true;
        ifm_Notes.Attributes.Add("src", "p11_User_Notes_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&ModuleName=ReOpen" + "&NewValue=" + ddl_ReOpen.SelectedValue + "&UserNo=" + hf_SamUserNo.Value);
        mpe_Notes.Show();
    }

    /// <summary>
    /// With errors charged, meaning hf_ErrorPoint is not "0", any other choice is replaced by "3"
    /// and the warning is shown; for example, an error point of "2" and a choice of "1" end as "3".
    /// With no errors, the warning is cleared unless "3" is chosen, in which case the label keeps
    /// its current text.
    /// </summary>
    protected void ddl_ReOpen_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_ReOpen.SelectedIndex == 0 )
        {
            btn_ReOpen.Enabled = false;
        }
        else { 
            btn_ReOpen.Enabled = true;
        }

        if (hf_ErrorPoint.Value != "0")
        {
            if (ddl_ReOpen.SelectedValue != "3")
            {
                lbl_ReOpenWarning.Text = "Errors Charged, you can only send to QR 1st Review.";
                ddl_ReOpen.SelectedValue = "3";
            }
            else { lbl_ReOpenWarning.Text = ""; }
        }
        else { 
            
            if(ddl_ReOpen.SelectedValue == "3") { return; }
            lbl_ReOpenWarning.Text = "";           
        }
    }

    /// <summary>
    /// Opens the notes popup with ModuleName "Rebuttal Allowed" and NewValue 0.
    /// </summary>
    protected void btn_Rebuttal_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Add("class", "visible");
        pnl_iframeView.Visible = true;
        ifm_Notes.Attributes.Add("src", "p11_User_Notes_PopUp.aspx?UniqueInstanceNo=" + hf_UniqueInstanceNo.Value + "&ModuleName=Rebuttal Allowed" + "&NewValue=0&UserNo=" + hf_SamUserNo.Value);
        mpe_Notes.Show();
    }

    /// <summary>
    /// Choosing a QR team loads its members. The placeholder hides the member list instead.
    /// </summary>
    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_QRTeam.SelectedIndex == 0)
        {
            ddl_QRTeamMember.Visible = false;
        }
        else {
            string[] sp1 = { "Option", "TeamNo" };
            string[] spv1 = { "QRTeamMemberList", ddl_QRTeam.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_QRTeamMember, "p11_List_LookupCode", sp1, spv1);
            ddl_QRTeamMember.Visible = true;
        }
    }

    /// <summary>
    /// Acts only when both a team and a member are chosen. The record id and user are taken from
    /// the session rather than the hidden fields, so both keys must still be set. Afterwards the
    /// lists are reset and the search grid is rebound.
    /// </summary>
    protected void btn_Auditor_Click(object sender, EventArgs e)
    {
        if (ddl_QRTeamMember.SelectedIndex > 0 && ddl_QRTeam.SelectedIndex > 0)
        {
            string[] sp1 = { "AuditorNo", "QRTeamNo", "UniqueInstanceNo", "UserNo" };
            string[] spv1 = { ddl_QRTeamMember.SelectedValue, ddl_QRTeam.SelectedValue, Session["UniqueInstanceNo"].ToString(), Session["UserNo"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Auditor", sp1, spv1);
            ddl_QRTeam.SelectedIndex = -1;
            ddl_QRTeamMember.Visible = false;
            dgv_Search.DataBind();
            dgv_Search.Visible = true;
            btn_Auditor.Enabled = false;
        }

    }

    /// <summary>
    /// Returns to the search view and disables the record tabs. btn_Send_Click and btn_Close_Click
    /// also call it to finish after their updates.
    /// </summary>
    protected void btn_DeleteAndClosePopUp_Click(object sender, EventArgs e)
    {
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = false;
        MenuMain.Items[4].Enabled = false;
        MenuMain.Items[5].Enabled = false;
        dgv_Search.DataBind();
        dgv_Search.Visible = true;
        dgv_Inventory.SelectedIndex = -1;
        uc_IntakeFormRecord_All.DataBind();       
    }

    /// <summary>
    /// Closes the popup, clears the search inputs and hides the result lists. Only the case header
    /// is refreshed for the current record.
    /// </summary>
    protected void btn_RefreshCaseHeaderAndClosePopUp_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        pnl_iframeView.Visible = false;
        ddl_PriorityMain.SelectedIndex = -1;
        txt_AccountNo.Text = "";
        txt_TransactionNo.Text = "";
        txt_UniqueInstanceNo.Text = "";
        txt_UniqueInstanceNo.Focus();
        dgv_Search.Visible = false;
        uc_IntakeFormRecord_All.Visible = false;
        string ControlMode = "Existing";
        uc_CaseHeader.Refresh(ControlMode, hf_UniqueInstanceNo.Value);
    }

    /// <summary>
    /// Choosing a BO team loads its members. The placeholder hides the member list and disables
    /// reassignment.
    /// </summary>
    protected void ddl_BOTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_BOTeam.SelectedIndex == 0)
        {
            ddl_BOTeamMember.Visible = false;
            btn_BOReassign.Enabled = false;
            
        }
        else
        {
            string[] sp1 = { "Option", "TeamNo" };
            string[] spv1 = { "BOTeamMemberList", ddl_BOTeam.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_BOTeamMember, "p11_List_LookupCode", sp1, spv1);
            ddl_BOTeamMember.Visible = true;
        }
    }

    /// <summary>
    /// Acts only when both a BO team and a member are chosen. It then resets the team list to its
    /// placeholder and refreshes the search grid and case header.
    /// </summary>
    protected void btn_BOReassign_Click(object sender, EventArgs e)
    {
        if (ddl_BOTeamMember.SelectedIndex > 0 && ddl_BOTeam.SelectedIndex > 0)
        {
            string[] sp1 = { "BONo", "BOTeamNo", "UniqueInstanceNo" };
            string[] spv1 = { ddl_BOTeamMember.SelectedValue, ddl_BOTeam.SelectedValue, hf_UniqueInstanceNo.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_BO", sp1, spv1);
            ddl_BOTeam.SelectedIndex = 0;
            ddl_BOTeamMember.Visible = false;
            dgv_Search.DataBind();
            dgv_Search.Visible = true;
            string ControlMode = "Existing";
            uc_CaseHeader.Refresh(ControlMode, hf_UniqueInstanceNo.Value);
            btn_BOReassign.Enabled = false;
        }
    }

    /// <summary>
    /// Reassignment is enabled only for a real member entry, not the placeholder at index 0.
    /// </summary>
    protected void ddl_BOTeamMember_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_BOTeamMember.SelectedIndex > 0){
            btn_BOReassign.Enabled = true;
        } else { 
            btn_BOReassign.Enabled = false;
        }
    }
    protected void ddl_QRTeamMember_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_QRTeamMember.SelectedIndex > 0)
        {
            btn_Auditor.Enabled = true;
        }
        else{ 
            btn_Auditor.Enabled = false;
        }
    }


    /// <summary>
    /// Send and Close start hidden and appear only when the rules below allow. At stage "30", cell
    /// 12 holds a response code, cell 13 "True" or "False", and cell 14 the review flag.
    /// Convert.ToBoolean needs cell 14 to read "True" or "False".
    /// </summary>
    protected void dgv_ErrorCharged_DataBound(object sender, EventArgs e)
    {        
        btn_Send.Visible = false;
        btn_Close.Visible = false;
        GridView grid = dgv_ErrorCharged;
        int ok_Count = 0;
        int checkAll_Count = 0;
        if (grid.Rows.Count > 0)
        {
            if (hf_StageNo.Value == "30") //audit response page
            {
                foreach (GridViewRow dr in grid.Rows)
                {                    
                    (dr.FindControl("btn_Detail") as Button).Text = "Comments";
                    // A row counts as settled when cell 12 is "3" or "10" or cell 13 is "True". A
                    // row counts as checked when its review box is ticked, which is forced for
                    // cell 13 "True".
                    if (dr.Cells[12].Text == "3" || dr.Cells[12].Text == "10" || dr.Cells[13].Text == "True")
                    {
                        ok_Count = ok_Count + 1;
                    }
                    (dr.FindControl("cbx_Review") as CheckBox).Checked = Convert.ToBoolean(dr.Cells[14].Text);
                    if (dr.Cells[13].Text == "True")
                    {
                        (dr.FindControl("cbx_Review") as CheckBox).Checked = true;
                        (dr.FindControl("btn_Detail") as Button).Text = "View";
                    }
                    if ((dr.FindControl("cbx_Review") as CheckBox).Checked) { checkAll_Count = checkAll_Count + 1; }
                }

                // For sample group "4", Send appears when every row is checked and Close when
                // every row is settled, which also hides Send. With 5 rows all checked and 3
                // settled, only Send shows; with all 5 settled, only Close shows. Other groups
                // show Close once every row is checked.
                if(hf_SampleGroupNoIntake.Value == "4")
                {
                    if (checkAll_Count > 0)
                    {
                        if(grid.Rows.Count == checkAll_Count)
                        {
                            btn_Send.Visible = true;
                        }
                    }
                    if(ok_Count > 0)
                    {
                        if(grid.Rows.Count == ok_Count)
                        {
                            btn_Close.Visible = true;
                            btn_Send.Visible = false;
                        }
                        else
                        {
                            btn_Close.Visible = false;
                        }
                    }
                }
                else {
                    if (checkAll_Count > 0)
                    {
                        if (grid.Rows.Count == checkAll_Count)
                        {
                            btn_Close.Visible = true;
                        }
                    }
                }
            }

            // At stage "10", group "4" highlights rows whose cell 12 is "3" or "0". Other groups
            // highlight only at inventory 10, 11, 12 or 20, and then a row is highlighted whenever
            // cell 17 is "0".
            if (hf_StageNo.Value == "10" && hf_SampleGroupNoIntake.Value == "4"){
                foreach (GridViewRow dr in grid.Rows)
                {
                    if (dr.Cells[12].Text == "3" || dr.Cells[12].Text == "0")
                    {
                        dr.BackColor = System.Drawing.Color.Khaki;
                    }
                }
            }                      
            else if (hf_StageNo.Value == "10" && hf_SampleGroupNoIntake.Value != "4"){
                if (hf_InventoryNo.Value == "10" || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12" || hf_InventoryNo.Value == "20") // 10 Pending, 11 Need Help, 12 New, 20 Audit Open
                {
                    foreach (GridViewRow dr in grid.Rows)
                    {
                        if (dr.Cells[17].Text == "0" || ((dr.Cells[16].Text == "1" || dr.Cells[16].Text == "2") && dr.Cells[17].Text == "0"))
                        {
                            dr.BackColor = System.Drawing.Color.Khaki;
                        }
                    }
                }
            }
        }
        // Columns 6 to 8 are shown only for sample group "4". This runs even when the grid has no
        // rows.
        dgv_ErrorCharged.Columns[6].Visible = hf_SampleGroupNoIntake.Value == "4";
        dgv_ErrorCharged.Columns[7].Visible = hf_SampleGroupNoIntake.Value == "4";
        dgv_ErrorCharged.Columns[8].Visible = hf_SampleGroupNoIntake.Value == "4";

    }

    /// <summary>
    /// Submits the record with its sequence, stage and role through the "SubmitTo" option, then
    /// returns to the search view.
    /// </summary>
    protected void btn_Send_Click(object sender, EventArgs e)
    {
        string[] sp1 = { "Option", "UniqueInstanceNo", "SequenceNo", "StageNo", "RoleType" };
        string[] spv1 = { "SubmitTo", hf_UniqueInstanceNo.Value, hf_SequenceNo.Value, hf_StageNo.Value, hf_RoleType.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", sp1, spv1);
        btn_DeleteAndClosePopUp_Click(null, null);

    }

    /// <summary>
    /// Closes the record at its current stage through the "Close" option, then returns to the
    /// search view.
    /// </summary>
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        string[] sp1 = { "Option", "UniqueInstanceNo", "StageNo" };
        string[] spv1 = { "Close", hf_UniqueInstanceNo.Value, hf_StageNo.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", sp1, spv1);
        btn_DeleteAndClosePopUp_Click(null, null);
    }

    /// <summary>
    /// Keeps the chosen value in hf_ShowBuddy for RefreshInventory. The record control is hidden
    /// and the grid selection cleared so no stale row stays shown.
    /// </summary>
    protected void rbt_Inventory_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_ShowBuddy.Value = rbt_Inventory.SelectedValue;
        uc_IntakeFormRecord_All.Visible = false;
        dgv_Inventory.SelectedIndex = -1;
    }

    /// <summary>
    /// "0" shows inventory columns 1 to 10, "1" shows columns 11 to 14, and "2" shows both sets.
    /// </summary>
    protected void rbl_OpenClose_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Inventory.SelectedIndex = -1;
        uc_IntakeFormRecord_All.Visible = false;
        hf_OpenClose.Value = rbl_OpenClose.SelectedValue;

        dgv_Inventory.Columns[1].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[2].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[3].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[4].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[5].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[6].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[7].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[8].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[9].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[10].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";

        dgv_Inventory.Columns[12].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[13].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[11].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[14].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
    }

    protected void ibt_ExcelErrorsCharged_Click(object sender, ImageClickEventArgs e)
    {
        string FileName = "Errors_Charged";
        

        // Any exception from the export is caught and dropped, so a failed export leaves the page
        // as it was, with no message.
        try
        {
            GridView gv = dgv_ErrorCharged;
            PhoenixUtils.exportToExcel(gv, FileName);
        }
        catch (Exception)
        {

        }

    }
}
