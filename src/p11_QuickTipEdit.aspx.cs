/*
 * Edits the quick-tip text for one section and field inside a popup. On first load it copies the
 * query-string values into hidden fields so they survive postbacks, fills the source-document list
 * for the checklist group, and reads the current tip through the stored procedure with option
 * "Select". Save calls the same procedure with option "Update", sending the edited text and chosen
 * source document. Save and Close then both write a script that clicks a close button on the
 * parent page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data;

public partial class p11_QuickTipEdit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; on postbacks the hidden fields keep the values, and
        // reloading here would overwrite the user's edits.
        if (!IsPostBack)
        {
            hf_SectionNo.Value = Request.QueryString["SectionNo"].ToString();
            hf_FieldNo.Value = Request.QueryString["FieldNo"].ToString();
            hf_ReadOnly.Value = Request.QueryString["ReadOnly"].ToString();
            hf_LevelNo.Value = Request.QueryString["LevelNo"].ToString();
            hf_ChecklistGroupNo.Value = Request.QueryString["ChecklistGroupNo"].ToString();
            hf_SourceDocumentNo.Value = Request.QueryString["SourceDocumentNo"].ToString();

            lbl_FieldNo.Text = HttpUtility.HtmlEncode(hf_FieldNo.Value);

            // Only the exact string "Yes" hides Save and locks the text box; any other value
            // leaves editing on.
            if (Request.QueryString["ReadOnly"].ToString() == "Yes")
            {
                btn_Save.Visible = false;
                txt_QuickTip.ReadOnly = true;
            }

            PhoenixUtils.sub_DropDown(
                    ddl_SourceDocument,
                    "p11_Load_SourceDocument",
                    new string[] { "ChecklistGroupNo" },
                    new string[] { hf_ChecklistGroupNo.Value });

            // Set after the list is filled, so the saved value can match one of the loaded items.
            ddl_SourceDocument.SelectedValue = hf_SourceDocumentNo.Value;

            DataTable dt = new DataTable();
            dt = PhoenixUtils.sub_StoredProcedure_DataTable(
                    "p11_OpenQuickTip",
                    new string[] {   "SectionNo",
                                        "FieldNo",
                                        "Option" },
                    new string[] { hf_SectionNo.Value,
                                        hf_FieldNo.Value,
                                        "Select" });

            // With no row returned, the text box and labels keep their markup defaults.
            if (dt.Rows.Count > 0)
            {
                txt_QuickTip.Text = dt.Rows[0]["QuickTip"].ToString();
                lbl_Field.Text = dt.Rows[0]["Field"].ToString();
                lbl_Section.Text = dt.Rows[0]["Section"].ToString();
            }

            txt_QuickTip.Focus();

        }
        // Outside the first-load block, so the popup body class applies on every request.
        Master.bodyClass = "popup";
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // Only Close records this session value; Save does not.
        Session["Page"] = "QuickTip";
        // LevelNo "0" clicks btn_ClosePopUp, any other value clicks btn_ClosePopUpFromParent; the
        // [id$=] selector matches on the id suffix, so naming-container prefixes don't matter.
        if (hf_LevelNo.Value == "0")
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
        }
        else
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUpFromParent]').click(); </script>");
        }

    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        // Names and values are parallel arrays, so each name must stay at the same position as its
        // value.
        PhoenixUtils.sub_StoredProcedure_NonQuery(
                            "p11_OpenQuickTip",
                            new string[] {  "Option",
                                            "QuickTip",
                                            "SectionNo",
                                            "FieldNo",
                                            "SourceDocumentNo" },
                            new string[] {  "Update",
                                            txt_QuickTip.Text,
                                            hf_SectionNo.Value,
                                            hf_FieldNo.Value,
                                            ddl_SourceDocument.SelectedValue
                                            });

        if (hf_LevelNo.Value == "0")
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
        }
        else
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUpFromParent]').click(); </script>");
        }
    }
}
