/*
 * Runs a page, shown inside a frame of a parent page, where a reviewer answers one evaluation
 * question: they pick an answer option and record error codes with comments and SOP references.
 * Session carries the shared state: question text, weight, option group, checklist flag,
 * transaction code and the "ErrorAndNotes" DataTable that the error list grid is bound from. The
 * first load fills lookups and restores earlier errors from that table. Dropdowns or a text search
 * fill the error-code grid, and picking a code appends it to the list. Save writes answer, score
 * and transaction back to session, then emits script that clicks a hidden button on the parent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

	public partial class EvaluationQuestion : System.Web.UI.Page
	{
		
		/// <summary>
		/// Setup runs only on the first request, because on postbacks the controls keep their state
		/// and rerunning would overwrite the user's choices. Business owners and option groups are
		/// bound before sub_Load_Question, which sets selected values on those lists.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{

			if (!IsPostBack) 
			{
				sub_Load_BusinessOwner();
				sub_CheckList();
				// An option group of "0" means the question has no answer options, so the dropdown
				// is hidden rather than filled. Every session key read here must already be set,
				// since ToString on a missing key throws.
				if (Session["OptionGroupNo"].ToString() != "0")
				{
					string[] strName = { "OptionGroupNo", "Option" };
					string[] strValue = { Session["OptionGroupNo"].ToString(), "1" };
					
					PhoenixUtils.sub_DropDown(ddl_OptionGroup, "sam4_OptionGroup", strName, strValue);
				}
				else
				{
					ddl_OptionGroup.Visible = false;											
				}
				
				sub_Load_Question();
			}
		}		

		/// <summary>
		/// Restores the question's earlier state from session: it shows the question text, applies
		/// the checklist and weight flags, and prefills the entry controls from the first saved
		/// error row.
		/// </summary>
		protected void sub_Load_Question()
		{			
			string sql_Question = Session["Question"].ToString();
			string sql_Score = Session["Score"].ToString();
			string sql_OptionNo = Session["OptionNo"].ToString();
						
			lbl_QuestionClass.Text = sql_Question; 
			sub_Load_ErrorCategoryByBusinessOwner();
			ddl_OptionGroup.SelectedValue = sql_OptionNo;

			if (Session["Checklist"].ToString() == "0")
			{
				btn_CheckList.Visible = false;
			}

			txt_SearchString.Focus();
			
			// A weight of "0" means the question carries no errors, so all error entry is disabled
			// and the primary-error box is cleared.
			if (Session["Weight"].ToString() == "0")
			{
				ddl_BusinessOwner.Enabled = false;
				ddl_ErrorCategory.Enabled = false;
				txt_SearchString.Enabled = false;
				btn_Go.Enabled = false;
				cbx_PrimaryError.Checked = false;
				cbx_PrimaryError.Enabled = false;
			}

			dgv_ErrorList.DataSource = Session["ErrorAndNotes"];
			dgv_ErrorList.DataBind();
			if (dgv_ErrorList.Rows.Count > 0)
			{
				// Cells 2 to 5 hold owner, category, SOP number and SOP step. Categories are
				// reloaded after the owner is set so that the category value exists in the list
				// before it is selected.
				ddl_BusinessOwner.SelectedValue = dgv_ErrorList.Rows[0].Cells[2].Text;
				sub_Load_ErrorCategoryByBusinessOwner();
				ddl_ErrorCategory.SelectedValue = dgv_ErrorList.Rows[0].Cells[3].Text;
				lb_SOPName.SelectedValue = dgv_ErrorList.Rows[0].Cells[4].Text;
				// A GridView renders empty cells as "&nbsp;", so that text is cleared instead of
				// being shown as a step.
				if (dgv_ErrorList.Rows[0].Cells[5].Text == "&nbsp;") //If empty
				{
					tb_SOPStep.Text = "";
				}
				else
				{
					tb_SOPStep.Text = dgv_ErrorList.Rows[0].Cells[5].Text;
				}
				if (dgv_ErrorList.Rows[0].Cells[4].Text == "629") //If NA
				{
					pn_SOPStep.Visible = false;
					tb_SOPStep.Visible = false;
				}
				else
				{
					pn_SOPStep.Visible = true;
					tb_SOPStep.Visible = true;
				}
				
				// "0000" is the placeholder code that btn_Save_Click stores when no errors were
				// chosen. The SOP panel appears as soon as any row holds a real code.
				foreach (GridViewRow gvr in dgv_ErrorList.Rows)
				{					
					if (gvr.Cells[0].Text != "0000")
					{
						pn_SOP.Visible = true;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Shows or hides SOP step entry with the same "629" check that sub_Load_Question applies
		/// to the saved first row.
		/// </summary>
		protected void lb_SOPName_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (lb_SOPName.SelectedValue.ToString() == "629") //NA
			{
				pn_SOPStep.Visible = false;
				tb_SOPStep.Visible = false;
				return;
			}
			else //Not NA
			{
				pn_SOPStep.Visible = true;
				tb_SOPStep.Visible = true;
				// This clears the "&nbsp;" text that can be carried over from a grid cell.
				if (tb_SOPStep.Text == "&nbsp;") //if empty
				{
					tb_SOPStep.Text = "";				
				}
			}
		}
		protected void sub_Load_BusinessOwner()
		{
			
				PhoenixUtils.sub_DropDown(ddl_BusinessOwner, "sam5_System_CodeList", new[] { "LookupCategory" }, new[] { "BusinessOwner" });
			
		}

		/// <summary>
		/// Besides reloading categories for the new owner, the search, comment and code fields are
		/// cleared so that values tied to the old owner don't carry over.
		/// </summary>
		protected void ddl_BusinessOwner_SelectedIndexChanged(object sender, EventArgs e)
		{
			sub_Load_ErrorCategoryByBusinessOwner();

			txt_SearchString.Text = "";
			txt_Comments.Text = "";
			txt_ErrorCode.Text = "";
		}		

		protected void sub_Load_ErrorCategoryByBusinessOwner()
		{
			string sql_BusinessOwner = ddl_BusinessOwner.SelectedValue;
			
				PhoenixUtils.sub_DropDown(ddl_ErrorCategory, "sam5_ErrorCaregoryByBusinessOwner", new[] {"BusinessOwnerNo"}, new[] {sql_BusinessOwner});
			
			ddl_ErrorCategory.Enabled = true;
		}
		
		protected void ddl_ErrorCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			sub_Load_ErrorCodeByBusinessOwnerByErrorCategory();
			txt_ErrorCode.Text = "";
			txt_Comments.Text = "";
			txt_SearchString.Text = "";
		}

		/// <summary>
		/// Lists the codes for the selected owner and category. dgv_ErrorCodeList_DataBound then
		/// hides any code already in the error list.
		/// </summary>
		protected void sub_Load_ErrorCodeByBusinessOwnerByErrorCategory()
		{
			string sql_BusinessOwner = "";
			string sql_ErrorCategory = "";
			sql_BusinessOwner = ddl_BusinessOwner.SelectedValue;
			sql_ErrorCategory = ddl_ErrorCategory.SelectedValue;
			
				PhoenixUtils.sub_GridView(dgv_ErrorCodeList, "sam5_ErrorCodeByBusinessOwerByErrorCategory", new[] {"BusinessOwnerNo", "ErrorCategoryNo"}, new[] {sql_BusinessOwner, sql_ErrorCategory});
			
			dgv_ErrorCodeList.Visible = true;
		}

        /// <summary>
        /// Appends the selected code. The current grid rows are copied into a new table first, so
        /// comments typed into each row's txt_UserComments box are kept. For example, two listed
        /// errors plus a selection give a three-row table that is rebound and stored.
        /// </summary>
        protected void dgv_ErrorCodeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Session["ErrorAndNotes"] == null)
			{
				Response.Write("DataTable not exist!");
				return;
			}

			
			// Data key values 1 and 2 are owner and category. Setting them syncs the dropdowns
			// with a code found by text search.
			if(dgv_ErrorCodeList.Rows.Count > 0)
			{
				ddl_BusinessOwner.SelectedValue = dgv_ErrorCodeList.SelectedDataKey[1].ToString();
				ddl_ErrorCategory.SelectedValue = dgv_ErrorCodeList.SelectedDataKey[2].ToString();
			}

			DataTable dt = new DataTable();

			dt.Columns.Add("ErrorCode");
			dt.Columns.Add("Comments");
			dt.Columns.Add("BusinessOwnerNo");
			dt.Columns.Add("ErrorCategoryNo");
			dt.Columns.Add("SOPNo");
			dt.Columns.Add("SOPStep");
			
           foreach (GridViewRow gv in dgv_ErrorList.Rows)
			{				
				DataRow dr = dt.NewRow();

				dr["ErrorCode"] = gv.Cells[0].Text;
				dr["Comments"] = (gv.FindControl("txt_UserComments") as TextBox).Text;
				dr["BusinessOwnerNo"] = gv.Cells[2].Text;
				dr["ErrorCategoryNo"] = gv.Cells[3].Text;
				dr["SOPNo"] = gv.Cells[4].Text;
				dr["SOPStep"] = gv.Cells[5].Text;

				dt.Rows.Add(dr);
			}

			//add new data
			DataRow newDr = dt.NewRow();

			newDr["ErrorCode"] = dgv_ErrorCodeList.SelectedDataKey["ErrorCode"].ToString();
			newDr["BusinessOwnerNo"] = ddl_BusinessOwner.SelectedValue;
			newDr["ErrorCategoryNo"] = ddl_ErrorCategory.SelectedValue;
			newDr["SOPNo"] = lb_SOPName.SelectedValue;
			newDr["SOPStep"] = tb_SOPStep.Text;
						

			dt.Rows.Add(newDr);

			dgv_ErrorList.DataSource = dt;
			dgv_ErrorList.DataBind();

			Session["ErrorAndNotes"] = dt;

			txt_ErrorCode.Text = dgv_ErrorCodeList.SelectedDataKey["ErrorCode"].ToString();

			dgv_ErrorCodeList.DataSource = null;
			dgv_ErrorCodeList.DataBind();
			// Once an error is listed, the free-text comment box is hidden, because comments are
			// then entered per row.
			txt_Comments.Visible = false;
			dgv_ErrorCodeList.Visible = false;
			pn_SOP.Visible = true;
		}
		
		/// <summary>
		/// With search text, categories are reloaded from the full ErrorCategory lookup rather than
		/// filtered by owner, and the first match is preselected. With no text, it falls back to
		/// the owner and category listing.
		/// </summary>
		protected void btn_Go_Click(object sender, EventArgs e)
		{
			if (txt_SearchString.Text.Length > 0)
			{
				PhoenixUtils.sub_DropDown(ddl_ErrorCategory, "sam5_System_CodeList", new[] { "LookupCategory" }, new[] { "ErrorCategory" });

				
					PhoenixUtils.sub_GridView(dgv_ErrorCodeList, "sam5_ErrorCodeSearch", new[] {"Search", "OptionNo"}, new[] {txt_SearchString.Text, rbt_Option.SelectedValue});
				
				dgv_ErrorCodeList.Visible = true;
				
				if (dgv_ErrorCodeList.Rows.Count > 0)
				{
					dgv_ErrorCodeList.SelectedIndex = 0;
					txt_ErrorCode.Text = dgv_ErrorCodeList.SelectedDataKey[0].ToString();
					ddl_ErrorCategory.Enabled = true;
				}
				else
				{
					txt_ErrorCode.Text = "Error Code";
				}
			}
			else
			{
				sub_Load_ErrorCodeByBusinessOwnerByErrorCategory();
				txt_SearchString.Text = "";
			}
		}
		
		protected void btn_Save_Click(object sender, EventArgs e)
		{ 
			// Save goes ahead when the question has options and one other than "0" is chosen, or
			// when it has none and at least one error is listed. For example, an option group of
			// "3" with option "0" shows lbl_Message instead.
			if ((((Session["OptionGroupNo"].ToString() != "0") && (ddl_OptionGroup.SelectedValue.ToString() != "0")) 
                || ((Session["OptionGroupNo"].ToString() == "0") && (dgv_ErrorList.Rows.Count > 0))
                || ((Session["OptionGroupNo"].ToString() != "0") && (ddl_OptionGroup.SelectedValue.ToString() != "0") && (txt_Comments.Text.Length > 3))))
			{
				if (Session["OptionGroupNo"].ToString() != "0")
				{
					Session["OptionNo"] = ddl_OptionGroup.SelectedValue;
					Session["Answer"] = ddl_OptionGroup.SelectedItem.Text;
				}
				else
				{
					Session["OptionNo"] = "0";
					Session["Answer"] = " ";
				}

				// Every row takes its SOP number and step from the single SOP controls, not from
				// its own cells, so all saved errors share the SOP that is currently shown.
				DataTable dt = new DataTable();

				dt.Columns.Add("ErrorCode");
				dt.Columns.Add("Comments");
				dt.Columns.Add("BusinessOwnerNo");
				dt.Columns.Add("ErrorCategoryNo");
				dt.Columns.Add("SOPNo");
				dt.Columns.Add("SOPStep");
			
				if (dgv_ErrorList.Rows.Count > 0)
				{   
					foreach (GridViewRow gv in dgv_ErrorList.Rows)
					{
						DataRow dr = dt.NewRow();
						
						dr["ErrorCode"] = gv.Cells[0].Text;
						dr["Comments"] = (gv.FindControl("txt_UserComments") as TextBox).Text;
						dr["BusinessOwnerNo"] = gv.Cells[2].Text;
						dr["ErrorCategoryNo"] = gv.Cells[3].Text;
						dr["SOPNo"] = lb_SOPName.SelectedValue;
						dr["SOPStep"] = tb_SOPStep.Text;					

						dt.Rows.Add(dr);
					}
				
					Session["ErrorAndNotes"] = dt;		
					// Score is the question's weight whenever errors are listed, except for a lone
					// "0000" row, which scores 0 with a blank answer.
					Session["Score"] = Session["Weight"].ToString();
				   
					if (dgv_ErrorList.Rows.Count == 1 && dgv_ErrorList.Rows[0].Cells[0].Text == "0000")
					{
						Session["Score"] = "0";
						Session["Answer"] = " ";
					}
				}
				else
				{
					// When no errors are listed, a single "0000" row keeps the free-text comment,
					// or one space if it is empty, with zero owner, category and SOP, and the
					// score is 0.
					DataRow dr = dt.NewRow();
					string Comments = txt_Comments.Text;
									
					if (Comments.Length == 0)
					{
						Comments = " ";
					}
		
					dr["ErrorCode"] = "0000";
					dr["Comments"] = Comments;
					dr["BusinessOwnerNo"] = "0";
					dr["ErrorCategoryNo"] = "0";
					dr["SOPNo"] = "0";
					dr["SOPStep"] = "";

					dt.Rows.Add(dr);

					Session["ErrorAndNotes"] = dt;

					Session["Score"] = "0";
				}

				// "S" or "D" becomes "U" and an empty value becomes "I". Any other value is left
				// as it is.
				if (Session["Transaction"].ToString() == "S" || Session["Transaction"].ToString() == "D")
				{
					Session["Transaction"] = "U";
				}
			
				if (Session["Transaction"].ToString() == "")
				{
					Session["Transaction"] = "I";
				}

				//  Close the calling defect window. And also call the hidden button on the parent.
				if (Request.QueryString["PageName"] == "RealTimeAudit")
				{
					Response.Write("<script> parent.document.getElementById('uc_EvaluationForm_btn_SaveQuestion').click(); </script>");
				}

				// If PageName is any other value, no script is written and the parent is not told
				// to save.
				if (Request.QueryString["PageName"] == "NormalAudit")
				{
					Response.Write("<script> parent.document.getElementById('btn_SaveQuestion').click(); </script>");
				}
			}
			else
			{
				lbl_Message.Visible = true;
				
			}
					
		}

		/// <summary>
		/// Uses the same PageName rule as save but changes nothing in session.
		/// </summary>
		protected void btn_Cancel_Click(object sender, EventArgs e)
		{
			//  Close the calling defect window. And also call the hidden button on the parent.
			
			if (Request.QueryString["PageName"] == "RealTimeAudit")
			{
				Response.Write("<script> parent.document.getElementById('uc_EvaluationForm_btn_CloseQuestion').click(); </script>");
			}

			if (Request.QueryString["PageName"] == "NormalAudit")
			{
				Response.Write("<script> parent.document.getElementById('btn_CloseQuestion').click(); </script>");
			}

		}

		/// <summary>
		/// Stores the answer in session right away, before any save, and enables the save button.
		/// </summary>
		protected void ddl_OptionGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			btn_Save.Enabled = true;
			Session["OptionNo"] = ddl_OptionGroup.SelectedValue;
			Session["Answer"] = ddl_OptionGroup.SelectedItem.Text;
			
		}

		protected void dgv_ErrorList_RowCommand(object sender, GridViewCommandEventArgs e)
		{
			// The argument is parsed before the command name is checked, so any row command with a
			// non-numeric argument throws.
			int iDeleteRowIndex = Convert.ToInt32(e.CommandArgument.ToString());
			int iNotNAErrorCode = 0;
			
			//Remove
			if (e.CommandName == "Remove")
			{
				DataTable dtDelete = (DataTable)Session["ErrorAndNotes"];

				// Assumes that the grid row index equals the index in the session table the grid
				// was bound from.
				DataRow drDelete = dtDelete.Rows[iDeleteRowIndex];
				drDelete.Delete();
				dgv_ErrorList.DataSource = dtDelete;
				dgv_ErrorList.DataBind();

				Session["ErrorAndNotes"] = dtDelete;

				// The break makes this a flag set by the first real code. If the list is empty or
				// holds only "0000", the SOP panel is hidden, and an empty list shows the
				// free-text comments again.
				foreach (GridViewRow gvr in dgv_ErrorList.Rows)
				{					
					if (gvr.Cells[0].Text != "0000")
					{
						iNotNAErrorCode++;
						break;
					}
				}
				
				if (dgv_ErrorList.Rows.Count > 0)
				{
					txt_Comments.Visible = false;
				}
				else
				{
					txt_Comments.Visible = true;
				}
					
				if (iNotNAErrorCode > 0)
				{
					pn_SOP.Visible = true;
				}
				else
				{
					pn_SOP.Visible = false;
				}
			}
		}
           
		protected void sub_CheckList()
		{
			
			
                // The checklist comes from a stored procedure keyed by the question number in
                // session.
                PhoenixUtils.sub_GridView(dgv_CheckList, "[sam4_QuestionChecklist]", new[] { "QuestionNo", "Option" }, new[] { Session["QuestionNo"].ToString(), "1" });
			

			GridView gv = dgv_CheckList;
			
			string data = "";
			int numOfRow = 0;

			numOfRow = gv.Rows.Count;

			foreach (GridViewRow gvr in gv.Rows)
			{
				// The first cell of each row is joined with newlines. The box height is 16 per row
				// plus 5, so four items give 69.
				data = data + gvr.Cells[0].Text + "\n";
			}

			txt_CheckList.Text = data;
			txt_CheckList.Height = numOfRow * 16 + 5;
		}

		/// <summary>
		/// The button text doubles as the toggle state, so text and visibility must change
		/// together.
		/// </summary>
		protected void btn_CheckList_Click(object sender, EventArgs e)
		{
			
			if (btn_CheckList.Text == "Checklist")
			{
				txt_CheckList.Visible = true;
				btn_CheckList.Text = "Hide Checklist";
			}
			else
			{
				btn_CheckList.Text = "Checklist";
				txt_CheckList.Visible = false;
			}
		}

		protected void btn_SearchSOP_Click(object sender, EventArgs e)
		{
			// An empty search is passed as a single space rather than an empty string before
			// lb_SOPName is rebound.
			if (tb_SearchSOP.Text.Length > 0)
			{
				sql_SOPName.SelectParameters["Search"].DefaultValue = tb_SearchSOP.Text;
			}
			else
			{
				sql_SOPName.SelectParameters["Search"].DefaultValue = " ";
			}
			lb_SOPName.DataBind();
		}
		
		/// <summary>
		/// Hides each code row whose "ErrorCode" data key matches one already in the error list,
		/// comparing every pair of rows. Both grids need "ErrorCode" among their data keys.
		/// </summary>
		protected void dgv_ErrorCodeList_DataBound(object sender, EventArgs e)
		{
            if (dgv_ErrorCodeList.Rows.Count > 0 && dgv_ErrorList.Rows.Count > 0)
            {
                foreach (GridViewRow gvrL in dgv_ErrorCodeList.Rows)
                {
                    foreach (GridViewRow gvrR in dgv_ErrorList.Rows)
                    {
                        if (dgv_ErrorCodeList.DataKeys[gvrL.RowIndex].Values["ErrorCode"].ToString() == dgv_ErrorList.DataKeys[gvrR.RowIndex].Values["ErrorCode"].ToString())
                        {
                            gvrL.Visible = false;
                        }
                    }
                }
            }
		}
	}
