/*
 * Runs a popup page where the user picks which sections of a checklist belong to a checklist
 * template. On first load it reads the template name and number and the checklist number from the
 * query string, then fills the section grid through a stored-procedure helper. After the grid
 * binds, its header is styled, sections already saved for the template are ticked, and the
 * selection count is refreshed. Select-all, clear and single-box changes all end by recounting,
 * and Show hides or reveals unticked rows by CSS class. Save sends the ticked section numbers as a
 * comma-separated list with the template and user numbers, then closes the popup through the
 * parent page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;
using System.Drawing;

public class p11_Setup_Checklist_Template_Popup : System.Web.UI.Page
{
    protected Label lbl_PlanType;
    protected Label lbl_SectionCount;
    protected PhoenixButton btn_Show;
    protected PhoenixButton btn_Clear;
    protected PhoenixButton btn_Save;
    protected PhoenixButton btn_Cancel;
    protected GridView dgv_Primary;
    protected HiddenField hf_ChecklistNo;
    protected HiddenField hf_ChecklistTemplateNo;
    protected HiddenField hf_SamUserNo;

    private int MyIndex;
    private string UniqueInstanceNo;
    private string ChecklistNo;
    private string Record = " Records";

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    public new Site Master
    {
        get { return (Site)base.Master; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Without a session user the hidden field falls back to "1"; Save applies the same
            // fallback by reading the session itself, not this field.
            if (Session["SAMUserNo"] != null)
            {
                hf_SamUserNo.Value = Session["SAMUserNo"].ToString();
            }
            else
            {
                hf_SamUserNo.Value = "1";
            }
            
            // HtmlEncode makes the template name from the URL display as text rather than markup.
            lbl_PlanType.Text = "Checklist Template Name: " + HttpUtility.HtmlEncode(Request.QueryString["CTName"].ToString());
            hf_ChecklistTemplateNo.Value = Request.QueryString["CTNo"].ToString();
            hf_ChecklistNo.Value = Request.QueryString["CN"].ToString();

            string[] prmNames;
            string[] prmValues;

            // The helper takes two parallel arrays, so each name must sit at the same index as its
            // value.
            prmNames = new string[] { "Option", "Target", "ChecklistNo", "CurrentStatus" };
            prmValues = new string[] { "Select", "ItemSection", hf_ChecklistNo.Value, "1" };
            PhoenixUtils.sub_GridView(dgv_Primary, "p11_Get_Checklist", prmNames, prmValues);
        }

        Master.bodyClass = "popup";
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // The script runs in the parent frame and clicks any element whose id ends in
        // btn_ClosePopUp, so ASP.NET's id prefixes do not matter.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        GridView PriGV = dgv_Primary;
        string SectionList = "";

        foreach (GridViewRow priRow in PriGV.Rows)
        {
            var checkBoxValues = priRow.FindControl("cbx_Section") as CheckBox;

            if (checkBoxValues.Checked && checkBoxValues.Checked)
            {
                // Cells[0] holds the section number, the same cell LoadTemplate compares with
                // SectionNo; ticking rows 3 and 7 gives "3,7," with a trailing comma.
                SectionList += priRow.Cells[0].Text + ",";
            }
        }

        // With nothing ticked, "-1," is sent so the procedure never gets an empty list.
        if (SectionList.Length < 1) {
            SectionList = "-1,";
        }

        string[] prmNames;
        string[] prmValues;

        prmNames = new string[] { "Option", "SelectedSections", "ChecklistTemplateNo", "UserNo" };
        prmValues = new string[] { "SaveSection", SectionList, hf_ChecklistTemplateNo.Value, Session["SAMUserNo"] != null ? Session["SAMUserNo"].ToString() : "1" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Load_Checklist_Template", prmNames, prmValues);

        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // The order matters: LoadTemplate must tick the saved sections before sub_SelectedSection
        // counts them, or the label would show the count from before those ticks.
        sub_HeaderFooter(dgv_Primary);
        LoadTemplate();
        sub_SelectedSection();
    }

    protected void sub_HeaderFooter(GridView gv)
    {
        // FooterRow is only touched when the grid has rows.
        if (gv.Rows.Count > 0)
        {
            gv.HeaderStyle.BackColor = Color.LightGray;
            gv.HeaderStyle.ForeColor = Color.Black;
            gv.FooterRow.Visible = false;
        }
    }

    protected void btn_Select_Click(object sender, EventArgs e)
    {
        GridView priGV = dgv_Primary;

        foreach (GridViewRow priRow in priGV.Rows)
        {
            var checkBoxValues = priRow.FindControl("cbx_Section") as CheckBox;

            checkBoxValues.Checked = true;
        }

        sub_SelectedSection();
    }

    protected void sub_SelectedSection()
    {
        // Counts ticked boxes across all rows, hidden ones included, e.g. "2 Selected out of 5
        // Sections".
        GridView priGV = dgv_Primary;
        int sectionCheck = 0;

        foreach (GridViewRow priRow in priGV.Rows)
        {
            var checkBoxValues = priRow.FindControl("cbx_Section") as CheckBox;

            if (checkBoxValues.Checked)
            {
                sectionCheck++;
            }
        }

        lbl_SectionCount.Text = sectionCheck.ToString() + " Selected out of " + priGV.Rows.Count.ToString() + " Sections";
    }

    protected void cbx_Section_CheckedChanged(object sender, EventArgs e)
    {
        sub_SelectedSection();
    }

    protected void btn_Clear_Click(object sender, EventArgs e)
    {
        GridView priGV = dgv_Primary;

        foreach (GridViewRow priRow in priGV.Rows)
        {
            var checkBoxValues = priRow.FindControl("cbx_Section") as CheckBox;

            checkBoxValues.Checked = false;
        }

        sub_SelectedSection();
    }

    protected void btn_Show_Click(object sender, EventArgs e)
    {
        // The button's own text is the toggle state; it flips first, so after the first click it
        // reads "Show All" while only ticked rows are visible.
        if (btn_Show.Text == "Show Selected")
        {
            btn_Show.Text = "Show All";
        }
        else
        {
            btn_Show.Text = "Show Selected";
        }
        
        GridView priGV = dgv_Primary;

        // HideRow is a CSS class, so unticked rows stay in the grid and still post back their
        // checkbox state for Save and the count.
        if (btn_Show.Text == "Show All")
        {
            foreach (GridViewRow priRow in priGV.Rows)
            {
                var checkBoxValues = priRow.FindControl("cbx_Section") as CheckBox;

                if (checkBoxValues.Checked)
                {
                    priRow.CssClass = "";
                }
                else
                {
                    priRow.CssClass = "HideRow";
                }
            }
        }
        else
        {
            foreach (GridViewRow priRow in priGV.Rows)
            {
                priRow.CssClass = "";
            }
        }
    }

    protected void LoadTemplate()
    {
        string[] prmNames;
        string[] prmValues;

        // The same procedure as Save, with the "ReadItems" option, returns the sections stored for
        // this template.
        prmNames = new string[] { "Option", "ChecklistTemplateNo" };
        prmValues = new string[] { "ReadItems", hf_ChecklistTemplateNo.Value };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Load_Checklist_Template", prmNames, prmValues);

        GridView priGV = dgv_Primary;

        // Each saved SectionNo is compared with every row's first cell, so the work grows with
        // saved rows times grid rows.
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                foreach (GridViewRow priRow in priGV.Rows)
                {
                    if (priRow.Cells[0].Text == dt.Rows[i]["SectionNo"].ToString())
                    {
                        var checkBoxValues = priRow.FindControl("cbx_Section") as CheckBox;

                        // Matches only add ticks and never clear one.
                        checkBoxValues.Checked = true;
                    }
                }
            }
        }
    }
}
