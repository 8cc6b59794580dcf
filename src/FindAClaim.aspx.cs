/*
 * Code-behind for a two-view claim search page. The first view lists claims in gv_ClaimList;
 * selecting a row stores its key in Session["UniqueCallNo"], switches mv_UpdateClaims to the
 * second view and binds the single-claim form. In that view, bt_OnCommand moves dv_Reopen between
 * read-only and edit modes, and Page_Mode sets which panels are visible. The chosen sample group
 * and month indexes are saved in cookies for three days and restored on the first load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

using System.Data.SqlClient;


public partial class FindAClaim : System.Web.UI.Page
{

    #region Page Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs only on the first request, so on postbacks the user's own selections are not
        // overwritten by the cookie values.
        if (!IsPostBack)
        {
            try
            {
                // A missing MenuTitle makes ToString throw on null, and the catch then writes
                // "MenuTitle" into the error label.
                lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"].ToString());
            }
            catch (Exception Ex)
            {
                lbl_ErrorMessage.Text = "MenuTitle";
            }

            try
            {
                // A missing cookie throws NullReferenceException, and a non-numeric or
                // out-of-range value also throws; in either case the empty catch keeps the default
                // selection.
                if (Request.Cookies["FindAClaim_SampleGroup"].Value != null)
                {
                    cldd_SampleGroup.SelectedIndex = Convert.ToInt32(Request.Cookies["FindAClaim_SampleGroup"].Value);
                }
            }
            catch { }

            try
            {
                if (Request.Cookies["FindAClaim_ReportMonth"].Value != null)
                {
                    dd_Month.SelectedIndex = Convert.ToInt32(Request.Cookies["FindAClaim_ReportMonth"].Value);
                }
            }
            catch { }
        }
    }

    protected void gvSearched_Reset(object sender, EventArgs e)
    {
        // Saves the current selections so that the next first load restores them; for example,
        // month index 4 is stored as "4".
        HttpCookie cookie_SampleGroup = new HttpCookie("FindAClaim_SampleGroup");
        cookie_SampleGroup.Value = cldd_SampleGroup.SelectedIndex.ToString();
        cookie_SampleGroup.Expires = DateTime.Now.AddDays(3);
        Response.Cookies.Add(cookie_SampleGroup);

        HttpCookie cookie_Month = new HttpCookie("FindAClaim_ReportMonth");
        cookie_Month.Value = dd_Month.SelectedIndex.ToString();
        cookie_Month.Expires = DateTime.Now.AddDays(3);
        Response.Cookies.Add(cookie_Month);

        try
        {
            // Returns to the list view and rebinds, then clears the selection and paging so the
            // first page shows with no row chosen.
            mv_UpdateClaims.ActiveViewIndex = 0;
            gv_ClaimList.DataBind();
            gv_ClaimList.SelectedIndex = -1;
            gv_ClaimList.PageIndex = 0;
        }
        catch (Exception Ex)
        {
            lbl_ErrorMessage.Text = "gvSearched_Reset:" + Ex.Message;
        }
    }


    protected void sqlgvClaimList_OnSelected(object sender, SqlDataSourceStatusEventArgs e)
    {
        // When the @ReturnMessage output parameter is "100", the label asks the user to narrow the
        // search; any other value blanks the label.
        if (e.Command.Parameters["@ReturnMessage"].Value.ToString() == "100")
        {
            lbl_MoreThan100.Text = "Refine the search criteria. Your search returned more than 100 results.";
        }
        else
        {
            lbl_MoreThan100.Text = " ";
        }
    }

    protected void gvClaimList_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedValue is the selected row's data key, and storing it in Session keeps it
        // available on later requests.
        string UniqueCallNo = gv_ClaimList.SelectedValue.ToString();
        Session["UniqueCallNo"] = UniqueCallNo;

        mv_UpdateClaims.ActiveViewIndex = 1;

        fv_SingleClaim_Inventory.DataBind();
        Page_Mode("DefaultDetailView");
    }


    protected void gvErrorList_OnRowCommand(object sender, GridViewCommandEventArgs e)
    {

    }

    protected void clrbl_ClaimType_OnInit(object sender, EventArgs e)
    {
        telririx.CodeListDropDown cldd = (telririx.CodeListDropDown)sender;

        // Limits the code list to entries whose Option1 matches the selected row's SampleGroupNo.
        // Single quotes are doubled, so a'b becomes a''b inside the literal.
        cldd.ExtraCondition = " AND Option1 = '" + gv_ClaimList.SelectedDataKey["SampleGroupNo"].ToString().Replace("'", "''") + "'";
    }

    protected void dv_Reopen_OnDataBound(object sender, EventArgs e)
    {
        // Only read-only mode renders the lbl_AuditStageNo label that Control_ChangeButton reads.
        if (dv_Reopen.CurrentMode == DetailsViewMode.ReadOnly)
        {
            Control_ChangeButton();
        }
    }

    protected void bt_OnCommand(object sender, CommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case "Reopen":
                dv_Reopen.ChangeMode(DetailsViewMode.Edit);
                // tb_Transaction is set to "U1" on entering edit mode, and the default view clears
                // it again.
                tb_Transaction.Text = "U1";
                Page_Mode(e.CommandName);
                break;

            case "Delete":
                sql_dvReopen.Delete();
                // After the delete, this returns to the list view and resets it the same way
                // gvSearched_Reset does, but without writing cookies.
                mv_UpdateClaims.ActiveViewIndex = 0;
                gv_ClaimList.DataBind();
                gv_ClaimList.SelectedIndex = -1;
                gv_ClaimList.PageIndex = 0;
                break;

            case "Cancel":
                Page_Mode("DefaultDetailView");
                break;

            case "Update":
                // Copies the stage chosen in the edit template into the update parameter's default
                // value before Update runs.
                sql_dvReopen.UpdateParameters["AuditStageNo"].DefaultValue = ((DropDownList)dv_Reopen.FindControl("cldd_AuditStage")).SelectedValue;
                sql_dvReopen.Update();
                Page_Mode("DefaultDetailView");
                break;
        }
    }

    #endregion


    private void Page_Mode(string mode)
    {
        // An unrecognised mode leaves every control unchanged.
        switch (mode)
        {
            case "DefaultDetailView":
                tb_Transaction.Text = "";
                tb_Comment.Text = "";
                dv_Reopen.ChangeMode(DetailsViewMode.ReadOnly);
                pn_Update.Visible = false;
                pn_Reopen.Visible = true;
                pn_DeleteClaim.Visible = false;
                Control_ChangeButton();
                break;

            case "Reopen":
                // Unlike DefaultDetailView, this case leaves pn_Reopen as it was and hides only
                // the button.
                bt_Reopen.Visible = false;
                pn_Update.Visible = true;
                pn_DeleteClaim.Visible = false;
                break;

            case "UpdateClaim":
                pn_Reopen.Visible = false;
                pn_Update.Visible = true;
                pn_DeleteClaim.Visible = false;
                break;
        }
    }

    private void Control_ChangeButton()
    {
        try
        {
            string Status = ((Label)dv_Reopen.FindControl("lbl_AuditStageNo")).Text;
            // Reopen is offered only when the stage is "20" or "99"; a stage of "10", for example,
            // hides it. If the label is missing, the cast or property access throws and the
            // message goes to lbl_ErrorMessage.
            if (Status == "20" || Status == "99")
            {
                bt_Reopen.Visible = true;
            }
            else
            {
                bt_Reopen.Visible = false;
            }
        }
        catch (Exception error)
        {
            lbl_ErrorMessage.Text = "Control_ChangeButton: AuditStageNo - Reopen Button:" + error.Message;
        }


    }

    protected void gv_ClaimList_DataBound(object sender, EventArgs e)
    {
        foreach (GridViewRow r in gv_ClaimList.Rows)
        {
            // Each row's claim link calls the client-side ShowClaimAuditInfo with that row's data
            // key and returns false, so clicking it does not post back. Rows without the link are
            // skipped by the empty catch.
            try
            {
                ((LinkButton)r.FindControl("lbt_ClaimID")).OnClientClick = "ShowClaimAuditInfo('" + gv_ClaimList.DataKeys[r.RowIndex].Value.ToString() + "'); return false;";
            }
            catch { }
        }
    }


}
