/*
 * Drives an ASP.NET Web Forms report page that lists accuracy results grouped by sample and
 * platform, with a drill-down by account. Each filter control copies its current choice into a
 * hidden field when it changes. Those hidden fields are the shared state read later to build query
 * parameters. Go fills the summary data source from them and rebinds. A row command on the summary
 * grid switches to view index 1 and fills the account data source from the same fields plus the
 * month of the clicked row. Back returns to the first view, and two image buttons export either
 * grid to Excel.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class p11_Report_E2EAccuracy : System.Web.UI.Page
{
    protected System.Web.UI.ScriptManager sm_Audit_Dashboard;
    protected System.Web.UI.WebControls.Label Label1;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected System.Web.UI.WebControls.DropDownList ddl_Year;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfv_Year;
    protected System.Web.UI.WebControls.DropDownList ddl_MonthYear;
    protected System.Web.UI.WebControls.DropDownList ddl_Platform;
    protected System.Web.UI.WebControls.Label ActiveLabel;
    protected System.Web.UI.WebControls.CheckBox ddl_ActiveCheckbox;
    protected telririx.PhoenixButton btn_Go;
    protected System.Web.UI.WebControls.Table tbl_Main;
    protected System.Web.UI.WebControls.Panel pnl_Main;
    protected System.Web.UI.WebControls.ImageButton ibt_Excel1;
    protected System.Web.UI.WebControls.Label lbl_Excel1;
    protected System.Web.UI.WebControls.Panel view0_pnlExcel;
    protected telririx.PhoenixGridView dgv_ShowResultsBySampleAndPlatform;
    protected System.Web.UI.WebControls.View View0;
    protected System.Web.UI.WebControls.ImageButton ibt_Excel2;
    protected System.Web.UI.WebControls.Label lbl_Excel2;
    protected System.Web.UI.WebControls.Button btn_Back;
    protected telririx.PhoenixGridView dgv_ShowResultsByAccount;
    protected System.Web.UI.WebControls.View View2;
    protected System.Web.UI.WebControls.MultiView MultiViewMain;
    protected telririx.PhoenixSqlDataSource sql_E2E_ShowResultsBySampleAndPlatform;
    protected telririx.PhoenixSqlDataSource sql_E2E_ShowResultsByAccount;
    protected System.Web.UI.WebControls.HiddenField hf_SampleGroupNo;
    protected System.Web.UI.WebControls.HiddenField hf_FunctionTypeNo;
    protected System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected System.Web.UI.WebControls.HiddenField hf_Year;
    protected System.Web.UI.WebControls.HiddenField hf_MonthYear;
    protected System.Web.UI.WebControls.HiddenField hf_PlatformName;
    protected System.Web.UI.WebControls.HiddenField hf_Active;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)Context.ApplicationInstance; }
    }

    // Page loading
    protected void Page_Load(object sender, EventArgs e)
    {

        // The handler is attached on every request, not only the first, because event
        // subscriptions are not kept across postbacks; without this line sample selections would
        // never reach sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(this.sub_SampleSelected);

        if (!IsPostBack)
        {
            // Drop down lists
            uc_SampleDropDown.Refresh(false);
            uc_SampleDropDown.ShowSingleSampleGroup("4");

            // Years
            string strCurrentYear;
            int intCounter = 0;
            int intCounterYear;
            DateTime thisTime = DateTime.Now;
            int actualYear = thisTime.Year;
            strCurrentYear = actualYear.ToString();
            intCounter = 0;
            // Adds one item per year from 2020 through the current year inclusive; the text is the
            // year and the value is a zero-based counter, so 2020 gets value 0, 2021 value 1, and
            // so on.
            for (intCounterYear = 2020; intCounterYear <= Convert.ToInt32(strCurrentYear); intCounterYear++)
            {
                ddl_Year.Items.Add(new ListItem(intCounterYear.ToString(), intCounter.ToString()));
                intCounter++;
            }

            // Editable Platform drop down
            string[] strFilterNames = new string[]
            {
                "Option", "LookupCategory", "CurrentStatus", "UserNo"
            };

            // Values pair with strFilterNames by position, so both arrays must keep the same order
            // and length.
            string[] strFilterValues = new string[]
            {
                "LookUpWithSelect", "Platform", "1", "0"
            };

            // Call Stored Procedure
            PhoenixUtils.sub_DropDown(ddl_Platform, "p11_List_LookupCode", strFilterNames, strFilterValues);
            // Assumes sub_DropDown put a placeholder at index 0 and relabels it. The hidden field
            // gets the same text, so a Go click without touching the platform list still sends
            // this label as the Platform parameter.
            ddl_Platform.Items[0].Text = "-- Show All Platform List --";
            this.hf_PlatformName.Value = "-- Show All Platform List --";
        }
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // Copies the three identifiers into hidden fields so they survive postbacks and are
        // available to btn_Go_Click and the row command handler.
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
        hf_FunctionTypeNo.Value = uc_SampleDropDown.FunctionTypeNo;
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
    }

    protected void ddl_Year_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the item text, the actual year, rather than the value, which is only the
        // zero-based counter built in Page_Load.
        this.hf_Year.Value = ddl_Year.Items[ddl_Year.SelectedIndex].Text;
    }

    protected void ddl_MonthYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Unlike the year and platform handlers, this stores the selected value, not the text.
        this.hf_MonthYear.Value = ddl_MonthYear.SelectedValue;
    }

    protected void ddl_Platform_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores the display text, so choosing the first item sends the placeholder label as the
        // platform name.
        this.hf_PlatformName.Value = ddl_Platform.Items[ddl_Platform.SelectedIndex].Text;
    }

    protected void ddl_ActiveCheckbox_CheckedChanged(object sender, EventArgs e)
    {
        // hf_Active is only updated here, when the checked state changes, and always holds "1" or
        // "0" afterwards.
        if (ddl_ActiveCheckbox.Checked)
        {
            this.hf_Active.Value = "1";
        }
        else
        {
            this.hf_Active.Value = "0";
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Go back to drop down select year
        MultiViewMain.ActiveViewIndex = 0;

        // Parameters are only set when page validation passes, for example when the required year
        // validator is satisfied; otherwise the data source keeps its earlier defaults.
        if (this.Page.IsValid)
        {
            // Populate sql
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["Option"].DefaultValue = "ShowResultsBySampleAndPlatform";
            // Each parameter takes its value from a hidden field, so the query uses the last
            // filter state recorded by the change handlers.
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["FunctionTypeNo"].DefaultValue = hf_FunctionTypeNo.Value;
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["SampleNo"].DefaultValue = hf_SampleNo.Value;
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["Platform"].DefaultValue = hf_PlatformName.Value;
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["Year"].DefaultValue = hf_Year.Value;
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["ShowMonthly"].DefaultValue = hf_MonthYear.Value;
            this.sql_E2E_ShowResultsBySampleAndPlatform.SelectParameters["Active"].DefaultValue = hf_Active.Value;
            sql_E2E_ShowResultsBySampleAndPlatform.DataBind();

        }
    }

    protected void btn_Back_Click(object sender, EventArgs e)
    {
        // Go back to drop down select year 
        MultiViewMain.ActiveViewIndex = 0;
    }

    protected void ibt_Excel1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // Base name handed to exportToExcel together with the summary grid.
        string strFilename = "E2E_AccuracyReportBySample";
        try
        {
            telririx.PhoenixGridView dgv = dgv_ShowResultsBySampleAndPlatform;
            PhoenixUtils.exportToExcel(dgv, strFilename);
        }
        catch (Exception)
        {

        }
    }

    protected void ibt_Excel2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // Base name for exporting the account-level grid.
        string strFilename = "E2E_AccuracyReportByAccount";
        try
        {
            telririx.PhoenixGridView dgv = dgv_ShowResultsByAccount;
            PhoenixUtils.exportToExcel(dgv, strFilename);
        }
        catch (Exception)
        {

        }
    }

    protected void dgv_ShowResultsBySampleAndPlatform_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Sorting also raises RowCommand, so Sort is excluded; every other command is treated as a
        // drill-down request.
        if (e.CommandName != "Sort")
        {
            // Change to specific view 
            MultiViewMain.ActiveViewIndex = 1;

            // index
            telririx.PhoenixGridView gv = dgv_ShowResultsBySampleAndPlatform;
            // CommandArgument is taken as the row index into DataKeys; a non-numeric argument
            // would throw here.
            int index = Convert.ToInt32(e.CommandArgument.ToString());
            string MonthYear = gv.DataKeys[index].Values["ToMonth"].ToString();
            // Month is the text before the first '/' of the ToMonth key; if there is no '/', the
            // whole value is used.
            string[] tempArray = MonthYear.Split('/');
            string Month = tempArray[0];
            // Populate select parameters

            this.sql_E2E_ShowResultsByAccount.SelectParameters["Option"].DefaultValue = "ShowResultsByAccount";
            // Reuses the same hidden-field filters as the summary query so the account rows match
            // the summary row that was clicked.
            this.sql_E2E_ShowResultsByAccount.SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value;
            this.sql_E2E_ShowResultsByAccount.SelectParameters["FunctionTypeNo"].DefaultValue = hf_FunctionTypeNo.Value;
            this.sql_E2E_ShowResultsByAccount.SelectParameters["SampleNo"].DefaultValue = hf_SampleNo.Value;
            this.sql_E2E_ShowResultsByAccount.SelectParameters["Year"].DefaultValue = hf_Year.Value;
            this.sql_E2E_ShowResultsByAccount.SelectParameters["ShowMonthly"].DefaultValue = hf_MonthYear.Value;
            this.sql_E2E_ShowResultsByAccount.SelectParameters["Platform"].DefaultValue = hf_PlatformName.Value;
            this.sql_E2E_ShowResultsByAccount.SelectParameters["Active"].DefaultValue = hf_Active.Value;
            // The only parameter not shared with the summary query; it limits the detail to the
            // clicked row's month.
            this.sql_E2E_ShowResultsByAccount.SelectParameters["Month"].DefaultValue = Month;
            sql_E2E_ShowResultsByAccount.DataBind();
        }
    }

    protected void dgv_ShowResultsBySampleAndPlatform_DataBound(object sender, EventArgs e)
    {
        //Hide when no data
        if (dgv_ShowResultsBySampleAndPlatform.Rows.Count == 0)
        {
            // Hides the Excel export panel through a CSS class when the summary grid has no rows,
            // so there is nothing empty to export.
            view0_pnlExcel.CssClass = "hideExcelButton";
        }
        else
        {
            // An empty class makes the panel visible again once a later bind returns rows.
            view0_pnlExcel.CssClass = "";
        }
    }
}
