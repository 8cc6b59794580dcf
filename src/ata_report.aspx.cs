/*
 * Runs a report: the user picks a report month and start and end dates, Go fills a grid from an
 * extract, and the grid can then be exported to Excel. The month list is filled only on the first
 * load, so the user's choice survives postbacks. Go shows the export button and its label;
 * changing the month hides them again.
 */
using System;
using System.Data.Common;
using System.Web.Services;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Xml.XPath;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;

public class ATA_Report : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.UI.ScriptManager sm_ServiceWorkOrder_Detail;
    
    protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
    
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_StartDate;
    
    protected global::AjaxControlToolkit.CalendarExtender cal_StartDate;
    
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_EndDate;
    
    protected global::AjaxControlToolkit.CalendarExtender cal_EndDate;
    
    protected global::System.Web.UI.WebControls.Button btn_Go;
    
    protected global::System.Web.UI.WebControls.ImageButton ibt_ATA;
    
    protected global::System.Web.UI.WebControls.Label lbl_ATA;
    
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.app_global_asax ApplicationInstance {
        get {
            return ((ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        if (!IsPostBack) {
            string[] list = {"Option"};
            string[] selectedList = {"S"};
            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", list, selectedList);
        }
    }
    
    protected void btn_Go_Click(object sender, EventArgs e) {
        // Length 10 is the only check on the dates, and their content is not parsed here. An index
        // above 0 means the first list entry cannot run the report. If any check fails, nothing
        // happens and no message is shown.
        if ((txt_StartDate.Text.Length == 10) 
                    && ((txt_EndDate.Text.Length == 10) 
                    && (ddl_ReportMonth.SelectedIndex > 0))) {
            // Names and values pair by position: ReportMonth gets the selected item text, FromDate
            // the start text and ToDate the end text.
            string[] alParams = new string[] {
                    "ReportMonth",
                    "FromDate",
                    "ToDate"};
            string[] alValues = new string[] {
                    ddl_ReportMonth.SelectedItem.ToString(),
                    txt_StartDate.Text,
                    txt_EndDate.Text};
            PhoenixUtils.sub_GridView(dgv_Primary, "sam20_ATA_Extract", alParams, alValues);
            ibt_ATA.Visible = true;
            lbl_ATA.Visible = true;
        }
    }
    
    protected void ibt_ATA_Click(object sender, ImageClickEventArgs e) {
        string strLocFileName = "ATA_";
        // For example, a selected item shown as March gives the name ATA_March.
        strLocFileName = (strLocFileName + ddl_ReportMonth.SelectedItem.ToString());
        try {
            UtilsForGridview.ExportToExcel(this.dgv_Primary, strLocFileName);
        }
        catch (Exception) {
        }
    }
    
    protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e) {
        // The grid still holds the earlier rows, so hiding export stops a file named for the new
        // month from holding the old month's data.
        ibt_ATA.Visible = false;
        lbl_ATA.Visible = false;
    }
    
    public ATA_Report() {
    }
}
