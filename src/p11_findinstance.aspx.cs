/*
 * Code-behind for a search page that finds instances by unique instance number, account number,
 * account name or transaction number, filtered by a sample and a date range. Each search button
 * passes its one criterion to sub_Update_Search, which fills the sql_Search parameters and rebinds
 * dgv_Search. Picking a result stores its key in hf_UniqueInstanceNo, which later menu clicks,
 * grid binds and the pop-up link all read. MenuMain and MultiViewMain move through four views:
 * view 0 is the search, and views 1 to 3 are enabled only after a row is picked and disabled again
 * on return to view 0.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class p11_FindInstance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // These handlers are attached on every request, postbacks included, because subscriptions
        // are not kept between requests and must be in place before the user controls raise their
        // events.
        uc_IntakeformEdit.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo);
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        // The defaults are set only on first load, so the dates a user types are kept across
        // postbacks.
        if (!IsPostBack)
        {
            // For example, on the 17th of a month the range runs from the 1st of that month to
            // today.
            DateTime now = DateTime.Now;
            DateTime firstOfMonth = new DateTime(now.Year, now.Month, 1);
            txt_FromDate.Text = firstOfMonth.ToShortDateString();
            txt_ToDate.Text = DateTime.Today.ToShortDateString();

            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Account Search";
            }

            uc_SampleDropDown.Refresh(false);
            txt_UniqueInstanceNo.Focus();
        }
    }

    /// <summary>
    /// Shows view 1 and enables its menu item, the same steps as btn_Checklist_Click.
    /// </summary>
    private void sub_FromReviewPage(object sender, EventArgs e)
    {
        int viewIndex = 1;
        MenuMain.Items[viewIndex].Enabled = true;
        MultiViewMain.ActiveViewIndex = viewIndex;
        MenuMain.Items[viewIndex].Selected = true;
    }

    protected void btn_UniqueInstanceNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            sub_Update_Search(hf_SampleNo.Value, "0", "", "", txt_UniqueInstanceNo.Text);
        }
    }

    protected void btn_AccountNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            sub_Update_Search(hf_SampleNo.Value, "0", txt_AccountNo.Text, "", "0");
        }
    }

    /// <summary>
    /// Unlike the other search buttons, this one runs without checking Page.IsValid.
    /// </summary>
    protected void btn_AccountName_Click(object sender, EventArgs e)
    {
        sub_Update_Search(hf_SampleNo.Value, "0", "", txt_AccountName.Text, "0");
    }

    protected void btn_TransactionNo_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            sub_Update_Search(hf_SampleNo.Value, txt_TransactionNo.Text, "", "", "0");
        }
    }

    /// <summary>
    /// Each search fills every parameter, using "0" for unused number criteria and "" for an unused
    /// name, so an earlier search's values never carry over.
    /// </summary>
    private void sub_Update_Search(string SampleNo, string TransactionNo, string AccountNo, string AccountName, string UniqueInstanceNo)
    {
        sql_Search.SelectParameters["SampleNo"].DefaultValue = SampleNo;
        sql_Search.SelectParameters["TransactionNo"].DefaultValue = TransactionNo;
        sql_Search.SelectParameters["FromDate"].DefaultValue = txt_FromDate.Text;
        sql_Search.SelectParameters["ToDate"].DefaultValue = txt_ToDate.Text;
        sql_Search.SelectParameters["AccountNo"].DefaultValue = AccountNo;
        sql_Search.SelectParameters["AccountName"].DefaultValue = AccountName;
        sql_Search.SelectParameters["UniqueInstanceNo"].DefaultValue = UniqueInstanceNo;

        // The "0" markers are turned back into empty boxes, so only the criterion just searched
        // for stays visible.
        txt_TransactionNo.Text = TransactionNo == "0" ? "" : TransactionNo;
        txt_UniqueInstanceNo.Text = UniqueInstanceNo == "0" ? "" : UniqueInstanceNo;
        txt_AccountNo.Text = AccountNo == "0" ? "" : AccountNo;
        txt_AccountName.Text = AccountName == "" ? "" : AccountName;

        // The selection is cleared and the case header hidden because the previously picked row
        // may not be in the new results.
        dgv_Search.SelectedIndex = -1;
        dgv_Search.DataBind();
        uc_CaseHeader.Visible = false;
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        int viewIndex = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = viewIndex;

        // Returning to the search view locks views 1 to 3 until a row is picked again.
        if (viewIndex == 0)
        {
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[2].Enabled = false;
            MenuMain.Items[3].Enabled = false;
            uc_IntakeformEdit.Visible = false;
        }
        if (viewIndex == 2)
        {
            uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, "0", "Yes");
        }
        if (viewIndex == 3)
        {
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "No");
        }
    }

    protected void btn_Return_Click(object sender, EventArgs e)
    {
        int viewIndex = 0;
        MenuMain.Items[viewIndex].Enabled = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = false;
        MenuMain.Items[3].Enabled = false;
        MultiViewMain.ActiveViewIndex = viewIndex;
        MenuMain.Items[viewIndex].Selected = true;
        uc_IntakeformEdit.Visible = false;
    }

    protected void dgv_Search_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The key goes into a hidden field so that later postbacks (menu clicks, the pop-up link,
        // the error grid's bind) can still reach it after the grid selection changes.
        hf_UniqueInstanceNo.Value = dgv_Search.SelectedDataKey["UniqueInstanceNo"].ToString();

        uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, "0", "Yes");
        uc_IntakeformEdit.Visible = true;

        string headerMode = "Existing";
        uc_CaseHeader.Refresh(headerMode, hf_UniqueInstanceNo.Value);
        uc_CaseHeader.Visible = true;

        dgv_Summary.DataBind();
        dgv_ErrorCharged.DataBind();

        MenuMain.Items[1].Enabled = true;
        MultiViewMain.ActiveViewIndex = 1;
        MenuMain.Items[1].Selected = true;
        MenuMain.Items[2].Enabled = true;
        MenuMain.Items[3].Enabled = true;
    }

    protected void dgv_Summary_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // An extra header row is inserted above the column headers; its spans add up to 9, so
            // they must stay in step with the grid's column count.
            GridViewRow groupRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            groupRow.BackColor = Color.LightBlue;
            groupRow.ForeColor = Color.Black;

            AddGroupCell(groupRow, "Checklist", 3);
            AddGroupCell(groupRow, "Section", 2);
            AddGroupCell(groupRow, "Field", 2);
            AddGroupCell(groupRow, "Errors", 2);

            // Controls[0] is the grid's inner table, and inserting at 0 puts the group row above
            // the normal header.
            dgv_Summary.Controls[0].Controls.AddAt(0, groupRow);
        }
    }

    protected void dgv_Summary_DataBound(object sender, EventArgs e)
    {
        GridView grid = dgv_Summary;
        if (grid.Rows.Count > 0)
        {
            // The footer is processed after CountTotal runs, so footer cells 4 to 7 holding "0"
            // are also blanked below.
            p11_GridView.CountTotal(dgv_Summary, 3, 8);
            grid.FooterRow.HorizontalAlign = HorizontalAlign.Center;

            ClearZeroCells(grid.FooterRow);
            foreach (GridViewRow row in grid.Rows)
            {
                ClearZeroCells(row);
            }

            grid.FooterRow.Cells[8].ForeColor = Color.Red;
            grid.FooterRow.HorizontalAlign = HorizontalAlign.Right;

            // A footer size cell of "0" has just been cleared to "", so the rate is skipped rather
            // than dividing by zero.
            string sizeText = grid.FooterRow.Cells[7].Text;
            string errorText = grid.FooterRow.Cells[8].Text;
            if (sizeText != "" && errorText != "")
            {
                // The rate is the share without errors: 3 errors out of a size of 60 gives 1 -
                // 0.05 = 0.95, shown as "3 (95.00 %)" (the exact percent format follows the
                // current culture).
                decimal rate = 1m - Convert.ToDecimal(errorText) / Convert.ToDecimal(sizeText);
                grid.FooterRow.Cells[8].Text = errorText + " (" + string.Format("{0:p2}", rate) + ")";
            }
        }
    }

    private static void ClearZeroCells(GridViewRow row)
    {
        // Only columns 4 to 7 are checked; column 8, the error count, keeps its zeros.
        for (int i = 4; i <= 7; i++)
        {
            if (row.Cells[i].Text == "0")
            {
                row.Cells[i].Text = "";
            }
        }
    }

    private static void AddGroupCell(GridViewRow row, string text, int columnSpan)
    {
        TableCell cell = new TableCell();
        cell.Text = text;
        cell.ColumnSpan = columnSpan;
        row.Cells.Add(cell);
    }

    protected void dgv_ErrorCharged_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Same grouping as the summary grid, spanning 3 + 3 + 7 = 13 columns.
            GridViewRow groupRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert);
            groupRow.BackColor = Color.LightBlue;
            groupRow.ForeColor = Color.Black;

            AddGroupCell(groupRow, "Checklist", 3);
            AddGroupCell(groupRow, "Feedback", 3);
            AddGroupCell(groupRow, "Response", 7);

            dgv_ErrorCharged.Controls[0].Controls.AddAt(0, groupRow);
        }
    }

    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // The pop-up panel is reset and the search boxes are emptied, so the user starts a fresh
        // search with the cursor in the instance number box.
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        pnl_iframeView.Visible = false;

        txt_AccountNo.Text = "";
        txt_TransactionNo.Text = "";
        txt_UniqueInstanceNo.Text = "";
        txt_UniqueInstanceNo.Focus();
    }

    protected void dgv_ErrorCharged_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView grid = dgv_ErrorCharged;
        // CommandArgument is taken as the row index, and selecting that row lets SelectedDataKey
        // read the row's keys.
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        grid.SelectedIndex = rowIndex;

        string uniqueAuditFieldNo = grid.SelectedDataKey["UniqueAuditFieldNo"].ToString();
        string boTeamName = grid.SelectedDataKey["BOTeamName"].ToString();
        string boTeamNo = grid.SelectedDataKey["BOTeamNo"].ToString();
        string boNo = grid.SelectedDataKey["BONo"].ToString();

        pnl_iframeView.Attributes.Add("class", "visible");
        pnl_iframeView.Visible = true;

        // The child page gets the row's keys plus the stored instance number in its query string;
        // values are joined in as they are.
        ifm_Child.Attributes.Add("src",
            "p11_ReviewPage_PopUp_View.aspx?UniqueAuditFieldNo=" + uniqueAuditFieldNo
            + "&UniqueInstanceNo=" + hf_UniqueInstanceNo.Value
            + "&BOTeamName=" + boTeamName
            + "&BOTeamNo=" + boTeamNo
            + "&BONo=" + boNo);

        mpe_iFramePage.Show();
    }

    private void sub_Read_UniqueInstanceNo(object sender, EventArgs e)
    {
        // Raised by the intake form control; the null sender and arguments are safe because
        // btn_Checklist_Click does not read them.
        btn_Checklist_Click(null, null);
    }

    protected void btn_Checklist_Click(object sender, EventArgs e)
    {
        int viewIndex = 1;
        MenuMain.Items[viewIndex].Enabled = true;
        MultiViewMain.ActiveViewIndex = viewIndex;
        MenuMain.Items[viewIndex].Selected = true;
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
    }

    protected void dgv_ErrorCharged_DataBound(object sender, EventArgs e)
    {
        string[] parameterNames = new string[] { "Option", "UniqueInstanceNo" };
        string[] parameterValues = new string[] { "SampleGroupNo", hf_UniqueInstanceNo.Value };

        // This runs on each bind of the error grid, so every bind makes one stored procedure call.
        hf_SampleGroupNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", parameterNames, parameterValues);

        // Columns 6 to 8 are shown only when the returned value is "4" and are hidden for any
        // other value, including an empty result.
        bool showFeedback = hf_SampleGroupNo.Value == "4";
        dgv_ErrorCharged.Columns[6].Visible = showFeedback;
        dgv_ErrorCharged.Columns[7].Visible = showFeedback;
        dgv_ErrorCharged.Columns[8].Visible = showFeedback;
    }
}
