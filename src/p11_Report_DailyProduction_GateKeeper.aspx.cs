/*
 * ASP.NET page that lets a user pick a month range from two lookup-filled drop-downs, lists
 * gatekeeper rows for that range and shows intake-form detail for a selected row. The two
 * drop-downs adjust each other so the range is not left reversed. The Excel export panel is shown
 * only when the gatekeeper grid has rows. The detail grid is hidden on every rebind of the
 * gatekeeper grid and shown again only after a row is selected.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using telririx;

public class p11_Report_DailyProduction_GateKeeper : System.Web.UI.Page
{
    protected ScriptManager SM_Report;
    protected Label Label1;
    protected DropDownList ddl_ReportMonthFrom;
    protected RequiredFieldValidator rfv_ReportMonthFrom;
    protected DropDownList ddl_ReportMonthTo;
    protected RequiredFieldValidator rfv_ReportMonthTo;
    protected PhoenixButton btn_Go;
    protected Panel pnl_Inventory;
    protected ImageButton ibt_ExcelGateKeeper;
    protected Label lbl_ViewExcelGateKeeper;
    protected Panel pnl_Excel_GateKeeper;
    protected PhoenixGridView dgv_GateKeeper;
    protected PhoenixGridView dgv_IntakeForm;
    protected PhoenixSqlDataSource sql_GateKeeper;
    protected PhoenixSqlDataSource sql_IntakeForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled only on first load, so postbacks keep the user's selections.
        if (!IsPostBack)
        {
            string[] alLookupColum = { "Option", "Target" };
            string[] alLookupColumFrom = { "ReportMonth", "From" };
            string[] alLookupColumTo = { "ReportMonth", "To" };
            PhoenixUtils.sub_DropDown(ddl_ReportMonthFrom, "p11_List_LookupCode", alLookupColum, alLookupColumFrom);
            PhoenixUtils.sub_DropDown(ddl_ReportMonthTo, "p11_List_LookupCode", alLookupColum, alLookupColumTo);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // The range reaches the query through parameter default values, so they must be set before
        // DataBind runs the select.
        sql_GateKeeper.SelectParameters["ReportMonthFrom"].DefaultValue = ddl_ReportMonthFrom.SelectedValue;
        sql_GateKeeper.SelectParameters["ReportMonthTo"].DefaultValue = ddl_ReportMonthTo.SelectedValue;
        dgv_GateKeeper.DataBind();
    }

    protected void dgv_GateKeeper_DataBound(Object sender, EventArgs e)
    {
        PhoenixGridView gview = dgv_GateKeeper;
        if (gview.Rows.Count > 0)
        {
            pnl_Excel_GateKeeper.Visible = true;
        }
        else
        {
            pnl_Excel_GateKeeper.Visible = false;
        }
        // Hides detail left over from a previously selected row once a new range is listed.
        dgv_IntakeForm.Visible = false;
        gview.ShowFooter = false;
    }

    protected void ibt_ExcelGateKeeper_Click(object sender, ImageClickEventArgs e)
    {

        string strReportName = "DailyProduction_Report_GateKeeper";
        PhoenixGridView gview = dgv_GateKeeper;
        // With no rows the click does nothing.
        if (gview.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(gview, strReportName);
        }
    }

    protected void ddl_ReportMonthFrom_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Picking a From month copies it into To, so a single-month range needs only one choice.
        ddl_ReportMonthTo.SelectedValue = ddl_ReportMonthFrom.SelectedValue;
    }

    protected void ddl_ReportMonthTo_SelectedIndexChanged(object sender, EventArgs e)
    {

        // "0" counts as no selection; the date check runs only when both months are chosen, and a
        // To earlier than From pulls From down to match.
        if (ddl_ReportMonthTo.SelectedValue != "0" && ddl_ReportMonthFrom.SelectedValue != "0")
        {
            if (Convert.ToDateTime(ddl_ReportMonthTo.SelectedValue) < Convert.ToDateTime(ddl_ReportMonthFrom.SelectedValue))
            {
                ddl_ReportMonthFrom.SelectedValue = ddl_ReportMonthTo.SelectedValue;
            }
        }
    }

    protected void dgv_GateKeeper_SelectedIndexChanged(object sender, EventArgs e)
    {

        PhoenixGridView gview = dgv_GateKeeper;            
        // The selected row's creator and entry date become the user and start-month parameters of
        // the intake query.
        string iUserNo = gview.SelectedDataKey["CreatorUserNo"].ToString();
        string iDate = gview.SelectedDataKey["DateEntered"].ToString();

        sql_IntakeForm.SelectParameters["UserNo"].DefaultValue = iUserNo;
        sql_IntakeForm.SelectParameters["ReportMonthFrom"].DefaultValue = iDate;

        dgv_IntakeForm.DataBind();

        dgv_IntakeForm.Visible = true;
        dgv_IntakeForm.ShowFooter = false;
    }

}
