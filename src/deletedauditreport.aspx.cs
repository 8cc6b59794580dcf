/*
 * Builds a deleted-audit report page: on first load it fills three drop-downs from the same
 * "Get_DeletedReason_pbc" source, each telling the request apart by its Option value. The Go
 * button sends the four selections with Option "S" to fill dgv_Primary, and the Excel button
 * exports that grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class DeletedAuditReport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on first load keeps postbacks from refilling the lists and losing the
        // choices btn_Go_Click reads.
        if (!IsPostBack)
        {
            PhoenixUtils.sub_DropDown(ddl_AuditStream, "Get_DeletedReason_pbc", new string[] { "Option" }, new string[] { "SG_DDL" });
            ddl_AuditStream.SelectedValue = "0";


            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "Get_DeletedReason_pbc", new string[] { "Option" }, new string[] { "ReportDDL" });

            PhoenixUtils.sub_DropDown(ddl_QASupervisors, "Get_DeletedReason_pbc", new string[] { "Option" }, new string[] { "QA_DDL" });
            ddl_QASupervisors.SelectedValue = "0";

 
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Parameter names and values are paired by position, so both arrays must keep the same
        // order and length.
        PhoenixUtils.sub_GridView(dgv_Primary, "Get_DeletedReason_pbc"
             , new string[] { "Option", "SampleGroupNo", "ReportMonth", "SupervisorNo", "SkipReasonNo" }
            , new string[] { "S", ddl_AuditStream.SelectedValue, ddl_ReportMonth.SelectedValue, ddl_QASupervisors.SelectedValue, rbt_SkipReason.SelectedValue });



    }

    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // The file name ends with the selected month value; for example, a value of "5" gives
            // "DeletedAudit5".
            UtilsForGridview.ExportToExcel(dgv_Primary, "DeletedAudit" + ddl_ReportMonth.SelectedValue);
        }
        catch (Exception)
        { }
    }
}
