/*
 * Shows a session's evaluations and checklist in a user control and saves the reviewer's
 * submission. A host page calls Refresh with a session number and a stage. Refresh stores the
 * number in a hidden field and in view state, binds both grids and sets the editing controls by
 * stage. Choosing an evaluation row passes its key back through a delegate the host page supplies.
 * Submitting saves the comments, then each checklist row's checkbox state, then redirects.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

public partial class uc_EvaluationReview_PTO : System.Web.UI.UserControl
{
    DataTable MyDataTable = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Must be set before any row command fires, since sub_SendValue invokes it with one string
    /// argument.
    /// </summary>
    public Delegate CallingPageMethod
    {
        set
        {
            delPageMethod = value;
        }
    }
    protected void sub_SendValue(string mValue)
    {
        object[] args = { mValue };
        delPageMethod.DynamicInvoke(args);
    }
    Delegate delPageMethod;
    public void Refresh(string vPassingValue, string vStageNo)
    {
        hf_SessionNo.Value = vPassingValue;
        ViewState["SessionNo"] = vPassingValue;
        hf_StageNo.Value = vStageNo;
        sub_Load_Evaluations();
        sub_Load_SessionCheckList();

        // Stage "1" enables editing and stage "3" locks it; any other stage leaves the controls as
        // they were.
        if (vStageNo == "1")
        {
            btn_Sumbit.Enabled = true;
            txt_Comments.Enabled = true;
            dgv_Evaluation_SessionCheckList.Enabled = true;
        }
        if (vStageNo == "3")
        {
            btn_Sumbit.Enabled = false;
            txt_Comments.Enabled = false;
            dgv_Evaluation_SessionCheckList.Enabled = false;
        }
    }
    protected void sub_Load_Evaluations()
    {
        string[] alColumns;
        string[] alValues;

        alColumns = new string[] { "SessionNo", "Option" };
        alValues = new string[] { hf_SessionNo.Value, "1" };
        PhoenixUtils.sub_GridView(dgv_Evaluation_Review, "sam6_EvaluationReview", alColumns, alValues);

        // The checklist panel shows only when the session has at least one evaluation.
        if (dgv_Evaluation_Review.Rows.Count > 0)
        {
            pnl_Checklist.Visible = true;
        }
        else
        {
            pnl_Checklist.Visible = false;
        }
    }
    protected void btn_Sumbit_Click(object sender, EventArgs e)
    {
        string vStoredProcedure = "sam6_SessionSubmit";
        string[] alColumns;
        string[] alValues;

        alColumns = new string[] { "@SessionNo", "@SessionNotes", "@UserNo" };
        // These values come from session state, while the checklist loop below uses the number
        // Refresh stored in view state.
        alValues = new string[] {
            Session["SessionNo"].ToString(),
            txt_Comments.Text,
            Session["UserNo"].ToString()
        };

        PhoenixUtils.sub_StoredProcedure_NonQuery(vStoredProcedure, alColumns, alValues);

        string vSessionNo = Convert.ToString(ViewState["SessionNo"]);

        foreach (GridViewRow row in dgv_Evaluation_SessionCheckList.Rows)
        {
            alColumns = new string[] { "SessionNo", "Transaction", "CheckListNo", "CheckListValue" };
            alValues = new string[] {
                vSessionNo,
                "U",
                row.Cells[0].Text,
                ((row.FindControl("cbx_YesNo") as CheckBox).Checked == true) ? "1" : "0"
            };

            // Makes one call per grid row, passing "1" for a checked box and "0" otherwise.
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_SessionCheckList", alColumns, alValues);
        }

        // Runs only after the notes and every checklist row are saved.
        Response.Redirect("MyPTO.aspx");

    }
    protected void dgv_Evaluation_Review_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is taken as the clicked row's index, and selecting that row lets
        // SelectedDataKey read its UniqueEvaluationNo.
        int vRowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Evaluation_Review.SelectedIndex = vRowIndex;

        sub_SendValue(dgv_Evaluation_Review.SelectedDataKey["UniqueEvaluationNo"].ToString());
    }
    protected void sub_Load_SessionCheckList()
    {
        string[] alColumns = { "SessionNo" };
        string[] alValues = { hf_SessionNo.Value };

        MyDataTable = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_SessionCheckList", alColumns, alValues);

        if (MyDataTable.Rows.Count > 0)
        {
            dgv_Evaluation_SessionCheckList.DataSource = MyDataTable;
            dgv_Evaluation_SessionCheckList.DataBind();

            // Grid row i is matched with table row i, so this relies on the grid showing every
            // table row in order. Any YesNo value other than "0", such as "1", checks the box.
            for (int i = 0; i < dgv_Evaluation_SessionCheckList.Rows.Count; i++)
            {
                if (MyDataTable.Rows[i]["YesNo"].ToString() != "0")
                {
                    (dgv_Evaluation_SessionCheckList.Rows[i].FindControl("cbx_YesNo") as CheckBox).Checked = true;
                }
            }

            // Comments load only when the session has checklist rows.
            txt_Comments.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionComments", alColumns, alValues);
        }
    }
}
