/*
 * Code-behind for a page that lists samples in a grid. The grid is filtered either by a sample
 * group picked from a dropdown or by a free-text search, and panels beside it show details for the
 * chosen row. The main data source's select parameters ("Option", "SampleGroupNoList", "Search")
 * decide which filter applies before each rebind. Selecting a row opens its call record in a
 * details view. Other row commands open a buddy-group panel instead. Saving or inserting a call
 * record rebinds the grid so it shows the change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;
using telririx;


public partial class pbc_SampleTable_DetailView : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The menu title and dropdown are set only on the first request, because rebuilding them
        // on postback would reset the user's group choice. HtmlEncode keeps query-string text from
        // being rendered as markup.
        if (!Page.IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            PhoenixUtils.sub_DropDown(ddl_SampleGroupList, "sam5_System_CodeList", new string[] { "LookupCategory" }, new string[] { "SampleGroup" });
            txt_Search.Focus();
        }
    }


    protected void ddl_SampleGroupList_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Edit mode and the search box are cleared so that option "SS" filters only by the chosen
        // group. Both panels are hidden because the earlier row selection no longer applies to the
        // new list.
        dgv_Primary.EditIndex = -1;
        txt_Search.Text = "";
        sql_Primary.SelectParameters["Option"].DefaultValue = "SS";
        sql_Primary.SelectParameters["SampleGroupNoList"].DefaultValue = ddl_SampleGroupList.SelectedValue;
        sql_Primary.DataBind();
        dgv_Primary.DataBind();
        pnl_CallRecord.Visible = false;
        pnl_BuddyGroup.Visible = false;
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected row's group number goes into a hidden field so it survives postbacks.
        hf_SampleGroupno.Value = dgv_Primary.SelectedDataKey["SampleGroupNo"].ToString();
        pnl_CallRecord.Visible = true;
        pnl_BuddyGroup.Visible = false;

        // A details view left in edit or insert mode by an earlier row is switched back to
        // read-only before it is bound to the new row.
        if (ddv_CallRecord.CurrentMode != DetailsViewMode.ReadOnly)
        {
            ddv_CallRecord.ChangeMode(DetailsViewMode.ReadOnly);
        }
        ddv_CallRecord.DataBind();
    }
    protected void sql_CallRecord_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // For example, 1 row shows "1 Sample", 3 rows show "3 Samples", and 0 rows clear the
        // label. The footer is hidden only when rows exist, since the footer row is used only in
        // that branch.
        int rc = dgv_Primary.Rows.Count;
        if (rc > 0)
        {
            string rcd = " Samples";
            if (rc == 1)
            {
                rcd = " Sample";
            }
            lbl_RecordCount.Text = rc.ToString() + rcd;
            dgv_Primary.FooterRow.Visible = false; // hide the footer row
        }
        else
        {
            lbl_RecordCount.Text = "";
        }

        PhoenixUtils.sub_StoredProcedure_Scalar("sam7_DeletedSampleCount",
            new string[] { "OptionNo", "SampleGroupNo" },
            new string[] { "0", ddl_SampleGroupList.SelectedValue.ToString() });
    }
    protected void sql_CallRecord_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        pnl_CallRecord.Visible = false;
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        sql_Primary.SelectParameters["Option"].DefaultValue = "SC";
        sql_Primary.SelectParameters["Search"].DefaultValue = txt_Search.Text;
        dgv_Primary.DataBind();
        // The dropdown is reset to "0" because the results now come from the search text rather
        // than a group. The onfocus script selects the old text so that a new search overwrites
        // it.
        ddl_SampleGroupList.SelectedValue = "0";
        txt_Search.Focus();
        txt_Search.Attributes.Add("onfocus", "this.select();");
        pnl_CallRecord.Visible = false;
        pnl_BuddyGroup.Visible = false;
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Sort commands are left to the grid. Every other command is expected to carry a row
        // index, so "2" selects the third row, and that row's data keys supply the sample and
        // buddy group numbers.
        if (e.CommandName != "Sort")
        {
            Int32 Row = Convert.ToInt32(e.CommandArgument.ToString());
            dgv_Primary.SelectedIndex = Row;
            hf_SampleNo.Value = dgv_Primary.SelectedDataKey["SampleNo"].ToString();
            string BuddyGroupNo = dgv_Primary.SelectedDataKey["BuddyGroupNo"].ToString();
            pnl_CallRecord.Visible = false;
            pnl_BuddyGroup.Visible = true;

            // Only the "BuddyGroup" command fills the member grid. Other commands just show the
            // panel.
            if (e.CommandName == "BuddyGroup")
            {
                PhoenixUtils.sub_GridView(dgv_BuddyGroup,
                    "sam7_BuddyGroupMember",
                    new string[] { "TeamNo" },
                    new string[] { BuddyGroupNo });
            }
        }
    }
    protected void dgv_BuddyGroup_DataBound(object sender, EventArgs e)
    {
        // The footer is touched only when rows exist.
        if (dgv_BuddyGroup.Rows.Count > 0)
        {
            dgv_BuddyGroup.FooterRow.Visible = false; // hide the footer row
        }
    }
    protected void ddl_SampleType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The chosen type is kept in a hidden field, because the dropdown lives inside the details
        // view template.
        hf_SampleTypeNo.Value = ((DropDownList)ddv_CallRecord.FindControl("ddl_SampleType")).SelectedValue;
    }
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        SqlDataSource sql_ddl_SampleType = ((SqlDataSource)ddv_CallRecord.FindControl("sql_ddl_SampleType"));
        DropDownList ddl_SampleType = ((DropDownList)ddv_CallRecord.FindControl("ddl_SampleType"));
        DataDropDownList ddl_SampleGroup = ((DataDropDownList)ddv_CallRecord.FindControl("ddl_SampleGroup"));

        // Cascading lists: the type dropdown is rebound so that it offers only types of the newly
        // chosen group.
        sql_ddl_SampleType.SelectParameters["SampleGroupNo"].DefaultValue = ddl_SampleGroup.SelectedValue;
        ddl_SampleType.DataBind();
    }
    protected void rbl_ErrorAttributes_DataBound(object sender, EventArgs e)
    {
        RadioButtonList rbl_ErrorAttributes = ((RadioButtonList)ddv_CallRecord.FindControl("rbl_ErrorAttributes"));
        // Each bind of this list preselects the item with value "1".
        rbl_ErrorAttributes.SelectedValue = "1";
    }
    protected void rbl_PGLeverageOptOut_DataBound(object sender, EventArgs e)
    {
        RadioButtonList rbl_PGLeverageOptOut = ((RadioButtonList)ddv_CallRecord.FindControl("rbl_PGLeverageOptOut"));
        rbl_PGLeverageOptOut.SelectedValue = "1";
    }
}
