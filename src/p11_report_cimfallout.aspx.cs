/*
 * Lists fallout rows filtered by business type and by a sample list chosen in a sample drop-down
 * user control, then lets the user pick a row and either delete it or reassign it to a BO team
 * member. Go binds the grid from the business-type list and the hidden sample-list field, which
 * the control's update event fills. Selecting a row loads its samples, a sample loads BO teams,
 * and a team loads members. Reassign becomes enabled only once a member is chosen. After a delete
 * or save the grid is rebound and the cascade controls are hidden again.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using telririx;
public partial class p11_Report_CIMFallOut : System.Web.UI.Page
{
    #region EventHandler

    protected void Page_Load(object sender, EventArgs e)
    {

        // Subscribed on every request, postbacks included, so the control's update event always
        // reaches sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!IsPostBack)
        {
            // Requires Session["UserNo"] to be set; calling ToString on a missing entry throws.
            hf_SamUserNo.Value = Session["UserNo"].ToString();
            string[] strKeyName, strKeyValue;
            strKeyName = new string[] { "Option", "CurrentStatus", "LookupCategory" };
            strKeyValue = new string[] { "LookupWithSortByWithoutSelectWithoutSampleNo", "1", "Business Type" };
            PhoenixUtils.sub_DropDown(ddl_BusinessType, "p11_List_LookupCode", strKeyName, strKeyValue);
            // Relabels whatever item the lookup put first as the show-all choice, so the lookup
            // must return at least one item.
            ddl_BusinessType.Items[0].Text = "-- Show All Business Type --";
            uc_SampleDropDown.Refresh(true);
        }
    }
    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Set as DefaultValue so the data source picks them up on the DataBind that follows.
        sql_FallOut.SelectParameters["BusinessTypeNo"].DefaultValue = ddl_BusinessType.SelectedValue;
        sql_FallOut.SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        dgv_FallOut.DataBind();
        // The grid and the Excel panel are shown or hidden together, depending only on whether the
        // bind returned rows.
        if (dgv_FallOut.Rows.Count > 0)
        {
            dgv_FallOut.Visible = true;
            pnl_Excel_48Hour.Visible = true;
        }
        else
        {
            dgv_FallOut.Visible = false;
            pnl_Excel_48Hour.Visible = false;
        }
    }
    #endregion

    #region GridEventHandler

    protected void dgv_FallOut_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SampleNo comes from the grid's DataKeys for the selected row.
        String strSampleNo = dgv_FallOut.SelectedDataKey["SampleNo"].ToString();
        string[] strKeyName, strKeyValue;
        strKeyName = new string[] { "Option", "SampleNo" };
        strKeyValue = new string[] { "SampleByFeed", strSampleNo };
        PhoenixUtils.sub_DropDown(ddl_Sample, "p11_List_LookupCode", strKeyName, strKeyValue);
        ddl_Sample.Visible = true;
        // Hides the team, member and reassign controls so a choice left over from a previously
        // selected row cannot be submitted.
        ddl_BOTeam.Visible = false;
        ddl_BOTeamMember.Visible = false;
        btn_BOReassign.Visible = false;
        btn_Delete.Visible = true;
    }

    protected void ddl_Sample_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        string[] strKeyName, strKeyValue;
        strKeyName = new string[] { "Option", "SampleNo" };
        strKeyValue = new string[] { "BOTeamList", ddl_Sample.SelectedValue };
        PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", strKeyName, strKeyValue);
        ddl_BOTeam.Visible = true;
        ddl_BOTeamMember.Visible = false;
        btn_BOReassign.Visible = true;
        // The reassign button is visible but stays disabled until a member is picked.
        btn_BOReassign.Enabled = false;
    }
    protected void ddl_BOTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is treated as the no-team entry, which hides the member list and disables
        // reassign.
        if (ddl_BOTeam.SelectedIndex != 0)
        {
            string[] strKeyName, strKeyValue;
            strKeyName = new string[] { "Option", "TeamNo" };
            strKeyValue = new string[] { "BOTeamMemberList", ddl_BOTeam.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_BOTeamMember, "p11_List_LookupCode", strKeyName, strKeyValue);
            ddl_BOTeamMember.Visible = true;
        }
        else
        {
            ddl_BOTeamMember.Visible = false;
            btn_BOReassign.Enabled = false;
        }
    }
    protected void ddl_BOTeamMember_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Any member after the first entry enables reassign.
        if (ddl_BOTeamMember.SelectedIndex > 0)
        {
            btn_BOReassign.Enabled = true;
        }
        else
        {
            btn_BOReassign.Enabled = false;
        }
    }
    #endregion

    #region ButtonEventHandler
    /// <summary>
    /// Handles both the reassign and delete buttons, told apart by CommandName. A save runs only
    /// when both the team and the member have an index above 0; otherwise nothing is written.
    /// </summary>
    protected void btn_BOReassign_Command(object sender, CommandEventArgs e)
    {
        string[] strKeyName, strKeyValue;
        if (e.CommandName == "Delete")
        {
            strKeyName = new string[] { "Option", "UniqueInstanceNo", "SamUserNo" };
            strKeyValue = new string[] { "Delete", dgv_FallOut.SelectedDataKey["UniqueInstanceNo"].ToString(), Session["UserNo"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_CIM_Fallout", strKeyName, strKeyValue);
        }
        else if (ddl_BOTeamMember.SelectedIndex > 0 && ddl_BOTeam.SelectedIndex > 0)
        {
            strKeyName = new string[] { "Option", "SampleNo", "BONo", "BOTeamNo", "UniqueInstanceNo" };
            strKeyValue = new string[] { "Save", ddl_Sample.SelectedValue, ddl_BOTeamMember.SelectedValue, ddl_BOTeam.SelectedValue, dgv_FallOut.SelectedDataKey["UniqueInstanceNo"].ToString() };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_CIM_Fallout", strKeyName, strKeyValue);
        }

        // Repeats the write condition, so the grid is refreshed only when a stored-procedure call
        // was made.
        if (e.CommandName == "Delete" || (ddl_BOTeamMember.SelectedIndex > 0 && ddl_BOTeam.SelectedIndex > 0))
        {
            // Clears the selection before rebinding, so SelectedDataKey no longer refers to a row
            // that was deleted or has shifted.
            dgv_FallOut.SelectedIndex = -1;
            dgv_FallOut.DataBind();
            if (dgv_FallOut.Rows.Count == 0)
            {
                pnl_Excel_48Hour.Visible = false;
            }
            else
            {
                pnl_Excel_48Hour.Visible = true;
            }
            ddl_BOTeam.Visible = false;
            ddl_BOTeamMember.Visible = false;
            ddl_Sample.Visible = false;
            btn_BOReassign.Visible = false;
            btn_Delete.Visible = false;
        }
    }
    #endregion
    #region ImageButtonEventHandler

    protected void ibt_Excel_48Hour_Click(object sender, ImageClickEventArgs e)
    {
        String strSheetName = "FallOut report";
        // Refers to the same grid, so the export contains the rows as they are currently bound.
        GridView grd_ExportExcel = dgv_FallOut;
        if (grd_ExportExcel.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(grd_ExportExcel, strSheetName);
        }
    }
    #endregion
    #region SubFunctions

    protected void sub_SampleSelected(Object sender, EventArgs e)
    {
        // Copies the control's SampleList into the hidden field, which btn_Go_Click reads on a
        // later postback.
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
    }
    #endregion
}
