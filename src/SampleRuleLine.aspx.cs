/*
 * Shows a grid of rows and a details view for the chosen row, with a dropdown above them. On the
 * first request it sets the heading from the query string, fills the dropdown and hides the
 * details view. A grid row command selects that row, keeps its UniqueNo key in a hidden field and
 * shows the details view read-only. Inserts and updates rebind the grid, and each grid bind writes
 * a row count into its footer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class SampleRuleLine : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected DropDownList ddl_SampleList;
    protected GridView dgv_Primary;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected HiddenField hf_UniqueNo;
    protected Button btn_AddNew;
    protected DetailsView ddv_Update;
    protected telririx.PhoenixSqlDataSource sql_Update;
    protected Table Table1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs only on the first request, so postbacks don't refill the dropdown and reset
        // its selection.
        if (!IsPostBack)
        {
            // HtmlEncode keeps markup in the query-string title from being rendered as HTML.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            sub_Reload();

            ddv_Update.Visible = false;
        }
    }

    protected void sub_Reload()
    {
        // The empty key and value arrays pass no parameters to the dropdown fill.
        string[] vFieldKey = new string[] { };
        string[] vFieldValue = new string[] { };

        // Filter Menu List Box
        PhoenixUtils.sub_DropDown(ddl_SampleList, "sam7_SampleRuleList", vFieldKey, vFieldValue);

    }

    protected void btn_AddNew_Click(object sender, EventArgs e)
    {
        // AddNew Data
        ddv_Update.ChangeMode(DetailsViewMode.Insert);
        ddv_Update.Visible = true;
    }

    #region SQL Data Source Update
    // Update GridView
    protected void sql_Primary_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
    }

    // Delete data
    protected void sql_Primary_Deleted(object sender, SqlDataSourceStatusEventArgs e)
    {
        ddv_Update.Visible = false;
    }

    #endregion


    protected void ddl_SampleList_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is skipped, so choosing the first entry leaves the add button and the details
        // view as they were.
        if (ddl_SampleList.SelectedIndex > 0)
        {
            btn_AddNew.Visible = true;
            ddv_Update.Visible = false;
        }
    }
    protected void sql_Update_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
    }
    protected void ddv_Update_DataBound(object sender, EventArgs e)
    {
        if (ddv_Update.CurrentMode == DetailsViewMode.Insert)
        {
            // This runs on every bind in Insert mode, passing the UniqueNo kept by the last row
            // command.
            PhoenixUtils.sub_StoredProcedure_DataTable("sam7_SampleRuleLine", new string[] { "UniqueNo" }, new string[] { hf_UniqueNo.Value });

        }
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Update.Visible = true;
        ddv_Update.DataBind();

        // A details view left in Edit or Insert mode is put back to ReadOnly after the bind.
        if (ddv_Update.CurrentMode != DetailsViewMode.ReadOnly)
        {
            ddv_Update.ChangeMode(DetailsViewMode.ReadOnly);
        }
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is the row index; for example "3" selects the fourth row, and that
        // row's key then goes to the hidden field.
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());

        dgv_Primary.SelectedIndex = rowIndex;

        hf_UniqueNo.Value = dgv_Primary.SelectedDataKey["UniqueNo"].ToString();

        ddv_Update.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Update.Visible = true;
        ddv_Update.DataBind();
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        string recordtitle = "Records";
        // For example, one row gives "1 Record" and five rows give "5 Records"; with no rows the
        // footer is left as it is.
        if (dgv_Primary.Rows.Count == 1)
        {
            recordtitle = "Record";
        }
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Cells[0].Text = dgv_Primary.Rows.Count.ToString() + " " + recordtitle;
        }
    }
}
