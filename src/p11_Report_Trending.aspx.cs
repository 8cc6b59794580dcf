/*
 * Code-behind for a trending report page. On first load it fills the filters: a date range from
 * the first of the current month to today, and lookup dropdowns whose first entry is relabelled as
 * a "show all" choice. The Go button copies the filters into the primary data source's select
 * parameters and rebinds both grids. Choosing samples in the user control, or changing the site,
 * reloads the BOTeam list for that sample and site pair. Each grid's DataBound handler shows its
 * Excel panel only when the grid has rows, and the menu switches views by item value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using telririx;

public partial class p11_Report_Trending : Page, System.Web.SessionState.IRequiresSessionState
{

    protected void Page_Load(object sender, EventArgs e)
    {
        /*dropdown*/
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);
        if (IsPostBack == false)
        {
            DateTime _StartDate = DateTime.Now;
            // Builds day one of the current month, so on 17 March the start box shows 1 March and
            // the end box shows 17 March.
            DateTime _FristDate = new DateTime(_StartDate.Year, _StartDate.Month, 1);
            txt_StartDate.Text = _FristDate.ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();

            // The hidden fields keep the initial dates as first rendered.
            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;

            uc_SampleDropDown.Refresh(true);

            // The name arrays are passed in pairs with value arrays of matching length: this
            // four-name array goes with each four-value array below, and the two-name array goes
            // with the BOTeam values.
            string[] _viewdropdownargument = new string[] { "Option", "LookupCategory", "CurrentStatus", "UserNo" };
            string[] _viewdropdownargument2 = new string[] { "Option", "SampleNo" };
            string[] _viewdropdownargument3 = new string[] { "BOTeamList", "99999" };
            PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", _viewdropdownargument2, _viewdropdownargument3);
            string[] _viewdropdownargument4 = new string[] { "LookUpWithSelect", "Product", "1", "0" };
            PhoenixUtils.sub_DropDown(ddl_Product, "p11_List_LookupCode", _viewdropdownargument, _viewdropdownargument4);
            // Items[0] is overwritten with a "show all" label, which throws if the lookup returned
            // no rows.
            ddl_Product.Items[0].Text = "-- Show All Product List --";
            string[] _viewdropdownargument5 = new string[] { "LookUpWithSelect", "Platform", "1", "0" };
            PhoenixUtils.sub_DropDown(ddl_Platform, "p11_List_LookupCode", _viewdropdownargument, _viewdropdownargument5);
            ddl_Platform.Items[0].Text = "-- Show All Platform List --";
            string[] _viewdropdownargumentForInit = new string[] { "LookupWithSortByWithoutSelectWithoutSampleNo", "Business Type", "1", "0" };
            PhoenixUtils.sub_DropDown(ddl_BusinessType, "p11_List_LookupCode", _viewdropdownargument, _viewdropdownargumentForInit);
            ddl_BusinessType.Items[0].Text = "-- Show All Business Type --";
            string[] _viewdropdownargumentForMarketSegment = new string[] { "LookupWithSelect", "Market Segment", "1", "0" };
            PhoenixUtils.sub_DropDown(ddl_MarketSegment, "p11_List_LookupCode", _viewdropdownargument, _viewdropdownargumentForMarketSegment);
            ddl_MarketSegment.Items[0].Text = "-- Show All Market Segment --";
            string[] _viewdropdownargument2_LocationSite = new string[] { "LookUpWithSortBy", "LocationSite", "1", "0" };
            PhoenixUtils.sub_DropDown(ddl_AllSites, "p11_List_LookupCode", _viewdropdownargument, _viewdropdownargument2_LocationSite);
            ddl_AllSites.Items[0].Text = "-- Show All Locations & Sites --";

            // The second view stays disabled until the secondary grid binds rows.
            MenuMain.Items[1].Enabled = false;
        }

    }

    #region "dgv_primary"
    #region "events"
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sql_Primary.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_Primary.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        sql_Primary.SelectParameters["BOTeamNo"].DefaultValue = ddl_BOTeam.SelectedValue;
        sql_Primary.SelectParameters["LocationSiteNo"].DefaultValue = ddl_AllSites.SelectedValue;
        // Product and platform pass the selected item's text rather than its value, so with
        // nothing chosen the query receives the "show all" label text itself.
        sql_Primary.SelectParameters["ProductList"].DefaultValue = ddl_Product.SelectedItem.ToString();
        sql_Primary.SelectParameters["PlatformList"].DefaultValue = ddl_Platform.SelectedItem.ToString();
        sql_Primary.SelectParameters["BusinessTypeNo"].DefaultValue = ddl_BusinessType.SelectedValue;
        sql_Primary.SelectParameters["MarketSegment"].DefaultValue = ddl_MarketSegment.SelectedValue;
        // This is the sample list stored by sub_SampleSelected; it is empty until a sample has
        // been chosen.
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        // Binding raises the DataBound handlers below, which toggle the Excel panels and the
        // second menu item.
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();

        // The first view is enabled, activated and highlighted so that fresh results are shown
        // whichever view was open before.
        MenuMain.Items[0].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
    }
    #endregion

    #endregion

    /* Menu MainMenu */
    #region "menu Main"
    #region "Event"
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The item's Value must parse as an integer view index, or int.Parse throws.
        int intindex = int.Parse(e.Item.Value);//是置View.的Activex索引值
        MultiViewMain.ActiveViewIndex = intindex;
    }
    #endregion
    #endregion
    protected void ibt_Excel1_Click(object sender, ImageClickEventArgs e)
    {
        string _title = "Benefit_Trending_Report";
        PhoenixGridView _Gridview;

        // Any exception from the export is caught and ignored, so a failed export leaves the page
        // unchanged.
        try
        {
            _Gridview = dgv_Primary;
            UtilsForGridview.ExportToExcel(_Gridview, _title);
        }
        catch (Exception)
        {
        }
    }
    protected void ibt_Excel2_Click(object sender, ImageClickEventArgs e)
    {
        // Same export as ibt_Excel1_Click, but for the secondary grid under its own file title.
        string _title = "Benefit_Trending_Report_Addional Information";
        PhoenixGridView _Gridview;

        try
        {
            _Gridview = dgv_Secondary;
            UtilsForGridview.ExportToExcel(_Gridview, _title);
        }
        catch (Exception)
        {
        }
    }

    protected void dgv_Primary_DataBound(Object sender, EventArgs e)
    {
        PhoenixGridView _Gridview;
        _Gridview = dgv_Primary;
        // The export panel is shown only when there is something to export.
        if (_Gridview.Rows.Count > 0)
        {
            pnl_Excel1.Visible = true;
        }
        else
        {
            pnl_Excel1.Visible = false;
        }
    }
    protected void dgv_Secondary_DataBound(Object sender, EventArgs e)
    {
        PhoenixGridView _Gridview;
        _Gridview = dgv_Secondary;
        if (_Gridview.Rows.Count > 0)
        {
            pnl_Excel2.Visible = true;
            // The additional-information view is enabled only when this grid has rows.
            MenuMain.Items[1].Enabled = true;
        }
        else
        {
            pnl_Excel2.Visible = false;
            MenuMain.Items[1].Enabled = false;
        }
    }

    protected void ddl_AllSites_SelectedIndexChanged(object sender, EventArgs e)
    {
        string[] _viewdropdownargument4_LocationSite = new string[] { "Option", "SampleList", "LocationSiteNo" };
        // The BOTeam list is rebuilt from the current sample list and selected site;
        // sub_SampleSelected does the same, so both filters apply whichever one changes.
        string[] _viewdropdownargument5_LocationSite = new string[] { "BOTeamListByLocationSite", ""+hf_SampleList.Value+"", ""+ddl_AllSites.SelectedValue+"" };
        PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", _viewdropdownargument4_LocationSite, _viewdropdownargument5_LocationSite);
    }

    #region "Uc_SampleDropdown"

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // The selection is copied into the hidden field so it survives postbacks for btn_Go_Click
        // and the site handler.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;

        string[] _viewdropdownargument4_LocationSite = new string[] { "Option", "SampleList", "LocationSiteNo" };
        string[] _viewdropdownargument5_LocationSite = new string[] { "BOTeamListByLocationSite", "" + hf_SampleList.Value + "", "" + ddl_AllSites.SelectedValue + "" };
        PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", _viewdropdownargument4_LocationSite, _viewdropdownargument5_LocationSite);
    }

    #endregion
}
