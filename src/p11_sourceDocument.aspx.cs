/*
 * Edits source-document records for one checklist group. A sample-group list filters the
 * checklist-group list, and the chosen checklist group sets which rows the grid shows. Picking a
 * grid row loads it into the edit panel. Insert and Update send the form values through the same
 * named call, each with its own Option, and then reload the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class p11_SourceDocument : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the lists only on first load keeps the user's choices across postbacks.
        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            else
                Master.MenuTitle = "Source Document";

            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode", new string[] { "Option", "LookupCategory" }, new string[] { "LookupWithSelect", "Sample Group" });
            // This runs after the sample-group list is filled, so it filters on that list's
            // default selection.
            PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_List_LookupCode", new string[] { "Option", "SampleGroupNo" }, new string[] { "ChecklistGroup", ddl_SampleGroup.SelectedValue });
        }
    }
    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The grid is not reloaded here, so it still shows the old group's rows.
        PhoenixUtils.sub_DropDown(ddl_ChecklistGroup, "p11_List_LookupCode", new string[] { "Option", "SampleGroupNo" }, new string[] { "ChecklistGroup", ddl_SampleGroup.SelectedValue });

    }
    protected void ddl_ChecklistGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_Refresh();
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The first cell holds the record number, and Update reads it back from this hidden field.
        hf_SourceDocumentNo.Value = dgv_Primary.SelectedRow.Cells[0].Text;
        pnl_save.Visible = true;
        // Grid cell text is HTML-encoded, so "&amp;" is decoded back to "&".
        txt_SourceDocument.Text = HttpUtility.HtmlDecode(dgv_Primary.SelectedRow.Cells[1].Text);
        cbx_Deleted.Checked = false;
    }
    protected void btn_Update_Click(object sender, EventArgs e)
    {
        // The Deleted flag is sent as the text "True" or "False".
        PhoenixUtils.sub_GridView(dgv_Primary, "p11_Read_SourceDocument", new string[] { "Option", "SourceDocumentNo", "SourceDocumentTitle", "Deleted" }, new string[] { "Update", hf_SourceDocumentNo.Value, txt_SourceDocument.Text, cbx_Deleted.Checked.ToString() });
        sub_Refresh();
    }
    protected void sub_Refresh()
    {
        PhoenixUtils.sub_GridView(dgv_Primary, "p11_Read_SourceDocument", new string[] { "Option", "ChecklistGroupNo" }, new string[] { "Select",  ddl_ChecklistGroup.SelectedValue});
    }
    protected void btn_Insert_Click(object sender, EventArgs e)
    {
        // The new record goes under the selected checklist group, not the row that was last
        // picked.
        PhoenixUtils.sub_GridView(dgv_Primary, "p11_Read_SourceDocument", new string[] { "Option", "ChecklistGroupNo", "SourceDocumentTitle" }, new string[] { "Insert", ddl_ChecklistGroup.SelectedValue, txt_SourceDocument.Text });
        sub_Refresh();
    }
}
