/*
 * Shows a case's intake form, account and contact through three data-bound controls inside a
 * collapsible panel, and sets which edit buttons appear based on a view mode supplied by the host
 * page. Refresh is the entry point: it stores the mode, instance number and user number in hidden
 * fields, rebinds the controls, then chooses button visibility and expansion by mode. The edit
 * buttons do no editing themselves. Each raises its own event carrying a section name and the
 * current mode, so the parent can switch into editing. The return button puts the instance number
 * in session and then raises a parameterless event, so its handler reads the number from session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;

public partial class bia_uc_CaseDetails : System.Web.UI.UserControl
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public void Refresh(string vMode, string vUniqueInstanceNo, string vUserNo)
    {
        Session["ChildPage"] = "IntakeFormEdit";

        // Hidden fields keep these values across postbacks, so the click handlers below can read
        // the mode later.
        hf_ViewMode.Value = vMode;
        hf_UniqueInstanceNo.Value = vUniqueInstanceNo;
        hf_SamUserNo.Value = vUserNo;
        ddv_IntakeForm.DataBind();
        ddv_Account.DataBind();
        ddv_Contact.DataBind();

        // "QM" only expands the panel and leaves the edit buttons as they were. "CSE_Assigned"
        // hides three buttons but does not touch the intake button. Any unlisted mode shows all
        // four buttons.
        if (hf_ViewMode.Value == "QM")
        {
            this.ExpandByDefault();
        }
        else if (hf_ViewMode.Value == "CSE_Assigned")
        {
            btn_EditAccount.Visible = false;
            btn_EditContact.Visible = false;
            btn_EditComments.Visible = false;

            this.ExpandByDefault();
        }
        else if (hf_ViewMode.Value == "IM_CSE" || hf_ViewMode.Value == "Closed" || hf_ViewMode.Value == "QR_Released")
        {
            btn_EditIntake.Visible = false;
            btn_EditAccount.Visible = false;
            btn_EditContact.Visible = false;
            btn_EditComments.Visible = false;
        }
        else
        {
            btn_EditIntake.Visible = true;
            btn_EditAccount.Visible = true;
            btn_EditContact.Visible = true;
            btn_EditComments.Visible = true;
        }
    }

    #region Public event

    public event EventHandler uc_UniqueInstanceNo;
    public event EventHandler<CaseDetailsEventArgs> uc_btn_EditIntake_Clicked;
    public event EventHandler<CaseDetailsEventArgs> uc_btn_EditContact_Clicked;
    public event EventHandler<CaseDetailsEventArgs> uc_btn_EditAccount_Clicked;
    public event EventHandler<CaseDetailsEventArgs> uc_btn_EditComments_Clicked;

    /* Call to sub-function raising public event. 
       The control event can be 'registered' using standard event handler 
       syntax 
       eg. <telririx:uc_case OnUC_UniqueInstanceNo="uc_UniqueInstanceNo_ucEvent" ID="uc_case" runat="server"/> 
       where "uc_UniqueInstanceNo_ucEvent" is the name of a function that 
       picks up the Unique Instance No kicked back in session state variable. 
       */
    #endregion
    private void sub_SendUniqueInstanceNo()
    {
        // With no subscriber attached, nothing is raised and the return click has no visible
        // effect.
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Rebinding after the update makes the control show the stored values.
    /// </summary>
    protected void sql_IntakeForm_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        ddv_IntakeForm.DataBind();
    }

    protected void btn_Return_Click(object sender, EventArgs e)
    {
        // This must run before the event is raised, because the handler gets the number from
        // session rather than from the event arguments.
        Session["UniqueInstanceNo"] = hf_UniqueInstanceNo.Value;
        sub_SendUniqueInstanceNo();

    }

    protected void btn_EditIntakeClick(object sender, EventArgs e)
    {
        if (uc_btn_EditIntake_Clicked != null)
        {
            CaseDetailsEventArgs args = new CaseDetailsEventArgs();
            // This is the args property naming the section to edit, not the page's ViewState.
            args.ViewState = "IntakeForm";
            args.ViewMode = hf_ViewMode.Value;
            uc_btn_EditIntake_Clicked(this, args);
        }
    }

    protected void btn_EditContactClick(object sender, EventArgs e)
    {
        if (uc_btn_EditContact_Clicked != null)
        {

            CaseDetailsEventArgs args = new CaseDetailsEventArgs();
            args.ViewState = "Contact";
            args.ViewMode = hf_ViewMode.Value;
            uc_btn_EditContact_Clicked(this, args);
        }
    }

    protected void btn_EditAccountClick(object sender, EventArgs e)
    {
        if (uc_btn_EditAccount_Clicked != null)
        {

            CaseDetailsEventArgs args = new CaseDetailsEventArgs();
            args.ViewState = "Account";
            args.ViewMode = hf_ViewMode.Value;
            uc_btn_EditAccount_Clicked(this, args);
        }
    }

    protected void btn_EditCommentsClick(object sender, EventArgs e)
    {
        if (uc_btn_EditComments_Clicked != null)
        {
            CaseDetailsEventArgs args = new CaseDetailsEventArgs();
            args.ViewState = "Comments";
            args.ViewMode = hf_ViewMode.Value;
            uc_btn_EditComments_Clicked(this, args);
        }
    }

    /// <summary>
    /// The plus button shows while the panel is open, so clicking it collapses the panel and swaps
    /// in the minus button.
    /// </summary>
    protected void ibt_Plus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Minus.Visible = true;
        ibt_Plus.Visible = false;
        pnl_Main.Visible = false;
    }

    protected void ibt_Minus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Plus.Visible = true;
        ibt_Minus.Visible = false;
        pnl_Main.Visible = true;
    }

    /// <summary>
    /// This sets the same state as a minus click: panel shown, plus button visible.
    /// </summary>
    protected void ExpandByDefault()
    {
        ibt_Plus.Visible = true;
        ibt_Minus.Visible = false;
        pnl_Main.Visible = true;
    }
}

/// Event args class to expose the uc view mode and active control.
/// Note this control only enters the edit mode, its parent
/// will handle updating if required.
public class CaseDetailsEventArgs : EventArgs
{
    /// <summary>
    /// Holds the section name set by the click handlers: "IntakeForm", "Contact", "Account" or
    /// "Comments".
    /// </summary>
    public string ViewState
    {
        get;
        set;
    }

    public string ViewMode
    {
        get;
        set;
    }
}
