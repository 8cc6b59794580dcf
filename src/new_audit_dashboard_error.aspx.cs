/*
 * Lets a user record a new audit error against a question, or view and edit an existing one, then
 * signals a parent page through script. When the "UEN" query value is "0" the question comes from
 * session values; otherwise the stored error is read through "sam6_AuditError" and copied into the
 * controls and hidden fields. Attribute category, driver and RC1–RC3 dropdowns form a cascade: the
 * hidden fields hold the saved selections so the DataBound handlers can restore them after each
 * list binds. Saving sends the same procedure an insert ("I") or update ("U") transaction, chosen
 * again by "UEN".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using telririx;

public partial class New_Audit_Dashboard_Error : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The form is filled only on the first request, so postbacks keep the user's edits instead
        // of reloading stored values.
        if (!IsPostBack)
        {
            sub_Load_Question();
        }
    }

    protected void ControlPanel()
    {
        // An "ASN" of "1" or "0" only disables the division checkbox and skips every other rule,
        // leaving the remaining controls as they are.
        if (Request.QueryString["ASN"] == "1" || Request.QueryString["ASN"] == "0")
        {
            cb_Division.Enabled = false;
        }
        else
        {
            cb_Division.Enabled = true;
            // A record flagged "False" opened with "Mode" 1 becomes read-only: every input is
            // disabled and Save is hidden.
            if (hf_Enabled.Value == "False" && Request.QueryString["Mode"] == "1")
            {
                cb_Division.Enabled = false;
                cb_NoCustomerImpact.Enabled = false;
                ddl_AttributeCategory.Enabled = false;
                ddl_Driver.Enabled = false;
                ddl_RC1.Enabled = false;
                ddl_RC2.Enabled = false;
                ddl_RC3.Enabled = false;
                tb_SearchSOP.Enabled = false;
                lb_SOPName.Enabled = false;
                tb_SOPStep.Enabled = false;
                txt_Comments.Enabled = false;
                btn_Save.Visible = false;
            }

            // Comments are editable only for the exact string "True", whatever "Mode" is.
            if (hf_Enabled.Value == "True")
            {
                txt_Comments.Enabled = true;
            }
            else
            {
                txt_Comments.Enabled = false;
            }
        }
    }

    protected void sub_Load_Question()
    {
        if (Request.QueryString["UEN"] == "0")
        {
            // A missing session value becomes an empty string rather than throwing.
            hf_QuestionNo.Value = (Session["QuestionNo"] ?? "").ToString();
            lbl_QuestionClass.Text = (Session["Question"] ?? "").ToString();
            hf_GroupNo.Value = (Session["GroupNo"] ?? "").ToString();

            hf_Enabled.Value = "True";
        }
        else
        {
            string[] strColumns, strValues;
            DataTable dt;

            strColumns = new string[2] { "Transaction", "UniqueErrorNo" };
            // Transaction code "6" with the error number asks the procedure for the stored error
            // row.
            strValues = new string[2] { "6", Request.QueryString["UEN"] };
            dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AuditError", strColumns, strValues);

            // With no matching row the controls keep their defaults, though ControlPanel below
            // still runs.
            if (dt.Rows.Count > 0)
            {
                hf_QuestionNo.Value = dt.Rows[0]["QuestionNo"].ToString();
                lbl_QuestionClass.Text = dt.Rows[0]["QuestionName"].ToString();
                hf_Score.Value = dt.Rows[0]["DeductPoint"].ToString();

                ddl_AttributeCategory.SelectedValue = dt.Rows[0]["AttributeCategoryNo"].ToString();
                hf_DriverNo.Value = dt.Rows[0]["DriverNo"].ToString();
                hf_RC1.Value = dt.Rows[0]["RC1No"].ToString();
                hf_RC2.Value = dt.Rows[0]["RC2No"].ToString();
                hf_RC3.Value = dt.Rows[0]["RC3No"].ToString();
                // Convert.ToBoolean accepts only "True" or "False" (case-insensitive), so any
                // other text in these columns throws FormatException.
                cb_NoCustomerImpact.Checked = Convert.ToBoolean(dt.Rows[0]["NoCustomerImpact"].ToString());
                cb_Division.Checked = Convert.ToBoolean(dt.Rows[0]["Division"].ToString());
                hf_Enabled.Value = dt.Rows[0]["Enabled"].ToString();

                // The hidden fields are filled before binding so the ddl_Driver and RC DataBound
                // handlers can read them and reselect the stored values.
                ddl_Driver_Enabler();
                sql_ddl_Driver.DataBind();
                ddl_Driver.SelectedValue = hf_DriverNo.Value;

                string[] strColumnsSOP, strValuesSOP;

                strColumnsSOP = new string[2] { "Transaction", "UniqueNo" };
                // Transaction "S" looks up one SOP by its number, so the list holds the stored
                // SOP, which is then selected.
                strValuesSOP = new string[2] { "S", dt.Rows[0]["SOPNo"].ToString() };
                PhoenixUtils.sub_ListBox(lb_SOPName, "sam5_List_SOP_Search", strColumnsSOP, strValuesSOP);
                lb_SOPName.SelectedValue = dt.Rows[0]["SOPNo"].ToString();
                tb_SOPStep.Text = dt.Rows[0]["SOPStep"].ToString();
                SOPName_Enabler(dt.Rows[0]["SOPNo"].ToString());

                txt_Comments.Text = dt.Rows[0]["Comments"].ToString();
            }
        }
        ControlPanel();
    }

    protected void ddl_Driver_DataBound(object sender, EventArgs e)
    {
        // Skips restoring when the stored driver is "0", leaving the list's default selection.
        // After binding, the RC lists are enabled and rebound so their own DataBound handlers
        // restore RC1–RC3.
        if (Request.QueryString["UEN"] != "0" && hf_DriverNo.Value != "0")
        {
            ddl_Driver.SelectedValue = hf_DriverNo.Value;
            ddl_RC_Enabler();
            sql_ddl_RC1.DataBind();
            sql_ddl_RC2.DataBind();
            sql_ddl_RC3.DataBind();
        }
    }

    protected void ddl_Driver_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Resetting all four to "-1" makes later RC rebinds select the "-1" entry, which the
        // enablers treat as no choice.
        hf_DriverNo.Value = "-1";
        hf_RC1.Value = "-1";
        hf_RC2.Value = "-1";
        hf_RC3.Value = "-1";

        ddl_RC_Enabler();
    }

    protected void ddl_Driver_Enabler()
    {
        // && binds before ||, so "Mode" 0 enables the driver list regardless of category or the
        // enabled flag. For example, category "-1" with "Mode" 0 still enables it.
        if (ddl_AttributeCategory.SelectedValue.ToString() != "-1" && hf_Enabled.Value == "True" || Request.QueryString["Mode"] == "0")
        {
            ddl_Driver.Enabled = true;
        }
        else
        {
            ddl_Driver.Enabled = false;
        }
    }

    protected void ddl_RC_Enabler()
    {
        // Same precedence as the driver enabler: "Mode" 0 alone enables all three RC lists.
        if (ddl_Driver.SelectedValue.ToString() != "-1" && hf_Enabled.Value == "True" || Request.QueryString["Mode"] == "0")
        {
            ddl_RC1.Enabled = true;
            ddl_RC2.Enabled = true;
            ddl_RC3.Enabled = true;
        }
        else
        {
            ddl_RC1.Enabled = false;
            ddl_RC2.Enabled = false;
            ddl_RC3.Enabled = false;
        }
    }

    protected void ddl_RC1_DataBound(object sender, EventArgs e)
    {
        if (Request.QueryString["UEN"] != "0" && hf_RC1.Value != "0")
        {
            ddl_RC1.SelectedValue = hf_RC1.Value;
        }
    }

    protected void ddl_RC2_DataBound(object sender, EventArgs e)
    {
        if (Request.QueryString["UEN"] != "0" && hf_RC2.Value != "0")
        {
            ddl_RC2.SelectedValue = hf_RC2.Value;
        }
    }

    protected void ddl_RC3_DataBound(object sender, EventArgs e)
    {
        if (Request.QueryString["UEN"] != "0" && hf_RC3.Value != "0")
        {
            ddl_RC3.SelectedValue = hf_RC3.Value;
        }
    }

    protected void ddl_AttributeCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_DriverNo.Value = "-1";
        hf_RC1.Value = "-1";
        hf_RC2.Value = "-1";
        hf_RC3.Value = "-1";

        ddl_Driver_Enabler();
    }

    protected void lb_SOPName_SelectedIndexChanged(object sender, EventArgs e)
    {
       SOPName_Enabler(lb_SOPName.SelectedValue.ToString());
    }

    protected void SOPName_Enabler(string SOPNo)
    {
        // SOP number 629 hides the step panel and textbox. Any other number shows them and clears
        // a literal "&nbsp;" left in the step text.
        if (SOPNo == "629")
        {
            pn_SOPStep.Visible = false;
            tb_SOPStep.Visible = false;
        } 
        else
        {
            pn_SOPStep.Visible = true;
            tb_SOPStep.Visible = true;
            if (tb_SOPStep.Text == "&nbsp;") 
            {
                tb_SOPStep.Text = "";
            }
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        String[] key, val;

        if (Request.QueryString["UEN"] == "0")
        {
            // Inserts need the call number, group, question and weight, which updates take from
            // the existing row instead.
            key = new string[16] { "UniqueCallNo", "AttributeCategoryNo", "DriverNo", "Comments", "DeductPoint", "RC1No", "RC2No", "RC3No", "SOPNo", "SOPStep", "GroupNo", "QuestionNo", "Transaction", "UserNo", "NoCustomerImpact", "Division" };

            // DropDownList.Text returns the selected value, so these send ids, not display text.
            // Session "Weight" and "UserNo" must be set, or ToString throws
            // NullReferenceException.
            val = new string[16] { Request.QueryString["UCN"], ddl_AttributeCategory.Text, ddl_Driver.Text, txt_Comments.Text, Session["Weight"].ToString(), ddl_RC1.SelectedValue, ddl_RC2.SelectedValue, ddl_RC3.SelectedValue, lb_SOPName.SelectedValue, tb_SOPStep.Text, hf_GroupNo.Value, hf_QuestionNo.Value, "I", Session["UserNo"].ToString(), cb_NoCustomerImpact.Checked.ToString(), cb_Division.Checked.ToString() };

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditError", key, val);
        }
        else
        {
            key = new string[13] { "UniqueErrorNo", "AttributeCategoryNo", "DriverNo", "Comments", "Transaction", "UserNo", "RC1No", "RC2No", "RC3No", "SOPNo", "SOPStep", "NoCustomerImpact", "Division" };

            val = new string[13] { Request.QueryString["UEN"], ddl_AttributeCategory.Text, ddl_Driver.Text, txt_Comments.Text, "U", Session["UserNo"].ToString(), ddl_RC1.SelectedValue, ddl_RC2.SelectedValue, ddl_RC3.SelectedValue, lb_SOPName.SelectedValue, tb_SOPStep.Text, cb_NoCustomerImpact.Checked.ToString(), cb_Division.Checked.ToString() };

            PhoenixUtils.sub_StoredProcedure_NonQuery("sam6_AuditError", key, val);
        }

        // The page runs inside a frame. The written script clicks the parent's save button whose
        // id ends with the matching suffix, so the parent can react to the save. Any other
        // "PageName" writes nothing.
        if (Request.QueryString["PageName"] == "EF")
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_SaveQuestion_EF]').click(); </script>");
        }

        if (Request.QueryString["PageName"] == "AF")
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_SaveQuestion_AF]').click(); </script>");
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // Closing is left to the parent page, which owns the button being clicked.
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseQuestion]').click(); </script>");
    }

    protected void btn_SearchSOP_Click(object sender, EventArgs e)
    {
        String[] key, val;

        // At least three characters are required. For example, "ab" (length 2) shows the alert and
        // leaves the list unchanged.
        if (tb_SearchSOP.Text.Length > 2)
        {
            key = new string[2] { "Transaction", "Search" };
            // Transaction "P" searches SOPs by the typed text and replaces the list box contents.
            val = new string[2] { "P", tb_SearchSOP.Text };

            PhoenixUtils.sub_ListBox(lb_SOPName, "sam5_List_SOP_Search", key, val);
        }
        else
        {
            RegisterStartupScript("", "<script>alert('Please search with three or more characters.')</script>");
        }
    }
}
