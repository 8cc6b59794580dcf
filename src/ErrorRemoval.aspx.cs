/*
 * Lets a user pick samples and an effective month, runs an "ErrorRemoval" query into the primary
 * grid, and, when a row is selected, loads a "WithComments" grid for that row's
 * UniqueAuditFieldNo. The sample choice moves from the user control's update event into a hidden
 * field, so it survives postbacks and is read when Go is clicked. Each grid's DataBound handler
 * shows that grid's Excel panel only when it has rows, and each export button exports only a
 * non-empty grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public class p11_Report_ErrorRemoval : System.Web.UI.Page {
    protected Label Label1;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected DropDownList ddl_EffectiveMonth;
    protected PhoenixButton btn_Go;
    protected Table tbl_Main;
    protected Panel pnl_Inventory;
    protected ImageButton ibt_Excel_ErrorRemoval;
    protected Label lbl_ViewExcel_ErrorRemoval;
    protected Panel pnl_Excel_ErrorRemoval;
    protected PhoenixGridView dgv_Primary;
    protected ImageButton ibt_Excel_WithComments;
    protected Label lbl_Excel_WithComments;
    protected Panel pnl_Excel_WithComments;
    protected PhoenixGridView dgv_WithComments;
    protected Panel pnl_WithComments;
    protected PhoenixSqlDataSource sql_Primary;
    protected PhoenixSqlDataSource sql_WithComments;
    protected HiddenField hf_UniqueAuditFieldNo;
    protected HiddenField hf_SampleList;

    protected void Page_Load(object sender, EventArgs e) {
        // Subscribed on every load, postbacks included, because event handlers are not kept
        // between requests; subscribing only on the first load would miss later sample changes.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!IsPostBack) {
            uc_SampleDropDown.Refresh(true);
            uc_SampleDropDown.ShowSelectAll();
            PhoenixUtils.sub_DropDown(ddl_EffectiveMonth, "p11_List_LookupCode", new String[2] {"Option", "Target"}, new String[2] {"ReportMonth", "From"});
            // Relabels the first item that sub_DropDown put in the list, so the list needs at
            // least one item here.
            ddl_EffectiveMonth.Items[0].Text = "-- Show All Months --";
            dgv_Primary.ShowFooter = false;
            dgv_WithComments.ShowFooter = false;
        }
    }
    protected void sub_SampleSelected(object sender, EventArgs e) {
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
    }
    protected void btn_Go_Click(object sender, EventArgs e) {
        // Values are set as DefaultValue before DataBind so that the bind runs the query with
        // them.
        sql_Primary.SelectParameters["Option"].DefaultValue = "ErrorRemoval";
        sql_Primary.SelectParameters["EffectiveMonth"].DefaultValue = ddl_EffectiveMonth.SelectedValue;
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;

        dgv_Primary.DataBind();
        dgv_Primary.Visible = true;
        // Hides the detail panels and clears the selection, so a new search shows no detail from
        // an earlier row.
        pnl_WithComments.Visible = false;
        pnl_Excel_WithComments.Visible = false;
        dgv_Primary.SelectedIndex = -1;
    }
    protected void ibt_Excel_ErrorRemoval_Click(object sender, ImageClickEventArgs e) {
        string fileName = "ErrorRemoval_Report";
        PhoenixGridView dgv = dgv_Primary;
        if (dgv.Rows.Count > 0) {
            PhoenixUtils.exportToExcel(dgv, fileName);
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e) {
        PhoenixGridView dgv = dgv_Primary;
        pnl_Excel_ErrorRemoval.Visible = (dgv.Rows.Count > 0);
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e) {
        PhoenixGridView dgv = dgv_Primary;
        if (e.CommandName == "Select") {
            // For Select, CommandArgument holds the row index; SelectedDataKey then reads that
            // row's key, which needs UniqueAuditFieldNo among the grid's data keys.
            dgv.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            hf_UniqueAuditFieldNo.Value = dgv.SelectedDataKey["UniqueAuditFieldNo"].ToString();
        }
        // Runs for every command, so a non-Select command rebinds the detail with whatever key
        // hf_UniqueAuditFieldNo already holds.
        sql_WithComments.SelectParameters["Option"].DefaultValue = "WithComments";
        sql_WithComments.SelectParameters["AuditFieldNo"].DefaultValue = hf_UniqueAuditFieldNo.Value;
        dgv_WithComments.DataBind();
        pnl_WithComments.Visible = true;
    }
    protected void ibt_Excel_WithComments_Click(object sender, ImageClickEventArgs e) {
        string fileName = "ErrorRemoval_Report_Correspondence";
        PhoenixGridView dgv = dgv_WithComments;
        if (dgv.Rows.Count > 0) {
            PhoenixUtils.exportToExcel(dgv, fileName);
        }
    }
    protected void dgv_WithComments_DataBound(object sender, EventArgs e) {
        PhoenixGridView dgv = dgv_WithComments;
        pnl_Excel_WithComments.Visible = (dgv.Rows.Count > 0);
    }
}
