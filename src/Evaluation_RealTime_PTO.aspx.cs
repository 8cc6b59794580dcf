/*
 * Runs an evaluation session across three MultiView views: a start view (0), an evaluation form
 * user control (1) and a review user control (2). Page_Load gives each user control a delegate
 * back into this page, so the controls can report finished work through FromEvaluation or
 * FromReview, which then set the active view and menu state. Hidden fields keep the session
 * number, status, form number and the last source ("Session" or "Review") across postbacks. On
 * first load the query string sets up the session, and FromSession picks the starting view from
 * the stored status.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Evaluation_RealTime_PTO : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

      //  Create the delegate object, with the Mathod to Callback as Parameter
        DelUserControlMethod EvaluationMethodCall = new DelUserControlMethod(FromEvaluation);
        DelUserControlMethod ReviewMethodCall = new DelUserControlMethod(FromReview);
      

      //  # Attach the Delegate instance to the User Control
        uc_EvaluationForm.CallingPageMethod = EvaluationMethodCall;
        uc_EvaluationReview.CallingPageMethod = ReviewMethodCall;

        if (!IsPostBack)
        {
            // SessionNo, SessionDate and SampleType must all be in the query string; if one is
            // missing, ToString is called on null and throws.
            string SessionNo = Request.QueryString["SessionNo"].ToString();
            string SessionTitle = "Session No: " + SessionNo + "   " + Request.QueryString["SessionDate"].ToString() + "     (" + Request.QueryString["SampleType"].ToString() + ")";
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(SessionTitle);
            hf_SessionNo.Value = SessionNo;
            Session["SessionNo"] = SessionNo;
            hf_From.Value = "Session";
            Session["SessionNo"] = "0";
            Session["Saved"] = "No";
            // The last menu item shows the user name and is disabled, so it cannot be clicked.
            // Session["UserName"] must already be set.
            MenuMain.Items[MenuMain.Items.Count - 1].Text = Session["UserName"].ToString();
            MenuMain.Items[MenuMain.Items.Count - 1].Enabled = false;
            // FromSession writes Session["SessionNo"] again, overwriting the "0" stored just
            // above.
            FromSession(SessionNo);
        }
    }
   
    public void FromSession(string mValue)
    {
        hf_SessionNo.Value = mValue;
        Session["SessionNo"] = mValue;    
        hf_From.Value = "Session";
        
        string[] Keys, Value, Value1;
        Keys = new string[] { "SessionNo", "OptionString" };
        Value = new string[] { hf_SessionNo.Value, "SessionStatusNo" }; 
        // The same stored procedure is called twice; only OptionString differs, selecting the
        // status number in the first call and the evaluation form number in the second.
        hf_SessionStatusNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionStatus", Keys, Value);
        Value1 = new string[] { hf_SessionNo.Value, "EvaluationFormNo" };
        hf_EvaluationFormNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("sam6_SessionStatus", Keys, Value1);
        // Status "0" or "1" opens the form view with evaluation number "0". Status "3" opens the
        // review view. Any other status leaves the view and menu as they were.
        if ((hf_SessionStatusNo.Value == "0") || (hf_SessionStatusNo.Value == "1"))
        {
            MenuMain.Items[1].Enabled = true;
            MenuMain.Items[2].Enabled = true;
            MultiViewMain.ActiveViewIndex = 1;
            MenuMain.Items[1].Selected = true;
            uc_EvaluationForm.Refresh(hf_EvaluationFormNo.Value, hf_SessionNo.Value, "0", "Session",hf_SessionStatusNo.Value);
        }
        if (hf_SessionStatusNo.Value == "3")
        {
            MenuMain.Items[1].Enabled = true;
            MenuMain.Items[2].Enabled = true;
            MultiViewMain.ActiveViewIndex = 2;
            MenuMain.Items[2].Selected = true;
            uc_EvaluationReview.Refresh(hf_SessionNo.Value, hf_SessionStatusNo.Value);
        }
    }

    public void FromEvaluation(string mValue)
    {
        string mStatusNo = hf_SessionStatusNo.Value;
        // hf_From records where the evaluation was opened from. For example, after FromReview sets
        // it to "Review", finishing the form returns to the review view instead of the start view.
        if (hf_From.Value == "Session")
        {          
                MenuMain.Items[0].Enabled = false;
                MenuMain.Items[1].Enabled=true;
                MenuMain.Items[2].Enabled=true;
                MultiViewMain.ActiveViewIndex = 0;
                MenuMain.Items[0].Selected = true;
           
        }
      if (hf_From.Value == "Review")
        {
            MultiViewMain.ActiveViewIndex = 2;
            MenuMain.Items[2].Selected = true;
        }
    }

    public void FromReview(string mValue)
    {
        hf_From.Value = "Review";
        // The review control passes either "Submitted" or an evaluation number, which is then used
        // to look up the evaluation.
        if (mValue == "Submitted")
        {            
            MenuMain.Items[0].Enabled = true;            
            MultiViewMain.ActiveViewIndex = 0;
        }
        else
        {
            hf_From.Value = "Review";
            string[] Keys, Values;
            Keys = new string[] { "UniqueEvaluationNo", "Option" };
            Values = new string[] { mValue, "2" };
            DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam6_EvaluationReview", Keys, Values);
            // If no row matches, the form is not refreshed, but view 1 is still shown with its
            // previous contents.
            if (dt.Rows.Count > 0)
            {
                uc_EvaluationForm.Refresh(dt.Rows[0]["FormNo"].ToString(), dt.Rows[0]["SessionNo"].ToString(), dt.Rows[0]["EvaluationNo"].ToString(), hf_From.Value, hf_SessionStatusNo.Value);
            }              
            MenuMain.Items[1].Enabled = true;
            MultiViewMain.ActiveViewIndex = 1;
            MenuMain.Items[1].Selected = true;
        }
    }
 
    delegate void DelUserControlMethod(String Name); 
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {       
        // Each menu item's Value must be an integer string. Values 0 to 2 select a view; any other
        // number does nothing.
        int i = int.Parse(e.Item.Value);

        if (i == 0)
        {
            MenuMain.Items[i].Enabled = true;
            MultiViewMain.ActiveViewIndex = i;
            MenuMain.Items[i].Selected = true;
            MenuMain.Items[1].Enabled = true;
            MenuMain.Items[2].Enabled = false;
        }
        if(i == 1)
        {
            MultiViewMain.ActiveViewIndex = i;
            uc_EvaluationForm.Refresh(hf_EvaluationFormNo.Value, hf_SessionNo.Value, "0", "Session",hf_SessionStatusNo.Value);
        }
        if (i == 2)
        {
            // Page_Load sets Saved to "No". Until it holds another value, the review view stays
            // blocked. If the key is missing, the cast gives null, which is not "No", so the
            // review opens.
            if ((Session["Saved"] as string) == "No")
            {
                MenuMain.Items[1].Enabled = true;
                MenuMain.Items[1].Selected = true;
                // Response.Write puts the alert script straight into the response output.
                Response.Write("<script> alert('Please save your work!'); </script>");

            }
            else
            {
                MenuMain.Items[i].Enabled = true;
                MultiViewMain.ActiveViewIndex = i;
                MenuMain.Items[i].Selected = true;
                uc_EvaluationReview.Refresh(hf_SessionNo.Value, hf_SessionStatusNo.Value);
            }           

        }
    }
}
