/*
 * Refresh hands the dv_SampleInfo details view, "sam7_Sample_Transaction", and a sample number
 * with a fixed transaction value to PhoenixUtils.sub_DetailView, while Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public class uc_ProfileSample : System.Web.UI.UserControl
{
    protected DetailsView dv_SampleInfo;

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; } 

    }
    protected ASP.app_global_asax ApplicationInstance   
    {
        get { return (ASP.app_global_asax)this.Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }


    public void Refresh(string vInputValue)
    {
        string[] p_Parameter = { "SampleNo", "Transaction" };
        // Each value pairs with the parameter name at the same index above, so both arrays must
        // keep matching order and length.
        string[] pass_value =  { vInputValue, "S" };
        PhoenixUtils.sub_DetailView(dv_SampleInfo, "sam7_Sample_Transaction", p_Parameter, pass_value);
    }
}
