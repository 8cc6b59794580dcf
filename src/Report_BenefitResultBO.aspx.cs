/*
 * Code-behind for a benefit results report page. On the first request it confirms a session user,
 * sets the date range from the first of the current month to today, and fills the sample picker
 * and four lookup dropdowns. Choosing samples copies the picker's list into a hidden field. The Go
 * button then copies that list, the dates, the user number, the checkboxes and the dropdown texts
 * into the data source parameters and binds it. After the grid binds, footer ratios are computed
 * and the Excel export panel is shown or hidden.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class p11_Report_BenefitResultBO : System.Web.UI.Page
{

	protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)(object)this.Context.Profile; } }


	protected ASP.app_global_asax ApplicationInstance { get { return (ASP.app_global_asax)(object)this.Context.ApplicationInstance; } }
	public new Site Master { get { return (Site)(object)base.Master; } }


	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Event handlers are not kept between requests, so this subscription runs on postbacks
		// too; without it sample changes would never reach hf_SampleList.
		uc_SampleDropDown.uc_SampleDropDown_Updated += sub_SampleSelected;

		if (!IsPostBack)
		{
			if ((Request.QueryString["MenuTitle"] != null))
			{
				Master.MenuTitle = Request.QueryString["MenuTitle"];
			}
			else
			{
				Master.MenuTitle = "Benefit Results Report BO";
			}

			string _strSampleNo = "0";

			// A session that has FakeUserNo set is sent to login even when UserNo is present.
			if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
			{
				hf_SamUserNo.Value = Session["UserNo"].ToString();
			}
			else
			{
				System.Web.Security.FormsAuthentication.RedirectToLoginPage();
				// The return stops the rest of the setup from running for a redirected request.
				return;
			}
			Master.setUserName(hf_SamUserNo.Value);

			System.DateTime _dtNow = System.DateTime.Now;
			// Any day of a month gives day 1 of that same month, so the default range covers the
			// month to date.
			System.DateTime _dtFirstDayOfTheMonth = new System.DateTime(_dtNow.Year, _dtNow.Month, 1);
			txt_StartDate.Text = _dtFirstDayOfTheMonth.ToShortDateString();
			txt_EndDate.Text = System.DateTime.Today.ToShortDateString();

			uc_SampleDropDown.Refresh(true);
			uc_SampleDropDown.HideSingleSampleGroup("4");

			// Keys are matched to each value array by position: Option, LookupCategory,
			// CurrentStatus, UserNo.
			string[] _strKeyArr = {"Option", "LookupCategory", "CurrentStatus", "UserNo"};

			string[] _strVal1 = {"LookUpWithSelect", "Product", "1", "0"};
			PhoenixUtils.sub_DropDown(ddl_Product, "p11_List_LookupCode", _strKeyArr, _strVal1);
			// The first item's text is replaced, and that text is what the query later receives
			// when nothing else is chosen.
			ddl_Product.Items[0].Text = "-- Show All Product List --";

			string[] _strVal2 = {"LookUpWithSelect", "Platform", "1", "0"};
			PhoenixUtils.sub_DropDown(ddl_Platform, "p11_List_LookupCode", _strKeyArr, _strVal2);
			ddl_Platform.Items[0].Text = "-- Show All Platform List --";

			string[] _strVal3 = {"LookupWithSortByWithoutSelectWithoutSampleNo", "Business Type", "1", "0"};
			PhoenixUtils.sub_DropDown(ddl_BusinessType, "p11_List_LookupCode", _strKeyArr, _strVal3);
			ddl_BusinessType.Items[0].Text = "-- Show All Business Type --";

			string[] _strVal4 = {"LookUpWithSelect", "Market Segment", "1", "0"};
			PhoenixUtils.sub_DropDown(ddl_MarketSegment, "p11_List_LookupCode", _strKeyArr, _strVal4);
			ddl_MarketSegment.Items[0].Text = "-- Show All Market Segment --";
		}
	}

	protected void btn_Go_Click(object sender, EventArgs e)
	{
		sql_Primary.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
		dgv_Primary.Visible = true;
		// If the session has expired, "0" is passed as the user number.
		string _strBONo = Session["UserNo"] != null ? Session["UserNo"].ToString() : "0";
		sub_dgv_Primary_DataSource(_strBONo, txt_StartDate.Text, txt_EndDate.Text);
	}

	protected void ibt_AuditDetail_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		string _strFileName = "BenefitResult_Report_AuditDetail";

		try
		{
			GridView gv = dgv_Primary;
			// Any exception during export is ignored, and the page stays as it was.
			UtilsForGridview.ExportToExcel(gv, _strFileName);
		}
		catch (Exception)
		{
		}
	}

	protected void dgv_Primary_DataBound(object sender, EventArgs e)
	{
		GridView _dgv = dgv_Primary;

		if (_dgv.Rows.Count > 0)
		{
			//Set footer text only if at least a record exists
			_dgv.FooterRow.Cells[0].Text = "Overall";

			//cell 16 = B, cell 17 = C
			_dgv.FooterRow.Cells[10].Text = $"{(1 - Convert.ToDouble(_dgv.FooterRow.Cells[17].Text) / Convert.ToDouble(_dgv.FooterRow.Cells[16].Text)):p2}";//Point Ascertainment = (1-C/B)
			// With B = 200 and C = 50 in the footer, cell 10 shows 75.00% and this cell shows
			// 25.00%. Both cells must parse as numbers, and a zero B gives a non-finite result
			// rather than an exception.
			_dgv.FooterRow.Cells[11].Text = $"{(Convert.ToDouble(_dgv.FooterRow.Cells[17].Text) / Convert.ToDouble(_dgv.FooterRow.Cells[16].Text)):p2}";//Point Discrepancy = (C/B)
		}

		if (_dgv.Rows.Count > 0)
		{
			// Export is offered only when the grid has rows.
			pnl_Excel_AuditDetail.Visible = true;
		}
		else
		{
			pnl_Excel_AuditDetail.Visible = false;
		}
	}

	protected void sub_dgv_Primary_DataSource(string BONo, string StartDate, string EndDate)
	{
		//Select Statement Binding
		sql_Primary.SelectParameters["StartDate"].DefaultValue = StartDate;
		sql_Primary.SelectParameters["EndDate"].DefaultValue = EndDate;
		sql_Primary.SelectParameters["BONo"].DefaultValue = BONo;
		sql_Primary.SelectParameters["LocationSiteNo"].DefaultValue = "0";
		// Checkbox states are sent as the strings "True" or "False".
		sql_Primary.SelectParameters["ExcludeIterative"].DefaultValue = cb_Iterative.Checked.ToString();
		sql_Primary.SelectParameters["ExcludeProject"].DefaultValue = cb_Project.Checked.ToString();
		sql_Primary.SelectParameters["OnlyBOOwned"].DefaultValue = cb_BOOwned.Checked.ToString();

        // SelectedItem.ToString() returns the item's text, so the "-- Show All ..." placeholder is
        // sent as-is when no product is picked.
        sql_Primary.SelectParameters["ProductList"].DefaultValue = this.ddl_Product.SelectedItem.ToString();
        sql_Primary.SelectParameters["PlatformList"].DefaultValue = this.ddl_Platform.SelectedItem.ToString();
        sql_Primary.SelectParameters["BusinessType"].DefaultValue = this.ddl_BusinessType.SelectedItem.ToString();
        sql_Primary.SelectParameters["MarketSegment"].DefaultValue = this.ddl_MarketSegment.SelectedItem.ToString();

		sql_Primary.DataBind();
	}

	protected void sub_SampleSelected(object sender, System.EventArgs e)
	{
		// Storing the list in a hidden field keeps it across postbacks until Go is clicked.
		this.hf_SampleList.Value = this.uc_SampleDropDown.SampleList;
	}
}
