/*
 * Lists rule headers in a grid and shows one of them in a details view for viewing, editing or
 * adding. A row command stores the row's RuleHeaderNo key in a hidden field, then shows and
 * rebinds the details view in read-only mode. The Add button switches that view to insert mode.
 * After an update or insert, the grid rebinds; a successful insert also runs a stored procedure
 * with the hidden field's value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;


public class SampleRuleHeader : System.Web.UI.Page
{
	protected Label lbl_MenuTitle;
	protected Panel pn_MenuTitle;
	protected GridView dgv_Primary;
	protected telririx.PhoenixSqlDataSource sql_Primary;
	protected HiddenField hf_RuleHeaderNo;
	protected Button btn_Add;
	protected DetailsView ddv_UpdateRule;
	protected telririx.PhoenixSqlDataSource sql_UpdateRule;
	protected Table Table1;
	protected HtmlForm form1;

	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
		}
	}

	protected void btn_Add_Click(object sender, EventArgs e)
	{
		ddv_UpdateRule.ChangeMode(DetailsViewMode.Insert);
		ddv_UpdateRule.Visible = true;
	}

	protected void ddv_UpdateRule_DataBound(object sender, EventArgs e)
	{
	}
	protected void dgv_Primary_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		ddv_UpdateRule.Visible = true;
		ddv_UpdateRule.DataBind();

		if (ddv_UpdateRule.CurrentMode != DetailsViewMode.ReadOnly)
		{
			ddv_UpdateRule.ChangeMode(DetailsViewMode.ReadOnly);
		}
	}

	protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
	{
		// CommandArgument is read as a zero-based row index, so "2" selects the third row; a
		// non-numeric argument throws.
		int Index = Convert.ToInt32(e.CommandArgument.ToString());
		dgv_Primary.SelectedIndex = Index;

		// SelectedDataKey only has a RuleHeaderNo entry if the grid's DataKeyNames include it.
		hf_RuleHeaderNo.Value = dgv_Primary.SelectedDataKey["RuleHeaderNo"].ToString();


		ddv_UpdateRule.ChangeMode(DetailsViewMode.ReadOnly);
		ddv_UpdateRule.Visible = true;
		ddv_UpdateRule.DataBind();
	}

	protected void dgv_Primary_DataBound(object sender, EventArgs e)
	{
		string RecordsText = "Records";
		if (dgv_Primary.Rows.Count == 1)
		{
			RecordsText = "Record";
		}

		// Counts only the data rows currently rendered, e.g. 1 gives "1 Record" and 3 gives "3
		// Records"; with no rows the footer is left alone.
		if (dgv_Primary.Rows.Count > 0)
		{
			dgv_Primary.FooterRow.Cells[0].Text = dgv_Primary.Rows.Count.ToString() + " " + RecordsText;
		}
	}


	protected void sql_UpdateRule_Updated(object sender, SqlDataSourceStatusEventArgs e)
	{
		dgv_Primary.DataBind();
	}

	protected void sql_UpdateRule_Inserted(object sender, SqlDataSourceStatusEventArgs e)
	{
		// Runs once per submitted insert, after the details view has saved its record.
		if (e.Exception == null)
		{
			// Runs only when the insert raised no exception, but the grid below is rebound either
			// way.
			PhoenixUtils.sub_StoredProcedure_DataTable("sam6_AddRuleHeader", new string[] { "RuleHeaderNo" }, new string[] { hf_RuleHeaderNo.Value });
		}
		dgv_Primary.DataBind();
	}
	protected void sql_Primary_Deleted(object sender, SqlDataSourceStatusEventArgs e)
	{
		ddv_UpdateRule.Visible = false;
	}
}
