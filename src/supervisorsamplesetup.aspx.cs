/*
 * Web page for linking supervisors to a chosen sample. On first load it fills the sample drop-down
 * and then the secondary grid for the selected sample. Changing the sample shows both grids and
 * rebinds the secondary grid. A Select command in the secondary grid passes SampleNo and UserNo to
 * a stored procedure and rebinds the primary grid. The primary grid's DataBound handler then
 * updates the count label and reloads the secondary grid again.
 */
using System;
using System.Web.UI;

public class SupervisorSampleSetup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.DropDownList ddl_Sample;
    protected System.Web.UI.WebControls.Label lbl_UserCount;
    protected System.Web.UI.WebControls.GridView dgv_Primary;
    protected System.Web.UI.WebControls.TextBox txt_NTIDList;
    protected System.Web.UI.WebControls.GridView dgv_Secondary;
    protected System.Web.UI.WebControls.Table tbl_top;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.app_global_asax ApplicationInstance {
        get {
            return ((ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        // Loads data only on the first request; on postbacks the grids are refreshed by the
        // change, command and DataBound handlers instead.
        if ((IsPostBack == false)) {
            this.sub_Reload_SampleList();
            // Must run after the sample list is loaded, because it reads ddl_Sample.SelectedValue
            // as the SampleNo.
            this.sub_Reload_Supervisor();
        }
    }
    
    protected void sub_Reload_SampleList() {
        string[] References;
        string[] ReferenceValues;
        // References and ReferenceValues are parallel arrays: the name at index i pairs with the
        // value at index i, so OptionNo is sent as "2".
        String[] crlf = new String[] {
                "OptionNo"};
        References = crlf;
        String[] r = new String[] {
                "2"};
        ReferenceValues = r;
        PhoenixUtils.sub_DropDown(this.ddl_Sample, "sam7_Sample_AdvocateList", References, ReferenceValues);
    }
    
    protected void sub_Reload_Supervisor() {
        string[] References;
        string[] ReferenceValues;
        String[] crlf = new String[] {
                "SampleNo"};
        References = crlf;
        String[] r = new String[] {
                this.ddl_Sample.SelectedValue};
        ReferenceValues = r;
        PhoenixUtils.sub_GridView(this.dgv_Secondary, "sam7_Sample_SupervisorBank", References, ReferenceValues);
    }
    
    protected void ddl_Sample_SelectedIndexChanged(object sender, System.EventArgs e) {
        // SelectedIndex is -1 when nothing is selected; in that case the grids keep their current
        // visibility and data.
        if ((this.ddl_Sample.SelectedIndex > -1)) {
            this.dgv_Primary.Visible = true;
            this.dgv_Secondary.Visible = true;
            this.sub_Reload_Supervisor();
        }
    }
    
    protected void dgv_Primary_DataBound(object sender, System.EventArgs e) {
        string Plural = " Supervisors";
        // For example, 1 row gives "1 Supervisor", 3 rows give "3 Supervisors", and 0 rows clear
        // the label.
        if ((this.dgv_Primary.Rows.Count > 0)) {
            if ((this.dgv_Primary.Rows.Count == 1)) {
                Plural = " Supervisor";
            }
            this.lbl_UserCount.Text = (System.Convert.ToString(this.dgv_Primary.Rows.Count) + Plural);
            this.dgv_Primary.FooterRow.Visible = false;
            this.sub_Reload_Supervisor();
        }
        else {
            this.lbl_UserCount.Text = "";
        }
    }
    
    protected void dgv_Secondary_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e) {
        // Convert.ToInt32 throws if CommandArgument is not numeric. SelectedIndex is set first so
        // that SelectedDataKey reads the clicked row's UserNo key.
        int index = System.Convert.ToInt32(e.CommandArgument.ToString());
        this.dgv_Secondary.SelectedIndex = index;
        string UserNo = this.dgv_Secondary.SelectedDataKey["UserNo"].ToString();
        if ((e.CommandName == "Select")) {
            string[] References;
            string[] ReferenceValues;
            String[] crlf = new String[] {
                    "SampleNo",
                    "UserNo"};
            References = crlf;
            String[] r = new String[] {
                    this.ddl_Sample.SelectedValue,
                    UserNo};
            ReferenceValues = r;
            PhoenixUtils.sub_StoredProcedure_NonQuery("[sam7_Sample_Advocate_SupervisorAdd]", References, ReferenceValues);
            // Rebinding raises dgv_Primary_DataBound, which refreshes the count and reloads the
            // secondary grid.
            this.dgv_Primary.DataBind();
        }
    }
    
    protected void dgv_Secondary_DataBound(object sender, System.EventArgs e) {
        if ((this.dgv_Secondary.Rows.Count > 0)) {
            // The footer is hidden only when the grid has rows.
            this.dgv_Secondary.FooterRow.Visible = false;
        }
    }
}
