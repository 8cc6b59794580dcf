/*
 * Shows the logged-in auditor's sessions in a grid, loaded through the sam2_Get_Schedule procedure
 * with the user number from session state and an option number picked by a radio list. Row
 * commands either redirect to the evaluation page as real-time or retrospective, or delete the
 * session through option 5 of the same procedure and rebind. A host page can assign a delegate
 * that sub_SendValue invokes with one string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class uc_AuditorSchedule : System.Web.UI.UserControl
{
    /// <summary>
    /// Must be assigned through CallingPageMethod before sub_SendValue runs, and its target must
    /// take one string argument.
    /// </summary>
    private Delegate delPageMethod;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The grid is bound once on first load; later rebinds happen only through explicit Refresh
        // calls.
        if ( !IsPostBack ) 
        {
            Refresh();
        }
    }
    public Delegate CallingPageMethod { set { delPageMethod = value; } }
    protected void sub_SendValue( string mValue ) {
        object[] objArgs = new object[1]; //set up a new array with no of parameters as array elements
            objArgs[0] = mValue ; //point array element to method to be sent to caller
        delPageMethod.DynamicInvoke(objArgs ); //call function on caller form
    }
    public void Refresh()
    {
        string[] strarrayColumnNames;
        string[] strarrayValues;


        // A radio value of "0" selects option 1; any other value selects option 3.
        string strOptNo="1";
        if (rbt_ShowBuddy.SelectedValue=="0")
            strOptNo="1";
        else
            strOptNo="3";

        strarrayColumnNames = new string[]{"AuditorNo","OptionNo"};
        // Session["UserNo"] must be set, or ToString throws.
        strarrayValues = new string[]{Session["UserNo"].ToString(),strOptNo};
    
    
        PhoenixUtils.sub_GridView(dgv_Primary, "sam2_Get_Schedule", strarrayColumnNames, strarrayValues);
    }

    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Selecting the row by its CommandArgument index makes SelectedDataKey return that row's
        // SessionNo and SessionDate keys.
        int int_RowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = int_RowIndex;

        string strSessionNo = dgv_Primary.SelectedDataKey["SessionNo"].ToString();
        DateTime dtimeSessionDate =Convert.ToDateTime(dgv_Primary.SelectedDataKey["SessionDate"]);
        // The date goes into the query string in the server culture's short format.
        string strSessionDate =dtimeSessionDate.ToShortDateString() ;

        if (e.CommandName == "RealTime")
        {
            Session["RealtimeMenuNo"] = "4";
            string strScript;
            strScript= "Evaluation_RealTime_PTO.aspx?SessionNo="+strSessionNo+"&SessionDate="+strSessionDate+"&SampleType=Real Time";
           
            Response.Redirect(strScript);
        }

        if (e.CommandName == "Retro")
        {
            Session["RealtimeMenuNo"] = "3";
            string strScript;
            strScript= "Evaluation_RealTime_PTO.aspx?SessionNo="+strSessionNo+"&SessionDate="+strSessionDate+"&SampleType=Retrospective";
 
            Response.Redirect(strScript);
        }

        if (e.CommandName == "DeleteSession")
        {
            string[] strarrayColumnNames;
            string[] strarrayValues;


            strarrayColumnNames = new string[]{"OptionNo","SessionNo"};
            strarrayValues = new string[]{"5",strSessionNo};
    
    
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam2_Get_Schedule", strarrayColumnNames, strarrayValues);

            // Rebinding uses the current radio choice, so the removed session drops out of the
            // same view.
            Refresh();
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        if (dgv_Primary.Rows.Count>0)
        {
            // With 12 rows, footer cell 3 reads "12 Sessions".
            dgv_Primary.FooterRow.Cells[3].Text  = dgv_Primary.Rows.Count.ToString()  + " Sessions"; 
            dgv_Primary.FooterRow.Cells[3].HorizontalAlign=HorizontalAlign.Right;
        }
    }

    protected void rbt_ShowBuddy_SelectedIndexChanged(object sender, EventArgs e)
    {
        Refresh();
    }
}
