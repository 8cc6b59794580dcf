/*
 * Lets a signed-in user search users by role, pick one user, and manage that user's team
 * assignments. Page_Load checks the session and fills the role list on first load. The search
 * button binds the user grid. Selecting a row loads that user's teams into the second grid. The
 * sample dropdown control then fills the team list, and the apply and new-team buttons write
 * changes through the p11_List_Team procedure. Hidden fields carry the chosen user, role and
 * sample between postbacks, so the grid selection and the role captured at search time must be in
 * place before teams are applied or added.
 */
using System;
using System.Web.UI;

/// <summary>
/// Add Team and assign users to team
/// </summary>
public partial class p11_Setup_User : System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
		// The handler is wired on every request, postbacks included, because event subscriptions
		// are not kept between requests; without it a sample change on postback would never reach
		// sub_SampleSelected.
		uc_SampleDropDown.uc_SampleDropDown_Updated += new System.EventHandler(sub_SampleSelected);

		if (!this.IsPostBack)
		{
			if (Request.QueryString["MenuTitle"] != null)
				Master.MenuTitle = Request.QueryString["MenuTitle"];
			else
				Master.MenuTitle = "Team Setup";  

			if (Request.QueryString["MenuTitle"] != null)
				Master.MenuTitle = Request.QueryString["MenuTitle"];
			else
				Master.MenuTitle = "User Team Setup";

			string id = "15837";
			if (Request.QueryString["UserNo"] != null)
				id = Request.QueryString["UserNo"];
			// A session UserNo is required and FakeUserNo must be absent; otherwise the user is
			// sent to login, and the return skips the rest of the first-load setup.
			if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
				hf_SamUserNo.Value = Session["UserNo"].ToString();
			else
			{
				System.Web.Security.FormsAuthentication.RedirectToLoginPage();
				return;
			}

			// Login by current user
			Master.setUserName(hf_SamUserNo.Value);
			string[] field1 = new string[2] { "Option", "LookupCategory" };
			string[] value1 = new string[2] { "LookupWithSelect", "RoleType" };

			// The field and value arrays pair by index, so Option gets LookupWithSelect and
			// LookupCategory gets RoleType.
			PhoenixUtils.sub_DropDown(ddl_RoleType, "p11_List_LookupCode", field1, value1);
			// The placeholder value "0" is what ddl_Team_SelectedIndexChanged treats as no team,
			// keeping btn_NewTeam disabled.
			ddl_Team.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Team --", "0"));
			txt_Search.Focus();
			btn_Apply.Visible = true;
			sql_Primary.SelectParameters["Search"].DefaultValue = txt_Search.Text;
			dgv_Primary.DataBind();
			uc_SampleDropDown.Refresh(false);
		}
	}
	protected void btn_Search_Click(object sender, EventArgs e)
	{
		pnl_Bottom.Visible = false;
		// Both select parameters must be set before DataBind, or the grid queries with stale
		// values.
		sql_Primary.SelectParameters["RoleTypeNo"].DefaultValue = ddl_RoleType.SelectedValue;
		sql_Primary.SelectParameters["Search"].DefaultValue = txt_Search.Text;
		dgv_Primary.DataBind();
		pnl_Top.Visible = true;
		for (int i = 0; i < dgv_Primary.Rows.Count; i++)
		{
			dgv_Primary.Rows[i].CssClass = "";
		}
		// Resetting hf_ShowAll to "0" makes the next row selection filter the grid rather than
		// restore it.
		hf_ShowAll.Value = "0";
		pnl_Bottom.Visible = false;
		dgv_Primary.SelectedIndex = -1;
		rbt_CurrentStatus.SelectedValue = "2";
		btn_Apply.Visible = true;
		ddl_Team.Items.Clear();
		ddl_Team.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Team --", "0"));
		uc_SampleDropDown.Refresh(false);
		btn_NewTeam.Enabled = false;
		// The role is captured here, so later team queries and writes use the role that was
		// searched, even if the dropdown changes afterwards.
		hf_RoleTypeNo.Value = ddl_RoleType.SelectedValue;
	}

	protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
	{
		System.Web.UI.WebControls.GridView gv = dgv_Primary;

		// The first column's text is compared with this key below, so that column must show the
		// user number.
		hf_UserNo.Value = gv.SelectedDataKey["UserNo"].ToString();
		pnl_Bottom.Visible = true;
		if (gv.Rows.Count > 0)
		{
			// Selection toggles the view. If the grid shows all rows, every row but the chosen
			// user's is hidden and their teams load. Selecting again restores all rows and clears
			// the selection.
			if (hf_ShowAll.Value == "0")
			{
				for (int i = 0; i < gv.Rows.Count; i++)
				{
					if (gv.Rows[i].Cells[0].Text == hf_UserNo.Value)
						gv.Rows[i].CssClass = "";
					else
						gv.Rows[i].CssClass = "HideRow";
				}
				hf_ShowAll.Value = "1";
				sql_Secondary.SelectParameters["UserNo"].DefaultValue = hf_UserNo.Value;
				sql_Secondary.SelectParameters["RoleTypeNo"].DefaultValue = hf_RoleTypeNo.Value;
				dgv_Secondary.DataBind();
				rbt_CurrentStatus.SelectedValue = "2";
				btn_Apply.Visible = true;
				ddl_Team.Items.Clear();
				ddl_Team.Items.Insert(0, new System.Web.UI.WebControls.ListItem("-- Select Team --", "0"));
				uc_SampleDropDown.Refresh(false);
				btn_NewTeam.Enabled = false;

				pnl_Bottom.Visible = true;
			}
			else
			{
				for (int i = 0; i < gv.Rows.Count; i++)
				{
					gv.Rows[i].CssClass = "";
				}
				hf_ShowAll.Value = "0";
				pnl_Bottom.Visible = false;
				dgv_Primary.SelectedIndex = -1;
			}
		}
	}


	protected void btn_Apply_Click(object sender, EventArgs e)
	{
		System.Web.UI.WebControls.GridView gv = dgv_Secondary;
		foreach (System.Web.UI.WebControls.GridViewRow drv in gv.Rows)
		{
			// The team number is read from the third cell's text, and one procedure call is made
			// per row with that row's radio choice.
			string teamNo = drv.Cells[2].Text;
			string selected = (drv.FindControl("rbl_Assignment") as System.Web.UI.WebControls.RadioButtonList).SelectedValue;
			string[] field3 = new string[] { "Option", "UserNo", "TeamNo", "RoleTypeNo", "Selected" };
			string[] value3 = new string[] { "TeamAssignment", hf_UserNo.Value, teamNo, hf_RoleTypeNo.Value, selected };
			PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_Team", field3, value3);
		}
		// Rebinding shows the assignments as stored after all rows are written.
		dgv_Secondary.DataBind();
	}

	protected void sub_SampleSelected(object sender, EventArgs e)
	{
		hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
		hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
		string[] field4 = new string[] { "Option", "SampleGroupNo", "SampleNo", "RoleTypeNo", "UserNo" };
		// Teams are listed for the chosen sample group, sample, searched role and selected user.
		string[] value4 = new string[] { "TeamListByRole", hf_SampleGroupNo.Value, hf_SampleNo.Value, hf_RoleTypeNo.Value, hf_UserNo.Value };
		PhoenixUtils.sub_DropDown(ddl_Team, "p11_List_LookupCode", field4, value4);
	}

	protected void ddl_RoleType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Only the selection is cleared; the user grid keeps its rows until the next search.
		dgv_Primary.SelectedIndex = -1;
	}

	#region "GridView Events"
	protected void bt_UserNo_Click(object sender, EventArgs e)
	{
		System.Web.UI.WebControls.LinkButton lb = (System.Web.UI.WebControls.LinkButton)sender;
		// The link's text is used as the UserNo in the popup's query string.
		string id = lb.Text;
		System.Web.UI.WebControls.GridViewRow gr = (System.Web.UI.WebControls.GridViewRow)lb.NamingContainer;

		string url = "window.open('p11_UserProfile_GroupManagement.aspx?UserNo=" + id + "','','height=600,width=800,left=10,top=10,resizable=yes,scrollbars=yes,toolbar=no,menubar=no,directories=no,status=no');";

		ClientScript.RegisterStartupScript(this.GetType(), "pop", url, true);
	}
	#endregion
	#region "Export"
	protected void ibt_User_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		// The file name ends with today's date in the server culture's short format.
		string fileName = "SME Team Setup UserList_" + System.DateTime.Today.ToShortDateString();
		try
		{
			System.Web.UI.WebControls.GridView gv = dgv_Primary;
			PhoenixUtils.exportToExcel(gv, fileName);
		}
		catch (Exception)
		{ }
	}
	protected void dgv_Primary_DataBound(object sender, EventArgs e)
	{
		System.Web.UI.WebControls.GridView gv = dgv_Primary;
		// When the grid is empty, the hideExcelButton class hides the export panel.
		if (gv.Rows.Count > 0)
			pnl_User.CssClass = "";
		else
			pnl_User.CssClass = "hideExcelButton";
	}

	protected void ibt_TeamAssignment_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		string fileName = "Team Assignment" + System.DateTime.Today.ToShortDateString();
		try
		{
			System.Web.UI.WebControls.GridView gv = dgv_Secondary;
			PhoenixUtils.exportToExcel(gv, fileName);
		}
		catch (Exception)
		{ }

	}
	protected void dgv_Secondary_DataBound(object sender, EventArgs e)
	{
		System.Web.UI.WebControls.GridView gv = dgv_Secondary;
		if (gv.Rows.Count > 0)
			pnl_TeamAssignment.CssClass = "";
		else
			pnl_TeamAssignment.CssClass = "hideExcelButton";
	}

	#region "Other Events"
	protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
	{
		System.Web.UI.WebControls.GridView gv = dgv_Secondary;
		gv.DataBind();
		// With no rows there is nothing to apply, so the Apply button is hidden.
		if (gv.Rows.Count == 0)
		{
			gv.EmptyDataText = "No Team Assignment!";
			btn_Apply.Visible = false;
		}
		else
		{
			btn_Apply.Visible = true;
		}
	}
	#endregion
	#endregion

	protected void btn_NewTeam_Click(object sender, EventArgs e)
	{
		string[] field4 = new string[] { "Option", "UserNo", "SamUserNo", "TeamNo", "RoleTypeNo" };
		// The new assignment records the logged-in user from hf_SamUserNo alongside the selected
		// user and team.
		string[] value4 = new string[] { "TeamNoAssignment", hf_UserNo.Value, hf_SamUserNo.Value, ddl_Team.SelectedValue, hf_RoleTypeNo.Value };
		PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_Team", field4, value4);
		dgv_Secondary.DataBind();
	}
	protected void ddl_Team_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Adding a team is allowed only once a real team is chosen instead of the "0" placeholder.
		if (ddl_Team.SelectedValue == "0")
			btn_NewTeam.Enabled = false;
		else
			btn_NewTeam.Enabled = true;
	}
}
