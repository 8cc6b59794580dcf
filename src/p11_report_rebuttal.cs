/*
 * Lets the user filter rebuttal records by month, sample, QM, routing title and stage, and shows
 * the matches in a primary grid. Choosing a primary row loads a second grid for that row's audit
 * field number. Each grid can be exported to Excel, and its export panel shows only when it has
 * rows. Two hidden fields carry state across postbacks: hf_SampleNo is set on sample selection and
 * read by the Go search, and hf_UniqueAuditFieldNo is set on row selection and cleared on each new
 * search.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public partial class p11_Report_Rebuttal : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleRoutingTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Month;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QM;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Stage;
    protected global::telririx.PhoenixButton btn_Go;
    protected global::System.Web.UI.WebControls.Table tbl_Main;
    protected global::System.Web.UI.WebControls.Panel pnl_Inventory;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel_Rebuttal;
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcel_Rebuttal;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_Rebuttal;
    protected global::telririx.PhoenixGridView dgv_Primary;
    protected global::System.Web.UI.WebControls.ImageButton ibt_Excel_WithComments;
    protected global::System.Web.UI.WebControls.Label lbl_Excel_WithComments;
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_WithComments;
    protected global::telririx.PhoenixGridView dgv_WithComments;
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_WithComments;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditFieldNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;

    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(base.Context.Profile)); }
    }
    protected global::ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Handlers added in code do not persist between requests, so this is wired on every load,
        // postbacks included, or sample changes would go unhandled.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!IsPostBack)
        {
            PhoenixUtils.sub_DropDown(ddl_Month, "p11_List_LookupCode", new string[] { "Option", "Target" }, new string[] { "ReportMonth", "From" });

            // Relabels whatever entry sub_DropDown put first, so the list must have at least one
            // item here.
            ddl_Month.Items[0].Text = "-- Show All Months --";

            uc_SampleDropDown.Refresh(false);

            // On first load these two lists are built from whatever hf_SampleNo holds at this
            // point; sub_SampleSelected rebuilds them when the sample changes.
            PhoenixUtils.sub_DropDown(ddl_QM, "p11_List_LookupCode", new string[] { "Option", "SampleNo" }, new string[] { "QMList", hf_SampleNo.Value });
            PhoenixUtils.sub_DropDown(ddl_SampleRoutingTitle, "p11_List_LookupCode", new string[] { "Option", "SampleNo" }, new string[] { "SampleRoutingTitle", hf_SampleNo.Value });

            // Set only on the first request, not on postbacks.
            dgv_Primary.ShowFooter = false;
            dgv_WithComments.ShowFooter = false;
        }
    }
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // Kept in a hidden field so the later Go postback can read the chosen sample without
        // asking the control again.
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;

        // Same calls as on first load, so the QM and routing-title lists always match the current
        // sample.
        PhoenixUtils.sub_DropDown(ddl_QM, "p11_List_LookupCode", new string[] { "Option", "SampleNo" }, new string[] { "QMList", hf_SampleNo.Value });
        PhoenixUtils.sub_DropDown(ddl_SampleRoutingTitle, "p11_List_LookupCode", new string[] { "Option", "SampleNo" }, new string[] { "SampleRoutingTitle", hf_SampleNo.Value });
    }
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Fixed option passed to the primary data source; the filters below come from the current
        // selections.
        string _Option = "ErrorRebutted";
        string _SampleNo = hf_SampleNo.Value;
        string _Months = ddl_Month.SelectedValue;
        string _SampleRouting = ddl_SampleRoutingTitle.SelectedValue;
        string _UserNo = ddl_QM.SelectedValue;
        string _Stage = ddl_Stage.SelectedValue;

        // The data source queries with these DefaultValues when the grid binds next, so they must
        // be set before DataBind.
        sql_Primary.SelectParameters["Option"].DefaultValue = _Option;
        sql_Primary.SelectParameters["SampleNo"].DefaultValue = _SampleNo;
        sql_Primary.SelectParameters["Month"].DefaultValue = _Months;
        sql_Primary.SelectParameters["SampleRoutingNo"].DefaultValue = _SampleRouting;
        sql_Primary.SelectParameters["UserNo"].DefaultValue = _UserNo;
        sql_Primary.SelectParameters["StageValue"].DefaultValue = _Stage;

        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;                
        dgv_WithComments.Visible = false;
        pnl_Excel_WithComments.Visible = false;        
        // A new search drops the earlier row selection, so later row commands cannot rebind the
        // correspondence grid for a row from the old results.
        hf_UniqueAuditFieldNo.Value = string.Empty;
        dgv_Primary.SelectedIndex = -1;
    }
    protected void ibt_Excel_Rebuttal_Click(object sender, ImageClickEventArgs e)
    {
        string strFileName = "Rebuttal_Report";

        PhoenixGridView dgv = dgv_Primary;

        // An empty grid produces no export file.
        if (dgv.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(dgv, strFileName);
        }
    }
    protected void ibt_Excel_WithComments_Click(object sender, ImageClickEventArgs e)
    {
        // Same pattern as the primary export, but for the correspondence grid.
        string fileName = "Rebuttal_Report_Correspondence";

        PhoenixGridView dgv = dgv_WithComments;

        if (dgv.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(dgv, fileName);
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView dgv = dgv_Primary;

        // DataBound fires after each bind, so the export panel follows the latest result: hidden
        // for zero rows, shown for one or more.
        pnl_Excel_Rebuttal.Visible = dgv.Rows.Count > 0;
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        PhoenixGridView dgv = dgv_Primary;

        if (e.CommandName == "Select")
        {
            // For a Select command, CommandArgument holds the row index on the current page, e.g.
            // "2" selects the third visible row.
            dgv.SelectedIndex = Convert.ToInt32(e.CommandArgument);

            // SelectedDataKey reads the clicked row only because SelectedIndex was set on the line
            // above.
            hf_UniqueAuditFieldNo.Value = dgv.SelectedDataKey["UniqueAuditFieldNo"].ToString();
        }

        // This runs for every row command, not only Select; for any other command the
        // correspondence grid rebinds using the audit field number kept from the last selection
        // in the current search, if any.
        if (!string.IsNullOrEmpty(hf_UniqueAuditFieldNo.Value))
        {
            // For example, selecting a row whose key is 57 binds the correspondence grid with
            // option WithComments and AuditFieldNo 57.
            sql_WithComments.SelectParameters["Option"].DefaultValue = "WithComments";
            sql_WithComments.SelectParameters["AuditFieldNo"].DefaultValue = hf_UniqueAuditFieldNo.Value;

            dgv_WithComments.DataBind();
            dgv_WithComments.Visible = true;
        }
    }
    protected void dgv_WithComments_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView dgv = dgv_WithComments;

        // Mirrors dgv_Primary_DataBound, so the correspondence export shows only when that grid
        // has rows.
        pnl_Excel_WithComments.Visible = dgv.Rows.Count > 0;
    }
}
