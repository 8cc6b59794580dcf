/*
 * Code-behind for a filtered report page. It fills the filter drop-downs on the first request and
 * keeps the sample picker's choice in hidden fields so it survives postbacks. The Go button copies
 * every filter into the data source's select parameters and binds the grid. After binding, the
 * Excel export panel and each row's email button are shown or hidden based on the rows returned. A
 * "Send" row command runs a notification stored procedure for that row's key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public class p11_Report_48Hours : System.Web.UI.Page
{
    protected Label Label1;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected DropDownList ddl_EffectiveMonth;
    protected DropDownList ddl_AuditStage;
    protected DropDownList ddl_QRTeam;
    protected DropDownList ddl_SampleClass;
    protected CheckBox cbx_ShowAll;
    protected PhoenixButton btn_Go;
    protected Table tbl_Main;
    protected Panel pnl_Inventory;
    protected ImageButton ibt_Excel_48Hour;
    protected Label lbl_ViewExcel_48Hour;
    protected Panel pnl_Excel_48Hour;
    protected PhoenixGridView dgv_Primary;
    protected PhoenixSqlDataSource sql_Primary;
    protected HiddenField hf_SampleList;
    protected HiddenField hf_SampleGroupNo;

    protected void Page_Load(object sender, EventArgs e)
    {

        // The handler is attached on every request, postbacks included, because event wiring added
        // in code is not kept between requests.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);
        if (!IsPostBack)
        {
            string[] key = { "Option", "Target" };
            string[] value = { "ReportMonth", "From" };
            PhoenixUtils.sub_DropDown(ddl_EffectiveMonth, "p11_List_LookupCode", key, value);
            // Relabels the first entry produced by sub_DropDown, so the list must hold at least
            // one item at this point.
            ddl_EffectiveMonth.Items[0].Text = "-- Show All Months --";

            key = new string[] { "Option", "LookupCategory" };
            value = new string[] { "Audit Stage", "Audit Stage" };
            PhoenixUtils.sub_DropDown(ddl_AuditStage, "p11_List_LookupCode", key, value);

            key = new string[] { "Option", "TeamClassificationNo" };
            value = new string[] { "QRTeamList", "1" };
            PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", key, value);

            key = new string[] { "Option", "LookupCategory" };
            value = new string[] { "LookupWithSelect", "SampleClass" };
            PhoenixUtils.sub_DropDown(ddl_SampleClass, "p11_List_LookupCode", key, value);

            // Remove 'Closed' option.
            ddl_AuditStage.Items.Remove(ddl_AuditStage.Items.FindByText("Closed"));

            uc_SampleDropDown.Refresh(true);
        }
    }
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // The values are saved in hidden fields so btn_Go_Click can still read them on a later
        // postback.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
    }
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        string option = "NotAll";
        // Checking the box sends "All"; otherwise "NotAll" is sent.
        if (cbx_ShowAll.Checked == true) { option = "All"; }

        // Each filter is set as a parameter's DefaultValue, so the DataBind call below runs the
        // select with these values. Each name must match a parameter declared on sql_Primary.
        sql_Primary.SelectParameters["Option"].DefaultValue = option;
        sql_Primary.SelectParameters["EffectiveMonth"].DefaultValue = ddl_EffectiveMonth.SelectedValue;
        sql_Primary.SelectParameters["StageNo"].DefaultValue = ddl_AuditStage.SelectedValue;
        sql_Primary.SelectParameters["QRTeamNo"].DefaultValue = ddl_QRTeam.SelectedValue;
        sql_Primary.SelectParameters["SampleClassNo"].DefaultValue = ddl_SampleClass.SelectedValue;
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        sql_Primary.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
        dgv_Primary.DataBind();
        // The grid is shown only after the first search.
        dgv_Primary.Visible = true;
    }
    protected void ibt_Excel_48Hour_Click(object sender, ImageClickEventArgs e)
    {
        string fileName = "48Hour_Report";
        PhoenixGridView grd = dgv_Primary;

        // No export happens when the grid is empty, for example before Go has been clicked.
        if (grd.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(grd, fileName);
        }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView grv = dgv_Primary;
        if (grv.Rows.Count > 0)
        {
            pnl_Excel_48Hour.Visible = true;
        }
        else
        {
            pnl_Excel_48Hour.Visible = false;
        }
        // Only rows whose first cell text is exactly "4" keep their email button. Every row must
        // contain a control named btn_Email for this lookup to work.
        foreach (GridViewRow row in grv.Rows)
        {
            Button btn = row.FindControl("btn_Email") as Button;
            if (row.Cells[0].Text != "4")
            {
                btn.Visible = false;
            }
        }
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Send")
        {
            PhoenixGridView grd = dgv_Primary;
            // The row index in CommandArgument becomes the selected row, so SelectedDataKey reads
            // that row's key. UniqueInstanceNo must be among the grid's data key names.
            grd.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            string NotificationRecordID = grd.SelectedDataKey["UniqueInstanceNo"].ToString();
            string[] key = { "Delivery", "UniqueInstanceNo" };
            string[] value = { "48Hour", NotificationRecordID };
            // The delivery type "48Hour" and the row's key are passed to the procedure. No result
            // is read back.
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Notification", key, value);
        }
    }
}
