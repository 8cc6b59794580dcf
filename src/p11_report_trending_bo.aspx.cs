/*
 * Builds a filtered report from a date range, the session user, four lookup lists and a sample
 * list, then shows it in two grids that can be exported to Excel. On first load it checks the
 * session user, fills the user label and default dates, and loads the lookup drop-downs. Sample
 * picks arrive through the sample control's event and are copied into a hidden field. The Go
 * button copies the filters into the data source's select parameters and rebinds both grids, whose
 * DataBound handlers show or hide export panels and the second menu tab.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using telririx;

public partial class p11_Report_Trending_BO : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Subscribed on every request, postbacks included, because handler wiring is not kept
        // between requests; without it, sample picks would no longer reach hf_SampleList.
        uc_SampleDropDown.uc_SampleDropDown_Updated += sub_SampleSelected;
        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
            {
                // Query-string text is HTML-encoded before it is placed in the label.
                Label1.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            }
            else
            {
                Label1.Text = "Benefit Trending Report BO";
            }

            string param = "0"; //fix Report Controller access(always by UserNo 0)
            //add system UserNo if not exists
            if (((Session["UserNo"] != null)) && (Session["FakeUserNo"] == null))
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }
            // Kept in view state so that btn_Go_Click can read the user number on later postbacks.
            ViewState["SamUserNo"] = hf_SamUserNo.Value;

            string[] selectParameters = new string[2];
            selectParameters[0] = "Option";
            selectParameters[1] = "UserNo";
            string[] selectValues = new string[2];
            selectValues[0] = "UserNo";
            selectValues[1] = hf_SamUserNo.Value;
            lbl_UserName.Text = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_UserNo", selectParameters, selectValues);

            DateTime curDate = System.DateTime.Now;
            // The start date defaults to the first of the current month and the end date to today,
            // so on the 17th the range covers days 1 to 17; the hidden fields hold copies of these
            // starting values.
            DateTime firstDay = new DateTime(curDate.Year, curDate.Month, 1);
            txt_StartDate.Text = firstDay.ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();
            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;

            uc_SampleDropDown.Refresh(true);

            string[] selectParameters2 = new string[4];
            selectParameters2[0] = "Option";
            selectParameters2[1] = "LookupCategory";
            selectParameters2[2] = "CurrentStatus";
            selectParameters2[3] = "UserNo";
            string[] selectValues2 = new string[4];
            selectValues2[0] = "LookUpWithSelect";
            selectValues2[1] = "Product";
            selectValues2[2] = "1";
            selectValues2[3] = "0";
            PhoenixUtils.sub_DropDown(ddl_Product, "p11_List_LookupCode", selectParameters2, selectValues2);
            // Relabels whatever item the lookup put first as the show-all choice, which needs the
            // list to hold at least one item.
            ddl_Product.Items[0].Text = "-- Show All Product List --";

            selectValues2[0] = "LookUpWithSelect";
            selectValues2[1] = "Platform";
            selectValues2[2] = "1";
            selectValues2[3] = "0";
            PhoenixUtils.sub_DropDown(ddl_Platform, "p11_List_LookupCode", selectParameters2, selectValues2);
            ddl_Platform.Items[0].Text = "-- Show All Platform List --";

            // Business Type uses a different lookup option from the other three lists, but its
            // first item is still relabelled.
            selectValues2[0] = "LookupWithSortByWithoutSelectWithoutSampleNo";
            selectValues2[1] = "Business Type";
            selectValues2[2] = "1";
            selectValues2[3] = "0";
            PhoenixUtils.sub_DropDown(ddl_BusinessType, "p11_List_LookupCode", selectParameters2, selectValues2);
            ddl_BusinessType.Items[0].Text = "-- Show All Business Type --";

            selectValues2[0] = "LookupWithSelect";
            selectValues2[1] = "Market Segment";
            selectValues2[2] = "1";
            selectValues2[3] = "0";
            PhoenixUtils.sub_DropDown(ddl_MarketSegment, "p11_List_LookupCode", selectParameters2, selectValues2);
            ddl_MarketSegment.Items[0].Text = "-- Show All Market Segment --";
            // The second tab starts disabled and is enabled only by dgv_Secondary_DataBound when
            // that grid has rows.
            MenuMain.Items[1].Enabled = false;
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sql_Primary.SelectParameters["StartDate"].DefaultValue = txt_StartDate.Text;
        sql_Primary.SelectParameters["EndDate"].DefaultValue = txt_EndDate.Text;
        sql_Primary.SelectParameters["BONo"].DefaultValue = (string)ViewState["SamUserNo"];
        // Product and platform pass the selected item's display text, while business type and
        // market segment pass the selected value.
        sql_Primary.SelectParameters["ProductList"].DefaultValue = ddl_Product.SelectedItem.ToString();
        sql_Primary.SelectParameters["PlatformList"].DefaultValue = ddl_Platform.SelectedItem.ToString();
        sql_Primary.SelectParameters["BusinessTypeNo"].DefaultValue = ddl_BusinessType.SelectedValue;
        sql_Primary.SelectParameters["MarketSegment"].DefaultValue = ddl_MarketSegment.SelectedValue;
        // The sample list comes from the hidden field set by sub_SampleSelected and stays empty if
        // that event has not fired.
        sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        dgv_Primary.DataBind();
        dgv_Secondary.DataBind();
        // After binding, the first tab is enabled and selected and the first view is shown, even
        // if the user was on the second tab.
        MenuMain.Items[0].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Menu item values are read as view indexes, so value "1" shows the second view; a
        // non-numeric value would make Parse throw.
        int selectedIndex = Int32.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = selectedIndex;
    }

    protected void ibt_Excel1_Click(object sender, ImageClickEventArgs e)
    {
        string userFileName = "Benefit_Trending_Report";
        try
        {
            PhoenixGridView gvw = dgv_Primary;
            UtilsForGridview.ExportToExcel(gvw, userFileName);
        }
        catch (Exception)
        {
        }
    }

    protected void ibt_Excel2_Click(object sender, ImageClickEventArgs e)
    {
        string userFileName = "Benefit_Trending_Report_Addional Information";
        try
        {
            PhoenixGridView gvw = dgv_Secondary;
            UtilsForGridview.ExportToExcel(gvw, userFileName);
        }
        catch (Exception)
        {
        }
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // Export panel visibility follows the row count of the grid that was just bound.
        if (dgv_Primary.Rows.Count > 0)
        {
            pnl_Excel1.Visible = true;
        }
        else
        {
            pnl_Excel1.Visible = false;
        }
    }

    protected void dgv_Secondary_DataBound(object sender, EventArgs e)
    {
        if (dgv_Secondary.Rows.Count > 0)
        {
            pnl_Excel2.Visible = true;
            MenuMain.Items[1].Enabled = true;
        }
        else
        {
            pnl_Excel2.Visible = false;
            MenuMain.Items[1].Enabled = false;
        }
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
    }
}
