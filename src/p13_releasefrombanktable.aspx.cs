/*
 * An ASP.NET page that runs the stored procedure p13_ReplaceSkipped when the Go button is clicked.
 * It passes the seven text-box values as named parameters, then resets the HowMany box to "0".
 * Page load does nothing, and the page keeps no state of its own beyond its controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class p13_ReleaseFromBankTable : System.Web.UI.Page
{
    protected Label Label1;
    protected TextBox txt_HowMany;
    protected Label Label2;
    protected TextBox txt_SampleNo;
    protected Label Label3;
    protected TextBox txt_FromDate;
    protected Label Label4;
    protected TextBox txt_ToDate;
    protected Label Label5;
    protected TextBox txt_InDuration;
    protected Label Label6;
    protected TextBox txt_StageNo;
    protected Label Label7;
    protected TextBox txt_AdvocateNo;
    protected Button btn_Go;
    protected Table tbl_top;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Parameters and Data are parallel arrays: the name at each index pairs with the value at
        // the same index, so any reordering must be done in both.
        String[] Parameters =
            {
                "HowMany",
                "SampleNo",
                "FromDate",
                "ToDate",
                "StageNo",
                "InDuration",
                "AdvocateNo"                
            };
        // Values go through as typed text, and this page does no parsing or checks.
        String[] Data =
            {
                txt_HowMany.Text,
                txt_SampleNo.Text,
                txt_FromDate.Text,
                txt_ToDate.Text,
                txt_StageNo.Text,
                txt_InDuration.Text,
                txt_AdvocateNo.Text
            };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p13_ReplaceSkipped", Parameters, Data);
        // This runs only after the procedure call returns; if the call throws, HowMany keeps what
        // the user typed.
        txt_HowMany.Text = "0";
        
    }
}
