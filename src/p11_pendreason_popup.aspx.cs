/*
 * Pop-up page that records pend reasons for one instance, identified by UniqueInstanceNo in the
 * query string. On first load it copies query string and session values into hidden fields and
 * binds the reason checkbox list, and cbx_PendReason_DataBound then reselects the reasons and
 * notes saved in p11_Save_PendReasonList. Update saves the checked reasons as a dash-wrapped list,
 * and Unpend sends Option Unpend with the notes. Both then click a refresh button in the parent
 * frame, chosen by FromPage, and set Session PendPage.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Common;


public partial class p11_PendReason_PopUp : System.Web.UI.Page
{

    #region "Page Load"
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Each key must be present, because a missing query string key or session value is
            // null and ToString throws.
            hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
            hf_SampleNo.Value = Request.QueryString["SampleNo"].ToString();
            hf_UserNo.Value = Session["UserNo"].ToString();
            hf_HoldStatus.Value = Request.QueryString["HoldStatus"].ToString();

            sql_PendReason.DataBind();

            // The list is bound on first load only, so reasons the user checks survive later
            // postbacks instead of being reset to the saved ones.
            cbx_PendReason.DataBind();

            // Only the exact text "false" shows Update, and any other HoldStatus, such as "False",
            // shows Unpend instead.
            if (hf_HoldStatus.Value == "false")
            {
                btn_UnPend.Visible = false;
                btn_Update.Visible = true;
            }
            else
            {
                btn_UnPend.Visible = true;
                btn_Update.Visible = false;
            }
        }

        // This is set on every request, postbacks included.
        Master.bodyClass = "popup";
    }

    #endregion

    #region "Close Button"

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Session["Page"] = "PendReason";

        // The selector [id$=btn_ClosePendPopUp] matches an element whose id ends with that text,
        // so the parent's generated id prefix does not matter.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePendPopUp]').click(); </script>");
    }

    #endregion

    #region "Update Button"

    protected void btn_Update_Click(object sender, EventArgs e)
    {
        // Only this custom validator is checked here, not Page.IsValid, so other validators on the
        // page do not block the save.
        if (cv_cbx_PendReason.IsValid == true)
        {
            string sPendReasons = "";
            string sFromPage = Request.QueryString["FromPage"].ToString();

            foreach (ListItem item in cbx_PendReason.Items)
            {
                if (item.Selected)
                {
                    // Each value is wrapped in dashes and followed by a comma, so checking items 3
                    // and 12 gives "-3-,-12-,".
                    sPendReasons += "-" + item.Value + "-" + ",";
                }
            }

            string[] StrParm1 = {   "Option", 
                                    "UniqueInstanceNo",
                                    "PendReasonList",
                                    "PendReasonNotes",
                                    "FromPage",
                                    "UserNo"
                                };

            string[] strValue1 = {  "Save",
                                    hf_UniqueInstanceNo.Value,
                                    sPendReasons,
                                    txt_PendReasonNotes.Text,
                                    sFromPage,
                                    Session["UserNo"].ToString()
                                };

            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PendReasonList", StrParm1, strValue1);

            Session["PendPage"] = "Pend";

            // Any FromPage other than "Checklist" clicks the parent's btn_RefreshChecklist instead
            // of btn_RefreshQRReview.
            if (Request.QueryString["FromPage"].ToString() == "Checklist")
            {
                Response.Write("<script> parent.document.querySelector('[id$=btn_RefreshQRReview]').click(); </script>");
            }
            else
            {
                Response.Write("<script> parent.document.querySelector('[id$=btn_RefreshChecklist]').click(); </script>");
            }
        }
    }

    #endregion

    #region "Pend Reasons Databound"

    protected void cbx_PendReason_DataBound(object sender, EventArgs e)
    {
        DataTable dtList = new DataTable();
        string[] StrParm1 = { "Option",
                              "UniqueInstanceNo"
                            };

        string[] strValue1 = { "Read",
                                hf_UniqueInstanceNo.Value
                            };

        // Only the first returned row is used, and with no rows the checkboxes and notes keep
        // their bound state.
        dtList = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Save_PendReasonList", StrParm1, strValue1);

        var lst = cbx_PendReason;

        if (dtList.Rows.Count > 0)
        {
            string sPendReasonList = dtList.Rows[0]["PendReasonList"].ToString();

            txt_PendReasonNotes.Text = dtList.Rows[0]["PendReasonNotes"].ToString();

            foreach (ListItem item in lst.Items)
            {
                // The dashes stop one value from matching inside another: with the saved list
                // "-12-," item 1 looks for "-1-" and stays unchecked.
                if (sPendReasonList.Contains("-" + item.Value + "-"))
                {
                    item.Selected = true;
                }
            }
        }
    }

    #endregion

    #region "Pend Reason Validate"

    protected void cv_cbx_PendReason_ServerValidate(object source, ServerValidateEventArgs e)
    {
        try
        {
            var lst = cbx_PendReason;
            // The loop stops at the first checked item, and with no items it never runs, so
            // IsValid keeps the value it was passed.
            foreach (ListItem l in lst.Items)
            {
                if (l.Selected == true)
                {
                    e.IsValid = true;
                    break;
                }
                else
                {
                    e.IsValid = false;
                }
            }
        }
        catch (Exception)
        {
            e.IsValid = false;
        }
    }

    #endregion

    #region "Unpend Button"

    /// <summary>
    /// Unlike Update, this does not check the validator, so it runs even with no reason checked.
    /// </summary>
    protected void btn_UnPend_Click(object sender, EventArgs e)
    {
        string[] StrParm1 = {   "Option", 
                                    "UniqueInstanceNo",
                                    "PendReasonNotes",
                                    "UserNo"
                                };

        string[] strValue1 = {  "Unpend",
                                    hf_UniqueInstanceNo.Value,
                                    txt_PendReasonNotes.Text,
                                    Session["UserNo"].ToString()
                                };

        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PendReasonList", StrParm1, strValue1);

        // PendPage is "Unpend" here and "Pend" in Update, which records which of the two actions
        // ran.
        Session["PendPage"] = "Unpend";

        if (Request.QueryString["FromPage"].ToString() == "Checklist")
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_RefreshQRReview]').click(); </script>");
        }
        else
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_RefreshChecklist]').click(); </script>");
        }

    }

    #endregion
}
