using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public class p11_uc_Activity : System.Web.UI.UserControl
{
	#region Controls
	protected Label lbl_Activity;
	protected ImageButton btn_ToggleRolledBack;
	protected GridView dgv_Activity;
	protected Panel pnl_Activity_Spacer;
	#endregion

	#region Default Properties
	//---------------------------------------
	// PROPERTY: Profile
	//---------------------------------------
	new protected DefaultProfile Profile
	{
		get { 
			return (DefaultProfile)this.Context.Profile; 
		}
	}
	//---------------------------------------
	// PROPERTY: ApplicationInstance
	// Returns the HttpApplication instance for this context
	//---------------------------------------
	new protected ASP.app_global_asax ApplicationInstance
	{
		get { 
			return (ASP.app_global_asax)this.Context.ApplicationInstance; 
		}
	}
	#endregion

	#region Control Events
	protected void Page_Load(object sender, EventArgs e)
	{
		// While the grid is hidden, the toggle is reset to plus so the hidden state is the
		// default.
		if (!this.dgv_Activity.Visible)
		{ 
			this.btn_ToggleRolledBack.ImageUrl = "~/images/lines/plus.gif";
			this.dgv_Activity.Sort("", SortDirection.Ascending);
		}
	}

	/// <summary>
	/// The toggle button stays hidden unless at least one bound row has RolledBack set; the heading
	/// and spacer show only when there are rows.
	/// </summary>
	protected void dgv_Activity_DataBound(object sender, EventArgs e)
	{
		GridView curGrid = this.dgv_Activity;

		this.pnl_Activity_Spacer.Visible = curGrid.Rows.Count > 0;
		this.lbl_Activity.Visible = curGrid.Rows.Count > 0;
		this.btn_ToggleRolledBack.Visible = false;
		foreach (GridViewRow row in curGrid.Rows)
		{
			// show/hide the rolled back/undone column as appropriate
			row.Cells[5].Visible = !this.getIsHidden();

			// add css to highlight and hide rolled back/undone items as appropriate
			if (Convert.ToBoolean(this.dgv_Activity.DataKeys[row.RowIndex]["RolledBack"]))
			{
				row.CssClass = (this.getIsHidden() == true) ? "hideGridColumn" : "";
				this.btn_ToggleRolledBack.Visible = true;
			}
		}

		// show/hide the header as well
		if (curGrid.HeaderRow != null)
		{
			curGrid.HeaderRow.Cells[5].Visible = !this.getIsHidden();
		}
	}
	#endregion

	#region Custom Events
	/// <summary>
	/// The state is read before it flips, so while hidden the column and rows are shown and the
	/// button switches to minus, and the reverse while shown.
	/// </summary>
	protected void btn_ToggleRolledBack_Click(object sender, EventArgs e)
	{
		foreach (GridViewRow row in this.dgv_Activity.Rows)
		{
			// show/hide the rolled back/undone column as appropriate
			row.Cells[5].Visible = this.getIsHidden();

			// add css to highlight and hide rolled back/undone items as appropriate
			if (Convert.ToBoolean(this.dgv_Activity.DataKeys[row.RowIndex]["RolledBack"]))
			{
				row.CssClass = (this.getIsHidden() == true) ? "" : "hideGridColumn";
			}
		}

		// show/hide the header as well
		this.dgv_Activity.HeaderRow.Cells[5].Visible = this.getIsHidden();

		// show/hide the actual toggle button
		this.btn_ToggleRolledBack.ImageUrl = (this.getIsHidden() == true) ? "~/images/lines/minus.gif" : "~/images/lines/plus.gif";
	}
	#endregion

	#region Util Methods
	/// <summary>
	/// The hidden state is read from the toggle button's image URL, so the plus image means rolled
	/// back entries are hidden and the minus image means they are shown; changing either path
	/// breaks every check.
	/// </summary>
	protected bool getIsHidden()
	{
		return (this.btn_ToggleRolledBack.ImageUrl == "~/images/lines/plus.gif");
	}
	#endregion
}
