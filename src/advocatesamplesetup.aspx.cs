/*
 * A page for assigning advocates to a sample: the user narrows the sample list by type and status,
 * picks a sample, and the page shows its current advocates in dgv_Primary and searchable
 * candidates in dgv_Secondary. Both the candidate grid and the assignment action go through the
 * stored procedure sam7_Sample_AdvocateBank, with OptionNo choosing the operation. Selecting a
 * candidate row writes the assignment, then rebinds dgv_Primary. Its DataBound handler then
 * refreshes the advocate count, the NTID list and the candidate grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class AdvocateSampleSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected telririx.CodeListDropDown ddl_SampleType;
    protected telririx.PhoenixSqlDataSource sql_ddl_Sample;
    protected DropDownList ddl_Sample;
    protected RadioButtonList rbt_SelectStatus;
    protected Label lbl_UserCount;
    protected GridView dgv_Primary;
    protected TextBox txt_NTIDList;
    protected Label lbl_NTIDList;
    protected GridView dgv_Secondary;
    protected Label lbl_Searcg;
    protected TextBox txt_Search;
    protected Button btn_Search;
    protected Button btn_ShowDeleted;
    protected Label lbl_Warning;
    protected Panel pnl_Search;
    protected Table tbl_top;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(Context.Profile));
        }
    }
    
    protected ASP.app_global_asax ApplicationInstance {
        get {
            return ((ASP.app_global_asax)(Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The query-string title is HTML-encoded so it renders as text, and is set only on the
            // first request.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }

    /// <summary>
    /// Refills the candidate grid with OptionNo 2 for the current sample and search text; unlike
    /// btn_Search_Click it enforces no minimum length, so an empty search is passed through as is.
    /// </summary>
    protected void sub_Reload_Advocate() 
    {
        string[] s7c = { "SampleNo", "Search", "OptionNo" };
        string[] s7v = { ddl_Sample.SelectedValue, txt_Search.Text, "2" };
        PhoenixUtils.sub_GridView(dgv_Secondary, "sam7_Sample_AdvocateBank", s7c, s7v);
    }

    protected void ddl_Sample_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A SelectedIndex of -1 means no item is chosen, in which case nothing is shown or loaded.
        if (ddl_Sample.SelectedIndex > -1 )
        {
            dgv_Primary.Visible = true;
            dgv_Secondary.Visible = true;
            pnl_Search.Visible = true;
            txt_NTIDList.Visible = true;
            sub_Reload_Advocate();
            txt_Search.Focus();
        }
    }

    /// <summary>
    /// Runs after every bind of dgv_Primary, including the rebind after a candidate is assigned.
    /// For example, 3 rows give "3 Advocates found." and 1 row gives "1 Advocate"; with no rows the
    /// count, NTID text and its label are cleared and hidden.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        string s = " Advocates found.";
        if (dgv_Primary.Rows.Count > 0)
        {
            if (dgv_Primary.Rows.Count == 1)
                s = " Advocate";
            lbl_UserCount.Text = dgv_Primary.Rows.Count.ToString() + s;
            // FooterRow is only touched here, where at least one row exists.
            dgv_Primary.FooterRow.Visible = false;
            sub_ReloadNTIDList();
            sub_Reload_Advocate(); 
            return;
        }
        lbl_UserCount.Text="";
        txt_NTIDList.Text = "";
        txt_NTIDList.Visible = false;
        lbl_NTIDList.Visible = false;
    }

    protected void sub_ReloadNTIDList()
    {
        string[] s7Param = { "SampleNo", "OptionNo" };
        string[] s7Value = { ddl_Sample.SelectedValue, "1" };
        // The procedure's single scalar result for OptionNo 1 becomes the text box content.
        txt_NTIDList.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam7_Sample_Advocate_NTIDList", s7Param, s7Value);
        txt_NTIDList.Visible = true;
        lbl_NTIDList.Visible = true;
    }

    protected void dgv_Secondary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is parsed as a row index and selected before the command name is
        // checked, so SelectedDataKey can supply that row's UserNo and NTID keys.
        int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Secondary.SelectedIndex = rowIndex;
        string s = dgv_Secondary.SelectedDataKey["UserNo"].ToString();
        if (e.CommandName == "Select")
        {
            string[] s7Param = { "SampleNo", "AdvocateNo", "UserNo", "OptionNo", "NTID" };
            // Session["UserNo"] must be set, or the ToString call throws.
            string[] s7Value = { ddl_Sample.SelectedValue, s, Session["UserNo"].ToString(), "8", dgv_Secondary.SelectedDataKey["NTID"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_Sample_AdvocateBank", s7Param, s7Value);
            // Rebinding fires dgv_Primary_DataBound, which also reloads the candidate grid.
            dgv_Primary.DataBind();
            sub_ReloadNTIDList();
            txt_Search.Focus();
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // At least 3 characters are required; "ab" shows the warning and leaves the grid as it
        // was.
        if (txt_Search.Text.Length > 2)
        {
            lbl_Warning.Text = "";
            string[] s7c = { "SampleNo", "Search", "OptionNo" };
            string[] s7v = { ddl_Sample.SelectedValue, txt_Search.Text, "2" };
            PhoenixUtils.sub_GridView(dgv_Secondary, "sam7_Sample_AdvocateBank", s7c, s7v);
        }
        else
        {
            lbl_Warning.Text = "More than 2 characters for Search names!";
        }
        txt_Search.Focus();
        // Selecting the text on focus lets the next search overwrite it directly.
        txt_Search.Attributes.Add("onfocus", "this.select();");
    }

    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        if (dgv_Secondary.Rows.Count > 0)
            dgv_Secondary.FooterRow.Visible = false;
    }

    protected void btn_ShowDeleted_Click(object sender, EventArgs e)
    {
        string[] s7c = { "SampleNo", "OptionNo" };
        string[] s7v = { ddl_Sample.SelectedValue, "3" };
        // OptionNo 3 lists candidates for the sample without any search filter.
        PhoenixUtils.sub_GridView(dgv_Secondary, "sam7_Sample_AdvocateBank", s7c, s7v);
    }

    protected void rbt_SelectStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only the sample list is rebound here; the grids keep their content until a sample is
        // chosen again.
        ddl_Sample.DataBind();
    }

    protected void ddl_SampleType_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddl_Sample.DataBind();
    }
}
