#pragma warning disable 1591

using System;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// p11_Report_BenefitResult class.
/// </summary>
public class p11_Report_BenefitResult : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Profile property.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.app_global_asax ApplicationInstance {
        get {
            return ((global::ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// sm_Audit_Dashboard control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.ScriptManager sm_Audit_Dashboard;
    
    /// <summary>
    /// Label1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// lbl_Sample control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_Sample;
    
    /// <summary>
    /// uc_SampleDropDown control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    
    /// <summary>
    /// ibt_StartDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibt_StartDate;
    
    /// <summary>
    /// cal_StartDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CalendarExtender cal_StartDate;
    
    /// <summary>
    /// txt_StartDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_StartDate;
    
    /// <summary>
    /// ibt_EndDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibt_EndDate;
    
    /// <summary>
    /// cal_EndDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::AjaxControlToolkit.CalendarExtender cal_EndDate;
    
    /// <summary>
    /// txt_EndDate control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txt_EndDate;
    
    /// <summary>
    /// ddl_BOTeam control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_BOTeam;
    
    /// <summary>
    /// Label4 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label4;
    
    /// <summary>
    /// rbt_Report control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Report;
    
    /// <summary>
    /// Label2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label2;
    
    /// <summary>
    /// ddl_AllSites control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_AllSites;
    
    /// <summary>
    /// btn_Go control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixButton btn_Go;
    
    /// <summary>
    /// tbl_Options1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table tbl_Options1;
    
    /// <summary>
    /// ddl_Product control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_Product;
    
    /// <summary>
    /// ddl_Platform control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_Platform;
    
    /// <summary>
    /// ddl_BusinessType control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_BusinessType;
    
    /// <summary>
    /// ddl_MarketSegment control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_MarketSegment;
    
    /// <summary>
    /// tbl_Options2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table tbl_Options2;
    
    /// <summary>
    /// lbl_ByBusinessOwner control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_ByBusinessOwner;
    
    /// <summary>
    /// cbx_ByBusinessOwner control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox cbx_ByBusinessOwner;
    
    /// <summary>
    /// pnl_ByBusinessOwner control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnl_ByBusinessOwner;
    
    /// <summary>
    /// Label5 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label5;
    
    /// <summary>
    /// cb_Iterative control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox cb_Iterative;
    
    /// <summary>
    /// Label6 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label6;
    
    /// <summary>
    /// cb_Project control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox cb_Project;
    
    /// <summary>
    /// Label7 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label7;
    
    /// <summary>
    /// cb_BOOwned control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox cb_BOOwned;
    
    /// <summary>
    /// tbl_Options3 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table tbl_Options3;
    
    /// <summary>
    /// tbl_Main control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table tbl_Main;
    
    /// <summary>
    /// MenuMain control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    
    /// <summary>
    /// pnl_Inventory control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnl_Inventory;
    
    /// <summary>
    /// ibt_ExcelAuditor control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelAuditor;
    
    /// <summary>
    /// lbl_ViewExcelAuditor control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelAuditor;
    
    /// <summary>
    /// pnl_Excel_Auditor control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_Auditor;
    
    /// <summary>
    /// dgv_Monthly control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixGridView dgv_Monthly;
    
    /// <summary>
    /// dgv_Primary control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixGridView dgv_Primary;
    
    /// <summary>
    /// View0 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.View View0;
    
    /// <summary>
    /// ibt_ExcelBO control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibt_ExcelBO;
    
    /// <summary>
    /// lbl_ViewExcelBO control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_ViewExcelBO;
    
    /// <summary>
    /// pnl_Excel_BO control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_BO;
    
    /// <summary>
    /// dgv_Secondary control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixGridView dgv_Secondary;
    
    /// <summary>
    /// View1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.View View1;
    
    /// <summary>
    /// ibt_AuditDetail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ImageButton ibt_AuditDetail;
    
    /// <summary>
    /// lbl_AuditDetail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_AuditDetail;
    
    /// <summary>
    /// pnl_Excel_AuditDetail control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pnl_Excel_AuditDetail;
    
    /// <summary>
    /// dgv_Tertiary control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixGridView dgv_Tertiary;
    
    /// <summary>
    /// View2 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.View View2;
    
    /// <summary>
    /// MultiViewMain control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    
    /// <summary>
    /// sql_Primary control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixSqlDataSource sql_Primary;
    
    /// <summary>
    /// sql_Monthly control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixSqlDataSource sql_Monthly;
    
    /// <summary>
    /// sql_Secondary control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixSqlDataSource sql_Secondary;
    
    /// <summary>
    /// sql_Tertiary control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixSqlDataSource sql_Tertiary;
    
    /// <summary>
    /// hf_ByBusinessOwner control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_ByBusinessOwner;
    
    /// <summary>
    /// hf_UniqueID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueID;
    
    /// <summary>
    /// hf_DateReceived control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_DateReceived;
    
    /// <summary>
    /// hf_BONo control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_BONo;
    
    /// <summary>
    /// hf_SampleList control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleList;
    
    private const string LookupProcedure = "p11_List_LookupCode";
    
    private const string ShowMenuScript = "document.querySelector('[id$=MenuMainn0]').className = '';";
    
    private const string HideMenuScript = "document.querySelector('[id$=MenuMainn0]').className = 'hidden';";
    
    public p11_Report_BenefitResult() {
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);
        
        if (!IsPostBack) {
            DateTime now = DateTime.Now;
            // The first load defaults the range to the first day of the current month through
            // today. Both are written with ToShortDateString, so the text follows the server
            // culture, and the data source must parse it the same way.
            txt_StartDate.Text = new DateTime(now.Year, now.Month, 1).ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();
            
            uc_SampleDropDown.Refresh(true);
            // Runs after Refresh so that it acts on the freshly loaded sample list.
            uc_SampleDropDown.HideSingleSampleGroup("4");
            
            string[] lookupNames = new string[] { "Option", "LookupCategory", "CurrentStatus", "UserNo" };
            string[] teamNames = new string[] { "Option", "SampleNo" };
            
            // The team list is loaded here with a fixed SampleNo. Later it is reloaded by site and
            // sample in sub_LoadBOTeamBySite.
            PhoenixUtils.sub_DropDown(ddl_BOTeam, LookupProcedure, teamNames, new string[] { "BOTeamList", "99999" });
            
            sub_FillLookup(ddl_Product, lookupNames, "LookUpWithSelect", "Product", "-- Show All Product List --");
            sub_FillLookup(ddl_Platform, lookupNames, "LookUpWithSelect", "Platform", "-- Show All Platform List --");
            sub_FillLookup(ddl_BusinessType, lookupNames, "LookupWithSortByWithoutSelectWithoutSampleNo", "Business Type", "-- Show All Business Type --");
            sub_FillLookup(ddl_MarketSegment, lookupNames, "LookUpWithSelect", "Market Segment", "-- Show All Market Segment --");
            sub_FillLookup(ddl_AllSites, lookupNames, "LookUpWithSortBy", "LocationSite", "-- Show All Locations & Sites --");
            return;
        }
        
        // On postback the menu's first item is shown or hidden again by a startup script, because
        // a script registered on an earlier request does not run on later ones. hf_ByBusinessOwner
        // carries the choice across postbacks. Only the value "1" hides the item; any other value
        // shows it.
        if (hf_ByBusinessOwner.Value == "1") {
            ClientScript.RegisterStartupScript(this.GetType(), "hideScript0", HideMenuScript, true);
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "hideScript1", ShowMenuScript, true);
    }
    
    private void sub_FillLookup(DropDownList list, string[] names, string option, string category, string firstItemText) {
        string[] values = new string[] { option, category, "1", "0" };
        PhoenixUtils.sub_DropDown(list, LookupProcedure, names, values);
        // Relabels the first item that the lookup returns. This assumes the list is not empty; an
        // empty result throws ArgumentOutOfRangeException.
        list.Items[0].Text = firstItemText;
    }
    
    private void sub_LoadBOTeamBySite() {
        string[] names = new string[] { "Option", "SampleList", "LocationSiteNo" };
        string[] values = new string[] { "BOTeamListByLocationSite", hf_SampleList.Value, ddl_AllSites.SelectedValue };
        PhoenixUtils.sub_DropDown(ddl_BOTeam, LookupProcedure, names, values);
    }
    
    protected void btn_Go_Click(object sender, EventArgs e) {
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        sql_Monthly.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        sql_Secondary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        sql_Tertiary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        
        // The value "1" shows the primary grid. Any other value shows the monthly grid, from which
        // a row drills into the primary grid through dgv_Monthly_SelectedIndexChanged.
        bool showPrimary = rbt_Report.SelectedValue == "1";
        dgv_Primary.Visible = showPrimary;
        dgv_Monthly.Visible = !showPrimary;
        if (showPrimary) {
            sub_dgv_Primary_DataSource(txt_StartDate.Text, txt_EndDate.Text);
        } else {
            sub_dgv_Monthly_DataSource(txt_StartDate.Text, txt_EndDate.Text);
        }
        // Opens the first level and disables the deeper tabs before the by-owner branch below may
        // advance to level 1.
        sub_OpenMenuItem(0);
        
        GridView ownerGrid = dgv_Secondary;
        if (cbx_ByBusinessOwner.Checked) {
            // The script key differs from the keys used in Page_Load. If it matched,
            // RegisterStartupScript would ignore the second registration with the same type and
            // key.
            ClientScript.RegisterStartupScript(this.GetType(), "hideScript2", HideMenuScript, true);
            hf_ByBusinessOwner.Value = "1";
            sub_OpenMenuItem(1);
            // Column 3 of dgv_Secondary is shown only in the by-owner mode. Footer indexes in
            // dgv_Secondary_DataBound count this column whether or not it is visible.
            ownerGrid.Columns[3].Visible = true;
            sub_dgv_Secondary_DataSource(ddl_BOTeam.SelectedValue, txt_StartDate.Text, txt_EndDate.Text);
            return;
        }
        
        ClientScript.RegisterStartupScript(this.GetType(), "hideScript3", ShowMenuScript, true);
        hf_ByBusinessOwner.Value = "0";
        sub_OpenMenuItem(0);
        ownerGrid.Columns[3].Visible = false;
    }
    
    private static void sub_ExportGrid(GridView grid, string fileName) {
        try {
            UtilsForGridview.ExportToExcel(grid, fileName);
        } catch (Exception) {
        }
    }
    
    protected void ibt_ExcelAuditor_Click(object sender, ImageClickEventArgs e) {
        sub_ExportGrid(dgv_Primary, "BenefitResult_Report_BOTeam");
    }
    
    protected void ibt_ExcelBO_Click(object sender, ImageClickEventArgs e) {
        sub_ExportGrid(dgv_Secondary, "BenefitResult_Report_BusinessOwner");
    }
    
    protected void ibt_AuditDetail_Click(object sender, ImageClickEventArgs e) {
        sub_ExportGrid(dgv_Tertiary, "BenefitResult_Report_AuditDetail");
    }
    
    private static double sub_FooterRatio(GridViewRow footer, int numerator, int denominator) {
        return Convert.ToDouble(footer.Cells[numerator].Text) / Convert.ToDouble(footer.Cells[denominator].Text);
    }
    
    protected void dgv_Primary_DataBound(object sender, EventArgs e) {
        GridView grid = dgv_Primary;
        // The footer is rewritten only when rows exist, because the ratios read the footer's
        // totals. The three export panels follow this same flag, so exporting is offered only
        // after the top-level grid has data, even for the drill-down grids.
        bool hasRows = grid.Rows.Count > 0;
        if (hasRows) {
            GridViewRow footer = grid.FooterRow;
            footer.Cells[0].Text = "Overall";
            // Footer cells 9 and 8 form one ratio. Cell 4 shows it and cell 3 shows its
            // complement, so the two always sum to 100%. Example: 9 = "45" and 8 = "60" give cell
            // 4 "75.00 %" and cell 3 "25.00 %", with the exact symbol spacing set by the culture.
            // These indexes depend on the column order in the markup; adding or moving a column
            // shifts every one of them.
            footer.Cells[3].Text = string.Format("{0:p2}", 1d - sub_FooterRatio(footer, 9, 8));
            footer.Cells[4].Text = string.Format("{0:p2}", sub_FooterRatio(footer, 9, 8));
            footer.Cells[7].Text = string.Format("{0:p2}", sub_FooterRatio(footer, 6, 5));
            // This ratio is printed as a plain number with two decimals, not as a percentage. It
            // shares numerator 9 with the ratios above but divides by cell 5 instead of cell 8.
            footer.Cells[10].Text = string.Format("{0:0.00}", sub_FooterRatio(footer, 9, 5));
        }
        
        pnl_Excel_Auditor.Visible = hasRows;
        pnl_Excel_BO.Visible = hasRows;
        pnl_Excel_AuditDetail.Visible = hasRows;
    }
    
    protected void ddl_AllSites_SelectedIndexChanged(object sender, EventArgs e) {
        sub_LoadBOTeamBySite();
    }
    
    /// <summary>
    /// The menu item Value must parse as an int view index, so the menu items' values have to match
    /// the MultiView's view order.
    /// </summary>
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e) {
        MultiViewMain.ActiveViewIndex = int.Parse(e.Item.Value);
    }
    
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e) {
        if (e.CommandName == "BOName") {
            sub_OpenMenuItem(1);
            GridView grid = dgv_Primary;
            // The CommandArgument must be the row index so that SelectedDataKey reads this row.
            // The grid's DataKeyNames must include TeamNo, StartDate and EndDate, or the indexer
            // throws.
            grid.SelectedIndex = Convert.ToInt32(e.CommandArgument.ToString());
            string teamNo = grid.SelectedDataKey["TeamNo"].ToString();
            string startDate = grid.SelectedDataKey["StartDate"].ToString();
            string endDate = grid.SelectedDataKey["EndDate"].ToString();
            sub_dgv_Secondary_DataSource(teamNo, startDate, endDate);
        }
    }
    
    protected void dgv_Secondary_RowCommand(object sender, GridViewCommandEventArgs e) {
        if (e.CommandName == "BOName") {
            sub_OpenMenuItem(2);
            GridView grid = dgv_Secondary;
            // Drills from an owner row to the detail level. The row's own team and dates are used,
            // not the page's current inputs.
            grid.SelectedIndex = Convert.ToInt32(e.CommandArgument.ToString());
            string boNo = grid.SelectedDataKey["BONo"].ToString();
            string teamNo = grid.SelectedDataKey["TeamNo"].ToString();
            string startDate = grid.SelectedDataKey["StartDate"].ToString();
            string endDate = grid.SelectedDataKey["EndDate"].ToString();
            sub_dgv_Tertiary_DataSource(teamNo, boNo, startDate, endDate);
        }
    }
    
    /// <summary>
    /// Enables and selects the menu tab at index i, switches the MultiView to that view, and
    /// disables every tab after it. This keeps the user from jumping to a drill-down level whose
    /// grid was not reloaded for the current selection. Tab indexes must line up with View0, View1
    /// and View2.
    /// </summary>
    protected void sub_OpenMenuItem(int i) {
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;
        for (int next = i + 1; next < MenuMain.Items.Count; next++) {
            MenuMain.Items[next].Enabled = false;
        }
    }
    
    protected void dgv_Monthly_SelectedIndexChanged(object sender, EventArgs e) {
        dgv_Primary.Visible = true;
        GridView grid = dgv_Monthly;
        // Month and EndOfMonth come from the grid's data keys and become the primary grid's date
        // range. This shows that month's totals without changing the date text boxes.
        string month = grid.SelectedDataKey["Month"].ToString();
        string endOfMonth = grid.SelectedDataKey["EndOfMonth"].ToString();
        sub_dgv_Primary_DataSource(month, endOfMonth);
    }
    
    protected void dgv_Secondary_DataBound(object sender, EventArgs e) {
        GridView grid = dgv_Secondary;
        if (grid.Rows.Count > 0) {
            GridViewRow footer = grid.FooterRow;
            footer.Cells[0].Text = "Overall";
            // Same footer scheme as dgv_Primary, shifted one column to the right, so the numerator
            // is 10 where dgv_Primary uses 9. The shift matches the extra column at index 3 that
            // btn_Go_Click shows or hides. Keep both grids' indexes in step when their columns
            // change.
            footer.Cells[4].Text = string.Format("{0:p2}", 1d - sub_FooterRatio(footer, 10, 9));
            footer.Cells[5].Text = string.Format("{0:p2}", sub_FooterRatio(footer, 10, 9));
            footer.Cells[8].Text = string.Format("{0:p2}", sub_FooterRatio(footer, 7, 6));
            footer.Cells[11].Text = string.Format("{0:0.00}", sub_FooterRatio(footer, 10, 6));
        }
    }
    
    protected void dgv_Tertiary_DataBound(object sender, EventArgs e) {
        GridView grid = dgv_Tertiary;
        if (grid.Rows.Count > 0) {
            GridViewRow footer = grid.FooterRow;
            footer.Cells[0].Text = "Overall";
            // Only the two complementary percentages are filled here, from footer cells 17 and 16.
            // The other footer cells keep whatever the grid put there.
            footer.Cells[10].Text = string.Format("{0:p2}", 1d - sub_FooterRatio(footer, 17, 16));
            footer.Cells[11].Text = string.Format("{0:p2}", sub_FooterRatio(footer, 17, 16));
        }
    }
    
    /// <summary>
    /// Writes the shared filters into a data source. The parameter names must exist in that
    /// source's SelectParameters; a missing name gives null and a NullReferenceException. The
    /// checkbox values are passed as "True" or "False". The four lookup filters pass the selected
    /// item's display text, not its value, so the first item passes the "-- Show All ... --" label
    /// set in sub_FillLookup.
    /// </summary>
    private void sub_SetFilterParameters(SqlDataSource source, string TeamNo, string StartDate, string EndDate, string RollUp) {
        ParameterCollection parameters = source.SelectParameters;
        parameters["StartDate"].DefaultValue = StartDate;
        parameters["EndDate"].DefaultValue = EndDate;
        parameters["BOTeamNo"].DefaultValue = TeamNo;
        parameters["RollUp"].DefaultValue = RollUp;
        parameters["LocationSiteNo"].DefaultValue = ddl_AllSites.SelectedValue;
        parameters["ExcludeIterative"].DefaultValue = cb_Iterative.Checked.ToString();
        parameters["ExcludeProject"].DefaultValue = cb_Project.Checked.ToString();
        parameters["OnlyBOOwned"].DefaultValue = cb_BOOwned.Checked.ToString();
        parameters["ProductList"].DefaultValue = ddl_Product.SelectedItem.ToString();
        parameters["PlatformList"].DefaultValue = ddl_Platform.SelectedItem.ToString();
        parameters["BusinessType"].DefaultValue = ddl_BusinessType.SelectedItem.ToString();
        parameters["MarketSegment"].DefaultValue = ddl_MarketSegment.SelectedItem.ToString();
    }
    
    protected void sub_dgv_Primary_DataSource(string StartDate, string EndDate) {
        sub_SetFilterParameters(sql_Primary, ddl_BOTeam.SelectedValue, StartDate, EndDate, "1");
        sql_Primary.DataBind();
    }
    
    protected void sub_dgv_Secondary_DataSource(string TeamNo, string StartDate, string EndDate) {
        sub_SetFilterParameters(sql_Secondary, TeamNo, StartDate, EndDate, "1");
        sql_Secondary.DataBind();
    }
    
    protected void sub_dgv_Tertiary_DataSource(string TeamNo, string BONo, string StartDate, string EndDate) {
        // Unlike the primary and secondary grids, which always pass "1", the detail and monthly
        // grids pass the report choice from rbt_Report as RollUp.
        sub_SetFilterParameters(sql_Tertiary, TeamNo, StartDate, EndDate, rbt_Report.SelectedValue);
        sql_Tertiary.SelectParameters["BONo"].DefaultValue = BONo;
        sql_Tertiary.DataBind();
    }
    
    protected void sub_dgv_Monthly_DataSource(string StartDate, string EndDate) {
        sub_SetFilterParameters(sql_Monthly, ddl_BOTeam.SelectedValue, StartDate, EndDate, rbt_Report.SelectedValue);
        sql_Monthly.DataBind();
    }
    
    protected void sub_SampleSelected(object sender, EventArgs e) {
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        // The teams are reloaded after hf_SampleList is set, because the reload reads that field.
        sub_LoadBOTeamBySite();
        
        // The by-owner option is offered only when exactly one sample is chosen, that is a
        // non-empty list with no comma. Otherwise the option is unchecked and the view goes back
        // to the first level, so no owner view is left from an earlier selection.
        if (hf_SampleList.Value.Length > 0 && hf_SampleList.Value.IndexOf(",") == -1) {
            pnl_ByBusinessOwner.Visible = true;
            return;
        }
        pnl_ByBusinessOwner.Visible = false;
        cbx_ByBusinessOwner.Checked = false;
        sub_OpenMenuItem(0);
    }
}

#pragma warning restore 1591
