/*
 * Maintains evaluation groups. It lists groups matching the search text, and selecting a row loads
 * that group's forms into a dropdown and its questions into a second grid. Save, Remove and Add
 * each call the same setup stored procedure with a transaction code, then reload the list, which
 * clears the name box and the selection. Save, Remove and the dropdown handler read the group key
 * from the selected row of the category grid, so they return early when no row is selected.
 */
using System;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class EvaluationCategorySetup : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected TextBox txt_Search;
    protected Button btn_Search;
    protected GridView dgv_CategoryList;
    protected TextBox txt_GroupName;
    protected Button btn_Save;
    protected Button btn_Remove;
    protected Button btn_Add;
    protected DropDownList ddl_Form;
    protected GridView dgv_QuestionList;
    protected Table tbl_Category;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query-string value is HTML-encoded because it is shown as label text. It is set
            // only on first load because the label's view state keeps it across postbacks.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            sub_Reload();
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        sub_Reload();
    }
    /// <summary>
    /// Rebinds the category grid with the search text as typed, including empty text, and OptionNo
    /// "1".
    /// </summary>
    protected void sub_Reload()
    {
        string[] cList, cValue;
        cList = new string[2] { "Search", "OptionNo" };
        cValue = new string[2] { txt_Search.Text, "1" };
        PhoenixUtils.sub_GridView(dgv_CategoryList, "[sam2_EvaluationGroupList]", cList, cValue);

        txt_GroupName.Text = "";
        // Setting the index to -1 makes SelectedDataKey null, so Save, Remove and the dropdown
        // handler do nothing until a row is picked again.
        dgv_CategoryList.SelectedIndex = -1;
    }
    protected void dgv_CategoryList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument holds the row index, so "2" selects the third row. The selection changes
        // for every command name, not only "Select", and a non-numeric argument makes Convert
        // throw.
        int iIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_CategoryList.SelectedIndex = iIndex;
        string sGroupNo = dgv_CategoryList.SelectedDataKey["GroupNo"].ToString();

        if (e.CommandName == "Select")
        {
            txt_GroupName.Text = dgv_CategoryList.SelectedDataKey["GroupName"].ToString();

            ddl_Form.Visible = true;
            
            string[] cList, cValue;
            cList = new string[2] { "GroupNo", "OptionNo" };
            cValue = new string[2] { sGroupNo, "3" };
            // OptionNo "3" fills the form dropdown for this group. The dropdown is hidden below
            // when that returns no items.
            PhoenixUtils.sub_DropDown(ddl_Form, "[sam2_EvaluationQuestionList]", cList, cValue);

            if (ddl_Form.Items.Count == 0)
            {
                ddl_Form.Visible = false;
            }
            else
            {
                ddl_Form.Visible = true;
            }
            
            string[] cList2, cValue2;
            cList2 = new string[2] { "GroupNo", "OptionNo" };
            cValue2 = new string[2] { sGroupNo, "2" };
            // OptionNo "2" lists all of the group's questions; picking a form later narrows this
            // grid with OptionNo "4" and the FormNo.
            PhoenixUtils.sub_GridView(dgv_QuestionList, "[sam2_EvaluationQuestionList]", cList2, cValue2);

            btn_Save.Enabled = true;
            btn_Remove.Enabled = true;
        }
    }
    protected void ddl_Form_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (dgv_CategoryList.SelectedDataKey == null)
        {
            return;
        }
        string sFormNo = ddl_Form.SelectedValue.ToString();
        string sGroupNo = dgv_CategoryList.SelectedDataKey["GroupNo"].ToString();

        string[] cList2, cValue2;
        cList2 = new string[3] { "GroupNo", "OptionNo", "FormNo" };
        cValue2 = new string[3] { sGroupNo, "4", sFormNo };
        PhoenixUtils.sub_GridView(dgv_QuestionList, "[sam2_EvaluationQuestionList]", cList2, cValue2);
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Without this check, indexing a null SelectedDataKey would throw.
        if (dgv_CategoryList.SelectedDataKey == null)
        {
            return;
        }
        string sGroupNo = dgv_CategoryList.SelectedDataKey["GroupNo"].ToString();
        string[] cList, cValue;
        cList = new string[4] { "Transaction", "OptionNo", "UniqueNo", "Title" };
        // Transaction "U" updates the selected group's title to the edited name.
        cValue = new string[4] { "U", "1", sGroupNo, txt_GroupName.Text };

        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationSetup", cList, cValue);

        sub_Reload();
    }
    protected void btn_Remove_Click(object sender, EventArgs e)
    {
        if (dgv_CategoryList.SelectedDataKey == null)
        {
            return;
        }

        string sGroupNo = dgv_CategoryList.SelectedDataKey["GroupNo"].ToString();
        string[] cList, cValue;
        cList = new string[3] { "Transaction", "OptionNo", "UniqueNo" };
        // Transaction "D" removes the group by its key; no title is sent.
        cValue = new string[3] { "D", "1", sGroupNo};

        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationSetup", cList, cValue);
        sub_Reload();
    }
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        
        string[] cList, cValue;
        // Transaction "I" inserts a new group from the name box. It needs no selected row and
        // sends no UniqueNo.
        cList = new string[3] { "Transaction", "OptionNo", "Title" };
        cValue = new string[3] { "I", "1", txt_GroupName.Text };

        PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_EvaluationSetup", cList, cValue);
        sub_Reload();
    }
}
