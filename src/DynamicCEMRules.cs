/*
 * An ASP.NET Web Forms page for maintaining rule lines per sample. On first load it fills a sample
 * dropdown from a stored procedure keyed by the session's UserNo. Choosing a sample stores its
 * number in a hidden field and rebinds the primary data source. Selecting a primary grid row
 * copies that row's UniqueNo and rule text into a hidden field and the text box. The Add, Update
 * and Test buttons each send the text box to the same setup procedure with a different OptionNo
 * (5, 6, 7), then rebind the primary grid or show a message if the call throws.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public class DynamicCEMRules : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.HiddenField hf_UniqueNo;
    
    protected System.Web.UI.WebControls.HiddenField hf_SampleNo;
    
    protected System.Web.UI.WebControls.DropDownList ddl_Sample;
    
    protected System.Web.UI.WebControls.GridView dgv_Primary;
    
    protected System.Web.UI.WebControls.TextBox txt_RuleLine;
    
    protected System.Web.UI.WebControls.Button btn_Test;
    
    protected System.Web.UI.WebControls.Button btn_Add;
    
    protected System.Web.UI.WebControls.Button btn_Update;
    
    protected System.Web.UI.WebControls.Button btn_Refresh;
    
    protected System.Web.UI.WebControls.Label lbl_Message;
    
    protected System.Web.UI.WebControls.GridView dgv_Secondary;
    
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    
    protected global::telririx.PhoenixSqlDataSource sql_Secondary;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    public DynamicCEMRules()
    {
    }
    
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Cleared on every request, so an error message appears only on the postback whose call
        // failed.
        lbl_Message.Text = "";
        // The dropdown is filled only once; on postbacks its items and selection come from view
        // state.
        if ((this.IsPostBack == false))
        {
            this.sub_Reload_SampleList();
        }
    }
    
    protected void sub_Reload_SampleList()
    {
        string[] StrFieldNames;
        string[] StrValues;
        StrFieldNames = new string[2] { "UserNo", "OptionNo"};
        // Session["UserNo"] must be set before this page loads, since calling ToString on a
        // missing (null) entry throws.
        StrValues = new string[2] { Session["UserNo"].ToString(), "3"};
        PhoenixUtils.sub_DropDown(ddl_Sample, "sam7_Sample_AdvocateList", StrFieldNames, StrValues);
    }
    
    protected void ddl_Sample_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // An index of -1 means nothing is selected, and in that case hf_SampleNo keeps its
        // previous value.
        if ((ddl_Sample.SelectedIndex > -1))
        {
            this.hf_SampleNo.Value = ddl_Sample.SelectedValue;
            this.sql_Primary.DataBind();
        }
    }
    
    protected void dgv_Primary_DataBound(object sender, System.EventArgs e)
    {
        if ((this.dgv_Primary.Rows.Count > 0))
        {
            // The footer is hidden only when the grid has rows.
            this.dgv_Primary.FooterRow.Visible = false;
        }
    }
    
    protected void dgv_Primary_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
    {
        // CommandArgument is expected to hold a numeric row index, and the conversion throws
        // otherwise.
        int rowIndex = System.Convert.ToInt32(e.CommandArgument.ToString());
        // Setting SelectedIndex first is what makes SelectedDataKey refer to the clicked row on
        // the next line.
        this.dgv_Primary.SelectedIndex = rowIndex;
        string RuleLine = this.dgv_Primary.SelectedDataKey["RuleLine"].ToString();
        if ((e.CommandName == "Select"))
        {
            hf_UniqueNo.Value = this.dgv_Primary.SelectedDataKey["UniqueNo"].ToString();
            txt_RuleLine.Text = RuleLine;
        }
    }
    
    protected void btn_Test_Click(object sender, System.EventArgs e)
    {
        try
        {
            string[] StrFieldNames;
            string[] StrValues;
            StrFieldNames = new string[3] { "UniqueNo", "RuleLine", "OptionNo"};
            // Test and Update key the rule by hf_UniqueNo, so a row must have been selected first.
            // Otherwise an empty UniqueNo is sent.
            StrValues = new string[3] { hf_UniqueNo.Value, txt_RuleLine.Text, "7"};
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_Sample_Rule_Setup", StrFieldNames, StrValues);
            this.dgv_Primary.DataBind();
        }
        catch (System.Exception ex)
        {
            // Any exception, including a failed connection, is reported with this same text, and
            // the grid is not rebound.
            lbl_Message.Text = "Invalid Rules!";
        }
    }
    
    protected void dgv_Secondary_DataBound(object sender, System.EventArgs e)
    {
        // Each bind of the secondary grid is followed by a rebind of the primary grid.
        this.dgv_Primary.DataBind();
    }
    
    protected void btn_Refresh_Click(object sender, System.EventArgs e)
    {
        this.sql_Secondary.DataBind();
        this.dgv_Secondary.DataBind();
    }
    
    protected void btn_Add_Click(object sender, System.EventArgs e)
    {
        try
        {
            string[] StrFieldNames;
            string[] StrValues;
            StrFieldNames = new string[3] { "SampleNo", "RuleLine", "OptionNo"};
            // Add keys the new rule by the dropdown's current value rather than by hf_SampleNo or
            // a selected row.
            StrValues = new string[3] { ddl_Sample.SelectedValue, txt_RuleLine.Text, "5"};
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_Sample_Rule_Setup", StrFieldNames, StrValues);
            this.dgv_Primary.DataBind();
        }
        catch (System.Exception ex)
        {
            lbl_Message.Text = "Invalid Rules!";
        }
    }
    
    protected void btn_Update_Click(object sender, System.EventArgs e)
    {
        try
        {
            string[] StrFieldNames;
            string[] StrValues;
            StrFieldNames = new string[3] { "UniqueNo", "RuleLine", "OptionNo"};
            // OptionNo 6 tells the shared setup procedure to update. Add sends 5 and Test sends 7.
            StrValues = new string[3] { hf_UniqueNo.Value, txt_RuleLine.Text, "6"};
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_Sample_Rule_Setup", StrFieldNames, StrValues);
            this.dgv_Primary.DataBind();
        }
        catch (System.Exception ex)
        {
            lbl_Message.Text = "Invalid Rules!";
        }
    }
}
