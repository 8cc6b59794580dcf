/*
 * Shows an evaluation form's questions in a GridView, lets the user start an evaluation sequence,
 * score each question through a modal iframe page, keep running totals in the footer and save
 * everything through sam6_HoldErrorScoring. The host page calls Refresh, which binds the questions
 * (sub_Load_Session), fills the dropdowns, writes any saved answers into the rows
 * (sub_ReadSingleReview) and then sets which controls are usable. The "iframe" row command hands
 * the selected row to the child page through Session keys, and btn_SaveQuestion_Click copies the
 * child's results back into that row. Each row's state lives in its labels (lbl_Transaction,
 * lbl_Score, lbl_OptionNo) and its nested gvErrors grid, while hidden fields keep the session,
 * form and evaluation numbers across postbacks. Session["Saved"] is set to "No" on every edit and
 * back to "Yes" on load and on a completed save.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class uc_EvaluationForm_PTO : System.Web.UI.UserControl
{

    /// <summary>
    /// Set by the host page through CallingPageMethod and invoked only by sub_SendValue. A save at
    /// stage "3" calls sub_SendValue, so this must be assigned first or the invocation throws
    /// NullReferenceException.
    /// </summary>
    protected Delegate delPageMethod;

    /// <summary>
    /// Runs on the first request only and copies Session["SessionNo"] into the hidden field and the
    /// label. A missing SessionNo key throws at ToString.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            hf_SessionNo.Value = Session["SessionNo"].ToString();
            Session["Saved"] = "Yes";
            lbl_Message.Text = Session["SessionNo"].ToString();
        }
    }

    /// <summary>
    /// Write-only property; the host assigns the callback that sub_SendValue will run.
    /// </summary>
    public Delegate CallingPageMethod
    {
        set { delPageMethod = value; }
    }

    /// <summary>
    /// DynamicInvoke takes its arguments as an object array, so the single string is wrapped in
    /// one. The delegate's target must accept exactly one string parameter, or DynamicInvoke
    /// throws.
    /// </summary>
    protected void sub_SendValue(string mValue)
    {
        object[] args = new object[1];
        args[0] = mValue;
        delPageMethod.DynamicInvoke(args);
    }

    /// <summary>
    /// The host's entry point for (re)loading the form, and the order of steps matters. The
    /// question grid must be bound by sub_Load_Session before sub_ReadSingleReview writes saved
    /// answers into its rows. The stage and origin values then decide the final enabled and visible
    /// state. A vFrom other than "Session" or "Review" leaves the states set before the branch.
    /// </summary>
    public void Refresh(string vFormNo, string vSessionNo, string vEvaluationNo, string vFrom, string vSessionStatusNo)
    {
        hf_StageNo.Value = vSessionStatusNo;
        // A status of "0" is handled as "1", so the "Review" branch below opens the form for
        // editing.
        if (hf_StageNo.Value == "0")
        {
            hf_StageNo.Value = "1";
        }

        hf_FormNo.Value = vFormNo;
        hf_From.Value = vFrom;

        lbl_EvaluationData.Visible = false;
        sub_Load_Session();

        // The dropdowns are bound before sub_ReadSingleReview, so the caller and line-of-business
        // values it selects already exist in the lists.
        PhoenixUtils.sub_DropDown(ddl_Caller, "sam5_System_CodeList", new[] { "LookupCategory" }, new[] { "CallerType" });
        PhoenixUtils.sub_DropDown(ddl_Lob, "sam5_System_CodeList", new[] { "LookupCategory" }, new[] { "LineOfBusiness" });
        dgv_Evaluatioin_Question.Enabled = false;
        sub_ReadSingleReview(vFormNo, vSessionNo, vEvaluationNo);

        // Coming from "Session", the user must press Start first. The dropdowns stay hidden and
        // Save stays disabled until btn_Start_Click and ddl_Lob_SelectedIndexChanged open them.
        if (hf_From.Value == "Session")
        {
            btn_Start.Enabled = true;
            btn_Save.Enabled = false;
            ddl_Caller.Visible = false;
            ddl_Caller.Enabled = true;
            ddl_Lob.Visible = false;
            ddl_Lob.Enabled = true;
            dgv_Evaluatioin_Question.Enabled = false;
        }
        else if (hf_From.Value == "Review")
        {
            // Stage "1" opens the loaded evaluation for editing. Stage "3" shows it with the grid,
            // buttons and dropdowns all disabled.
            if (hf_StageNo.Value == "1")
            {
                dgv_Evaluatioin_Question.Enabled = true;
                btn_Start.Enabled = false;
                btn_Save.Enabled = true;

                ddl_Caller.Visible = true;
                ddl_Caller.Enabled = true;
                ddl_Lob.Visible = true;
                ddl_Lob.Enabled = true;
            }
            else if (hf_StageNo.Value == "3")
            {
                dgv_Evaluatioin_Question.Enabled = false;
                btn_Start.Enabled = false;
                btn_Save.Enabled = false;

                ddl_Caller.Visible = true;
                ddl_Caller.Enabled = false;
                ddl_Lob.Visible = true;
                ddl_Lob.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Binds the questions for hf_FormNo with OptionNo "2" and then seeds the footer: column 1
    /// holds the label, column 2 the remaining points and column 3 the points lost. The form total
    /// is read from the first row's TotalScore data key.
    /// </summary>
    protected void sub_Load_Session()
    {
        PhoenixUtils.sub_GridView(dgv_Evaluatioin_Question, "[sam6_EvaluationQuestion]", new[] { "FormNo", "OptionNo" }, new[] { hf_FormNo.Value, "2" });

        if (dgv_Evaluatioin_Question.Rows.Count > 0)
        {
            //select first row
            dgv_Evaluatioin_Question.SelectedIndex = 0;
            // SelectedDataKey needs a selected row, which is why row 0 is selected just before.
            // "TotalScore" must be one of the grid's DataKeyNames.
            string mTotalScore = dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"].ToString();
            hf_FormTotalPoint.Value = mTotalScore;
            dgv_Evaluatioin_Question.FooterRow.Cells[1].Text = "Total Scores: " + mTotalScore;
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = hf_FormTotalPoint.Value;
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = "0";
        }
        // Footer cells 7 through 14 are hidden whether or not any question rows were returned.
        dgv_Evaluatioin_Question.FooterRow.Cells[7].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[8].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[9].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[10].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[11].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[12].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[13].Visible = false;
        dgv_Evaluatioin_Question.FooterRow.Cells[14].Visible = false;
        // Row colouring is applied once the grid is bound, because rebinding recreates the rows.
        sub_FindTopQuestion();
    }
    /// <summary>
    /// Handler attached to a row button. The button is shown only when the row's lbl_Transaction is
    /// non-empty and not "D", the same rule sub_ResetButton applies to every row. The
    /// NamingContainer of a control inside a template field is its GridViewRow.
    /// </summary>
    protected void sub_SetResetVisible(object sender, EventArgs e)
    {
        Button ctl = ((Button)sender);
        GridViewRow gvr = (GridViewRow)ctl.NamingContainer;

        if (((Label)gvr.FindControl("lbl_Transaction")).Text.Length > 0 && ((Label)gvr.FindControl("lbl_Transaction")).Text != "D")
        {
            ctl.Visible = true;
        }
        else
        {
            ctl.Visible = false;
        }
    }
    /// <summary>
    /// CommandArgument must be the row index; Convert.ToInt32 throws on any other text. Selecting
    /// the row stores its UniqueNo in hf_UniqueNo and lets SelectedDataKey and SelectedRow below
    /// refer to that row.
    /// </summary>
    protected void dgv_Evaluatioin_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        hf_RowIndex.Value = index.ToString();
        dgv_Evaluatioin_Question.SelectedIndex = index;
        hf_UniqueNo.Value = dgv_Evaluatioin_Question.SelectedDataKey["UniqueNo"].ToString();

        // "Reset" blanks the row's score label, option label and visible score cell, and marks the
        // row "D" so btn_Save_Click sends only a delete for it. It then clears the nested error
        // grid and recomputes the totals.
        if (e.CommandName == "Reset")
        {
            //clear score
            ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Score")).Text = null;
            ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_OptionNo")).Text = null;
            ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text = "D";
            ((Button)dgv_Evaluatioin_Question.SelectedRow.FindControl("btn_Reset")).Visible = false;
            dgv_Evaluatioin_Question.Rows[index].Cells[3].Text = "";

            GridView mDataList = (GridView)dgv_Evaluatioin_Question.SelectedRow.FindControl("gvErrors");
            // The DataSource property is not kept across postbacks, so this rebind leaves the
            // nested error grid without rows.
            mDataList.DataBind();

            // Totals are recomputed after column 3 is emptied, because sub_Find_Total_Point sums
            // that column.
            sub_Find_Total_Point();
            Session["Saved"] = "No";
        }
        // "iframe" passes the selected row to the child page through Session. The question keys
        // come from the grid's data keys, and the current score, option and transaction come from
        // the row labels. The nested error grid is copied into a DataTable under "ErrorAndNotes".
        // btn_SaveQuestion_Click reads the same keys back.
        if (e.CommandName == "iframe")
        {
            //Show data entry page
            pnl_iframeView.Attributes.Add("class", "visible");

            Session["QuestionNo"] = dgv_Evaluatioin_Question.SelectedDataKey["QuestionNo"].ToString();
            Session["OptionGroupNo"] = dgv_Evaluatioin_Question.SelectedDataKey["OptionGroupNo"].ToString();
            Session["Weight"] = dgv_Evaluatioin_Question.SelectedDataKey["Weight"].ToString();
            Session["Question"] = dgv_Evaluatioin_Question.SelectedDataKey["QuestionName"].ToString();
            Session["Checklist"] = dgv_Evaluatioin_Question.SelectedDataKey["Checklist"].ToString();
            Session["Score"] = ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Score")).Text;
            Session["OptionNo"] = ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_OptionNo")).Text;
            Session["Transaction"] = ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text;
            //Prep RTA datatable

            GridView mGridView = (GridView)dgv_Evaluatioin_Question.SelectedRow.FindControl("gvErrors");
            // These six columns mirror the nested grid's cells 0 to 5, in order. btn_Save_Click
            // later sends the same cells as ErrorCode, Comments, BusinessOwnerNo, ErrorCategoryNo,
            // SOPNo and SOPStep.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("ErrorCode");
            dataTable.Columns.Add("Comments");
            dataTable.Columns.Add("BusinessOwnerNo");
            dataTable.Columns.Add("ErrorCategoryNo");
            dataTable.Columns.Add("SOPNo");
            dataTable.Columns.Add("SOPStep");

            foreach (GridViewRow row in mGridView.Rows)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["ErrorCode"] = row.Cells[0].Text;

                // A BoundField renders an empty value as "&nbsp;", so blank comments are turned
                // back into empty strings. Cells 0, 2, 3 and 4 are copied without this check.
                if (row.Cells[1].Text == "&nbsp;")
                {
                    dataRow["Comments"] = "";
                }
                else
                {
                    dataRow["Comments"] = row.Cells[1].Text;
                }
                dataRow["BusinessOwnerNo"] = row.Cells[2].Text;
                dataRow["ErrorCategoryNo"] = row.Cells[3].Text;
                dataRow["SOPNo"] = row.Cells[4].Text;

                if (row.Cells[5].Text == "&nbsp;")
                {
                    dataRow["SOPStep"] = "";
                }
                else
                {
                    dataRow["SOPStep"] = row.Cells[5].Text;
                }

                dataTable.Rows.Add(dataRow);
            }
            // Kept in Session as a DataTable object. btn_SaveQuestion_Click casts it back and
            // binds it to the row's nested grid.
            Session["ErrorAndNotes"] = dataTable;
            pnl_iframeView.Visible = true;
            // The child page is pointed to only after Session is filled, since the values it needs
            // are in those keys. mpe_iFramePage.Show then opens the modal.
            ifm_Child.Attributes.Add("src", "EvaluationQuestion.aspx?PageName=RealTimeAudit");
            mpe_iFramePage.Show();

        }
    }
    /// <summary>
    /// Only "CloseDetail" is handled, and it just hides the modal; any other command name does
    /// nothing.
    /// </summary>
    protected void btn_OnCommand(object sender, CommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "CloseDetail":
                mpe_iFramePage.Hide();
                break;

        }
    }
    /// <summary>
    /// Closes the child page without copying anything into the row. It drops the iframe source and
    /// the per-question Session keys, then recomputes Reset-button visibility.
    /// </summary>
    protected void btn_CloseQuestion_Click(object sender, EventArgs e)
    {
        //Close and extend the panel
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        // sub_ClearSession leaves QuestionNo, OptionGroupNo, Weight, Answer and ErrorAndNotes in
        // Session. The next "iframe" command overwrites the ones it sets.
        sub_ClearSession();

        pnl_iframeView.Visible = false;
        sub_ResetButton();

    }
    /// <summary>
    /// Recomputes btn_Reset visibility for every row. A row shows it only when lbl_Transaction is
    /// non-empty and not "D".
    /// </summary>
    protected void sub_ResetButton()
    {
        GridView objgrid = dgv_Evaluatioin_Question;
        foreach (GridViewRow grow in objgrid.Rows)
        {
            if (((Label)grow.FindControl("lbl_Transaction")).Text.Length > 0 && ((Label)grow.FindControl("lbl_Transaction")).Text != "D")
            {
                ((Button)grow.FindControl("btn_Reset")).Visible = true;
            }
            else
            {
                ((Button)grow.FindControl("btn_Reset")).Visible = false;
            }
        }
    }
    /// <summary>
    /// Applies the child page's result to the row selected by the earlier "iframe" command. Session
    /// must hold "Score", "OptionNo", "Answer" and "Transaction", because ToString on a missing key
    /// throws NullReferenceException. The order is: copy into the row, bind the errors, clear
    /// Session, recompute totals from the updated column 3, then refresh the Reset buttons.
    /// </summary>
    protected void btn_SaveQuestion_Click(object sender, EventArgs e)
    {
        //Close and extend the panel
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");

        //which question
        int i = dgv_Evaluatioin_Question.SelectedIndex;
        //Copy Score to Question datagrid
        dgv_Evaluatioin_Question.Rows[i].Cells[3].Text = Session["Score"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Score")).Text = Session["Score"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_OptionNo")).Text = Session["OptionNo"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Answer")).Text = Session["Answer"].ToString();
        ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Transaction")).Text = Session["Transaction"].ToString();
        pnl_iframeView.Visible = false;

        //Save RTA to the Question remark datatable                    
        GridView mDataListError = (GridView)dgv_Evaluatioin_Question.Rows[i].FindControl("gvErrors");

        // The cast needs "ErrorAndNotes" to hold a DataTable or null; null binds an empty error
        // list.
        DataTable mdt = (DataTable)Session["ErrorAndNotes"];
        mDataListError.DataSource = mdt;
        mDataListError.DataBind();

        sub_ClearSession();
        // Totals must follow the cell copy above, since they are summed from column 3.
        sub_Find_Total_Point();
        sub_ResetButton();
        // Marks the form as changed; a completed btn_Save_Click sets it back to "Yes".
        Session["Saved"] = "No";
    }

    /// <summary>
    /// Removes only the per-question values exchanged with the child page, plus "UniqueNo".
    /// </summary>
    protected void sub_ClearSession()
    {
        Session.Remove("Question");
        Session.Remove("OptionNo");
        Session.Remove("UniqueNo");
        Session.Remove("Transaction");
        Session.Remove("Score");
        Session.Remove("Checklist");
    }

    /// <summary>
    /// Styles the rows in two passes. The first pass blanks a column-2 value of "0", colours column
    /// 1 blue where column 7 is "0", and sets every row to white. The second pass paints those
    /// column-7 "0" rows light blue and hides their btn_iframe, so they cannot be scored directly.
    /// Those same rows supply the per-group caps used by sub_Find_Total_Point.
    /// </summary>
    protected void sub_FindTopQuestion()
    {
        GridView objgrid = dgv_Evaluatioin_Question;
        foreach (GridViewRow grow in objgrid.Rows)
        {
            if (grow.Cells[2].Text == "0")
            {
                grow.Cells[2].Text = "";
            }

            if (grow.Cells[7].Text == "0")
            {
                grow.Cells[1].ForeColor = System.Drawing.Color.Blue;
            }
            grow.BackColor = System.Drawing.Color.White;
        }

        int rowCount = dgv_Evaluatioin_Question.Rows.Count;
        if (rowCount > 0)
        {

            for (int a = 0; a < rowCount; a++)
            {
                if (objgrid.Rows[a].Cells[7].Text == "0")
                {
                    objgrid.Rows[a].BackColor = System.Drawing.Color.LightBlue;
                    ((Button)dgv_Evaluatioin_Question.Rows[a].FindControl("btn_iframe")).Visible = false;
                }
            }
        }
    }
    /// <summary>
    /// Sums every column-3 cell that parses as a decimal, with no group caps and no floor at zero.
    /// Footer column 2 gets total minus sum and column 3 gets the sum. Example: total 50 with cells
    /// "5", "" and "2.5" gives lost 7.5 and remaining 42.5. Selecting row 0 changes SelectedIndex
    /// as a side effect.
    /// </summary>
    protected void sub_Find_RT_Total_Point()
    {
        GridView objgrid = dgv_Evaluatioin_Question;
        decimal i = (0);

        dgv_Evaluatioin_Question.SelectedIndex = 0;
        decimal mTotalScore = Convert.ToDecimal(dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"]);
        decimal mRemainingScore = Convert.ToDecimal(dgv_Evaluatioin_Question.FooterRow.Cells[2].Text); ;
        foreach (GridViewRow grow in objgrid.Rows)
        {
            bool txtcheck;
            decimal mScore;
            txtcheck = decimal.TryParse(grow.Cells[3].Text, out mScore);
            if (txtcheck == true)
            {
                i = i + Convert.ToDecimal(grow.Cells[3].Text);
            }
        }
        dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = (mTotalScore - i).ToString();
        dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = i.ToString();
    }

    /// <summary>
    /// Same calculation as sub_Find_Total_Point, except that column 2 of each column-7 "0" row is
    /// converted without the empty check. That cell must therefore hold a number even after
    /// sub_FindTopQuestion has blanked zeros, or Convert.ToDecimal throws FormatException.
    /// </summary>
    protected void sub_DeductPoint()
    {

        // GridView1 and GridView2 act as working tables. The capping and summing loops below read
        // GridView2's rendered cell text, so the values pass through strings.
        GridView1.DataSource = null;
        GridView1.DataBind();

        GridView2.DataSource = null;
        GridView2.DataBind();

        List<OptionGroup> ckList = new List<OptionGroup>();
        List<OptionGroup> dklst = new List<OptionGroup>();

        GridView objgrid = dgv_Evaluatioin_Question;
        decimal i = (0);

        decimal mRemainingScore = Convert.ToDecimal(dgv_Evaluatioin_Question.FooterRow.Cells[2].Text);

        decimal mScore;
        foreach (GridViewRow grow in objgrid.Rows)
        {
            if (grow.Cells[7].Text == "0")
            {

                ckList.Add(new OptionGroup() { GroupNo = grow.Cells[6].Text, MaximumWeight = Convert.ToDecimal(grow.Cells[2].Text) });
            }

            bool txtcheck = decimal.TryParse(grow.Cells[3].Text, out mScore);
            if (txtcheck == true)
            {
                i = i + Convert.ToDecimal(grow.Cells[3].Text);

                dklst.Add(new OptionGroup() { GroupNo = grow.Cells[6].Text, MaximumWeight = Convert.ToDecimal(grow.Cells[3].Text) });
            }
        }

        GridView1.DataSource = dklst;
        GridView1.DataBind();



        mRemainingScore = mRemainingScore - i;
        if (mRemainingScore < 0)
        {
            mRemainingScore = 0;
        }

        var q = dklst.GroupBy(x => x.GroupNo).Select(g => new { k = g.Key, v = g.Select(c => c.MaximumWeight).Sum() });

        GridView2.DataSource = q;
        GridView2.DataBind();

        GridView objgrid3 = GridView2;

        foreach (var item in ckList)
        {
            foreach (GridViewRow grow in objgrid3.Rows)
            {
                if (grow.Cells[0].Text == item.GroupNo.ToString() && Convert.ToDecimal(grow.Cells[1].Text) > item.MaximumWeight)
                {
                    grow.Cells[1].Text = item.MaximumWeight.ToString();
                }
            }
        }

        decimal rt = (0);

        dgv_Evaluatioin_Question.SelectedIndex = 0;
        {
            decimal mTotalScore = Convert.ToDecimal(dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"]);

            foreach (GridViewRow grow in objgrid3.Rows)
            {
                rt = rt + Convert.ToDecimal(grow.Cells[1].Text);
            }

            decimal Balance = mTotalScore - rt;
            if (Balance < 0)
            {
                Balance = 0;
            }
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = Balance.ToString();
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = rt.ToString();
        }
    }

    /// <summary>
    /// Computes lost and remaining points with per-group caps. Rows whose column 7 is "0" give a
    /// cap, with the group in column 6 and the cap in column 2. Every parsable column-3 score is
    /// grouped by column 6 and summed, each group's sum is lowered to its cap, and the group sums
    /// are added up as lost points. Remaining is the form total minus lost, floored at 0.
    /// </summary>
    protected void sub_Find_Total_Point()
    {
        GridView1.DataSource = null;
        GridView1.DataBind();

        GridView2.DataSource = null;
        GridView2.DataBind();

        List<OptionGroup> ckList = new List<OptionGroup>();
        List<OptionGroup> dklst = new List<OptionGroup>();

        GridView objgrid = dgv_Evaluatioin_Question;
        decimal i = (0);

        decimal mRemainingScore = Convert.ToDecimal(dgv_Evaluatioin_Question.FooterRow.Cells[2].Text); ;

        decimal mScore;
        foreach (GridViewRow grow in objgrid.Rows)
        {
            if (grow.Cells[7].Text == "0")
            {

                // sub_FindTopQuestion blanks a column-2 value of "0", so an empty cell is read
                // here as a cap of 0.
                ckList.Add(new OptionGroup() { GroupNo = grow.Cells[6].Text, MaximumWeight = grow.Cells[2].Text.Length == 0 ? 0 : Convert.ToDecimal(grow.Cells[2].Text) });
            }

            // TryParse skips blank or non-numeric score cells, so unscored rows add nothing. The
            // text is then converted again rather than using mScore.
            bool txtcheck = decimal.TryParse(grow.Cells[3].Text, out mScore);
            if (txtcheck == true)
            {
                i = i + Convert.ToDecimal(grow.Cells[3].Text);

                dklst.Add(new OptionGroup() { GroupNo = grow.Cells[6].Text, MaximumWeight = Convert.ToDecimal(grow.Cells[3].Text) });
            }
        }

        GridView1.DataSource = dklst;
        GridView1.DataBind();

        mRemainingScore = mRemainingScore - i;
        if (mRemainingScore < 0)
        {
            mRemainingScore = 0;
        }

        // Example: deductions (A,6), (A,7) and (B,5) give grouped rows A→13 and B→5, with the key
        // in cell 0 and the sum in cell 1.
        var q = dklst.GroupBy(x => x.GroupNo).Select(g => new { k = g.Key, v = g.Select(c => c.MaximumWeight).Sum() });

        GridView2.DataSource = q;
        GridView2.DataBind();

        GridView objgrid3 = GridView2;

        // Each cap row lowers its group's sum only when the sum is higher. If a group has several
        // cap rows, it ends at the smallest of its sum and those caps. A group with no cap row
        // keeps its full sum. Example: a cap of 10 on A turns 13 into 10.
        foreach (var item in ckList)
        {
            foreach (GridViewRow grow in objgrid3.Rows)
            {
                if (grow.Cells[0].Text == item.GroupNo.ToString() && Convert.ToDecimal(grow.Cells[1].Text) > item.MaximumWeight)
                {
                    grow.Cells[1].Text = item.MaximumWeight.ToString();
                }
            }
        }

        decimal rt = (0);

        // Row 0 is selected only to read TotalScore from its data key. Continuing the example with
        // a total of 100: rt = 10 + 5 = 15 and Balance = 85. If rt exceeded the total, Balance
        // would show 0 while footer column 3 still showed rt.
        dgv_Evaluatioin_Question.SelectedIndex = 0;
        {
            decimal mTotalScore = Convert.ToDecimal(dgv_Evaluatioin_Question.SelectedDataKey["TotalScore"]);

            foreach (GridViewRow grow in objgrid3.Rows)
            {
                rt = rt + Convert.ToDecimal(grow.Cells[1].Text);
            }

            decimal Balance = mTotalScore - rt;
            if (Balance < 0)
            {
                Balance = 0;
            }
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = Balance.ToString();
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = rt.ToString();
        }
    }

    /// <summary>
    /// Used for both lists: MaximumWeight holds a group's cap in ckList and a row's deducted points
    /// in dklst.
    /// </summary>
    public class OptionGroup
    {
        public string GroupNo { get; set; }
        public decimal MaximumWeight { get; set; }
    }

    /// <summary>
    /// Starts a new evaluation and clears the grid. The start time goes into hf_SessionStart, which
    /// the final save sends. A new evaluation number comes from sam6_CreateEvaluationSequence and
    /// is used by later saves and by btn_Cancel_Click. The grid stays disabled until a line of
    /// business is chosen.
    /// </summary>
    protected void btn_Start_Click(object sender, EventArgs e)
    {
        sub_ResetEvaluationForm();

        hf_SessionNo.Value = Session["SessionNo"].ToString();
        hf_SessionStart.Value = DateTime.Now.ToString();
        hf_EvaluationNo.Value = (PhoenixUtils.sub_StoredProcedure_Scalar("sam6_CreateEvaluationSequence", new[] { "SessionNo", "FormNo" }, new[] { hf_SessionNo.Value, hf_FormNo.Value }));
        lbl_EvaluationData.Visible = true;
        lbl_EvaluationData.Text = "Started at " + DateTime.Now.ToShortTimeString() + "  Evaluation Sequence #: " + hf_EvaluationNo.Value;

        PhoenixUtils.sub_DropDown(ddl_Caller, "sam5_System_CodeList", new[] { "LookupCategory" }, new[] { "CallerType" });

        // Save stays disabled here; ddl_Lob_SelectedIndexChanged is what enables it.
        btn_Save.CssClass = "";
        btn_Save.Enabled = false;
        ddl_Caller.Visible = true;
        ddl_Lob.Visible = true;

        // The page URL must carry SampleType, or ToString throws NullReferenceException. With
        // "Retrospective" the call-key box is shown empty, and btn_Save_Click then requires it.
        if (Request.QueryString["SampleType"].ToString() == "Retrospective")
        {
            lbl_UniqueCallKey.Visible = true;
            tb_UniqueCallKey.Visible = true;
            tb_UniqueCallKey.Text = "";
        }
        else
        {
            lbl_UniqueCallKey.Visible = false;
            tb_UniqueCallKey.Visible = false;
        }

        sub_Elapsed();
    }

    /// <summary>
    /// Appends text to lbl_EvaluationData, so callers set the label first. The value is the
    /// "Elapsed" field from the first row of sam6_SessionDetail, and an empty result throws at
    /// Rows[0].
    /// </summary>
    protected void sub_Elapsed()
    {
        DataTable dtElapsedTime = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionDetail",
            new[] { "SessionNo" },
            new[] { hf_SessionNo.Value });
        lbl_EvaluationData.Text += ",  [" + dtElapsedTime.Rows[0]["Elapsed"] + " minutes past]";
    }

    /// <summary>
    /// Saves only when the grid has rows and both dropdowns are past index 0; otherwise it returns
    /// without a message. It first clears "S" transactions so those loaded rows are not resent.
    /// Each "D" or "U" row then gets a delete, and each remaining row with a transaction sends one
    /// call per nested error. A closing "C" call sends the caller, line of business, start time and
    /// call key, and the form is reset.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // For retrospective samples an empty call key shows the required-field label and nothing
        // is saved.
        if (Request.QueryString["SampleType"].ToString() == "Retrospective" && tb_UniqueCallKey.Text.Length == 0)
        {
            lbl_rfv_UniqueCallKey.Visible = true;
            return;
        }

        hf_SessionNo.Value = Session["SessionNo"].ToString();

        int rowCount = dgv_Evaluatioin_Question.Rows.Count;
        if (rowCount > 0 && ddl_Caller.SelectedIndex > 0 && ddl_Lob.SelectedIndex > 0)
        {
            // Each row is selected in turn only to reach SelectedRow; the last row is left
            // selected.
            for (int i = 0; i < rowCount; i++)
            {
                dgv_Evaluatioin_Question.SelectedIndex = i;
                if (((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text == "S")
                {
                    ((Label)dgv_Evaluatioin_Question.SelectedRow.FindControl("lbl_Transaction")).Text = "";
                }
            }

            foreach (GridViewRow dg in dgv_Evaluatioin_Question.Rows)
            {
                if (((Label)dg.FindControl("lbl_Transaction")).Text.Length > 0)
                {
                    // Both "U" and "D" rows send "D" as the Transaction. A "U" row is then re-sent
                    // from its error list by the block below, while a "D" row gets only the
                    // delete.
                    if (((Label)dg.FindControl("lbl_Transaction")).Text == "D" ||
                        ((Label)dg.FindControl("lbl_Transaction")).Text == "U")
                    {
                        PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_HoldErrorScoring",
                            new[]
                            {
                                "No", "Transaction", "SessionNo", "EvaluationNo"
                            },
                            new[]
                            {
                                dg.Cells[0].Text,
                                "D",
                                hf_SessionNo.Value,
                                hf_EvaluationNo.Value
                            });
                    }

                    if (((Label)dg.FindControl("lbl_Transaction")).Text != "D")
                    {
                        // One call per nested error row. A scored row with an empty error grid
                        // sends nothing besides its possible delete.
                        GridView gd = (GridView)dg.FindControl("gvErrors");

                        foreach (GridViewRow dr in gd.Rows)
                        {
                            string _Score = ((Label)dg.FindControl("lbl_Transaction")).Text;
                            string _OptionCode = ((Label)dg.FindControl("lbl_OptionNo")).Text;
                            // The name and value arrays are parallel and must stay in the same
                            // order. DeductPoint comes from the row's column 3, QuestionNo from
                            // column 7, UniqueNo from the grid's data keys and UserNo from
                            // Session.
                            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_HoldErrorScoring",
                                new[]

                                        {
                                            "No", "UniqueNo", "ErrorCode", "Comments",
                                            "BusinessOwnerNo",
                                            "ErrorCategoryNo", "OptionNo", "Transaction",
                                            "SessionNo", "CallerNo",
                                            "EvaluationNo", "QuestionNo", "UniqueErrorNo", "DeductPoint",
                                            "FormNo", "UserNo", "SOPNo", "SOPStep"
                                        },
                                new[]
                                        {
                                            dg.Cells[0].Text,
                                            dgv_Evaluatioin_Question.DataKeys[dg.RowIndex]["UniqueNo"].ToString(),
                                            dr.Cells[0].Text,
                                            dr.Cells[1].Text,
                                            dr.Cells[2].Text,
                                            dr.Cells[3].Text,
                                            ((Label)dg.FindControl("lbl_OptionNo")).Text,
                                            ((Label)dg.FindControl("lbl_Transaction")).Text,
                                            hf_SessionNo.Value,
                                            ddl_Caller.SelectedValue.ToString(),
                                            hf_EvaluationNo.Value,
                                            dg.Cells[7].Text,
                                            ((Label)dg.FindControl("lbl_UniqueErrorNo")).Text,
                                            dg.Cells[3].Text,
                                            hf_FormNo.Value, Session["UserNo"].ToString(),
                                            dr.Cells[4].Text,
                                            dr.Cells[5].Text,
                                        });
                        }
                    }
                }
            }
            //Copy to HX

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_HoldErrorScoring",
                new[]
                {
                    "CallerNo", "LOBNo", "EvaluationNo"
                    , "Transaction", "SessionNo", "FormNo", "SessionStart",
                    "CallTransactionID"
                },
                new[]
                {
                    ddl_Caller.SelectedValue.ToString(),
                    ddl_Lob.SelectedValue.ToString(),
                    hf_EvaluationNo.Value, "C", hf_SessionNo.Value,
                    hf_FormNo.Value, hf_SessionStart.Value, tb_UniqueCallKey.Text
                });


            //Clear User controls
            sub_ResetEvaluationForm();
            dgv_Evaluatioin_Question.Enabled = false;
            lbl_EvaluationData.Text = " Last Evaluation Sequence #: " + hf_EvaluationNo.Value.ToString();
            sub_Elapsed();
            ddl_Caller.SelectedIndex = 0;
            // The footer returns to the full form total with zero lost, because
            // sub_ResetEvaluationForm blanked every score.
            dgv_Evaluatioin_Question.FooterRow.Cells[1].Text = "Total Scores: " + hf_FormTotalPoint.Value;
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = hf_FormTotalPoint.Value;
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = "0";

            // At stage "1" another evaluation may be started. At stage "3" the host's delegate
            // receives "Edit" instead, so CallingPageMethod must have been set.
            if (hf_StageNo.Value == "1")
            {
                btn_Start.Enabled = true;
            }

            if (hf_StageNo.Value == "3")
            {
                sub_SendValue("Edit");
            }

            btn_Save.Enabled = false;

            Session["Saved"] = "Yes";
        }
    }

    /// <summary>
    /// Clears every row's answer, option, score cell, transaction, error number and nested errors,
    /// then locks the grid and Save and hides the dropdowns and call-key controls. When the grid
    /// has no rows, nothing at all is changed.
    /// </summary>
    protected void sub_ResetEvaluationForm()
    {
        int rowCount = dgv_Evaluatioin_Question.Rows.Count;

        if (rowCount > 0)
        {
            for (int i = 0; i < rowCount; i++)
            {
                //clear score
                ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Answer")).Text = "";
                ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_OptionNo")).Text = "";
                dgv_Evaluatioin_Question.Rows[i].Cells[3].Text = "";
                ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Transaction")).Text = "";
                ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_UniqueErrorNo")).Text = "";
                ((Button)dgv_Evaluatioin_Question.Rows[i].FindControl("btn_Reset")).Visible = false;

                //Reset datalist
                GridView mDataList = (GridView)dgv_Evaluatioin_Question.Rows[i].FindControl("gvErrors");
                // With no DataSource kept across postbacks, this rebind empties the nested error
                // grid.
                mDataList.DataBind();

            }

            dgv_Evaluatioin_Question.CssClass = "disabled";
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = "";
            dgv_Evaluatioin_Question.SelectedIndex = 0;
            dgv_Evaluatioin_Question.Enabled = false;
            btn_Save.Enabled = false;

            // Only ddl_Caller's item count is checked; ddl_Lob is reset on the same condition.
            if (ddl_Caller.Items.Count > 0)
            {
                ddl_Caller.SelectedIndex = 0;
                ddl_Lob.SelectedIndex = 0;
            }


            ddl_Caller.Visible = false;
            ddl_Lob.Visible = false;

            lbl_rfv_UniqueCallKey.Visible = false;
            lbl_UniqueCallKey.Visible = false;
            tb_UniqueCallKey.Visible = false;

        }
    }

    /// <summary>
    /// Only disables the grid; no Session or hidden-field state is changed.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        dgv_Evaluatioin_Question.Enabled = false;
    }

    /// <summary>
    /// Removes the evaluation sequence created by btn_Start_Click for the current evaluation and
    /// session numbers, then leaves for MyPTO.aspx. Response.Redirect with one argument ends the
    /// current request.
    /// </summary>
    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_RemoveEvaluationSequence"
            , new[] { "EvaluationNo", "SessionNo" }
            , new[] { hf_EvaluationNo.Value, hf_SessionNo.Value });

        Response.Redirect("MyPTO.aspx");
    }
    /// <summary>
    /// Loads a saved evaluation into the already-bound question grid. Each detail row is matched to
    /// the grid row whose column 0 equals its "No", and unmatched detail rows are skipped. A
    /// matched row gets its score, option, transaction and error number, shows Reset only for "S",
    /// and loads its nested errors with OptionNo "3" and its column 0 as LineNo.
    /// </summary>
    protected void sub_ReadSingleReview(string FormNo, string SessionNo, string EvaluationNo)
    {
        // Set even when no detail rows come back, so a later save or cancel uses this number.
        hf_EvaluationNo.Value = EvaluationNo;

        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_EvaluationDetail",
            new[] { "FormNo", "SessionNo", "EvaluationNo" },
            new[] { FormNo, SessionNo, EvaluationNo });

        if (dt.Rows.Count > 0)
        {
            hf_SessionNo.Value = dt.Rows[0]["SessionNo"].ToString();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                //assign aeavalution to question no
                int i = sub_FindInGridView(dgv_Evaluatioin_Question, 0, dt.Rows[j]["No"].ToString());

                if (i > -1)
                {
                    dgv_Evaluatioin_Question.Rows[i].Cells[3].Text = dt.Rows[j]["DeductPoint"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_OptionNo")).Text =
                        dt.Rows[j]["OptionNo"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Score")).Text =
                        dt.Rows[j]["DeductPoint"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_Transaction")).Text =
                        dt.Rows[j]["Transaction"].ToString();
                    ((Label)dgv_Evaluatioin_Question.Rows[i].FindControl("lbl_UniqueErrorNo")).Text =
                        dt.Rows[j]["UniqueErrorNo"].ToString();

                    if (dt.Rows[j]["Transaction"].ToString() == "S")
                    {
                        ((Button)dgv_Evaluatioin_Question.Rows[i].FindControl("btn_Reset")).Visible = true;
                    }
                    else
                    {
                        ((Button)dgv_Evaluatioin_Question.Rows[i].FindControl("btn_Reset")).Visible = false;
                    }

                    GridView mGridView = (GridView)dgv_Evaluatioin_Question.Rows[i].FindControl("gvErrors");
                    PhoenixUtils.sub_GridView(mGridView, "[sam6_EvaluationDetail]"
                        , new[] { "SessionNo", "EvaluationNo", "OptionNo", "LineNo" }
                        , new[] { SessionNo, EvaluationNo, "3", dgv_Evaluatioin_Question.Rows[i].Cells[0].Text });

                }
            }

            // The footer takes the stored Score and TotalLost of the first detail row instead of
            // recomputing them.
            dgv_Evaluatioin_Question.FooterRow.Cells[2].Text = dt.Rows[0]["Score"].ToString();
            dgv_Evaluatioin_Question.FooterRow.Cells[3].Text = dt.Rows[0]["TotalLost"].ToString();
            ddl_Caller.Visible = true;
            ddl_Lob.Visible = true;
            // DropDownList throws ArgumentOutOfRangeException when SelectedValue is not among the
            // bound items, so the stored CallerNo and LobNo must exist in the lists bound in
            // Refresh.
            ddl_Caller.SelectedValue = dt.Rows[0]["CallerNo"].ToString();
            ddl_Lob.SelectedValue = dt.Rows[0]["LobNo"].ToString();
        }
    }

    /// <summary>
    /// Linear search that returns the index of the first row whose cell text exactly equals value,
    /// or -1. Example: column 0 holding "11", "12", "13" with value "12" gives 1, and "14" runs to
    /// rowCount and gives -1.
    /// </summary>
    protected static int sub_FindInGridView(GridView gv, int columnNo, string value)
    {
        int rowCount = gv.Rows.Count;
        int index = 0;
        while (index < rowCount)
        {
            if (gv.Rows[index].Cells[columnNo].Text == value) break;
            index = index + 1;
        }
        if (index == rowCount)
        {
            return -1;
        }
        else
        {
            return index;
        }
    }
    protected void ddl_Caller_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Choosing a line of business unlocks the grid and Save and disables Start. The grid is locked
    /// again if either dropdown's value is "0", but Save stays enabled; btn_Save_Click checks the
    /// selected indexes itself.
    /// </summary>
    protected void ddl_Lob_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Evaluatioin_Question.CssClass = "";
        dgv_Evaluatioin_Question.Enabled = true;
        btn_Save.Enabled = true;
        btn_Start.Enabled = false;
        if (ddl_Caller.SelectedValue == "0" || ddl_Lob.SelectedValue == "0")
        {
            dgv_Evaluatioin_Question.Enabled = false;
        }
    }
}
