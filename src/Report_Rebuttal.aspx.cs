/*
 * Code-behind for a rebuttal report page that shows a summary grid and two detail grids. The page
 * shows a menu title taken from the query string and copies the filter dropdown values into the
 * summary data source's select parameters. It then switches which of the three report sections is
 * visible. Go shows only the summary; an auditor-name command in a summary row opens the audit
 * detail, and the rebuttal-detail button opens the rebuttal detail and rebinds it. Only one detail
 * section is ever shown at a time. Each Excel button passes its grid and a fixed name to
 * UtilsForGridview.ExportToExcel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class Report_Rebuttal : System.Web.UI.Page
{
    # region 페이지 로드
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title is set only on the first request, and the label keeps it across postbacks
        // through view state. Encoding makes any markup in the query value render as plain text.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }
    #endregion



    #region 조회버튼 클릭
    protected void btn_Go_Click(Object sender, EventArgs e)
    {
        // These values become the summary query's parameters the next time the summary grid
        // selects data.
        sql_SummaryReport.SelectParameters["ReportMonth"].DefaultValue = ddl_ReportMonth.SelectedValue;
        sql_SummaryReport.SelectParameters["SampleGroupNo"].DefaultValue = ddl_SampleGroup.SelectedValue;
        sql_SummaryReport.SelectParameters["SampleNo"].DefaultValue = ddl_SampleName.SelectedValue;
        sql_SummaryReport.SelectParameters["AuditorNo"].DefaultValue = ddl_AuditorName.SelectedValue;
        sql_SummaryReport.SelectParameters["RemovalReason"].DefaultValue = ddl_RemovalReason.SelectedValue;

        lbl_Summary.Visible = true;
        lbl_ViewExcelSummary.Visible = true;
        ibt_ExcelSummary.Visible = true;
        dgv_SummaryReport.Visible = true;

        // Both detail sections are hidden so that details from an earlier selection are not left
        // showing beside a new summary.
        lbl_RebuttalDetail.Visible = false;
        dgv_RebuttalDetail.Visible = false;
        ibt_ExcelRebuttalDetail.Visible = false;
        lbl_ViewExcelRebuttalDetail.Visible = false;

        lbl_AuditDetail.Visible = false;
        dgv_AuditDetail.Visible = false;
        ibt_ExcelAuditDetail.Visible = false;
        lbl_ViewExcelAuditDetail.Visible = false;

        div_RebuttalDetail.Visible = false;
        div_AuditDetail.Visible = false;
    }
    #endregion

    #region 재평가요청 요약 보고서 - 엑셀 출력
    protected void ibt_ExcelSummary_Click(object sender, ImageClickEventArgs e)
    {
        // This fixed name is passed to the export together with the grid.
        string strFilter = "Rebuttal_SummaryReport";

        // Any exception from the export is discarded, so a failed export shows the user nothing.
        try
        {
            GridView dgv = dgv_SummaryReport;
            UtilsForGridview.ExportToExcel(dgv, strFilter);
        }
        catch (Exception)
        {
        }
    }
    #endregion

    #region 재평가요청 심사내역 보고서 - 엑셀 출력
    protected void ibt_ExcelAuditDetail_Click(object sender, ImageClickEventArgs e)
    {
        string strFilter = "Rebuttal_AuditDetail";

        try
        {
            GridView dgv = dgv_AuditDetail;
            UtilsForGridview.ExportToExcel(dgv, strFilter);
        }
        catch (Exception)
        {
        }
    }
    #endregion


    #region 
    /// <summary>
    /// This handler receives every command raised by the summary grid, but only "AuditorName" opens
    /// the audit detail.
    /// </summary>
    protected void dgv_SummaryReport_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AuditorName")
        {
            GridView gv = dgv_SummaryReport;
            int nRowIndex = 0;
            // The command argument is read as a zero-based row index. For example, "2" selects the
            // third row, and a non-numeric value throws before any visibility changes.
            nRowIndex = System.Convert.ToInt32(e.CommandArgument.ToString());

            // Selecting the row makes SelectedDataKey refer to that row's key values.
            gv.SelectedIndex = nRowIndex;

            gv.SelectedDataKey["AuditorNo"].ToString();

            div_AuditDetail.Visible = true;
            lbl_AuditDetail.Visible = true;
            dgv_AuditDetail.Visible = true;
            ibt_ExcelAuditDetail.Visible = true;
            lbl_ViewExcelAuditDetail.Visible = true;

            // The rebuttal detail is hidden so that only one detail section is visible at a time.
            div_RebuttalDetail.Visible = false;
            lbl_RebuttalDetail.Visible = false;
            dgv_RebuttalDetail.Visible = false;
            ibt_ExcelRebuttalDetail.Visible = false;
            lbl_ViewExcelRebuttalDetail.Visible = false;
        }
        else
        {
            // Any other command closes the audit detail and leaves the rebuttal detail as it was.
            div_AuditDetail.Visible = false;
            lbl_AuditDetail.Visible = false;
            dgv_AuditDetail.Visible = false;
            ibt_ExcelAuditDetail.Visible = false;
            lbl_ViewExcelAuditDetail.Visible = false;
        }
    }
    #endregion


    #region 재평가요청 상세 보고서 - 엑셀 출력
    protected void ibt_ExcelRebuttalDetail_Click(object sender, ImageClickEventArgs e)
    {
        string strFilter = "Rebuttal_RebuttalDetail";

        try
        {
            GridView dgv = dgv_RebuttalDetail;
            UtilsForGridview.ExportToExcel(dgv, strFilter);
        }
        catch (Exception)
        {
        }
    }
    #endregion


    #region 재평가요청 상세 조회
    protected void btn_RebuttalDetail_Click(Object sender, EventArgs e)
    {
        div_RebuttalDetail.Visible = true;
        lbl_RebuttalDetail.Visible = true;
        dgv_RebuttalDetail.Visible = true;
        ibt_ExcelRebuttalDetail.Visible = true;
        lbl_ViewExcelRebuttalDetail.Visible = true;

        div_AuditDetail.Visible = false;
        lbl_AuditDetail.Visible = false;
        dgv_AuditDetail.Visible = false;
        ibt_ExcelAuditDetail.Visible = false;
        lbl_ViewExcelAuditDetail.Visible = false;

        // The explicit bind makes the rebuttal grid run its select when the section is opened.
        dgv_RebuttalDetail.DataBind();
    }
    #endregion



}
