/*
 * Drives a four-level setup screen: checklist groups for a chosen sample group, then checklists,
 * then sections, then fields. Each level has a grid, a details view in a panel for editing or
 * inserting, a status radio list, and add and close buttons. Row commands store the selected row's
 * data keys in hidden fields and reveal the next level down, while locking the level above until
 * its close button is pressed. Hidden fields carry these keys across postbacks, and the
 * data-source Inserted and Updated handlers rebind the grids and reset selections after each save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using AjaxControlToolkit;
using System.Data.SqlClient;

public class p11_Setup_Checklist : System.Web.UI.Page
{
    protected ScriptManager sm_P11;
    protected DropDownList ddl_SampleGroup;
    protected telririx.PhoenixButton btn_Add;
    protected Table Table1;
    protected Label lbl_CurentStatus_ChecklistGroup;
    protected RadioButtonList rbt_CurrentStatus_ChecklistGroup;
    protected Panel pn_MenuItems;
    protected GridView dgv_ChecklistGroup;
    protected DetailsView ddv_ChecklistGroup;
    protected Panel pnl_ddv_ChecklistGroup;
    protected Label lbl_CurentStatus_Checklist;
    protected RadioButtonList rbt_CurrentStatus_Checklist;
    protected telririx.PhoenixButton btn_AddNewChecklist;
    protected telririx.PhoenixButton btn_CloseChecklist;
    protected Panel pnl_AddChecklist;
    protected GridView dgv_Primary;
    protected DetailsView ddv_Primary;
    protected Panel pnl_ddv_Primary;
    protected Label lbl_CurrentStatus_Section;
    protected RadioButtonList rbt_CurrentStatus_Section;
    protected telririx.PhoenixButton btn_AddNewSection;
    protected telririx.PhoenixButton btn_CloseSection;
    protected Panel pnl_AddSection;
    protected GridView dgv_Secondary;
    protected DetailsView ddv_Secondary;
    protected Panel pnl_ddv_Secondary;
    protected Label lbl_CurrentStatus_Field;
    protected RadioButtonList rbt_CurrentStatus_Field;
    protected telririx.PhoenixButton btn_AddNewField;
    protected telririx.PhoenixButton btn_CloseField;
    protected Panel pnl_AddField;
    protected GridView dgv_Tertiary;
    protected DetailsView ddv_Tertiary;
    protected Panel pnl_ddv_Tertiary;
    protected Table tbl_top;
    protected telririx.PhoenixSqlDataSource sql_ChecklistGroup;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected telririx.PhoenixSqlDataSource sql_Secondary;
    protected telririx.PhoenixSqlDataSource sql_Tertiary;
    protected telririx.PhoenixSqlDataSource sql_ChecklistGroupDV;
    protected telririx.PhoenixSqlDataSource sql_PrimaryDV;
    protected telririx.PhoenixSqlDataSource sql_SecondaryDV;
    protected telririx.PhoenixSqlDataSource sql_TertiaryDV;
    protected Button btn_ClosePopUp;
    protected LinkButton lb_QuickTip;
    protected ModalPopupExtender mpe_QuickTip;
    protected HtmlIframe ifm_QuickTip;
    protected Panel pnl_QuickTip;
    protected HiddenField hf_ChecklistNo;
    protected HiddenField hf_SectionNo;
    protected HiddenField hf_FieldNo;
    protected HiddenField hf_UniqueNo;
    protected HiddenField hf_SourceDocumentNo;
    protected HiddenField hf_SamUserNo;
    protected HiddenField hf_GroupTitle;
    protected HiddenField hf_SectionTitle;
    protected HiddenField hf_SampleGroupNo;
    protected HiddenField hf_ChecklistGroupNo;
    protected HiddenField hf_QuickTipNo;

    /// <summary>
    /// Casts the base master page to Site so that MenuTitle and setUserName can be used; the direct
    /// cast throws InvalidCastException if the page runs under a master of another type.
    /// </summary>
    public new Site Master
    {
        get { return (Site)base.Master; }
    }

    private string Record = " Records";

    /// <summary>
    /// Runs its setup only on the first request. Postbacks keep the dropdown items, hidden-field
    /// values and the master's state through view state instead of rebuilding them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Checklist Setup";
            }

            // A missing session value and the value "0" are both treated as no user, and both fall
            // back to "1". For example, Session["UserNo"] = 0 gives hf_SamUserNo = "1".
            if (Session["UserNo"] != null && Session["UserNo"].ToString() != "0")
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                hf_SamUserNo.Value = "1";
            }
            Master.setUserName(hf_SamUserNo.Value);

            // The two arrays are the same length, and their entries line up by position when
            // passed to PhoenixUtils.sub_DropDown with the "p11_List_LookupCode" name.
            string[] SelectFields = { "Option", "LookupCategory" };
            string[] SelectDescription = { "LookupWithSelect", "Sample Group" };
            PhoenixUtils.sub_DropDown( ddl_SampleGroup,"p11_List_LookupCode", SelectFields, SelectDescription);
            // The menu panel stays hidden until a non-zero sample group is picked in
            // ddl_SampleGroup_SelectedIndexChanged.
            pn_MenuItems.Visible = false;
        }
    }

    /// <summary>
    /// Disables its own button so a second insert can't be started. sql_PrimaryDV_Inserted or a
    /// Cancel in ddv_Primary_ItemCommand enables it again.
    /// </summary>
    protected void btn_AddNewChecklist_Click(object sender, EventArgs e)
    {
        pnl_ddv_Primary.Visible = true;
        ddv_Primary.Visible = true;

        btn_AddNewChecklist.Enabled = false;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);
    }

    /// <summary>
    /// Handles every command raised by the checklist grid, and the order of the blocks matters. Row
    /// keys are captured first, then the command-specific view changes are applied, and finally the
    /// field level is collapsed for every command, Sort included.
    /// </summary>
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = dgv_Primary;
        dgv_Secondary.SelectedIndex = -1;

        dgv_Tertiary.Visible = false;
        // For a Sort command, CommandArgument holds the sort expression rather than a row index,
        // so Convert.ToInt32 would throw; only the other commands parse it into the shared MyIndex
        // field.
        if (e.CommandName != "Sort")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            hf_ChecklistNo.Value = dgv.SelectedDataKey["ChecklistNo"].ToString();
        }
        // Select opens the chosen checklist in edit mode and collapses the section level below it,
        // so no sections from an earlier drill-down stay on screen.
        if (e.CommandName == "Select")
        { 
            ddv_Primary.Visible = true;
            pnl_ddv_Primary.Visible = true;
            lbl_CurrentStatus_Section.Visible = false;
            pnl_AddSection.Visible = false;
            dgv_Secondary.Visible = false;
            ddv_Primary.ChangeMode(DetailsViewMode.Edit);
            rbt_CurrentStatus_Checklist.Enabled = true;
            btn_AddNewChecklist.Enabled = true;
            btn_CloseChecklist.Enabled = true;
        }
        // Section drills into the chosen checklist. It stores QuickTipNo and Title alongside
        // ChecklistNo, and locks the checklist-level controls; btn_CloseSection_Click unlocks them
        // again.
        if (e.CommandName == "Section")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            hf_ChecklistNo.Value = dgv.SelectedDataKey["ChecklistNo"].ToString();
            hf_QuickTipNo.Value  = dgv.SelectedDataKey["QuickTipNo"].ToString();

            hf_GroupTitle.Value = dgv.SelectedDataKey["Title"].ToString();
            ddv_Primary.Visible = false;
            pnl_ddv_Primary.Visible = false;
            dgv_Secondary.Visible = true;
            dgv.FooterRow.Cells[1].Text = "";
            rbt_CurrentStatus_Checklist.Enabled = false;
            btn_AddNewChecklist.Enabled = false;
            btn_CloseChecklist.Enabled = false;
            pnl_AddSection.Visible = true;
            btn_AddNewSection.Visible = true;
            btn_AddNewSection.Enabled = true;
            lbl_CurrentStatus_Section.Visible = true;
            rbt_CurrentStatus_Section.Visible = true;
            rbt_CurrentStatus_Section.Enabled = true;
            // Rebinds only after hf_QuickTipNo is set, because dgv_Secondary_DataBound reads that
            // value to decide which row buttons to show.
            dgv_Secondary.DataBind();
            
        }
        // These lines run for every command, so any action on the checklist grid hides the field
        // level and leaves Close Section usable.
        pnl_ddv_Tertiary.Visible = false;
        pnl_AddField.Visible = false;
        lbl_CurrentStatus_Field.Visible = false;
        btn_CloseSection.Enabled = true;

    }

    /// <summary>
    /// Cancel returns to the grid and enables the add button again, because
    /// btn_AddNewChecklist_Click disabled it when insert mode began.
    /// </summary>
    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_ddv_Primary.Visible = false;
            dgv_Secondary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Primary.Visible = true;
            ddv_Primary.Visible = false;
            btn_AddNewChecklist.Enabled = true;
        }
    }

    /// <summary>
    /// In insert mode, disables the details view's Cancel button. The button is found by position
    /// (row 4, cell 0, third control), which depends on the view's field layout. If that layout
    /// differs, the index or cast exception is swallowed and the view renders unchanged.
    /// </summary>
    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
        {
            try
            {
                Button cancel = (Button)ddv_Primary.Rows[4].Cells[0].Controls[2];
                cancel.Enabled = false;
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Cancel restores the section grid and enables both section buttons again;
    /// btn_AddNewSection_Click disabled them on entering insert mode.
    /// </summary>
    protected void ddv_Secondary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_ddv_Secondary.Visible = false;
            lbl_CurrentStatus_Field.Visible = false;
            rbt_CurrentStatus_Field.Visible = false;
            btn_AddNewField.Visible = false;
            dgv_Tertiary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Secondary.Visible = true;
            ddv_Secondary.Visible = false;
            btn_AddNewSection.Enabled = true;
            btn_CloseSection.Enabled = true;
        }
    }
    /// <summary>
    /// Uses the same positional lookup as ddv_Primary_DataBound, but at row 6, matching this view's
    /// longer field list.
    /// </summary>
    protected void ddv_Secondary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Secondary.CurrentMode == DetailsViewMode.Insert)
        {
            try
            {
                Button cancel = (Button)ddv_Secondary.Rows[6].Cells[0].Controls[2];
                cancel.Enabled = false;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// The local MyIndex hides the class field of the same name, so this handler does not change
    /// the index shared with the other grids. As with the checklist grid, Sort is excluded from
    /// index parsing.
    /// </summary>
    protected void dgv_Secondary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = dgv_Secondary;
        dgv_Secondary.Visible = true;
        dgv_Tertiary.Visible = false;
        btn_CloseField.Enabled = true;
        int MyIndex = -1;

        if (e.CommandName != "Sort")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            // SectionNo is copied into both hf_UniqueNo and hf_SectionNo. hf_SourceDocumentNo and
            // hf_SectionNo then feed the QuickTip popup address below.
            hf_UniqueNo.Value = dgv.SelectedDataKey["SectionNo"].ToString();
            hf_SectionNo.Value = dgv.SelectedDataKey["SectionNo"].ToString();
            hf_SectionTitle.Value = dgv.SelectedDataKey["Title"].ToString();
            hf_SourceDocumentNo.Value = dgv.SelectedDataKey["SourceDocumentNo"].ToString();
            
        }

        if (e.CommandName == "Select")
        {

            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            // Clears any field selection left from a previously opened section before this
            // section's edit form is shown.
            dgv_Tertiary.SelectedIndex = -1;

            ddv_Secondary.Visible = true;
            pnl_ddv_Secondary.Visible = true;
            lbl_CurrentStatus_Field.Visible = false;
            pnl_AddField.Visible = false;
            ddv_Secondary.ChangeMode(DetailsViewMode.Edit);
            rbt_CurrentStatus_Section.Enabled = true;
            btn_AddNewSection.Enabled = true;
            btn_CloseSection.Enabled = true;
        }

        // Opens the section-level quick tip in the popup iframe, using FieldNo=0. For example,
        // SourceDocumentNo 5, ChecklistGroupNo 3 and SectionNo 12 give
        // "p11_QuickTipEdit.aspx?SourceDocumentNo=5&ChecklistGroupNo=3&SectionNo=12&FieldNo=0&ReadOnly=No&LevelNo=0".
        // hf_ChecklistGroupNo comes from an earlier command on the group grid.
        if (e.CommandName == "QuickTip")
        {
            // The panel must be rendered (Visible true) for mpe_QuickTip.Show to have content to
            // display; the "visible" class is added alongside.
            pnl_QuickTip.Attributes.Add("class", "visible");
            pnl_QuickTip.Visible = true;
            ifm_QuickTip.Attributes["src"] = "p11_QuickTipEdit.aspx?SourceDocumentNo=" + hf_SourceDocumentNo.Value +
                                                                  "&ChecklistGroupNo="+  hf_ChecklistGroupNo.Value +
                                                                  "&SectionNo="+  hf_SectionNo.Value +
                                                                  "&FieldNo=0&ReadOnly=No&LevelNo=0";
            mpe_QuickTip.Show();
            ddv_Secondary.Visible = false;
            ddv_Tertiary.Visible = false;
        }
        // Field drills into the chosen section and locks section-level controls, including Close
        // Section, until btn_CloseField_Click is pressed. The field details view is reset to
        // read-only and hidden, so an edit or insert form from another section isn't carried over.
        if (e.CommandName == "Field")
        {
            ddv_Secondary.Visible = false;
            pnl_ddv_Secondary.Visible = false;
            dgv.FooterRow.Cells[1].Text = "";
            rbt_CurrentStatus_Section.Enabled = false;
            btn_AddNewSection.Enabled = false;
            dgv_Tertiary.Visible = true;
            pnl_AddSection.Visible = true;

            rbt_CurrentStatus_Section.Visible = true;

            lbl_CurrentStatus_Field.Visible = true;
            rbt_CurrentStatus_Field.Visible = true;
            rbt_CurrentStatus_Field.Enabled = true;
            btn_AddNewField.Visible = true;
            pnl_AddField.Visible = true;
            rbt_CurrentStatus_Field.Enabled = true;
            btn_AddNewField.Enabled = true;
            btn_CloseSection.Enabled = false;
            dgv_Tertiary.DataBind();
            ddv_Tertiary.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_Tertiary.Visible = false;
        }
    }

    /// <summary>
    /// Selects row 0 up front, so a Sort command leaves the first row selected. Other commands then
    /// move the selection to the row given in CommandArgument.
    /// </summary>
    protected void dgv_Tertiary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = dgv_Tertiary;
        dgv.Visible = true;
        dgv_Secondary.Visible = true;
        int MyIndex = 0;
        dgv.SelectedIndex = MyIndex;

        if (e.CommandName != "Sort")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;

            // Reads data keys only when the grid has rows and the index is not negative. Otherwise
            // the hidden fields keep their previous values.
            if (dgv.Rows.Count > 0 && MyIndex > -1)
            {
                hf_FieldNo.Value = dgv.SelectedDataKey["FieldNo"].ToString();
                // hf_SectionNo is overwritten with the field row's own SectionNo, which the
                // QuickTip address below then uses.
                hf_SectionNo.Value = dgv.SelectedDataKey["SectionNo"].ToString();
                hf_SourceDocumentNo.Value = dgv.SelectedDataKey["SourceDocumentNo"].ToString();
            }

        }

        if (e.CommandName == "Select")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            ddv_Tertiary.Visible = true;

            ddv_Tertiary.ChangeMode(DetailsViewMode.Edit);
         }

        // Same popup as the section-level quick tip, but FieldNo carries the selected field's key
        // instead of 0.
        if (e.CommandName == "QuickTip")
        {
            pnl_QuickTip.Attributes.Add("class", "visible");
            pnl_QuickTip.Visible = true;
            ifm_QuickTip.Attributes["src"] = "p11_QuickTipEdit.aspx?SourceDocumentNo=" + hf_SourceDocumentNo.Value +
                                                                  "&ChecklistGroupNo=" + hf_ChecklistGroupNo.Value +
                                                                  "&SectionNo=" + hf_SectionNo.Value +
                                                                  "&FieldNo=" + hf_FieldNo.Value +
                                                                  "&ReadOnly=No&LevelNo=0";
            mpe_QuickTip.Show();
            ddv_Tertiary.Visible = false;
        }
    }
    /// <summary>
    /// When the checklist status list is set to "0", every row's Section button is disabled, so no
    /// drill-down is possible from that list; any other value enables them. This runs after each
    /// bind.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv_1 = dgv_Primary;

        if (gv_1.Rows.Count > 0)
        { 
            foreach (GridViewRow gvr in gv_1.Rows)
            {
                if (rbt_CurrentStatus_Checklist.SelectedValue == "0")
                {
                    ((Button)gvr.FindControl("btn_Section")).Enabled = false;
                }
                else
                {
                    ((Button)gvr.FindControl("btn_Section")).Enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Applies the same status rule to each row's Field button. When hf_QuickTipNo is "2", it also
    /// hides the row's QuickTip button and sets the Field and Select buttons to 60 pixels wide (int
    /// converts to a pixel Unit).
    /// </summary>
    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        GridView gv_1 = dgv_Secondary;
        foreach (GridViewRow gvr in gv_1.Rows)
        {
            if (rbt_CurrentStatus_Section.SelectedValue == "0")
            {
                ((Button)gvr.FindControl("btn_Field")).Enabled = false;
            }
            else
            {
                ((Button)gvr.FindControl("btn_Field")).Enabled = true;
            }

            if (hf_QuickTipNo.Value == "2")
            {
                ((Button)gvr.FindControl("btn_QuickTip")).Visible = false;
                ((Button)gvr.FindControl("btn_Field")).Width = 60;
                ((Button)gvr.FindControl("btn_Select")).Width = 60;
            }


        }
    }
    /// <summary>
    /// hf_QuickTipNo "1" hides the field-level QuickTip button, while "2" hides the section-level
    /// one in dgv_Secondary_DataBound. Any other value leaves both shown.
    /// </summary>
    protected void dgv_Tertiary_DataBound(object sender, EventArgs e)
    {
        GridView gv_1 = dgv_Tertiary;
        foreach (GridViewRow gvr in gv_1.Rows)
        {
            if (hf_QuickTipNo.Value == "1")
            {
                ((Button)gvr.FindControl("btn_QuickTip")).Visible = false;
            }

        }
    }

    /// <summary>
    /// Hides the checklist grid while the insert form is open. sql_PrimaryDV_Inserted shows the
    /// grid again, and so does ddv_Primary_ItemCommand on Cancel.
    /// </summary>
    protected void btn_AddGroup_Click(object sender, EventArgs e)
    {
        dgv_Primary.Visible = false;
        pnl_ddv_Primary.Visible = true;
        ddv_Primary.Visible = true;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);

    }
    /// <summary>
    /// After a checklist update, clears the selection before rebinding so that no row stays
    /// highlighted against data that may have re-sorted. It also collapses the section level.
    /// </summary>
    protected void sql_PrimaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        lbl_CurrentStatus_Section.Visible = false;
        pnl_AddSection.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        dgv_Primary.DataBind();
    }
    /// <summary>
    /// Enables the add button again, since it was disabled when insert mode began, and shows the
    /// rebound grid with no row selected.
    /// </summary>
    protected void sql_PrimaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.Visible = true;
        dgv_Primary.DataBind();
        btn_AddNewChecklist.Enabled = true;
        dgv_Primary.SelectedIndex = -1;
    }

    /// <summary>
    /// After a section update, collapses the field level and returns the section details view to
    /// read-only. It also hides the view, so the next Select starts from a fresh edit form.
    /// </summary>
    protected void sql_SecondaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        lbl_CurrentStatus_Field.Visible = false;
        pnl_AddField.Visible = false;
        btn_AddNewField.Visible = false;
        rbt_CurrentStatus_Field.Visible = false;
        dgv_Tertiary.Visible = false;
        dgv_Secondary.DataBind();
        ddv_Secondary.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Secondary.Visible = false;

    }
    /// <summary>
    /// Shows the grid again and enables Add Section after an insert. Close Section, which
    /// btn_AddNewSection_Click also disabled, stays disabled here.
    /// </summary>
    protected void sql_SecondaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Secondary.DataBind();
        dgv_Secondary.Visible = true;
        ddv_Secondary.Visible = false;
        btn_AddNewSection.Enabled = true;
    }

    /// <summary>
    /// Disables both Add Section and Close Section while the insert form is open. Cancel in
    /// ddv_Secondary_ItemCommand enables both again.
    /// </summary>
    protected void btn_AddNewSection_Click(object sender, EventArgs e)
    {
        pnl_ddv_Secondary.Visible = true;
        ddv_Secondary.Visible = true;

        btn_AddNewSection.Enabled = false;
        btn_CloseSection.Enabled = false;
        ddv_Secondary.ChangeMode(DetailsViewMode.Insert);
    }
    /// <summary>
    /// Clears the field selection before rebinding, so the highlighted row can't point at a
    /// different record after the update.
    /// </summary>
    protected void sql_TertiaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Tertiary.SelectedIndex = -1;
        dgv_Tertiary.DataBind();
        dgv_Tertiary.Visible = true;

    }
    /// <summary>
    /// Enables Add Field again, since btn_AddNewField_Click disabled it when insert mode began.
    /// </summary>
    protected void sql_TertiaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Tertiary.DataBind();
        btn_AddNewField.Enabled = true;
    }
    /// <summary>
    /// Cancel hides the field form and enables both Add Field and Close Field again.
    /// </summary>
    protected void ddv_Tertiary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            pnl_ddv_Tertiary.Visible = false;
        }
        if (e.CommandName == "Cancel")
        {
            dgv_Tertiary.Visible = true;
            ddv_Tertiary.Visible = false;
            btn_AddNewField.Enabled = true;
            btn_CloseField.Enabled = true;
        }
    }
    /// <summary>
    /// Uses the same positional Cancel-disabling as the other details views (row 4, cell 0, third
    /// control). Any exception from a different layout is swallowed.
    /// </summary>
    protected void ddv_Tertiary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Tertiary.CurrentMode == DetailsViewMode.Insert)
        {
            try
            {
                Button cancel = (Button)ddv_Tertiary.Rows[4].Cells[0].Controls[2];
                cancel.Enabled = false;
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Opens the selected field in edit mode together with its panel and status controls. This
    /// complements the Select branch of dgv_Tertiary_RowCommand.
    /// </summary>
    protected void dgv_Tertiary_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_AddField.Visible = true;
        ddv_Tertiary.Visible = true;
        pnl_ddv_Tertiary.Visible = true;
        rbt_CurrentStatus_Field.Visible = true;
        rbt_CurrentStatus_Field.Enabled = true;
        btn_AddNewField.Enabled = true;
        ddv_Tertiary.ChangeMode(DetailsViewMode.Edit);


    }
    /// <summary>
    /// Keeps the field grid visible beside the insert form, and disables Add Field until the insert
    /// completes or is cancelled.
    /// </summary>
    protected void btn_AddNewField_Click(object sender, EventArgs e)
    {

        dgv_Tertiary.Visible = true;
        pnl_ddv_Tertiary.Visible = true;
        ddv_Tertiary.Visible = true;
        btn_AddNewField.Enabled = false;
        ddv_Tertiary.ChangeMode(DetailsViewMode.Insert);

    }

    /// <summary>
    /// Shared by dgv_Primary_RowCommand and dgv_ChecklistGroup_RowCommand. A page instance lives
    /// for one request, so this value does not carry over between postbacks.
    /// </summary>
    int MyIndex;
    /// <summary>
    /// Changing the checklist status clears the selection and collapses the whole section level.
    /// With status "0", adding is disabled, and dgv_Primary_DataBound disables the Section buttons
    /// on the next bind.
    /// </summary>
    protected void rbt_CurrentStatus_Checklist_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_CurrentStatus_Section.Visible = false;
        pnl_AddSection.Visible = false;
        btn_AddNewSection.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        rbt_CurrentStatus_Section.Visible = false;
        dgv_Secondary.Visible = false;
         if (rbt_CurrentStatus_Checklist.SelectedValue == "0")
        {
            btn_AddNewChecklist.Enabled = false;
        }
        else
        {

            btn_AddNewChecklist.Enabled = true;
        
        }
    }
    /// <summary>
    /// Uses the same pattern one level down: it collapses the field level, clears the section
    /// selection, and allows Add Section only when the status is not "0".
    /// </summary>
    protected void rbt_CurrentStatus_Section_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_CurrentStatus_Field.Visible = false;
        pnl_AddField.Visible = false;
        btn_AddNewField.Visible = false;
        dgv_Secondary.SelectedIndex = -1;
        rbt_CurrentStatus_Field.Visible = false;
        dgv_Tertiary.Visible = false;
        if (rbt_CurrentStatus_Section.SelectedValue == "0")
        {
            btn_AddNewSection.Enabled = false;
        }
        else
        {
            btn_AddNewSection.Enabled = true;
        }
    }

    /// <summary>
    /// Clears the field selection and enables Add Field unless the status is "0".
    /// </summary>
    protected void rbt_CurrentStatus_Field_SelectedIndexChanged(object sender, EventArgs e)
    {
       dgv_Tertiary.SelectedIndex = -1;
        if (rbt_CurrentStatus_Field.SelectedValue == "0")
        {
             btn_AddNewField.Enabled = false;
        }
        else
        {
            btn_AddNewField.Enabled = true;
        }
    }

    /// <summary>
    /// After a sort, a row index points at a different record, so the selection is cleared.
    /// hf_UniqueNo and hf_ChecklistNo are reset to "0" so no earlier checklist key survives.
    /// </summary>
    protected void dgv_Primary_Sorted(object sender, EventArgs e)
    {
        dgv_Primary.SelectedIndex = -1;
        hf_UniqueNo.Value = "0";
        hf_ChecklistNo.Value = "0";
        lbl_CurrentStatus_Section.Visible = false;
        pnl_AddSection.Visible = false;
    }

    /// <summary>
    /// Sorting sections hides the field level, since it belonged to a section that may now sit on
    /// another row.
    /// </summary>
    protected void dgv_Secondary_Sorted(object sender, EventArgs e)
    {
        lbl_CurrentStatus_Field.Visible = false;
        pnl_AddField.Visible = false;
    }

    protected void sql_Tertiary_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
    {
        string SectionNo = hf_SectionNo.Value;

    }

   
    /// <summary>
    /// Closes the section level and resets its status to "1". It then enables the checklist-level
    /// controls that the "Section" command disabled.
    /// </summary>
    protected void btn_CloseSection_Click(object sender, EventArgs e)
    {
        lbl_CurrentStatus_Section.Visible = false;
        pnl_AddSection.Visible = false;
        dgv_Secondary.Visible = false;
        dgv_Secondary.SelectedIndex = -1;
        dgv_Tertiary.SelectedIndex = -1;
        rbt_CurrentStatus_Section.SelectedValue = "1";
        dgv_Primary.SelectedIndex = -1;
        
             rbt_CurrentStatus_Checklist.Enabled = true;
             btn_AddNewChecklist.Enabled = true;
            btn_CloseChecklist.Enabled = true;
    }


    /// <summary>
    /// Closes the field level and resets its status to "1". It then enables the section-level
    /// controls that the "Field" command disabled, Close Section included.
    /// </summary>
    protected void btn_CloseField_Click(object sender, EventArgs e)
    {
        lbl_CurrentStatus_Field.Visible = false;
        pnl_AddField.Visible = false;
        dgv_Tertiary.Visible = false;
        dgv_Tertiary.SelectedIndex = -1;
        rbt_CurrentStatus_Field.SelectedValue = "1";
        dgv_Secondary.SelectedIndex = -1;

        rbt_CurrentStatus_Section.Enabled = true;
        btn_AddNewSection.Enabled = true;
        btn_CloseSection.Enabled = true;
    }


    /// <summary>
    /// Removes the iframe's src, which is kept in view state, so the quick-tip page doesn't load
    /// again on later postbacks. It also rebinds both grids so that data changed in the popup is
    /// read again.
    /// </summary>
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        ifm_QuickTip.Attributes.Remove("src");
        dgv_Secondary.DataBind();
        dgv_Tertiary.DataBind();
        ddv_Secondary.Visible = false;
        ddv_Tertiary.Visible = false;

    }

    /// <summary>
    /// Stores SampleGroupNo and ChecklistGroupNo for every non-Sort command. The QuickTip addresses
    /// built at the section and field levels read hf_ChecklistGroupNo.
    /// </summary>
    protected void dgv_ChecklistGroup_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = dgv_ChecklistGroup;
        if (e.CommandName != "Sort")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            hf_SampleGroupNo.Value = dgv.SelectedDataKey["SampleGroupNo"].ToString();
            hf_ChecklistGroupNo.Value = dgv.SelectedDataKey["ChecklistGroupNo"].ToString();
        }

        // Select edits the group itself and hides every level below it, so no checklists, sections
        // or fields from another group stay visible.
        if (e.CommandName == "Select")
        {
            pnl_ddv_ChecklistGroup.Visible = true;
            ddv_ChecklistGroup.ChangeMode(DetailsViewMode.Edit);
            btn_Add.Enabled = true;
            rbt_CurrentStatus_ChecklistGroup.Enabled = true;
            lbl_CurentStatus_Checklist.Visible=false;
            pnl_AddChecklist.Visible = false;
            dgv_Primary.Visible = false;
            pnl_ddv_Primary.Visible = false;
            ddv_Primary.Visible = false;
            lbl_CurrentStatus_Section.Visible = false;
            pnl_AddSection.Visible = false;
            dgv_Secondary.Visible=false;
            ddv_Secondary.Visible = false;
            lbl_CurrentStatus_Field.Visible = false;
            pnl_AddField.Visible = false;
            dgv_Tertiary.Visible = false;
            pnl_ddv_Tertiary.Visible = false;
            ddv_Tertiary.Visible = false;
        }
           

        // Checklist drills into the group and locks the group-level Add button and status list.
        // btn_CloseChecklist_Click unlocks them. The grid is rebound with no selection.
        if (e.CommandName == "Checklist")
        {
            MyIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = MyIndex;
            hf_SampleGroupNo.Value = dgv.SelectedDataKey["SampleGroupNo"].ToString();
            hf_ChecklistGroupNo.Value = dgv.SelectedDataKey["ChecklistGroupNo"].ToString();

            dgv_Primary.Visible = true;
            dgv.FooterRow.Cells[1].Text = "";
            pnl_AddChecklist.Visible = true;
            btn_AddNewChecklist.Enabled = true;
            lbl_CurentStatus_Checklist.Visible = true;
            pnl_ddv_ChecklistGroup.Visible = false;
            btn_CloseChecklist.Enabled = true;
            btn_Add.Enabled = false;
            rbt_CurrentStatus_ChecklistGroup.Enabled = false;
            ddv_Primary.Visible = false;
            ddv_Secondary.Visible = false;
            ddv_Tertiary.Visible = false;
            dgv_Primary.SelectedIndex = -1;
            lbl_CurrentStatus_Section.Visible= false;
            lbl_CurrentStatus_Field.Visible = false;
            pnl_AddSection.Visible = false;
            pnl_AddField.Visible = false;
            rbt_CurrentStatus_Checklist.Enabled = true;
            dgv_Primary.DataBind();

        }

    }


    /// <summary>
    /// Choosing a sample group resets the screen to the group grid alone. Value "0" also hides the
    /// menu and every status label, while any other value shows the menu and enables the group and
    /// checklist controls.
    /// </summary>
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnl_ddv_ChecklistGroup.Visible = false;
        pnl_AddChecklist.Visible = false;
        dgv_ChecklistGroup.SelectedIndex = -1;
        dgv_ChecklistGroup.Visible = true;
        lbl_CurentStatus_Checklist.Visible = false;
        dgv_Primary.Visible = false;
        ddv_Primary.Visible = false;
        lbl_CurrentStatus_Section.Visible=false;
        dgv_Secondary.Visible=false;
        pnl_AddSection.Visible = false;
        ddv_Secondary.Visible = false;
        lbl_CurrentStatus_Field.Visible = false;
        pnl_AddField.Visible = false;
        dgv_Tertiary.Visible = false;
        ddv_Tertiary.Visible = false;
        if (ddl_SampleGroup.SelectedValue == "0")
        {
            pn_MenuItems.Visible = false;
            lbl_CurentStatus_ChecklistGroup.Visible = false;
            lbl_CurentStatus_Checklist.Visible = false;
            dgv_Primary.Visible = false;
            pnl_AddChecklist.Visible = false;
            lbl_CurrentStatus_Section.Visible = false;
            pnl_AddSection.Visible = false;
            pnl_ddv_Secondary.Visible = false;
            lbl_CurrentStatus_Field.Visible = false;
            pnl_AddField.Visible = false;
            pnl_ddv_Tertiary.Visible = false;
        }
        else
        {
            pn_MenuItems.Visible = true;
            lbl_CurentStatus_ChecklistGroup.Visible = true;
            btn_Add.Enabled = true;
            rbt_CurrentStatus_ChecklistGroup.Enabled = true;
            rbt_CurrentStatus_Checklist.Enabled = true;
            btn_AddNewChecklist.Enabled = true;

        }

    }
    /// <summary>
    /// Replaces the group grid and menu with the group insert form.
    /// </summary>
    protected void btn_Add_Click(object sender, EventArgs e)
    {
        pn_MenuItems.Visible = false;
        dgv_ChecklistGroup.Visible = false;
        ddv_ChecklistGroup.ChangeMode(DetailsViewMode.Insert);
        lbl_CurentStatus_ChecklistGroup.Visible = false;
        pnl_ddv_ChecklistGroup.Visible = true;
    }

    /// <summary>
    /// Cancel leaves the insert or edit form and shows the rebound group grid again.
    /// </summary>
    protected void ddv_ChecklistGroup_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Cancel")
        {
            pnl_ddv_ChecklistGroup.Visible = false;
            ddv_Primary.Visible = false;
            btn_AddNewChecklist.Enabled = true;
            dgv_ChecklistGroup.Visible = true;
            dgv_ChecklistGroup.DataBind();
        }
    }
    /// <summary>
    /// Closes the checklist level and resets its status to "1". It clears the checklist, section
    /// and group selections, and unlocks the group-level controls that the "Checklist" command
    /// disabled.
    /// </summary>
    protected void btn_CloseChecklist_Click(object sender, EventArgs e)
    {
        lbl_CurentStatus_Checklist.Visible = false;
        pnl_AddChecklist.Visible = false;
        dgv_Primary.Visible = false;
        dgv_Primary.SelectedIndex = -1;
        dgv_Secondary.SelectedIndex = -1;
        rbt_CurrentStatus_Checklist.SelectedValue = "1";
        dgv_ChecklistGroup.SelectedIndex = -1;

        rbt_CurrentStatus_Checklist.Enabled = true;
        btn_Add.Enabled = true;
        rbt_CurrentStatus_ChecklistGroup.Enabled = true;
    }

    /// <summary>
    /// After a group insert, copies the sample group chosen inside the insert form to the page's
    /// ddl_SampleGroup. This only happens when FindControl returns a DropDownList.
    /// </summary>
    protected void sql_ChecklistGroupDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_ChecklistGroup.Visible = true;
        dgv_ChecklistGroup.DataBind();
        btn_Add.Enabled = true;
        rbt_CurrentStatus_ChecklistGroup.Enabled = true;

        DropDownList DL = ddv_ChecklistGroup.FindControl("ddl_SampleGroup") as DropDownList;
		
		if (DL != null)
		{    
			ddl_SampleGroup.SelectedValue = DL.SelectedValue;

		}
     }


    /// <summary>
    /// Clears the group selection before rebinding after an update, as the other Updated handlers
    /// do.
    /// </summary>
    protected void sql_ChecklistGroupDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_ChecklistGroup.SelectedIndex = -1;
        dgv_ChecklistGroup.DataBind();
    }

    /// <summary>
    /// When the grid has rows, shows the menu and enables each row's btn_Section unless the group
    /// status is "0". An empty grid leaves the menu's visibility unchanged.
    /// </summary>
    protected void dgv_ChecklistGroup_DataBound(object sender, EventArgs e)
    {
        GridView gv_1 = dgv_ChecklistGroup;
        if (gv_1.Rows.Count > 0)
        {
            pn_MenuItems.Visible = true;
            lbl_CurentStatus_ChecklistGroup.Visible = true;
            foreach (GridViewRow gvr in gv_1.Rows)
            {
                ((Button)gvr.FindControl("btn_Section")).Enabled = (rbt_CurrentStatus_ChecklistGroup.SelectedValue) != "0";

            }
        }
    }
    /// <summary>
    /// A group status of "0" disables adding groups; any other value enables it.
    /// </summary>
    protected void rbt_CurrentStatus_ChecklistGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        btn_Add.Enabled = (rbt_CurrentStatus_ChecklistGroup.SelectedValue) !="0";
    }
    /// <summary>
    /// The sample-group dropdown inside the form can be changed in insert and read-only modes but
    /// not in edit mode, so an existing group keeps its sample group.
    /// </summary>
    protected void ddv_ChecklistGroup_DataBound(object sender, EventArgs e)
    {
        DropDownList DL = ddv_ChecklistGroup.FindControl("ddl_SampleGroup") as DropDownList;
        if (DL != null)
        {
            DL.Enabled = (ddv_ChecklistGroup.CurrentMode != DetailsViewMode.Edit);
        }
    }
}
