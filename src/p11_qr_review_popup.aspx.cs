/*
 * This page is a popup for choosing which sections of a checklist apply, with an option to seed
 * the choice from checklist templates. On first load it copies the plan, instance and checklist
 * numbers from the query string into hidden fields, binds the section grid and fills the template
 * drop-down and grid through stored procedures. The grid's DataBound handler ticks sections that
 * are already saved and locks some of them. Postback handlers change the checkboxes, the template
 * list and the count label. Save sends comma-separated section and template numbers to a stored
 * procedure, then clicks a button on the parent page.
 */
using System.Text;
using System;
using System.Web;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using System.Data;
using System.Drawing;


public class p11_QR_Review_PopUp : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.WebControls.Label lbl_PlanType;
    
    protected global::System.Web.UI.WebControls.Label lbl_DefaultCheckList;
    
    protected global::System.Web.UI.WebControls.DropDownList ddl_DefaultCheckList;
    
    protected global::telririx.PhoenixButton btn_LoadTemplate;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Checklist_Template;
    
    protected global::System.Web.UI.WebControls.Panel pn_DefaultCheckList;
    
    protected global::System.Web.UI.WebControls.Label lbl_SectionCount;
    
    protected global::telririx.PhoenixButton btn_Show;
    
    protected global::telririx.PhoenixButton btn_Select;
    
    protected global::telririx.PhoenixButton btn_Clear;
    
    protected global::telririx.PhoenixButton btn_Save;
    
    protected global::telririx.PhoenixButton btn_Cancel;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    
    /// <summary>
    /// Each hidden field is overwritten from the query string by sub_Refresh_QueryStrings before it
    /// is read, so its posted-back value is never the only source.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hf_ChecklistNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    
    protected global::System.Web.UI.WebControls.HiddenField hf_UniquePlanSelectionNo;
    
    /// <summary>
    /// The cast to Site lets Page_Load set bodyClass on the master page.
    /// </summary>
    public new Site Master {
        get {
            return ((Site)(base.Master));
        }
    }
    
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.app_global_asax ApplicationInstance {
        get {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        if (!IsPostBack) {
            // Each '~' in PlanType becomes '&' before the text is HTML-encoded for the label. A
            // missing PlanType key makes ToString throw.
            lbl_PlanType.Text = Server.HtmlEncode("Plan Type: " + Request.QueryString["PlanType"].ToString().Replace("~", "&"));

            // This must run before the grid is bound, because the ChecklistNo parameter below is
            // read from hf_ChecklistNo.
            sub_Refresh_QueryStrings();

            PhoenixUtils.sub_GridView(
                dgv_Primary, 
                "p11_Get_Checklist", 
                new[] { "Option", "Target", "ChecklistNo", "CurrentStatus" }, 
                new[] { "Select", "ItemSection", hf_ChecklistNo.Value, "1" 
                });

            sub_Load_Checklist_Template(true);
        }
        // This runs on every request, postbacks included, so the popup style is always applied.
        Master.bodyClass = "popup";
    }
    
    /// <summary>
    /// The QueryString indexer returns null for a missing key, so any absent parameter throws here.
    /// </summary>
    protected void sub_Refresh_QueryStrings() {
        hf_UniquePlanSelectionNo.Value = Request.QueryString["UniquePlanSelectionNo"].ToString();
        hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
        hf_ChecklistNo.Value = Request.QueryString["ChecklistNo"].ToString();
    }
    
    /// <summary>
    /// With true, templates already added for the plan selection are reloaded from the database.
    /// With false, the template grid is left empty and the drop-down is refilled in full, which
    /// resets any templates added during this visit.
    /// </summary>
    protected void sub_Load_Checklist_Template(bool refreshTemplateAdded) {
        pn_DefaultCheckList.Visible = false;
        ddl_DefaultCheckList.Enabled = true;
        btn_LoadTemplate.Enabled = true;

        // The template panel appears only when ShowCheckListTemplate is exactly "true". Otherwise
        // the method just hides the panel and re-enables its controls.
        if (Request.QueryString["ShowCheckListTemplate"] != null && Request.QueryString["ShowCheckListTemplate"].ToString() == "true") {
            pn_DefaultCheckList.Visible = true;

            PhoenixUtils.sub_DropDown(
                ddl_DefaultCheckList,
                "p11_Load_Checklist_Template",
                new[] { "Option", "ChecklistNo" },
                new[] { "ReadTemplate", hf_ChecklistNo.Value }
                );

            // Binding an empty table with the two expected columns clears any template rows before
            // the optional reload.
            var dt = new DataTable();
            dt.Columns.Add("ChecklistTemplateNo");
            dt.Columns.Add("ChecklistTemplateName");
            dgv_Checklist_Template.DataSource = dt;
            dgv_Checklist_Template.DataBind();

            if (refreshTemplateAdded) {
                PhoenixUtils.sub_GridView(
                    dgv_Checklist_Template,
                    "p11_Load_Checklist_Template",
                    new[] { "Option", "UniquePlanSelectionNo" },
                    new[] { "ReadAddedTemplate", hf_UniquePlanSelectionNo.Value }
                    );

                // Each added template's number, from cell 0, is removed from the drop-down so it
                // cannot be added twice.
                foreach (GridViewRow row in dgv_Checklist_Template.Rows) {
                    var listItem = ddl_DefaultCheckList.Items.FindByValue(row.Cells[0].Text);
                    ddl_DefaultCheckList.Items.Remove(listItem);
                }
            }

            // If every template is already added, the drop-down and its Load button are disabled.
            if (ddl_DefaultCheckList.Items.Count == 0) {
                ddl_DefaultCheckList.Enabled = false;
                btn_LoadTemplate.Enabled = false;
            }
        }
    }
    
    protected void btn_Close_Click(object sender, EventArgs e) {
        // The written script runs inside the popup's frame and clicks the parent button whose id
        // ends with btn_ClosePopUp.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }

    protected void btn_Save_Click(object sender, EventArgs e) {
        sub_Refresh_QueryStrings();

        // The list starts with "0," so it is never empty. With templates 5 and 7 in the grid it
        // becomes "0,5,7,".
        var templates = new StringBuilder("0,");
        var gridView = dgv_Checklist_Template;
        if (gridView.Rows.Count > 0) {
            foreach (GridViewRow gr in gridView.Rows) {
                templates.Append(gr.Cells[0].Text + ",");
            }
        }

        var gridView2 = dgv_Primary;
        // Section numbers carry a trailing comma: ticking sections 2 and 4 gives "2,4,". With
        // nothing ticked the string stays empty.
        var sectionCheckedNos = "";

        foreach (GridViewRow gr in gridView2.Rows) {
            var cbx_Section = gr.FindControl("cbx_Section") as CheckBox;
            if (cbx_Section.Checked) {
                sectionCheckedNos = sectionCheckedNos + gr.Cells[0].Text + ",";
            }
        }

        // The values array must stay in the same order as the parameter names array.
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Load_AuditChecklist",
            new[] { "Option", "UniqueInstanceNo", "ChecklistNo", "SelectedSections", "UniquePlanSelectionNo", "SelectedTemplates" },
            new[] { "Save", hf_UniqueInstanceNo.Value, hf_ChecklistNo.Value, sectionCheckedNos, hf_UniquePlanSelectionNo.Value, templates.ToString() }
            );

        // After saving, the parent page is told to close the popup through its btn_SavePopUp
        // button.
        Response.Write("<script> parent.document.querySelector('[id$=btn_SavePopUp]').click(); </script>");
    }

    /// <summary>
    /// The count label uses the number of saved rows, not ticked checkboxes. For example, 3 saved
    /// rows in a 10-row grid gives "3 Selected out of 10 Sections".
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e) {
        sub_Refresh_QueryStrings();
        sub_HeaderFooter(dgv_Primary);

        var dtCheckedItems = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Load_AuditChecklist", 
            new[] { "Option", "UniqueInstanceNo", "ChecklistNo", "UniquePlanSelectionNo" }, 
            new[] { "Read", hf_UniqueInstanceNo.Value, hf_ChecklistNo.Value, hf_UniquePlanSelectionNo.Value });

        GridView gridView = dgv_Primary;
        bool lockSections = false;
        if (dtCheckedItems.Rows.Count > 0) {
            // Every saved row is compared with every grid row by the section number in cell 0. A
            // nonzero Locked value disables that checkbox.
            for (int i = 0; i < dtCheckedItems.Rows.Count; i++) {
                foreach (GridViewRow gr in gridView.Rows) {
                    if (gr.Cells[0].Text == dtCheckedItems.Rows[i]["SectionNo"].ToString()) {
                        (gr.FindControl("cbx_Section") as CheckBox).Checked = true;
                        if (dtCheckedItems.Rows[i]["Locked"].ToString() != "0") {
                            (gr.FindControl("cbx_Section") as CheckBox).Enabled = false;
                            lockSections = true;
                        }
                        else {
                            (gr.FindControl("cbx_Section") as CheckBox).Enabled = true;
                        }
                    }
                }
            }
            // Clear is only changed when saved rows exist. If any section is locked, Clear is
            // disabled.
            btn_Clear.Enabled = !lockSections;
        }
        lbl_SectionCount.Text = dtCheckedItems.Rows.Count.ToString() + " Selected out of " + gridView.Rows.Count.ToString() + " Sections";
    }
    
    /// <summary>
    /// The header is restyled and the footer row hidden only when the grid has rows.
    /// </summary>
    protected void sub_HeaderFooter(GridView gv) {
        if (gv.Rows.Count > 0) {
            //Header Section
            gv.HeaderStyle.BackColor = Color.LightGray;
            gv.HeaderStyle.ForeColor = Color.Black;

            //Footer Section
            gv.FooterRow.Visible = false;
        }
    }
    
    /// <summary>
    /// This ticks every row, including disabled ones, then refreshes the count.
    /// </summary>
    protected void btn_Select_Click(object sender, EventArgs e) {
        GridView gridView = dgv_Primary;
        foreach (GridViewRow gr in gridView.Rows) {
            (gr.FindControl("cbx_Section") as CheckBox).Checked = true;
        }

        sub_SelectedSection();
    }
    
    /// <summary>
    /// The count is rebuilt from the checkboxes. When it reaches zero, the template list is reset
    /// through sub_Load_Checklist_Template(false).
    /// </summary>
    protected void sub_SelectedSection() {
        GridView gridView = dgv_Primary;
        int i = 0;
        foreach (GridViewRow gr in gridView.Rows) {
            if ((gr.FindControl("cbx_Section") as CheckBox).Checked) {
                i++;
            }
        }

        if (i == 0) {
            sub_Load_Checklist_Template(false);
        }

        lbl_SectionCount.Text = Server.HtmlEncode(i.ToString() + " Selected out of " + gridView.Rows.Count.ToString() + " Sections");
    }
    
    protected void cbx_Section_CheckedChanged(object sender, EventArgs e) {
        sub_SelectedSection();
    }
    
    /// <summary>
    /// Only enabled checkboxes are cleared, so locked sections stay ticked. The template list is
    /// then reset and the count refreshed.
    /// </summary>
    protected void btn_Clear_Click(object sender, EventArgs e) {
        GridView gridView = dgv_Primary;
        foreach (GridViewRow gr in gridView.Rows) {
            var checkBox = (gr.FindControl("cbx_Section") as CheckBox);
            if (checkBox.Enabled) {
                (gr.FindControl("cbx_Section") as CheckBox).Checked = false;
            }
        }

        sub_Load_Checklist_Template(false);
        sub_SelectedSection();
    }
    
    protected void btn_Show_Click(object sender, EventArgs e) {
        // The button text holds the toggle state. After a click, "Show All" means only ticked rows
        // are visible and unticked rows get the HideRow class.
        if (btn_Show.Text == "Show Selected") {
            btn_Show.Text = "Show All";
        }
        else {
            btn_Show.Text = "Show Selected";
        }

        GridView gridView = dgv_Primary;
        if (btn_Show.Text == "Show All") {
            foreach (GridViewRow gr in gridView.Rows) {
                if ((gr.FindControl("cbx_Section") as CheckBox).Checked) {
                    gr.CssClass = "";
                }
                else {
                    gr.CssClass = "HideRow";
                }
            }
        }
        else {
            foreach (GridViewRow gr in gridView.Rows) {
                gr.CssClass = "";
            }
        }
    }
    
    protected void btn_LoadTemplate_Click(object sender, EventArgs e) {
        // The grid has no data source on postback, so the table is rebuilt from the rendered cells
        // before the chosen template is appended and the grid is rebound.
        DataTable newdt = new DataTable();
        newdt.Columns.Add("ChecklistTemplateNo");
        newdt.Columns.Add("ChecklistTemplateName");

        var selValue = ddl_DefaultCheckList.SelectedValue;

        foreach (GridViewRow gr in dgv_Checklist_Template.Rows) {
            DataRow newRow = newdt.NewRow();
            newRow["ChecklistTemplateNo"] = gr.Cells[0].Text;
            newRow["ChecklistTemplateName"] = gr.Cells[1].Text;
            newdt.Rows.Add(newRow);
        }

        DataRow newrow2 = newdt.NewRow();
        newrow2["ChecklistTemplateNo"] = selValue;
        newrow2["ChecklistTemplateName"] = ddl_DefaultCheckList.SelectedItem;
        newdt.Rows.Add(newrow2);

        dgv_Checklist_Template.DataSource = newdt;
        dgv_Checklist_Template.DataBind();

        // The added template leaves the drop-down, so it cannot be selected again.
        var listItem = ddl_DefaultCheckList.Items.FindByValue(ddl_DefaultCheckList.SelectedValue.ToString());
        ddl_DefaultCheckList.Items.Remove(listItem);

        // Each grid section that matches a template section is ticked. Sections ticked before stay
        // ticked, because this only sets Checked to true.
        var templateItems = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Load_Checklist_Template", 
            new[] { "Option", "ChecklistTemplateNo", },
            new[] { "ReadItems", selValue }
            );

        GridView gridView = dgv_Primary;
        if (templateItems.Rows.Count > 0) {
            for (int i = 0; i < templateItems.Rows.Count; i++) {
                foreach (GridViewRow gr in gridView.Rows) {
                    if (gr.Cells[0].Text == templateItems.Rows[i]["SectionNo"].ToString()) {
                        (gr.FindControl("cbx_Section") as CheckBox).Checked = true;
                    }
                }
            }
        }
        // The Load button stays enabled only while templates remain in the drop-down.
        if (ddl_DefaultCheckList.Items.Count > 0) {
            btn_LoadTemplate.Enabled = true;
        }
        else {
            btn_LoadTemplate.Enabled = false;
        }
        // If no section is ticked after loading, for example when the template has no matching
        // sections, sub_SelectedSection resets the template list, which drops the template just
        // added.
        sub_SelectedSection();
    }
}
