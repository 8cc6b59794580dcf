/*
 * Lists evaluation questions in a grid, loads a selected question into the edit controls, and
 * saves inserts, updates and deletes through one setup stored procedure. Each call pairs a name
 * array with a value array, with "I", "U" or "D" as the transaction code. The selected grid row's
 * data keys link a selection to the Save and Remove handlers. Searches, adds and saves, and
 * successful removes all call sub_Reload, which rebinds the grid and clears the edit controls and
 * selections.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class EvaluationQuestionSetup : System.Web.UI.Page
{
  protected void Page_Load(object sender, EventArgs e){
    // Runs only on the first request, so postbacks do not rebind the grid and wipe the user's
    // edits.
    if (!IsPostBack){
      // The title comes from the query string and is HTML-encoded before it is shown.
      lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
      sub_Reload();
    }
  }

  protected void btn_Search_Click(object sender, EventArgs e){
    sub_Reload();
  }

  protected void sub_Reload(){
    // Names and values are matched by position, so both arrays must keep the same order and
    // length.
    string[] strQueryName = { "Search", "OptionNo" };
    string[] strQueryValue = { txt_Search.Text, "2" };	                

    PhoenixUtils.sub_GridView(dgv_QuestionList, @"[sam2_EvaluationGroupList]", strQueryName, strQueryValue);

    txt_QuestionName.Text = "";
    // A SelectedIndex of -1 clears the selection, so Save and Remove return early until a row is
    // chosen again.
    dgv_QuestionList.SelectedIndex = -1;
    clcbl_SampleGroup.SelectedIndex = -1;
    clcbl_NAType.SelectedIndex = -1;
  }

    protected void dgv_QuestionList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is read as the row index, and a non-numeric argument throws here.
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_QuestionList.SelectedIndex = index;
        // The selection moves before the command name is checked, so any row command changes the
        // selected row.
        string strQuestionNo = dgv_QuestionList.SelectedDataKey["QuestionNo"].ToString();

        if (e.CommandName == "Select")
        {
            txt_QuestionName.Text = dgv_QuestionList.SelectedDataKey["QuestionName"].ToString();
            clcbl_SampleGroup.SelectedValue = dgv_QuestionList.SelectedDataKey["SampleGroupNo"].ToString();
            clcbl_NAType.SelectedValue = dgv_QuestionList.SelectedDataKey["NATypeNo"].ToString();

            string[] strQueryName = { "QuestionNo", "OptionNo" };
            string[] strQueryValue = { strQuestionNo, "5" };

            PhoenixUtils.sub_GridView(dgv_QuestionFormList, @"[sam2_EvaluationQuestionList]", strQueryName, strQueryValue);

            btn_Save.Enabled = true; btn_Remove.Enabled = true;
            // The same rule as the sample-group change handler applies: only group "6" allows an
            // N/A type; any other group forces it to "0" and locks it.
            if (clcbl_SampleGroup.SelectedValue == "6") //For YES/NO/NA SampleGroupName sub_Controls user to use N/A option.
                clcbl_NAType.Enabled = true;
            else
            {
                //For all other sub_Samples, NAType is irrelavant.
                clcbl_NAType.SelectedValue = "0";
                clcbl_NAType.Enabled = false;
            }
        }
    }

  protected void btn_Save_Click(object sender, EventArgs e){    
    // Index 0 counts as no choice, so both lists need an item past the first.
    if (clcbl_SampleGroup.SelectedIndex > 0 && clcbl_NAType.SelectedIndex > 0){
      if (dgv_QuestionList.SelectedDataKey == null)
        return;
      string strQuestionNo = dgv_QuestionList.SelectedDataKey["QuestionNo"].ToString();

      string[] strCol = { "Transaction", "OptionNo", "UniqueNo", "Title", "SampleGroupNo", "NATypeNo" };
      // "U" together with UniqueNo updates the selected question.
      string[] strVal = { "U", "2", strQuestionNo, txt_QuestionName.Text, clcbl_SampleGroup.SelectedValue, clcbl_NAType.SelectedValue };
            
      PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationSetup", strCol, strVal);            
      sub_Reload();
    }
    else
      lbl_Validator.Visible = true;
  }

  protected void btn_Remove_Click(object sender, EventArgs e){
    if (dgv_QuestionList.SelectedDataKey == null)
      return;
    string strQuestionNo = dgv_QuestionList.SelectedDataKey["QuestionNo"].ToString();
       
    string[] strCol = { "Transaction", "OptionNo", "UniqueNo" };
    string[] strVal = { "D", "2", strQuestionNo };

    // Only the exact string "True" counts as a delete. Any other result shows an alert and skips
    // the reload, so the row stays selected.
    if (PhoenixUtils.sub_StoredProcedure_Scalar("sam2_EvaluationSetup", strCol, strVal) == "True")
        {
            sub_Reload();
        }
        else
        {
            string strScript = "<script>alert('The question could not be deleted because it is being used.')</script>";
            RegisterStartupScript("", strScript);
        }
  }

  protected void btn_Add_Click(object sender, EventArgs e){
    if (clcbl_SampleGroup.SelectedIndex > 0 && clcbl_NAType.SelectedIndex > 0) {
      lbl_Validator.Visible = false;

      string[] strCol = { "Transaction", "OptionNo", "Title", "SampleGroupNo", "NATypeNo"};
      // "I" inserts a new question, and no UniqueNo is sent.
      string[] strVal = { "I", "2", txt_QuestionName.Text, clcbl_SampleGroup.SelectedValue, clcbl_NAType.SelectedValue };

      PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationSetup", strCol, strVal);      
      sub_Reload();
    }
    else
      lbl_Validator.Visible = true;
  }

  protected void clcbl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e){
    if (clcbl_SampleGroup.SelectedValue == "6") //For YES/NO/NA SampleGroupName sub_Controls user to use N/A option.
      clcbl_NAType.Enabled = true;
    else{
      //For all other sub_Samples, NAType is irrelavant.
      clcbl_NAType.SelectedValue = "0";
      clcbl_NAType.Enabled = false;
    }
  }
}
