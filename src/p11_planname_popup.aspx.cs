/*
 * Backs a popup that copies a checklist under new plan names. Query-string identifiers are kept in
 * hidden fields, and the copy button passes them with the typed plan names to a stored procedure.
 * Both buttons then close the popup by clicking a button in the parent page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class p11_PlanName_Popup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the hidden fields are refilled from the
        // query string before any button handler reads them.
        hf_UniquePlanSelectionNo.Value = Request.QueryString["UniquePlanSelectionNo"].ToString();
        hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
        hf_ChecklistNo.Value = Request.QueryString["ChecklistNo"].ToString();
        Master.bodyClass = "popup";
    }

    protected void btn_Copy_Click(object sender, EventArgs e)
    {
        String[] placeholder;
        // Parameter names pair with the entries of the value array by position, so both arrays
        // must keep the same order and length.
        String[] variable = {
                                    "Option",
                                    "UniqueInstanceNo",
                                    "ChecklistNo",
                                    "UniquePlanSelectionNo",
                                    "PlanNameList"
                                };

        String[] value = {
                                "CopyChecklist",
                                hf_UniqueInstanceNo.Value,
                                hf_ChecklistNo.Value,
                                hf_UniquePlanSelectionNo.Value,
                                txt_PlanNameList.Text
                            };

        // After these two assignments, placeholder holds the parameter names and variable holds
        // their values, which is the order the call takes them in.
        placeholder = variable;
        variable = value;
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Copy_Checklists", placeholder, variable);
        // The ends-with selector finds the parent's close button even when its rendered id carries
        // a container prefix.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePlanNamePopUp]').click(); </script>");
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // Closes the popup without calling the stored procedure, so nothing is copied.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePlanNamePopUp]').click(); </script>");
    }
}
