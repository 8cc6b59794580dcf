/*
 * Lists the signed-in user's evaluation sessions in a grid, binding it on first load or when
 * Refresh is called, and colours each row by its status number. When a row command fires, the
 * chosen session's number and status go into session state, and the number is passed to a delegate
 * that the hosting page sets through CallingPageMethod.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


public partial class uc_EvaluationSession : System.Web.UI.UserControl
{
    //-------------------------------------------------------
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Binding happens only on the first request, so later postbacks do not reload the rows
        // unless Refresh is called.
        if (!IsPostBack)
        {
            sub_Load_Session();
        }
    }
    
    public Delegate CallingPageMethod
    {
       
        set { delPageMethod = value; }
    }
    
    private Delegate delPageMethod;
    
    protected void sub_SendValue(String mValue)
    {
        object[] args = new object[] { mValue };
        // The value is passed as the only argument, so the page's delegate must accept one string
        // and must be set before any row command arrives.
        delPageMethod.DynamicInvoke(args);
    }

    
    
    public void Refresh() { sub_Load_Session(); }
    
   
    
   protected void sub_Load_Session()
    {
        String mUserNo = Session ["UserNo"].ToString();

        String[] mColumns, mValues;

            // Columns and values pair up by position: SessionNo and AssignmentNo get "0",
            // Transaction gets "Auditor", and AuditorNo gets the current user.
            mColumns = new String[] { "SessionNo", "AssignmentNo"
            , "Transaction", "AuditorNo"};

            mValues = new String[] { "0", "0"
            , "Auditor",Session ["UserNo"].ToString() };
            
            PhoenixUtils.sub_GridView(this.dgv_Evaluation_Session, "sam6_SessionRecord", mColumns, mValues);
    }
    
    protected void dgv_Evaluation_Session_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Rows on earlier pages are subtracted from the argument, so 23 with PageIndex 2 and
        // PageSize 10 selects row 3.
        int mSelectedIndex = System.Convert.ToInt32(e.CommandArgument.ToString())
            - dgv_Evaluation_Session.PageIndex * dgv_Evaluation_Session.PageSize;
        dgv_Evaluation_Session.SelectedIndex = mSelectedIndex;
        // The session number and its status are kept for the rest of the visit; the number is
        // handed to the hosting page.
        Session["SessionNo"] = dgv_Evaluation_Session.SelectedDataKey["SessionNo"].ToString();
        Session["SessionStatusNo"] = dgv_Evaluation_Session.SelectedDataKey["SessionStatusNo"].ToString();
        sub_SendValue(Session["SessionNo"].ToString());

    }
    protected void dgv_Evaluation_Session_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Statuses 1 and 4 share green; any status without a branch keeps the default colour.
            if ((System.Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SessionStatusNo"))) == 1) { e.Row.ForeColor = System.Drawing.Color.Green; }
            if ((System.Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SessionStatusNo"))) == 2) { e.Row.ForeColor = System.Drawing.Color.Orange; }
            if ((System.Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SessionStatusNo"))) == 3) { e.Row.ForeColor = System.Drawing.Color.Blue; }
            if ((System.Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SessionStatusNo"))) == 4) { e.Row.ForeColor = System.Drawing.Color.Green; }
            if ((System.Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SessionStatusNo"))) == 5) { e.Row.ForeColor = System.Drawing.Color.DarkGreen; }
            if ((System.Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SessionStatusNo"))) == 9) { e.Row.ForeColor = System.Drawing.Color.Red; }
            
        }
    }
}   
