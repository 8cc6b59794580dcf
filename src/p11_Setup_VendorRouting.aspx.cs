using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

	public partial class p11_Setup_VendorRouting : System.Web.UI.Page
	{
		//debug or not
		bool DEBUG = false;
		//
		protected new System.Web.Profile.DefaultProfile Profile //new-the base class doesn't have an implementation of the aspnet_Profile provider
		{
			get { return Context.Profile as System.Web.Profile.DefaultProfile; }
		}
		//
		protected new ASP.app_global_asax ApplicationInstance //new-the base class doesn't have an implementation of the aspnet_Role provider
		{
			get { return this.Context.ApplicationInstance as ASP.app_global_asax; }
		}

		//get the Master and MasterName from the layout control..
		public new Site Master
		{
			get { return base.Master as Site; }
		}

		//
		protected void Page_Load(object sender, EventArgs e)
		{
			//attach handler
			uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

			//-------------
			//default page
			//-------------
			if (!IsPostBack)
			{
				//menu title passed?
				if(Request.QueryString["MenuTitle"] != null)
				{
					Master.MenuTitle = Request.QueryString["MenuTitle"];
				} else { Master.MenuTitle = "Setup Vendor Routing"; }
				/////////
				//User-
				/////////
				//set a default userno and get it from the querystring or session...
				string UserNo = "15837"; //Default user for testing
				//override the default with the querystring if it exists
				UserNo = Request.QueryString["UserNo"] != null ? Request.QueryString["UserNo"] : UserNo;
				//if session exists, set the session constituent number; without a session user, sign in again
				if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
				{ 
					//coming from boot
					hf_SamUserNo.Value = Session["UserNo"].ToString();
				}
				else
				{ 
					System.Web.Security.FormsAuthentication.RedirectToLoginPage();
					return;
				}
				//displays the username in the menu title
				Master.setUserName(hf_SamUserNo.Value);
				//
				uc_SampleDropDown.Refresh(false);
				//Hide the "Sample Group 4 is Single Sample" group
				uc_SampleDropDown.HideSingleSampleGroup("4");
				tbl_Routing.Visible = false;
			} else
			{
				if(DEBUG) {Label1.Text += "Postback <br />";}
				//Get the list of lbl's to see if we need to re-create
				//This should always be true
				if (ViewState["lbl_" + 0] != null)
				{
					CreateTable(false);
				}
			}
		}
		//
		//Event that is fired when the sample selection is made
		protected void sub_SampleSelected(Object sender, EventArgs e)
		{
			hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
			hf_SampleTitle.Value = uc_SampleDropDown.SampleTitle;
		}
		//
		protected void btn_Go_Click(Object sender, EventArgs e)
		{
			//for those constituents updating multiple userno's, we need to set this to false so they are aware it is updated
			lbl_Success.Visible = false;
			if (Page.IsValid)
			{
				tbl_Routing.Visible = true;
				btn_Save.Visible = true;
				DestroyTable();
				CreateTable(true);
			} else
			{
				tbl_Routing.Visible = false;
				btn_Save.Visible = false;
			}
			Label2.Text = hf_SampleTitle.Value;
		}
		//
		protected void btn_Save_Click(Object sender, EventArgs e)
		{
			if(DEBUG) {Label1.Text += "Saving... <br />";}
			string VendorList = hf_VendorList.Value;
			string[] List = VendorList.Split(',');
			//
			if(DEBUG) {Label1.Text += hf_VendorList.Value + "<br />";}
			if (Page.IsValid)
			{
				for (int x = 0; x < List.Length; x++)
				{
					TableCell cell = (TableCell)tbl_Routing.FindControl("cell_" + x);
					TableCell cell1 = (TableCell)tbl_Routing.FindControl("cell1_" + x);
					Label lbl = (Label)tbl_Routing.FindControl("lbl_" + x);
					CheckBoxList cbx = (CheckBoxList)tbl_Routing.FindControl("cbx_" + x);

					if ((ViewState["cbx_" + 0] != null))
					{
						if(DEBUG) {Label1.Text += "cbxID: " + cbx.ID + ", lblID: " + lbl.ID + ", ";}
						DoUpdate(lbl, cbx);
					}
				}
				lbl_Success.Visible = true;
			}
		}
		//
		protected void cv_DropDownList_ServerValidate(Object source, ServerValidateEventArgs args)
		{
			args.IsValid = (hf_SampleNo.Value != "0");
		}
		//
		//Master Update ----------------
		protected void DoUpdate(Label lbl, CheckBoxList cbx)
		{
			string temp = lbl.Text;
			// delete when not selected
			foreach (ListItem li in cbx.Items)
			{
				int del = Convert.ToInt32(!li.Selected); // it the item is selsected it will not be deleted
				string[] StoredProcedureColumns = { "Option", "SampleNo", "UserNo", "QRVendor", "BOVendorNo", "Deleted"};
				string[] StoredProcedureValues = { "Update", hf_SampleNo.Value, hf_SamUserNo.Value, temp, li.Value, del.ToString()};
				PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Setup_VendorRouting", StoredProcedureColumns, StoredProcedureValues);
			}
			//
		}
		//
		protected void SetSelected(string QRVendor, CheckBoxList cbx)
		{
			string[] StoredProcedureColumns = { "Option", "QRVendor", "SampleNo" };
			string[] StoredProcedureValues = {"GetSelected", QRVendor, hf_SampleNo.Value};
			DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Setup_VendorRouting", StoredProcedureColumns, StoredProcedureValues);
			//
			foreach (DataRow dr in dt.Rows)
			{
				foreach (ListItem li in cbx.Items)
				{
					if (li.Value == dr["BOVendorNo"].ToString())
					{
						li.Selected = true;
					}
				}
			}
		}
		//
		protected void CreateTable(bool setSelected)
		{
			if(DEBUG) {Label1.Text += "Creating Table... <br />";}
			string[] StoredProcedureColumns = { "Option" };
			string[] StoredProcedureValues = { "GetCodelistValues" };
			DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Setup_VendorRouting", StoredProcedureColumns, StoredProcedureValues);
			//clear the vendor list hf
			hf_VendorList.Value = "";

			for (int x = 0; x < dt.Rows.Count; x++)
			{
				Label lbl = new Label();
				TableRow row = new TableRow();
				TableCell cell = new TableCell();
				TableCell cell1 = new TableCell();
				CheckBoxList cbx = new CheckBoxList();

				lbl.ID = "lbl_" + x;
				cbx.ID = "cbx_" + x;
				row.ID = "row_" + x;
				cell.ID = "cell_" + x;
				cell1.ID = "cell1_" + x;
				ViewState["lbl_" + x] = "true";
				ViewState["cbx_" + x] = "true";
				ViewState["row_" + x] = "true";
				ViewState["cell_" + x] = "true";
				ViewState["cell_" + x + 1] = "true";

				lbl.Text = dt.Rows[x]["LookupTitle"].ToString();
				cbx.RepeatDirection = RepeatDirection.Horizontal;
				string[] StoredProcedureColumns1 = { "Option" };
				string[] StoredProcedureValues1 = { "GetCodelistValues" };
				PhoenixUtils.sub_List(cbx, "p11_Setup_VendorRouting", StoredProcedureColumns1, StoredProcedureValues1);
				//
				cell.Controls.Add(lbl);
				cell1.Controls.Add(cbx);
				row.Cells.Add(cell);
				row.Cells.Add(cell1);
				//
				tbl_Routing.Rows.Add(row);
				//
				hf_VendorList.Value += dt.Rows[x]["LookupTitle"] + ",";

				if(setSelected) {SetSelected(dt.Rows[x]["LookupTitle"].ToString(), cbx);}
				if(DEBUG) {Label1.Text += "cbxID: " + cbx.ID + ", lblID: " + lbl.ID + ", ";}
			}
			//Remove the trailing comma
			if(hf_VendorList.Value != "")
			{
				hf_VendorList.Value = hf_VendorList.Value.ToString().Substring(0, hf_VendorList.Value.ToString().Length - 1);
			}
		}
		//
		protected void DestroyTable()
		{
			if(DEBUG) {Label1.Text += "Destroying Table... <br />";}
			for (int x = tbl_Routing.Rows.Count - 1; x > 0; x--)
			{
				TableRow row = tbl_Routing.Rows[x];
				tbl_Routing.Rows.Remove(row);
			}
		}
		//
	}
