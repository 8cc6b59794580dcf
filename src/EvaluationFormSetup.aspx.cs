/*
 * Backs an admin page for building evaluation forms: a list of forms, the categories and questions
 * of the selected form, a detail editor for one row, and a search for categories or questions to
 * pull in from other forms. Every read and write goes through PhoenixUtils with a stored procedure
 * name and parallel arrays of parameter names and values, and each change is followed by a reload
 * of the affected grid. State between postbacks lives in hidden fields and grid selections.
 * hf_FormNo and hf_FormName track the chosen form, and hf_Deleted chooses active or inactive
 * forms. hf_UniqueNo, hf_GroupNo and hf_QuestionNo identify the row being edited. A form must be
 * selected in dgv_FormList before the question, detail and search handlers have meaningful values
 * to send.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Session state is required because the add-question handlers store the current form in Session.
/// </summary>
public class EvaluationFormSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected ScriptManager ScriptManager1;
    /// <summary>
    /// "0" lists active forms and "1" inactive ones; it also decides whether btn_AddNewQuestion
    /// adds a question or reactivates the form.
    /// </summary>
    protected HiddenField hf_Deleted;
    /// <summary>
    /// "0" means no form is selected or a new form is being created; sub_Load_Form resets it to
    /// "0", and btn_CopyForm_Click reads it to choose between creating and copying.
    /// </summary>
    protected HiddenField hf_FormNo;
    protected HiddenField hf_FormName;
    protected HiddenField hf_GroupNo;
    protected HiddenField hf_QuestionNo;
    protected HiddenField hf_UniqueNo;
    protected HiddenField hf_GroupUniqueNo;
    /// <summary>
    /// Row index of the selected form, written only when a form is selected in dgv_FormList.
    /// </summary>
    protected HiddenField hf_Index;
    protected HiddenField hf_InternalAudit;
    protected Button btn_Status;
    protected Button btn_New;
    protected Button btn_Copy;
    protected Label lbl_SourceForm;
    protected Label lbl_CopyForm;
    protected TextBox txt_FormName;
    protected Button btn_CopyForm;
    protected Panel pnl_CopyForm;
    protected GridView dgv_FormList;
    protected Button btn_AddNewQuestion;
    protected Panel pnl_AddNewQuestion;
    protected Label lbl_Warning;
    protected GridView dgv_EvaluatioinQuestion;
    protected Button btn_RemoveForm;
    protected GridView dgv_RemovedQuestion;
    protected Panel pnl_QuestionList;
    protected TextBox txt_CurentFormName;
    protected CheckBox cbx_Internal;
    protected Button btn_SaveFormName;
    protected Panel pnl_FormName;
    protected Button btn_AddNewItem;
    protected Label lbl_FormNo;
    protected TextBox txt_GroupName;
    /// <summary>
    /// Its text, "Category" or "Question", is sent as the Option parameter by the save and remove
    /// handlers, so it is data as well as a caption.
    /// </summary>
    protected Label lbl_Group;
    protected Label lbl_PointValue;
    protected TextBox txt_PointValue;
    protected Label lbl_SortOrder;
    protected TextBox txt_SortOrder;
    protected CheckBox cbx_Excluded;
    protected Button btn_Save;
    protected Button btn_Remove;
    protected GridView dgv_CategoryList;
    protected Table tbl_detail;
    protected Panel pnl_QuestionDetail;
    protected RadioButtonList rbt_Target;
    protected Label lbl_Search;
    protected TextBox txt_Searh;
    protected Button btn_SearchSource;
    protected Panel pnl_SearchBox;
    protected GridView dgv_Search;
    protected Label lbl_Title;
    protected Button btn_AddTitle;
    protected Table tbl_Search;
    protected Panel pnl_Search;
    protected HtmlForm form1;

    /// <summary>
    /// Typed access to the request's profile; the cast throws if Context.Profile is of another
    /// type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query string value is HTML-encoded because a Label writes its text unencoded.
            // Only the first request sets up the page; later postbacks rely on view state.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            hf_Deleted.Value = "0";
            sub_Load_Form();
        }
    }

    /// <summary>
    /// Rebinds the form list and returns the page to its start state, with no form selected and
    /// every detail panel hidden, so callers that change forms end up back at the list.
    /// </summary>
    protected void sub_Load_Form()
    {
        string[] vHeader, vParam;
        vHeader = new string[] { "Deleted", "Option" };
        // Option "0" is the normal list query; btn_SaveFormName_Click uses option "2" on the same
        // procedure.
        vParam = new string[] { hf_Deleted.Value, "0" };
        PhoenixUtils.sub_GridView(dgv_FormList, "sam2_EvaluationFormList", vHeader, vParam);
        hf_FormNo.Value = "0";
        // The null check is needed because an empty result leaves the grid with no footer row.
        if (dgv_FormList.FooterRow != null) { dgv_FormList.FooterRow.Visible = false; }
        btn_Copy.Enabled = false;
        btn_AddNewItem.Visible = false;
        pnl_AddNewQuestion.Visible = false;
        pnl_CopyForm.Visible = false;
        pnl_QuestionList.Visible = false;
        pnl_QuestionDetail.Visible = false;
        pnl_FormName.Visible = false;
    }

    #region FormList
    /// <summary>
    /// Toggles between active and inactive forms; the button text names the view the next click
    /// will show. Reloading clears the selected form because the list changes.
    /// </summary>
    protected void btn_Status_Click(object sender, System.EventArgs e)
    {
        if (hf_Deleted.Value == "1")
        {
            hf_Deleted.Value = "0";
            btn_Status.Text = "Show inactive forms";
        }
        else
        {
            hf_Deleted.Value = "1";
            btn_Status.Text = "Show active forms";
        }
        sub_Load_Form();
    }
    #endregion

    #region QuestionList

    /// <summary>
    /// Loads the selected form's active rows (Deleted "0") and, when there are any, its removed
    /// rows (Deleted "1") into the second grid. With no rows the page switches to the add path: the
    /// search panel and add button appear, and the button either adds a question or reactivates the
    /// form depending on hf_Deleted.
    /// </summary>
    protected void sub_Load_Question()
    {
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "Deleted", "OptionNo" };
        vParam = new string[] { hf_FormNo.Value, "0", "2" };
        PhoenixUtils.sub_GridView(dgv_EvaluatioinQuestion, "sam2_EvaluationFormDetail", vHeader, vParam);
        pnl_CopyForm.Visible = false;
        if (dgv_EvaluatioinQuestion.Rows.Count > 0)
        {
            // The second target option is offered only when the form already has rows.
            rbt_Target.Items[1].Enabled = true;
            // The total score is read from the first row's data keys, so selecting row 0 is what
            // makes SelectedDataKey available; this assumes the grid renders a footer row whenever
            // it has data rows.
            dgv_EvaluatioinQuestion.SelectedIndex = 0;
            string vScore = dgv_EvaluatioinQuestion.SelectedDataKey["TotalScore"].ToString();
            dgv_EvaluatioinQuestion.FooterRow.Cells[1].Text = "Total Scores: " + vScore;
            dgv_EvaluatioinQuestion.FooterRow.Cells[3].Visible = false;
            vHeader = new string[] { "FormNo", "Deleted", "OptionNo" };
            vParam = new string[] { hf_FormNo.Value, "1", "2" };
            PhoenixUtils.sub_GridView(dgv_RemovedQuestion, "sam2_EvaluationFormDetail", vHeader, vParam);
            pnl_QuestionList.Visible = true;
            pnl_QuestionDetail.Visible = false;
            btn_RemoveForm.Text = "Remove Evaluation Form: " + hf_FormName.Value;
            btn_AddNewQuestion.Visible = false;
            dgv_EvaluatioinQuestion.FooterRow.Cells[5].Visible = false;
            dgv_EvaluatioinQuestion.FooterRow.Cells[6].Visible = false;
        }
        else
        {
            pnl_Search.Visible = true;
            rbt_Target.Items[1].Enabled = false;
            pnl_AddNewQuestion.Visible = true;
            pnl_QuestionList.Visible = false;
            pnl_QuestionDetail.Visible = false;
            if (hf_Deleted.Value == "0")
            {
                btn_AddNewQuestion.Text = "Add Question to Form: " + hf_FormName.Value;
            }
            else
            {
                btn_AddNewQuestion.Text = "Activate Form: " + hf_FormName.Value;
            }
            btn_AddNewQuestion.Visible = true;
        }
    }

    /// <summary>
    /// Formats the question grid by column position: a "0" in column 2 or 3 is blanked, a "1" in
    /// column 3 becomes "x", and a "1" in column 4 colors column 1 blue.
    /// </summary>
    protected void sub_FindTopQuestion()
    {
        GridView vGv = dgv_EvaluatioinQuestion;
        foreach (GridViewRow vGvr in vGv.Rows)
        {
            if (vGvr.Cells[2].Text == "0") { vGvr.Cells[2].Text = ""; }
            if (vGvr.Cells[3].Text == "0") { vGvr.Cells[3].Text = ""; }
            if (vGvr.Cells[3].Text == "1") { vGvr.Cells[3].Text = "x"; }
            if (vGvr.Cells[4].Text == "1") { vGvr.Cells[1].ForeColor = System.Drawing.Color.Blue; }
        }
        Int32 vQuestionNo;
        Int32 vRowCount = dgv_EvaluatioinQuestion.Rows.Count;
        Boolean vThisInteger;
        if (vRowCount > 0)
        {
            // A row whose first cell is not an integer, such as an empty cell, is shaded light
            // blue and loses its edit button; a row reading "12" keeps both.
            for (int i = 0; i < vRowCount; i++)
            {
                vThisInteger = Int32.TryParse(vGv.Rows[i].Cells[0].Text, out vQuestionNo);
                if (vThisInteger == false)
                {
                    vGv.Rows[i].BackColor = System.Drawing.Color.LightBlue;
                    Button vButtonEdit = (Button)dgv_EvaluatioinQuestion.Rows[i].FindControl("btn_Edit");
                    vButtonEdit.Visible = false;
                }
            }
        }
    }

    /// <summary>
    /// Selects the clicked row and fills the detail panel from its data keys; CommandArgument must
    /// be a row index, as Convert.ToInt32 throws on anything else.
    /// </summary>
    protected void dgv_EvaluatioinQuestion_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        Int32 vindex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_EvaluatioinQuestion.SelectedIndex = vindex;
        hf_QuestionNo.Value = dgv_EvaluatioinQuestion.SelectedDataKey["QuestionNo"].ToString();
        hf_GroupNo.Value = dgv_EvaluatioinQuestion.SelectedDataKey["GroupNo"].ToString();
        hf_UniqueNo.Value = dgv_EvaluatioinQuestion.SelectedDataKey["UniqueNo"].ToString();
        pnl_QuestionDetail.Visible = true;
        lbl_FormNo.Text = "Form: " + hf_FormName.Value.ToString() + " - Category: " + dgv_EvaluatioinQuestion.SelectedDataKey["GroupName"].ToString();
        txt_GroupName.Text = dgv_EvaluatioinQuestion.SelectedDataKey["QuestionName"].ToString();
        txt_SortOrder.Text = dgv_EvaluatioinQuestion.SelectedDataKey["SortOrderNo"].ToString();
        if (dgv_EvaluatioinQuestion.SelectedDataKey["Excluded"].ToString() == "1")
        {
            cbx_Excluded.Checked = true;
        }
        else
        {
            cbx_Excluded.Checked = false;
        }
        // QuestionNo "0" marks a category row, so the editor shows the group score; any other
        // number shows the question score.
        if (hf_QuestionNo.Value == "0")
        {
            lbl_Group.Text = "Category";
            txt_PointValue.Text = dgv_EvaluatioinQuestion.SelectedDataKey["GroupScore"].ToString();
        }
        else
        {
            lbl_Group.Text = "Question";
            txt_PointValue.Text = dgv_EvaluatioinQuestion.SelectedDataKey["QuestionScore"].ToString();
        }
        string vQuestionNo;
        vQuestionNo = dgv_EvaluatioinQuestion.SelectedDataKey["UniqueQuestionNo"].ToString();
        string[] vHeader, vParam;
        vHeader = new string[] { "QuestionNo", "OptionNo" };
        vParam = new string[] { vQuestionNo, "1" };
        // The list is queried by UniqueQuestionNo with option "1", and it is shown only when it
        // returns more than one row.
        PhoenixUtils.sub_GridView(dgv_CategoryList, "sam2_EvaluationQuestionList", vHeader, vParam);
        if (dgv_CategoryList.Rows.Count > 1)
        {
            dgv_CategoryList.Visible = true;
        }
        else
        {
            dgv_CategoryList.Visible = false;
        }
        btn_AddNewItem.Visible = false;
        pnl_Search.Visible = true;
        rbt_Target.Items[1].Enabled = true;
    }
    #endregion

    #region Copy/New Form

    /// <summary>
    /// Does nothing until a form is selected, since hf_FormNo is "0" otherwise.
    /// </summary>
    protected void btn_Copy_Click(object sender, System.EventArgs e)
    {
        if (hf_FormNo.Value != "0")
        {
            lbl_SourceForm.Text = "Source Form: " + hf_FormName.Value;
            pnl_CopyForm.Visible = true;
            txt_FormName.Focus();
        }
    }

    /// <summary>
    /// An empty name is ignored. hf_FormNo "0", set by btn_New_Click or by the list reset, creates
    /// a form; any other value copies the selected one.
    /// </summary>
    protected void btn_CopyForm_Click(object sender, System.EventArgs e)
    {
        if (txt_FormName.Text.Length > 0)
        {
            if (hf_FormNo.Value == "0")
            {
                sub_UpdateOptionList("NewForm", "Form");
            }
            else
            {
                sub_UpdateOptionList("CopyForm", "Form");
            }
            // Cleared only after sub_UpdateOptionList has sent txt_FormName.Text as the FormName
            // parameter.
            txt_FormName.Text = "";
            pnl_QuestionList.Visible = false;
            pnl_CopyForm.Visible = false;
            btn_Copy.Enabled = false;
        }
    }
    #endregion

    #region Question Detail
    /// <summary>
    /// Stores the form and group in Session so a later request can read them.
    /// </summary>
    protected void btn_AddQuestion_Click(object sender, System.EventArgs e)
    {
        Session["FormNo"] = hf_FormNo.Value;
        Session["FormName"] = hf_FormName.Value;
        Session["GroupNo"] = hf_GroupNo.Value;
    }

    /// <summary>
    /// Shared writer for form-level and row-level transactions. The caller sets hf_UniqueNo,
    /// hf_QuestionNo and hf_GroupNo first, since their current values are sent as they stand, and
    /// NewGroupNo and TopQuestion are always "0". vTarget "Form" reloads the form list, "Question"
    /// reloads the question list, and any other value reloads nothing.
    /// </summary>
    protected void sub_UpdateOptionList(string vTransaction, string vTarget)
    {
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "FormName", "UniqueNo", "QuestionNo", "GroupNo", "Transaction", "NewGroupNo", "TopQuestion" };
        vParam = new string[] { hf_FormNo.Value, txt_FormName.Text, hf_UniqueNo.Value, hf_QuestionNo.Value, hf_GroupNo.Value, vTransaction, "0", "0" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationFormUpdate", vHeader, vParam);
        if (vTarget == "Form")
        {
            sub_Load_Form();
        }
        if (vTarget == "Question")
        {
            sub_ReloadQuestionList();
        }
    }

    #endregion

    #region Button: Remove/Restore
    /// <summary>
    /// The restore key must be in hf_UniqueNo before the shared update call reads it.
    /// </summary>
    protected void dgv_RemovedQuestion_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        Int32 vindex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_RemovedQuestion.SelectedIndex = vindex;
        hf_UniqueNo.Value = dgv_RemovedQuestion.SelectedDataKey["UniqueNo"].ToString();
        sub_UpdateOptionList("RestoreQuestion", "Question");
    }

    /// <summary>
    /// pnl_Search is hidden here because sub_Load_Form leaves it unchanged.
    /// </summary>
    protected void btn_RemoveForm_Click(object sender, System.EventArgs e)
    {
        sub_UpdateOptionList("RemoveForm", "Form");
        pnl_Search.Visible = false;
    }

    /// <summary>
    /// Reloads the selected form's rows and then hides btn_AddNewQuestion, which sub_Load_Question
    /// shows when the form is empty.
    /// </summary>
    protected void btn_iFramePage_Click(object sender, System.EventArgs e)
    {
        sub_Load_Question();
        btn_AddNewQuestion.Visible = false;
    }

    /// <summary>
    /// Setting hf_FormNo to "0" makes btn_CopyForm_Click send NewForm rather than CopyForm.
    /// </summary>
    protected void btn_New_Click(object sender, EventArgs e)
    {
        hf_FormNo.Value = "0";
        hf_FormName.Value = "New Evaluation Form";
        lbl_SourceForm.Text = "Source Form: " + hf_FormName.Value;
        pnl_CopyForm.Visible = true;
        txt_FormName.Focus();
    }
    #endregion

    #region Question detail

    /// <summary>
    /// Serves two purposes depending on hf_Deleted. For an active form it stores the form in
    /// Session and opens the search panel. For an inactive form it sends RestoreForm and switches
    /// the list back to active forms.
    /// </summary>
    protected void btn_AddNewQuestion_Click(object sender, System.EventArgs e)
    {
        if (hf_Deleted.Value == "0")
        {
            Session["FormNo"] = hf_FormNo.Value;
            Session["FormName"] = hf_FormName.Value;
            pnl_Search.Visible = true;
        }
        else
        {
            string[] vHeader, vParam;
            vHeader = new string[] { "FormNo", "Transaction" };
            vParam = new string[] { hf_FormNo.Value, "RestoreForm" };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationFormUpdate", vHeader, vParam);
            hf_Deleted.Value = "0";
            btn_Status.Text = "Show deleted forms";
            sub_Load_Form();
        }
    }
    protected void btn_ChangeCategory_Click(object sender, System.EventArgs e)
    {
        sub_UpdateOptionList("ChangeCategory", "Question");
    }

    protected void ddl_QuestionOrder_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        sub_UpdateOptionList("ChangeQuestionSortOrder", "Question");
    }
    /// <summary>
    /// Group reordering acts on the group's own unique number, so it replaces hf_UniqueNo before
    /// the shared update.
    /// </summary>
    protected void ddl_GroupOrder_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        hf_UniqueNo.Value = hf_GroupUniqueNo.Value;
        sub_UpdateOptionList("ChangeGroupSortOrder", "Question");
    }

    protected void btn_Search_Click(object sender, System.EventArgs e)
    {
    }
    #endregion

    #region Event: OnRowDataBound

    /// <summary>
    /// Each row whose column 4 is "0" takes its column 2 text from column 5, and a "0" in column 0
    /// is blanked and the row shaded khaki. The total check compares strings, so only the exact
    /// text "100" clears the warning; "100.0" or "90" would show it.
    /// </summary>
    protected void dgv_EvaluatioinQuestion_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridView vGv = dgv_EvaluatioinQuestion;
        foreach (GridViewRow vGvr in vGv.Rows)
        {
            if (vGvr.Cells[4].Text == "0")
            {
                vGvr.Cells[2].Text = vGvr.Cells[5].Text;
            }
            if (vGvr.Cells[0].Text == "0")
            {
                vGvr.BackColor = System.Drawing.Color.Khaki;
                vGvr.Cells[0].Text = "";
            }
        }
        if (vGv.Rows.Count > 0)
        {
            dgv_EvaluatioinQuestion.SelectedIndex = 0;
            if (dgv_EvaluatioinQuestion.SelectedDataKey["TotalScore"].ToString() != "100")
            {
                string vScore = dgv_EvaluatioinQuestion.SelectedDataKey["TotalScore"].ToString();
                lbl_Warning.Text = "Total point value is not 100. Current point is " + vScore + ".";
            }
            else
            {
                lbl_Warning.Text = "";
            }
        }
    }

    #endregion

    #region Event: dgv_OnRowCommand
    /// <summary>
    /// The index is applied before CommandName is checked, so any command moves the selection, but
    /// only Select loads the form.
    /// </summary>
    protected void dgv_FormList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        Int32 vindex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_FormList.SelectedIndex = vindex;
        if (e.CommandName == "Select")
        {
            btn_Copy.Enabled = true;
            hf_FormNo.Value = dgv_FormList.SelectedDataKey["FormNo"].ToString();
            hf_FormName.Value = dgv_FormList.SelectedDataKey["FormName"].ToString();
            hf_InternalAudit.Value = dgv_FormList.SelectedDataKey["InternalAudit"].ToString();
            hf_Index.Value = vindex.ToString();
            // Only the text "False" unchecks the box; any other value checks it.
            if (dgv_FormList.SelectedDataKey["InternalAudit"].ToString() == "False")
            {
                cbx_Internal.Checked = false;
            }
            else
            {
                cbx_Internal.Checked = true;
            }
            pnl_AddNewQuestion.Visible = false;
            sub_Load_Question();
            // Hidden after sub_Load_Question because that method shows the search panel for an
            // empty form.
            pnl_Search.Visible = false;
            btn_AddNewItem.Visible = true;
            pnl_FormName.Visible = true;
            txt_CurentFormName.Text = hf_FormName.Value;
        }
    }
    #endregion

    #region Save/Remove

    /// <summary>
    /// Saves the detail editor against the row selected in the question grid, so it depends on the
    /// selection made by dgv_EvaluatioinQuestion_RowCommand. Check boxes are sent as "True" or
    /// "False", along with transaction "U" and the current internal audit flag.
    /// </summary>
    protected void btn_Save_Click(object sender, System.EventArgs e)
    {
        string vGroupNo = dgv_EvaluatioinQuestion.SelectedDataKey["GroupNo"].ToString();
        string vUniqueQuestionNo = dgv_EvaluatioinQuestion.SelectedDataKey["UniqueQuestionNo"].ToString();
        string vTitle = txt_GroupName.Text;
        string vScore = txt_PointValue.Text;
        string vOption = lbl_Group.Text;
        string vSortOrder = txt_SortOrder.Text;
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "GroupNo", "QuestionNo", "Title", "Score", "Option", "SortOrderNo", "Excluded", "Transaction", "InternlAudit" };
        vParam = new string[] { hf_FormNo.Value, vGroupNo, vUniqueQuestionNo, vTitle, vScore, vOption, vSortOrder, cbx_Excluded.Checked.ToString(), "U", cbx_Internal.Checked.ToString() };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationDetailUpdate", vHeader, vParam);
        sub_ReloadQuestionList();
    }

    /// <summary>
    /// Runs the same query as sub_Load_Question for a non-empty form and also clears the search
    /// results, text and title. If the form now has no rows nothing is changed, so the panels keep
    /// their previous visibility.
    /// </summary>
    protected void sub_ReloadQuestionList()
    {
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "Deleted", "OptionNo" };
        vParam = new string[] { hf_FormNo.Value, "0", "2" };
        PhoenixUtils.sub_GridView(dgv_EvaluatioinQuestion, "sam2_EvaluationFormDetail", vHeader, vParam);
        pnl_CopyForm.Visible = false;
        if (dgv_EvaluatioinQuestion.Rows.Count > 0)
        {
            dgv_EvaluatioinQuestion.SelectedIndex = 0;
            string vScore = dgv_EvaluatioinQuestion.SelectedDataKey["TotalScore"].ToString();
            dgv_EvaluatioinQuestion.FooterRow.Cells[1].Text = "Total Scores: " + vScore;
            dgv_EvaluatioinQuestion.FooterRow.Cells[3].Visible = false;
            pnl_QuestionList.Visible = true;
            pnl_QuestionDetail.Visible = false;
            btn_RemoveForm.Text = "Remove Evaluation Form: " + hf_FormName.Value;
            btn_AddNewQuestion.Visible = false;
            dgv_EvaluatioinQuestion.FooterRow.Cells[5].Visible = false;
            dgv_EvaluatioinQuestion.FooterRow.Cells[6].Visible = false;
            vHeader = new string[] { "FormNo", "Deleted", "OptionNo" };
            vParam = new string[] { hf_FormNo.Value, "1", "2" };
            PhoenixUtils.sub_GridView(dgv_RemovedQuestion, "sam2_EvaluationFormDetail", vHeader, vParam);
            rbt_Target.Items[1].Enabled = true;
            dgv_Search.DataSource = null;
            dgv_Search.DataBind();
            txt_Searh.Text = "";
            lbl_Title.Text = "";
            pnl_Search.Visible = false;
        }
    }

    /// <summary>
    /// Sends the same values as btn_Save_Click but with transaction "D" and no internal audit flag,
    /// then reloads.
    /// </summary>
    protected void btn_Remove_Click(object sender, EventArgs e)
    {
        string vGroupNo = dgv_EvaluatioinQuestion.SelectedDataKey["GroupNo"].ToString();
        string vUniqueQuestionNo = dgv_EvaluatioinQuestion.SelectedDataKey["UniqueQuestionNo"].ToString();
        string vTitle = txt_GroupName.Text;
        string vScore = txt_PointValue.Text;
        string vOption = lbl_Group.Text;
        string vSortOrder = txt_SortOrder.Text;
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "GroupNo", "QuestionNo", "Title", "Score", "Option", "SortOrderNo", "Excluded", "Transaction" };
        vParam = new string[] { hf_FormNo.Value, vGroupNo, vUniqueQuestionNo, vTitle, vScore, vOption, vSortOrder, cbx_Excluded.Checked.ToString(), "D" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationDetailUpdate", vHeader, vParam);
        sub_ReloadQuestionList();
    }

    #endregion

    #region QuestionSearch
    /// <summary>
    /// Needs a search row selected through dgv_Search_RowCommand, which is also what shows this
    /// button. For target "Category" the hit's UniqueID serves as both GroupNo and QuestionNo;
    /// otherwise the question goes into the group in hf_GroupNo. For example, adding question hit
    /// 57 to group 3 sends GroupNo "3" and QuestionNo "57", with FormNoFrom naming the hit's own
    /// form.
    /// </summary>
    protected void btn_AddTitle_Click(object sender, System.EventArgs e)
    {
        string vGroupNo = hf_GroupNo.Value;
        if (rbt_Target.SelectedItem.ToString() == "Category") { vGroupNo = dgv_Search.SelectedDataKey["UniqueID"].ToString(); }
        string vQuestionNo = dgv_Search.SelectedDataKey["UniqueID"].ToString();
        string vFormNoFrom = dgv_Search.SelectedDataKey["FormNo"].ToString();
        string vOption = rbt_Target.SelectedItem.ToString();
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "FormNoFrom", "GroupNo", "QuestionNo", "Option", "Transaction" };
        vParam = new string[] { hf_FormNo.Value, vFormNoFrom, vGroupNo, vQuestionNo, vOption, "I" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationDetailUpdate", vHeader, vParam);
        sub_ReloadQuestionList();
    }

    /// <summary>
    /// Searches by the selected target's value and the typed text, then hides the add button until
    /// a fresh hit is selected.
    /// </summary>
    protected void btn_SearchSource_Click(object sender, System.EventArgs e)
    {
        string[] vHeader, vParam;
        vHeader = new string[] { "FormNo", "OptionNo", "Search" };
        vParam = new string[] { hf_FormNo.Value, rbt_Target.SelectedValue.ToString(), txt_Searh.Text };
        PhoenixUtils.sub_GridView(dgv_Search, "sam2_EvaluationSearch", vHeader, vParam);
        txt_Searh.Focus();
        lbl_Search.Text = "";
        btn_AddTitle.Visible = false;
    }

    protected void dgv_Search_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Same index rule as the other grids; the title label joins the source form name and the
        // hit's title.
        Int32 vindex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Search.SelectedIndex = vindex;
        if (e.CommandName == "Select")
        {
            lbl_Title.Text = dgv_Search.SelectedDataKey["FormName"].ToString() + " - " + dgv_Search.SelectedDataKey["Title"].ToString();
            btn_AddTitle.Visible = true;
            btn_AddTitle.Text = "Add " + rbt_Target.SelectedItem.ToString();
        }
    }
    /// <summary>
    /// Opens the search with only the first target option available.
    /// </summary>
    protected void btn_AddNewItem_Click(object sender, System.EventArgs e)
    {
        pnl_Search.Visible = true;
        rbt_Target.Items[1].Enabled = false;
    }
    /// <summary>
    /// Sends the new name and internal audit flag with option "2", then rebinds the list with
    /// option "0" through sub_Load_Form, which also clears the selection. hf_Index is set only when
    /// a form is selected, which is also when this panel appears.
    /// </summary>
    protected void btn_SaveFormName_Click(object sender, System.EventArgs e)
    {
        Int32 vIndex = Convert.ToInt32(hf_Index.Value);
        string[] vHeader, vParam;
        vHeader = new string[] { "Option", "FormName", "FormNo", "InternalAudit" };
        vParam = new string[] { "2", txt_CurentFormName.Text, hf_FormNo.Value, cbx_Internal.Checked.ToString() };
        PhoenixUtils.sub_GridView(dgv_FormList, "sam2_EvaluationFormList", vHeader, vParam);
        sub_Load_Form();
    }
    #endregion 
}
