/*
 * Maintains checklist templates on an ASP.NET Web Forms page. Outer dropdowns cascade from sample
 * group to checklist group to checklist. A grid lists the templates, and its row command opens a
 * popup page in an iframe inside a modal extender. A DetailsView inserts or edits one template,
 * with its own cascading dropdowns reached through FindControl. Data source insert and update
 * events re-enable the add button and rebind the grid. Each cascade must reload a group list
 * before its dependent checklist list is rebound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public partial class p11_Setup_Checklist_Template : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request, so later postbacks do not reset the user's
        // dropdown choices.
        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Sample Setup";
            }
            if (Session["SAMUserNo"] != null)
            {
                hf_SamUserNo.Value = Session["SAMUserNo"].ToString();
            }
            else
            {
                // Falls back to user number "1" when the session holds no SAMUserNo.
                hf_SamUserNo.Value = "1";
            }
            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode",
                new string[] { "Option", "LookupCategory", "CurrentStatus" },
                new string[] { "LookupWithSelect", "Sample Group", "1" }
            );
            // This depends on ddl_SampleGroup already being filled, because it reads that list's
            // selected value; ddl_Checklist is left empty until a group change.
            PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_List_LookupCode",
                new string[] { "Option", "SampleGroupNo" },
                new string[] { "ChecklistGroup", ddl_SampleGroup.SelectedValue }
            );
        }
    }

    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_List_LookupCode",
            new string[] { "Option", "SampleGroupNo" },
            new string[] { "ChecklistGroup", ddl_SampleGroup.SelectedValue }
        );
        // Calls the group handler directly with null arguments, which it never reads, so the
        // checklist list follows the newly loaded groups.
        ddl_ChecklistGroup_SelectedIndexChanged(null, null);
    }
    protected void ddl_ChecklistGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A group value of "0" counts as no group chosen: the checklist list is still reloaded but
        // disabled.
        if (ddl_ChecklistGroup.SelectedValue != "0")
        {
            ddl_Checklist.Enabled = true;
        }
        else
        {
            ddl_Checklist.Enabled = false;
        }
        PhoenixUtils.sub_DropDown(ddl_Checklist, "p11_Load_Checklist_Template",
            new string[] { "Option", "ChecklistGroupNo" },
            new string[] { "ReadChecklistAll", ddl_ChecklistGroup.SelectedValue }
        );
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView grid = dgv_Primary;
        
        // CommandArgument is parsed as the row index, and a non-numeric value throws; selecting
        // the row makes SelectedValue and SelectedDataKey refer to it.
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        grid.SelectedIndex = index;

        if (e.CommandName == "Checklist")
        {
            pnl_iframeView.Attributes.Add("class", "visible");
            pnl_iframeView.Visible = true;
            // Only the template name is URL-encoded; the template key and the ChecklistNo data key
            // are appended as they are.
            ifm_Child.Attributes.Add("src", "p11_Setup_Checklist_Template_Popup.aspx?CTNo=" + dgv_Primary.SelectedValue + "&CN=" + dgv_Primary.SelectedDataKey["ChecklistNo"]
                + "&CTName=" + Server.UrlEncode(Convert.ToString(dgv_Primary.SelectedDataKey["ChecklistTemplateName"])));
            mpe_iFramePage.Show();
        }
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_Template.Visible = true;
        // Choosing a row shows that template read-only and makes adding possible again.
        ddv_Template.ChangeMode(DetailsViewMode.ReadOnly);
        btn_AddNewTemplate.Enabled = true;
    }
    protected void ddv_Template_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Cancel")
        {
            ddv_Template.ChangeMode(DetailsViewMode.ReadOnly);
            btn_AddNewTemplate.Enabled = true;
        }
        if (e.CommandName == "Insert")
        {
            // The checklist dropdown lives inside the DetailsView, so its value is copied into the
            // insert parameter before the data source runs the insert.
            this.sql_Template.InsertParameters["ChecklistNo"].DefaultValue =
                ((DropDownList)ddv_Template.FindControl("ddl_Checklist_ddv")).SelectedValue;
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView grid = dgv_Primary;
        // The footer is written only when rows exist; three rows give "3 Templates" in the second
        // cell.
        if (grid.Rows.Count > 0)
        {
            grid.FooterRow.Cells[1].Text = grid.Rows.Count.ToString() + " Templates";
            grid.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Right;
        }
    }

    protected void btn_AddNewTemplate_Click(object sender, EventArgs e)
    {
        pnl_Template.Visible = false;
        pnl_Template.Visible = true;
        // Insert mode disables the add button until Cancel, an insert or an update enables it
        // again.
        ddv_Template.ChangeMode(DetailsViewMode.Insert);
        btn_AddNewTemplate.Enabled = false;
    }
    protected void sql_Template_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        btn_AddNewTemplate.Enabled = true;
        // The grid is rebound so it shows the updated template.
        dgv_Primary.DataBind();
    }
    protected void ddv_Template_DataBound(object sender, EventArgs e)
    {
        // In Edit mode the checklist source is first filtered by the group dropdown and rebound,
        // then the stored checklist number from the hidden label is selected; selecting before
        // rebinding would search the wrong items.
        if (ddv_Template.CurrentMode == DetailsViewMode.Edit)
        {
            ((SqlDataSource)ddv_Template.FindControl("sql_ddl_Checklist_ddv")).SelectParameters["ChecklistGroupNo"].DefaultValue =
                ((DropDownList)ddv_Template.FindControl("ddl_ChecklistGroup_ddv")).SelectedValue;
            ((DropDownList)ddv_Template.FindControl("ddl_Checklist_ddv")).DataBind();
            ((DropDownList)ddv_Template.FindControl("ddl_Checklist_ddv")).SelectedValue =
                ((Label)ddv_Template.FindControl("lbl_Checklist_Hidden")).Text;
            // hf_ChecklistNo tracks the DetailsView's checklist and is also updated when
            // ddl_Checklist_ddv changes.
            hf_ChecklistNo.Value = ((Label)ddv_Template.FindControl("lbl_Checklist_Hidden")).Text;
        }
    }
    protected void sql_Template_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        btn_AddNewTemplate.Enabled = true;
        // The outer filters move to the inserted template's group and checklist. The checklist
        // list is reloaded for that group before its value is set, so the value can be found.
        ddl_ChecklistGroup.SelectedValue = ((DropDownList)ddv_Template.FindControl("ddl_ChecklistGroup_ddv")).SelectedValue;
        PhoenixUtils.sub_DropDown(ddl_Checklist, "p11_Load_Checklist_Template",
            new string[] { "Option", "ChecklistGroupNo" },
            new string[] { "ReadChecklistAll", ddl_ChecklistGroup.SelectedValue }
        );
        ddl_Checklist.SelectedValue = ((DropDownList)ddv_Template.FindControl("ddl_Checklist_ddv")).SelectedValue;
        ddl_Checklist.Enabled = true;
        dgv_Primary.DataBind();
    }
    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the status filter hides the details panel.
        pnl_Template.Visible = false;
    }
    protected void ddl_Checklist_ddv_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_ChecklistNo.Value = ((DropDownList)ddv_Template.FindControl("ddl_Checklist_ddv")).SelectedValue;
    }

    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // Removes the class and src that the Checklist row command added, then hides the panel.
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        pnl_iframeView.Visible = false;
    }
    protected void ddl_SampleGroup_ddv_DataBound(object sender, EventArgs e)
    {
        // These locals shadow the page's ddl_SampleGroup and ddl_ChecklistGroup fields and refer
        // to the DetailsView's controls instead.
        p11_DropDown ddl_SampleGroup = (p11_DropDown)ddv_Template.FindControl("ddl_SampleGroup_ddv");
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Template.FindControl("ddl_ChecklistGroup_ddv");
        PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_List_LookupCode",
            new string[] { "Option", "SampleGroupNo" },
            new string[] { "ChecklistGroup", ddl_SampleGroup.SelectedValue }
        );
    }
    protected void ddl_SampleGroup_ddv_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same reload as the data-bound handler, run when the user picks another sample group in
        // the DetailsView.
        p11_DropDown ddl_SampleGroup = (p11_DropDown)ddv_Template.FindControl("ddl_SampleGroup_ddv");
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Template.FindControl("ddl_ChecklistGroup_ddv");
        PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_List_LookupCode",
            new string[] { "Option", "SampleGroupNo" },
            new string[] { "ChecklistGroup", ddl_SampleGroup.SelectedValue }
        );
    }
    protected void ddl_ChecklistGroup_ddv_DataBound(object sender, EventArgs e)
    {
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Template.FindControl("ddl_ChecklistGroup_ddv");
        TextBox txt_ChecklistGroup = (TextBox)ddv_Template.FindControl("txt_ChecklistGroup");
        // txt_ChecklistGroup holds the template's bound group number, which is selected when the
        // list contains it. Otherwise the selection is cleared, the DropDownList falls back to its
        // first item, and that item's value is written back.
        if (ddl_ChecklistGroup.Items.FindByValue(txt_ChecklistGroup.Text) != null)
        {
            ddl_ChecklistGroup.SelectedValue = txt_ChecklistGroup.Text;
        }
        else
        {
            ddl_ChecklistGroup.SelectedIndex = -1;
            txt_ChecklistGroup.Text = ddl_ChecklistGroup.SelectedValue;
        }
        // The checklist list is then reloaded for whichever group ended up selected.
        ddl_ChecklistGroup_ddv_SelectedIndexChanged(null, null);
    }
    protected void ddl_ChecklistGroup_ddv_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_ChecklistGroup = (DropDownList)ddv_Template.FindControl("ddl_ChecklistGroup_ddv");
        TextBox txt_ChecklistGroup = (TextBox)ddv_Template.FindControl("txt_ChecklistGroup");
        DropDownList ddl_Checklist = (DropDownList)ddv_Template.FindControl("ddl_Checklist_ddv");
        // The text box is kept equal to the group, and the checklist source's parameter is set,
        // before the checklist dropdown is rebound.
        txt_ChecklistGroup.Text = ddl_ChecklistGroup.SelectedValue;
        ((SqlDataSource)ddv_Template.FindControl("sql_ddl_Checklist_ddv")).SelectParameters["ChecklistGroupNo"].DefaultValue =
            ddl_ChecklistGroup.SelectedValue;
        ddl_Checklist.DataBind();
    }
}
