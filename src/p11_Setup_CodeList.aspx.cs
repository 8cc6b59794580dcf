/*
 * A Web Forms page for maintaining lookup code lists. A category drop-down filters a grid of
 * titles, and picking a grid row shows that title in a details view where it can be read, edited
 * or inserted. Two switches change what the page shows and allows: an active/inactive radio list
 * and a "deleted" check box. Hidden fields keep the chosen category and whether the pending insert
 * is a "Title" or a "Category" across postbacks. The data source's Inserted and Updated handlers
 * read that flag to decide whether the category list must be reloaded.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using telririx;

public partial class p11_Setup_CodeList : System.Web.UI.Page
{
    /// <summary>
    /// Suffix for the grid footer count, for example 5 rows gives "5 Records". It is switched to "
    /// Record" when exactly one row is bound.
    /// </summary>
    string Record = " Records";
    int LookUpCategoryNo;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, so a postback always shows "Code List Setup". Only the first load
        // replaces it with the query-string title or "Intake Form Setup".
        Master.MenuTitle = "Code List Setup";
        if (!IsPostBack)
        {
            sub_RefreshCategory();
            if (Request.QueryString["MenuTitle"] != null)
            {
                this.Master.MenuTitle = Request.QueryString["MenuTitle"].ToString();
            }
            else
            {
                this.Master.MenuTitle = "Intake Form Setup";
            }
            // A missing session user, or one stored as "0", falls back to user number 1 in the
            // hidden field.
            if (Session["UserNo"] != null && Session["UserNo"].ToString() != "0")
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                this.hf_SamUserNo.Value = Convert.ToString(1);
            }
            Master.setUserName(hf_SamUserNo.Value);

            sub_DeletedCount();
        }
    }


    /// <summary>
    /// Fills ddl_LookupCategory by calling "p11_List_LookupCode" with Option=LookupCategory. It
    /// runs again after a category insert or update so new names show up in the list.
    /// </summary>
    protected void sub_RefreshCategory()
    {
        string[] ParamName = { "Option" };
        string[] ParamValue = { "LookupCategory" };
        PhoenixUtils.sub_DropDown(ddl_LookupCategory, "p11_List_LookupCode", ParamName, ParamValue);
    }

    protected void ddl_LookupCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The text and value are kept in hidden fields, so Cancel in ddv_Primary_ItemCommand can
        // put this selection back.
        hf_LookupCategory.Value = ddl_LookupCategory.SelectedItem.ToString();
        hf_LookupCategoryNo.Value = ddl_LookupCategory.SelectedValue;
        btn_Add_Title.Visible = true;
        btn_Add_Category.Visible = true;
        btn_Add_Title.Enabled = true;
        btn_Add_Category.Enabled = true;
        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = -1;
        ddv_Primary.Visible = false;
        dgv_Primary.Visible = true;

        // For a value of "0", Add Title and the details view stay hidden, and Add Category is
        // hidden only when the status is also "0".
        if (ddl_LookupCategory.SelectedValue == "0")
        {
            if (rbt_CurrentStatus.SelectedValue == "0")
            {
                btn_Add_Category.Visible = false;
            }
            btn_Add_Title.Visible = false;
            ddv_Primary.Visible = false;
        }
        else
        {
            // Status "0" is the view that dgv_Primary_DataBound labels "Inactive Title". In that
            // view both add buttons are hidden.
            if (rbt_CurrentStatus.SelectedValue == "0")
            {
                btn_Add_Title.Visible = false;
                btn_Add_Category.Visible = false;
            }
            else
            {
                btn_Add_Title.Visible = true;
                btn_Add_Category.Visible = true;
            }
            ddv_Primary.Visible = true;
        }

        LookUpCategoryNo = ddl_LookupCategory.SelectedIndex;
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
        ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
        String st_LookupCategory = dgv_Primary.SelectedDataKey.Values["LookupCategory"].ToString();
        // Matches the drop-down to the selected row's category by its display text, not by its
        // value.
        ddl_LookupCategory.SelectedIndex = ddl_LookupCategory.Items.IndexOf(ddl_LookupCategory.Items.FindByText(st_LookupCategory));

        // Row 16, cell 0, control 2 must match the details view's field layout in markup. The same
        // button is also disabled in ddv_Primary_DataBound.
        Button Make_UnDelete = (Button)ddv_Primary.Rows[16].Cells[0].Controls[2];
        Make_UnDelete.Enabled = false;
    }

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            dgv_Primary.Visible = true;
            dgv_Primary.SelectedIndex = -1;
        }

        // For a new record the category box is prefilled from the drop-down and locked, so the
        // title is inserted under the current category.
        if (e.CommandName == "New")
        {
            ddv_Primary.ChangeMode(DetailsViewMode.Insert);
            TextBox Tb_LookupTitle = (TextBox)ddv_Primary.FindControl("txt_LookupTitle");
            Tb_LookupTitle.Focus();
            TextBox Tb_LookupCategory = (TextBox)ddv_Primary.FindControl("txt_LookupCategory");
            Tb_LookupCategory.Text = ddl_LookupCategory.SelectedItem.ToString();
            Tb_LookupCategory.Enabled = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Primary.Visible = true;
            dgv_Primary.SelectedIndex = -1;
            // Restores the category saved in ddl_LookupCategory_SelectedIndexChanged, since Add
            // Category resets the drop-down to its first item.
            ddl_LookupCategory.SelectedValue = hf_LookupCategoryNo.Value;
        }

        if (e.CommandName == "Edit")
        {
            ddv_Primary.Visible = true;
            dgv_Primary.Visible = true;
        }
    }

    protected void sql_PrimaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {

        if (cbx_Deleted.Checked == true && dgv_Primary.Rows.Count < 0)
        {
            dgv_Primary.Visible = false;
        }
        else
        {
            dgv_Primary.Visible = true;
        }

        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = -1;


        // hf_InsertOption still holds whatever the last Add button set, because hidden fields
        // survive postbacks. So the category list is reloaded only after a "Category" add.
        if (hf_InsertOption.Value == "Category")//Category update
            sub_RefreshCategory();
        // The update may have changed how many records are deleted, so the count label is
        // refreshed.
        sub_DeletedCount();
    }

    protected void sql_PrimaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        if (hf_InsertOption.Value == "Category")//Category insert
        {
            sub_RefreshCategory();
            // After the reload, the new category is selected by the text typed in the details
            // view. This relies on that text appearing in the reloaded list.
            TextBox Tb_LookupCategory = (TextBox)ddv_Primary.FindControl("txt_LookupCategory");
            hf_LookupCategory.Value = Tb_LookupCategory.Text;
            ddl_LookupCategory.Items.FindByText(hf_LookupCategory.Value).Selected = true;
            btn_Add_Title.Visible = true;
        }
        dgv_Primary.Visible = true;
        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = -1;
    }

    protected void btn_Add_Title_Click(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
        dgv_Primary.Visible = true;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);
        // ddv_Primary_DataBound reads this flag in Insert mode to prefill and lock the category
        // box.
        hf_InsertOption.Value = "Title";
    }

    protected void btn_Add_Category_Click(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
        dgv_Primary.Visible = false;

        // The grid is hidden and the drop-down is moved to its first item, because a new category
        // has no titles to list yet.
        ddl_LookupCategory.SelectedIndex = 0;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);
        hf_InsertOption.Value = "Category";
        btn_Add_Title.Visible = false;
    }

    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Switching status clears the category, the grid selection and the details view, then sets
        // button visibility again.
        ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
        ddl_LookupCategory.SelectedIndex = -1;
        dgv_Primary.SelectedIndex = -1;
        btn_Add_Title.Visible = true;
        btn_Add_Category.Visible = true;
        dgv_Primary.Visible = true;
        ddv_Primary.Visible = false;

        if (ddl_LookupCategory.SelectedValue == "0")
        {
            btn_Add_Title.Visible = false;
            ddv_Primary.Visible = false;
        }
        else
        {
            btn_Add_Title.Visible = true;
        }

        // This check runs last, so its Add Title setting replaces the one from the category check
        // above. For a status other than "0" the grid stays hidden until a category is chosen.
        if (rbt_CurrentStatus.SelectedValue == "0")
        {
            btn_Add_Title.Visible = false;
            btn_Add_Category.Visible = false;
        }
        else
        {
            btn_Add_Title.Visible = true;
            btn_Add_Category.Visible = true;
            dgv_Primary.Visible = false;
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView myGridView = (GridView)dgv_Primary;
       
        int rowscount = myGridView.Rows.Count;
        if (rowscount > 0)
        {

            if (rowscount == 1)
            {
                Record = " Record";
            }

            myGridView.FooterRow.Cells[1].Text = myGridView.Rows.Count.ToString() + Record;

            foreach (GridViewRow nRow in myGridView.Rows)
            {
                for (int i = 0; i < myGridView.Columns.Count; i++)
                {
                    // Status "0" paints rows salmon and sets the header to "Inactive Title". The
                    // deleted check comes after it, so when both apply the rows end up khaki with
                    // "Deleted Title".
                    if (rbt_CurrentStatus.SelectedValue == "0")
                    {
                        nRow.BackColor = System.Drawing.Color.LightSalmon;
                        myGridView.HeaderRow.Cells[1].Text = "Inactive Title";
                    }

                    if (cbx_Deleted.Checked == true)
                    {
                        nRow.BackColor = System.Drawing.Color.Khaki;
                        myGridView.HeaderRow.Cells[1].Text = "Deleted Title";
                    }

                    if (rbt_CurrentStatus.SelectedValue == "1")
                    {
                        // For status "1" the grid's default row style is set rather than each
                        // row's own colour.
                        myGridView.RowStyle.BackColor = System.Drawing.Color.FromArgb(255, 247, 246, 243);
                    }
                }
            }
        }
    }

    protected void sub_DeletedCount()
    {
        string[] paramName = { "Option" };
        string[] paramValue = { "DeletedCount" };

        string str_DeletedCount;

        // Asks "p11_Update_Codelist" (Option=DeletedCount) for a single value.
        str_DeletedCount = PhoenixUtils.sub_StoredProcedure_Scalar(
                "p11_Update_Codelist",
                 paramName,
                 paramValue);

        lbl_DeletedCount.Text = "";

        if (str_DeletedCount == "0" && dgv_Primary.Rows.Count < 0)
        {
            cbx_Deleted.Checked = false;
        }
        else
        {
            // Shows the count in brackets next to the check box, for example "4" becomes "(4)".
            lbl_DeletedCount.Text = "(" + str_DeletedCount + ")";
        }
    }
    protected void cbx_Deleted_CheckedChanged(object sender, EventArgs e)
    {
        hf_LookupCategory.Value = ddl_LookupCategory.SelectedItem.ToString();
        ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);

        dgv_Primary.Visible = true;
        // While deleted records are shown, adding, changing category and changing status are all
        // disabled. Unchecking the box enables them again.
        if (cbx_Deleted.Checked == true)
        {
            btn_Add_Category.Enabled = false;
            btn_Add_Title.Enabled = false;
            ddl_LookupCategory.Enabled = false;
            rbt_CurrentStatus.Enabled = false;
        }
        else
        {
            btn_Add_Category.Enabled = true;
            ddl_LookupCategory.Enabled = true;
            btn_Add_Title.Enabled = true;
            rbt_CurrentStatus.Enabled = true;
        }
        dgv_Primary.SelectedIndex = -1;
    }
    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Primary.CurrentMode == DetailsViewMode.ReadOnly)
        {
            try
            {
                // The same index path as in dgv_Primary_SelectedIndexChanged. The empty catch lets
                // binding go on when that row or control is not present.
                Button Make_UnDelete = (Button)ddv_Primary.Rows[16].Cells[0].Controls[2];
                Make_UnDelete.Enabled = false;
            }
            catch { }
        }


        if (ddv_Primary.CurrentMode == DetailsViewMode.Edit)
        {
            TextBox Tb_LookupTitle = (TextBox)ddv_Primary.FindControl("txt_LookupTitle");
            Tb_LookupTitle.Focus();
            // The title is focused and its text selected on focus, so typing replaces the old
            // title.
            Tb_LookupTitle.Attributes.Add("onfocus", "this.select();");


            TextBox Tb_LookupCategory = (TextBox)ddv_Primary.FindControl("txt_LookupCategory");
            Tb_LookupCategory.Enabled = false;

            // A deleted record is shown read-only even in Edit mode: every input in the details
            // view is disabled. That includes its own rbt_CurrentStatus, which is separate from
            // the page's status list.
            if (cbx_Deleted.Checked == true)
            {
                TextBox Tb_Title = (TextBox)ddv_Primary.FindControl("txt_LookupTitle");
                Tb_Title.Enabled = false;
                TextBox Tb_Option1 = (TextBox)ddv_Primary.FindControl("txt_Option1");
                Tb_Option1.Enabled = false;
                TextBox Tb_Option2 = (TextBox)ddv_Primary.FindControl("txt_Option2");
                Tb_Option2.Enabled = false;
                TextBox Tb_Option3 = (TextBox)ddv_Primary.FindControl("txt_Option3");
                Tb_Option3.Enabled = false;
                TextBox Tb_Option4 = (TextBox)ddv_Primary.FindControl("txt_Option4");
                Tb_Option4.Enabled = false;
                TextBox Tb_Option5 = (TextBox)ddv_Primary.FindControl("txt_Option5");
                Tb_Option5.Enabled = false;
                TextBox Tb_Option6 = (TextBox)ddv_Primary.FindControl("txt_Option6");
                Tb_Option6.Enabled = false;
                p11_RadioButton Rb_Title = (p11_RadioButton)ddv_Primary.FindControl("rbt_CurrentStatus");
                Rb_Title.Enabled = false;
                TextBox Tb_SortOrder = (TextBox)ddv_Primary.FindControl("txt_SortOrder");
                Tb_SortOrder.Enabled = false;
            }

        }
        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
        {
            // A title insert copies the drop-down's category into the locked category box. A
            // category insert leaves that box editable and focused so a new name can be typed.
            if (hf_InsertOption.Value == "Title")
            {
                TextBox Tb_LookupTitle = (TextBox)ddv_Primary.FindControl("txt_LookupTitle");
                Tb_LookupTitle.Focus();
                TextBox Tb_LookupCategory = (TextBox)ddv_Primary.FindControl("txt_LookupCategory");
                Tb_LookupCategory.Text = ddl_LookupCategory.SelectedItem.ToString();
                Tb_LookupCategory.Enabled = false;
            }

            if (hf_InsertOption.Value == "Category")
            {
                TextBox Tb_LookupCategory = (TextBox)ddv_Primary.FindControl("txt_LookupCategory");
                Tb_LookupCategory.Focus();
            }
        }
    }
}
