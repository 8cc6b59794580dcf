/*
 * Drives an intake-form page whose MultiView switches between a grid of intake forms (view 0), a
 * case view with details and test scenarios (view 1), and a new-intake view (view 2). Child user
 * controls raise events that this page handles to change views and refresh other controls. Session
 * holds UserNo and UniqueInstanceNo, and these are passed to the controls through their Refresh
 * calls. Hidden fields hf_Mode and hf_Released carry the grid's mode across postbacks. Releasing
 * runs a stored procedure and then returns to the grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Drawing;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Security.Principal;

public partial class bia_IntakeForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Handlers are attached on every request, postbacks included, because event delegates are
        // not kept between requests; moving this inside the IsPostBack check would leave control
        // events raised on postback unhandled.
        uc_IntakeFormNew.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo);
        uc_IntakeFormNew.uc_OnCancelClicked += new EventHandler(sub_Read_CancelClicked);

        uc_IntakeFormEdit.uc_UniqueInstanceNo += new EventHandler(sub_Read_UniqueInstanceNo);

        //Handle Custom Event from Case Details View
        uc_CaseDetails.uc_btn_EditIntake_Clicked += new EventHandler<CaseDetailsEventArgs>(sub_Read_EditClicked);
        // All four edit buttons share one handler, which passes the event's ViewState on to the
        // edit control.
        uc_CaseDetails.uc_btn_EditAccount_Clicked += new EventHandler<CaseDetailsEventArgs>(sub_Read_EditClicked);
        uc_CaseDetails.uc_btn_EditContact_Clicked += new EventHandler<CaseDetailsEventArgs> (sub_Read_EditClicked);
        uc_CaseDetails.uc_btn_EditComments_Clicked += new EventHandler<CaseDetailsEventArgs>(sub_Read_EditClicked);

        if (!IsPostBack)
        {
            if ((Request.QueryString["MenuTitle"] != null))
            {
                this.Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                this.Master.MenuTitle = "Intake Form Setup";
            }

            string str_UserNo = "0";
            // Continues only when UserNo is set and FakeUserNo is absent; otherwise it redirects
            // to login and returns before setUserName runs.
            if ((Session["UserNo"] != null) && (Session["FakeUserNo"] == null))
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }
            Master.setUserName(hf_SamUserNo.Value);
        }
    }

    private string str_CurrentUserNo()
    {
        // Falls back to "0" when no user is in session.
        return (Session["UserNo"] != null ? Session["UserNo"].ToString() : "0");
    }

    private string str_CurrentUniqueInstanceNo()
    {
        // Falls back to an empty string when no instance has been chosen.
        return (Session["UniqueInstanceNo"] != null ? Session["UniqueInstanceNo"].ToString() : "");
    }
      


    /// <summary>
    /// Raised by the new and edit intake controls; it copies session values into hidden fields and
    /// then shows view 1 with case details and the scenario list. Here the scenario list gets
    /// platform "0", while the grid's Select path passes hf_PlatformNo.
    /// </summary>
    private void sub_Read_UniqueInstanceNo(object sender, EventArgs e)
    {
        hf_UniqueInstanceNo.Value = (Session["UniqueInstanceNo"] != null ? Session["UniqueInstanceNo"].ToString() : "");
        hf_PlatformNo.Value = (Session["PlatformNo"] != null ? Session["PlatformNo"].ToString() : "");

        MultiViewMain.ActiveViewIndex = 1;
        uc_IntakeFormEdit.Visible = false;
        btn_AddTestScenario.Visible = true;
        btn_Return.Visible = true;
        btn_ReleaseView1.Visible = true;

        // Refresh and Rebind Case Details
        uc_CaseDetails.Visible = true;
        uc_CaseDetails.Refresh(hf_Mode.Value, str_CurrentUniqueInstanceNo(), str_CurrentUserNo() );
        uc_CaseDetails.DataBind();

        uc_TestScenarioList.Visible = true;
        uc_TestScenarioList.Refresh(hf_Mode.Value, str_CurrentUniqueInstanceNo()  , "0" );
        uc_TestScenarioList.DataBind();


    }

    private void sub_Read_CancelClicked(object sender, EventArgs e)
    {
        sub_GoTo_MainView();
    }

    /// <summary>
    /// Swaps view 1 into edit mode by hiding the details, the action buttons and the scenario list,
    /// and then shows the edit control loaded for the current instance.
    /// </summary>
    private void sub_Read_EditClicked(object sender, CaseDetailsEventArgs e)
    {
        MultiViewMain.ActiveViewIndex = 1;
        uc_CaseDetails.Visible = false;
        btn_AddTestScenario.Visible = false;
        btn_Return.Visible = false;
        btn_ReleaseView1.Visible  = false;

        // Refresh and Rebind Intake Form
        uc_IntakeFormEdit.Visible = true;
        uc_IntakeFormEdit.Refresh(str_CurrentUniqueInstanceNo(), str_CurrentUserNo(), hf_Released.Value, hf_Mode.Value, e.ViewState );
        uc_IntakeFormEdit.DataBind();

        uc_TestScenarioList.Visible = false;
    }


    /// <summary>
    /// Each row is set by hf_Released: "No" shows Release and labels the button "Edit", anything
    /// else hides Release and labels it "View". btn_AddTestScenario is set inside the loop, so with
    /// zero rows its visibility is left as it was.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Primary;
        foreach (GridViewRow row in gv.Rows)
        {
            if (hf_Released.Value == "No")
            {
                (row.FindControl("btn_Release") as System.Web.UI.WebControls.Button).Visible = true;
                (row.FindControl("btn_Edit") as System.Web.UI.WebControls.Button).Text = "Edit";
                btn_AddTestScenario.Visible = true;
            }
            else
            {
                (row.FindControl("btn_Release") as System.Web.UI.WebControls.Button).Visible = false;
                (row.FindControl("btn_Edit") as System.Web.UI.WebControls.Button).Text = "View";
                btn_AddTestScenario.Visible = false;
            }
        }
        sub_GridStyle(gv);
    }

    protected void sub_GridStyle(GridView gv)
    {
        if (gv.Rows.Count > 0)
        {
            gv.FooterStyle.BackColor = System.Drawing.Color.White;
            gv.FooterStyle.ForeColor = System.Drawing.Color.Black;
            gv.HeaderStyle.BackColor = System.Drawing.Color.LightGray;
            gv.HeaderStyle.ForeColor = System.Drawing.Color.Black;
            // Writes the row count into the footer's second cell, e.g. 1 row gives "1 Record" and
            // 3 rows give "3 Records"; this needs a footer with at least two cells.
            gv.FooterRow.Cells[1].Text = gv.Rows.Count.ToString() + (gv.Rows.Count == 1 ? " Record" : " Records");

        }
    }

    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
       
        // Every command except Sort treats CommandArgument as a row index. This block must run
        // first, because the Select and Release branches read the selected data key and the
        // session instance it stores.
        if (e.CommandName != "Sort" )
        {
            int row_Selected = Convert.ToInt32(e.CommandArgument.ToString());
            dgv_Primary.SelectedIndex = row_Selected;  // code for Select Action
            Session["UniqueInstanceNo"] = dgv_Primary.SelectedDataKey["UniqueInstanceNo"].ToString();
            hf_UniqueInstanceNo.Value =  dgv_Primary.SelectedDataKey["UniqueInstanceNo"].ToString();
          
        }
        if (e.CommandName == "Select")  // View Button
        {
            // Only the Select path takes the platform from the grid row, so the scenario list
            // below is filtered by it.
            hf_PlatformNo.Value = dgv_Primary.SelectedDataKey["PlatformNo"].ToString();
            MultiViewMain.ActiveViewIndex = 1;
            // Refresh and Rebind Case Details
            uc_CaseDetails.Visible = true;
            uc_CaseDetails.Refresh(hf_Mode.Value, str_CurrentUniqueInstanceNo(), str_CurrentUserNo());
            uc_CaseDetails.DataBind();

            uc_TestScenarioList.Visible = true;
            uc_TestScenarioList.Refresh(hf_Mode.Value, str_CurrentUniqueInstanceNo(), hf_PlatformNo.Value);
            uc_TestScenarioList.DataBind();
        }
        if (e.CommandName == "Release")  // Release Button
        {
                sub_DoRelease();

        }
    }

    protected void sub_DoRelease()
    {
        // The stage value is written to a hidden field as well as sent to the procedure.
        hf_AuditStageNo.Value = "2";  // Hard-coded to QR

        string[] str_Names_Insert = new string[] { "Option", "UniqueInstanceNo", "AuditStageNo", "RoleType" };
        string[] str_Values_Insert = new string[] { "SubmitTo", str_CurrentUniqueInstanceNo(), hf_AuditStageNo.Value, "QR" };
        // Names and values are paired by position, so both arrays must keep the same order and
        // length.
        PhoenixUtils.sub_StoredProcedure_NonQuery("bia_Get_ReviewRecord", str_Names_Insert, str_Values_Insert);

        // Go Back to Top of Form
        sub_GoTo_MainView();
    }

    private void sub_GoTo_MainView()
    {
        // Rebinding makes the grid reflect the release just made.
        MultiViewMain.ActiveViewIndex = 0;
        dgv_Primary.DataBind();
    }

    protected void btn_NewIntake_Click(object sender, EventArgs e)
    {
        // The new-intake control is refreshed with the current user, or "0" if the session has
        // none.
        MultiViewMain.ActiveViewIndex = 2;
        uc_IntakeFormNew.Refresh(str_CurrentUserNo());
    }

    protected void btn_ReleaseView1_Click(object sender, EventArgs e)
    {
        sub_DoRelease();
    }

    protected void btn_Return_Click(object sender, EventArgs e)
    {
        sub_GoTo_MainView();
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {
        sub_GoTo_MainView();
    }



    ///<summary>
    /// On Click of Link Button toggle the Gridview view 
    ///</summary>
    protected void lbt_Line_Click(object sender, EventArgs e)
    {
      // The toggle is keyed on the link's own text, so changing either label string breaks the
      // switch. "Yes" goes with mode QR_Released and "No" with mode QR.
      if (lbl_Link.Text == "Show Released Intake Forms")
      {
          hf_Released.Value = "Yes";
          lbl_Link.Text = "Return to Work In Progress";
          hf_Mode.Value = "QR_Released";
          btn_ReleaseView1.Visible = false;
      }
      else
      {
          hf_Released.Value = "No";
          lbl_Link.Text = "Show Released Intake Forms";
          hf_Mode.Value = "QR";
          btn_ReleaseView1.Visible = true;
      }

     // Only the Released parameter is updated here; Mode and ShowBuddy are pushed to the data
     // source in the radio-button handler.
     sql_Primary.SelectParameters["Released"].DefaultValue = hf_Released.Value;
     dgv_Primary.DataBind();
    }

    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        uc_IntakeFormNew.ClosePopUp();
    }

    protected void btn_SavePopUp_Click(object sender, EventArgs e)
    {
        uc_IntakeFormNew.SavePopUp();
    }


    ///<summary>
    /// Get User choice, Buddies will get different view of the data than other roles.
    ///</summary>
    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_ShowBuddy.Value = rbt_ShowBuddy.SelectedValue; // read radio button at parent for Buddy Mode
        // All four select parameters are reloaded from the current hidden fields and session
        // before the data source is rebound.
        sql_Primary.SelectParameters["Mode"].DefaultValue = hf_Mode.Value;
        sql_Primary.SelectParameters["UserNo"].DefaultValue = str_CurrentUserNo();
        sql_Primary.SelectParameters["Released"].DefaultValue = hf_Released.Value;
        sql_Primary.SelectParameters["ShowBuddy"].DefaultValue = hf_ShowBuddy.Value;
        sql_Primary.DataBind();
    }

    ///<summary>
    /// Add Test Scenario 
    ///</summary>
    protected void btn_AddTestScenario_Click(object sender, EventArgs e)
    {
        // Builds the popup URL with Mode=I, the platform as PN, the current instance as UIN, fixed
        // SS and Status values of 1, and a blank BenefitLevelList.
        iframe_TestScenario.Attributes.Add("src", "bia_Add_TestScenario_Popup.aspx?" + "&" + "Mode=I&"
          + "PN=" + hf_PlatformNo.Value + "&"
          + "UIN=" + str_CurrentUniqueInstanceNo() + "&"  
          + "SS=1&"
          + "Status=1&"
          + "BenefitLevelList= ");

        // The modal extender shows the panel that holds the iframe; btn_ClosePanel_Click hides it
        // again.
        mpe_pn_TestScenario.Show();

    }

    protected void btn_ClosePanel_Click(object sender, EventArgs e)
    {
        mpe_pn_TestScenario.Hide();
        // Rebinds the scenario list after the popup closes so scenarios added there appear, using
        // platform "0" as the intake-control path does.
        uc_TestScenarioList.Refresh(hf_Mode.Value, str_CurrentUniqueInstanceNo(), "0");
        uc_TestScenarioList.DataBind();
    }
}
