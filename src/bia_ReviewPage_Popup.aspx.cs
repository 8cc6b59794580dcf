/*
 * Code-behind for a review popup in which a reviewer in the "BO" or "CSE" role records a response
 * and comments on one error of an audited test scenario. On first load, query-string and session
 * values are copied into hidden fields; the rest of the page reads those fields. The same page
 * also loads the review history grid, prefills comments and the saved response, and reshapes the
 * response radio list by role. A "CSE" reviewer can also link extra BO teams and, when upholding
 * after an "Added" row, choose a BO. Saving or closing writes a script that clicks the parent
 * page's close button so the parent refreshes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class bia_ReviewPage_Popup : System.Web.UI.Page
{

    /// <summary>
    /// Typed access to the master page so the code can set its body class.
    /// </summary>
    public new Site Master
    {
        get { return ((Site)base.Master); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            // Each query-string key read here must be present on first load, because calling
            // ToString on a missing key throws. The hidden fields keep these values across
            // postbacks for the click handlers.
            hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
            hf_UniqueTestScenarioNo.Value = Request.QueryString["UniqueTestScenarioNo"].ToString();
            hf_UniqueAuditTestScenarioNo.Value = Request.QueryString["UniqueAuditTestScenarioNo"].ToString();
            hf_SequenceNo.Value = Request.QueryString["SequenceNo"].ToString();
            hf_SamUserNo.Value = Session["UserNo"].ToString();
            hf_RoleType.Value = Request.QueryString["RoleType"].ToString();
            hf_CSEResponseNo.Value = Request.QueryString["CSEResponse"].ToString();
            hf_BOResponseNo.Value = Request.QueryString["BOResponse"].ToString();
            hf_AuditStageNo.Value = Request.QueryString["AuditStageNo"].ToString();
            hf_UniqueActivityNo.Value = Request.QueryString["UniqueActivityNo"].ToString();
            hf_UniqueErrorNo.Value = Request.QueryString["UniqueErrorNo"].ToString();
            hf_BONo.Value = Request.QueryString["BONo"].ToString();
            hf_BOTeamName.Value = Request.QueryString["BOTeamName"].ToString();
            hf_ResponseNo.Value = Request.QueryString["ResponseNo"].ToString();
            // The value is HTML-encoded before it goes into the label.
            lbl_UniqueAuditTestScenarioNo.Text = HttpUtility.HtmlEncode(hf_UniqueTestScenarioNo.Value);

            string[] param, values;


            param = new string[] {"Option", "UniqueAuditTestScenarioNo", "UniqueErrorNo"};
            values = new string[] { "GetFullList", hf_UniqueAuditTestScenarioNo.Value, hf_UniqueErrorNo.Value };

            // The grid is filled with the full review history for this audited scenario and error.
            // Selecting row 0 before DataBind makes the first record the selected one.
            PhoenixUtils.sub_GridView(dgv_Primary, "bia_Get_ReviewRecord", param, values);
            dgv_Primary.SelectedIndex = 0;
            dgv_Primary.DataBind();


            // The label names the chosen response only when some radio item is already selected.
            if (rbt_Response.SelectedIndex > -1) 
            {
                lbl_Comments.Text = "Comments for " + rbt_Response.SelectedItem.Text;
            }


            string[] param2, values2;

            param2 = new string[] { "Option", "UniqueActivityNo", "UniqueAuditTestScenarioNo", "RoleType" };
            values2 = new string[] { "GetComments", hf_UniqueActivityNo.Value, hf_UniqueAuditTestScenarioNo.Value, hf_RoleType.Value };

            // Comments saved earlier for this activity, scenario and role are placed in the text
            // box for editing.
            txt_Comments.Text = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", param2, values2);



            // The BO branch writes to Items[2], so the radio list must hold at least three items
            // here.
            if (hf_RoleType.Value == "BO")
            {

                rbt_Response.Items[0].Text = "Agree";
                rbt_Response.Items[0].Value = "1";
                rbt_Response.Items[1].Text = "Disagree";
                rbt_Response.Items[1].Value = "2";
                rbt_Response.Items[2].Text = "Hold";
                rbt_Response.Items[2].Value = "5";

                // At stage "12", removing index 1 twice leaves only Agree. With [Agree, Disagree,
                // Hold], the first removal drops Disagree, Hold shifts to index 1, and the second
                // removal drops Hold.
                if (hf_AuditStageNo.Value == "12")
                {
                    rbt_Response.Items.RemoveAt(1);
                    rbt_Response.Items.RemoveAt(1);
                }



            }
            else if (hf_RoleType.Value == "CSE")
            {
                // Shown for CSE, but hidden again further down when the page is opened with
                // ButtonText "View".
                pnl_BOTeam.Visible = true;


                string[] param3, values3;
                param3 = new string[] { "Option", "UniqueErrorNo", "UniqueAuditTestScenarioNo" };
                values3 = new string[] { "GetMyBOTeams", hf_UniqueErrorNo.Value, hf_UniqueAuditTestScenarioNo.Value };

                DataTable dtMyTeams = PhoenixUtils.sub_StoredProcedure_DataTable("bia_List_LookupCode", param3, values3);
                // Binding runs cbl_BOTeamList_DataBound, which removes the first item, so the
                // matching loop below must run after DataBind.
                cbl_BOTeamList.DataBind();

                // Teams already linked to this error are checked and disabled, so they cannot be
                // unchecked. btn_SaveTeam_Click saves only enabled, checked items, which keeps
                // these teams from being saved again.
                foreach (DataRow dr in dtMyTeams.Rows)
                {
                    foreach (ListItem lstItem in cbl_BOTeamList.Items)
                    {
                        if (lstItem.Value == dr["BOTeamNo"].ToString())
                        {
                            lstItem.Selected = true;
                            lstItem.Enabled = false;
                        }
                    }
                }


                string[] param5, values5;
                param5 = new string[] { "Option", "Member", "TeamNo" };
                // The BO list is filtered by the team number taken straight from the query string,
                // not from a hidden field.
                values5 = new string[] { "GetBOs", "BO", Request.QueryString["BOTeamNo"].ToString() };

                PhoenixUtils.sub_DropDown(ddl_BO, "bia_List_LookupCode", param5, values5);

                tbl_BOTeamList.Visible = false;
                btn_AddTeam.Visible = true;


                // If the BO agreed, the first item is dropped and the remaining two are
                // relabelled, leaving [Corrected "6", Hold "5"]. Otherwise, all three items become
                // [Remove "3", Uphold "4", Hold "5"].
                if (hf_BOResponseNo.Value == "Agree")
                {
                    rbt_Response.Items.RemoveAt(0);


                    rbt_Response.Items[0].Text = "Corrected";
                    rbt_Response.Items[0].Value = "6";
                    rbt_Response.Items[1].Text = "Hold";
                    rbt_Response.Items[1].Value = "5";
                }
                else
                {
                    rbt_Response.Items[0].Text = "Remove";
                    rbt_Response.Items[0].Value = "3";
                    rbt_Response.Items[1].Text = "Uphold";
                    rbt_Response.Items[1].Value = "4";
                    rbt_Response.Items[2].Text = "Hold";
                    rbt_Response.Items[2].Value = "5";
                }


            }

            string[] param4, values4;

            param4 = new string[] { "Option", "UniqueActivityNo", "UniqueAuditTestScenarioNo", "RoleType" };
            values4 = new string[] { "GetResponse", hf_UniqueActivityNo.Value, hf_UniqueAuditTestScenarioNo.Value, hf_RoleType.Value };

            string resp = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", param4, values4);
            // Setting SelectedValue to a value that is not in the list throws, so the saved
            // response is applied only if it survived the role and stage trimming. For example, a
            // BO at stage "12" has only "1" left.
            if (rbt_Response.Items.FindByValue(resp) != null)
            {
                rbt_Response.SelectedValue = resp;
            }




            // Uphold shows the BO picker only when the last or second-to-last grid row has
            // Response "Added". With 3 rows, indexes 2 and 1 are checked; with 1 row, the second
            // index is -1 and is skipped.
            int lastRowIndex = dgv_Primary.Rows.Count - 1;
            int secondLastRowIndex = dgv_Primary.Rows.Count - 2;
            if (rbt_Response.SelectedValue == "4") //uphold
            {
                if ((lastRowIndex >= 0 && dgv_Primary.DataKeys[lastRowIndex]["Response"].ToString() == "Added") || 
                    (secondLastRowIndex >= 0 && dgv_Primary.DataKeys[secondLastRowIndex]["Response"].ToString() == "Added")) //last record added
                {
                    ddl_BO.Visible = true;
                    cv_BO.Enabled = true;

                    string[] param6, values6;

                    param6 = new string[] { "Option", "UniqueErrorNo" };
                    values6 = new string[] { "GetBO", hf_UniqueErrorNo.Value };

                    string addedBO_LastName = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", param6, values6);
                    // The BO stored for this error is preselected. This preselection happens only
                    // on first load; the postback handler below only toggles visibility.
                    ddl_BO.SelectedValue = addedBO_LastName;
                }
                else
                {
                    ddl_BO.Visible = false;
                    cv_BO.Enabled = false;
                }

            }
            else
            {
                ddl_BO.Visible = false;
                cv_BO.Enabled = false;
            }


            // View mode hides every editing control. It comes last so that it overrides the team
            // panel shown for CSE above.
            if (Request.QueryString["ButtonText"].ToString() == "View")
            {
                pnl_Notes.Visible = false;
                rbt_Response.Visible = false;
                btn_Save.Visible = false;
                pnl_BOTeam.Visible = false;
            }
            
            
        }
        // Set outside the IsPostBack check, so it applies on every request.
        Master.bodyClass = "popup";
    }
    /// <summary>
    /// The script finds the parent's element whose id ends with btn_CloseErrorPopup and clicks it,
    /// which closes the popup.
    /// </summary>
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        //trigger the closing of the popup in the parent window
        //pass the info back to the test scenario (to refresh the gridview)
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseErrorPopup]').click(); </script>");
    }
    /// <summary>
    /// Repeats the first-load label and BO-picker rules when the reviewer changes the response. The
    /// grid rows and data keys used here come from view state.
    /// </summary>
    protected void rbt_Response_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbt_Response.SelectedIndex > -1)
        {
            lbl_Comments.Text = "Comments for " + rbt_Response.SelectedItem.Text;
        }


        int lastRowIndex = dgv_Primary.Rows.Count - 1;
        int secondLastRowIndex = dgv_Primary.Rows.Count - 2;
        if (rbt_Response.SelectedValue == "4") //uphold
        {
            if ((lastRowIndex >= 0 && dgv_Primary.DataKeys[lastRowIndex]["Response"].ToString() == "Added") ||
                (secondLastRowIndex >= 0 && dgv_Primary.DataKeys[secondLastRowIndex]["Response"].ToString() == "Added")) //last record added
            {
                ddl_BO.Visible = true;
                cv_BO.Enabled = true;
            }
            else
            {
                ddl_BO.Visible = false;
                cv_BO.Enabled = false;
            }
        }
        else
        {
            ddl_BO.Visible = false;
            cv_BO.Enabled = false;
        }

    }
    /// <summary>
    /// Header labels are filled from the first grid row's data keys. The grid's DataKeyNames must
    /// include these fields and also "Response".
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Primary;
        if (gv.Rows.Count > 0)
        {
            lbl_ScenarioNumber.Text = HttpUtility.HtmlEncode(hf_UniqueTestScenarioNo.Value);

            lbl_ScenarioSampleSelection.Text = gv.DataKeys[0].Values["ScenarioSampleSelection"].ToString();
            lbl_CPTCodes.Text = gv.DataKeys[0].Values["CPTCodes"].ToString();
            lbl_DiagnosisCodes.Text = gv.DataKeys[0].Values["DiagnosisCodes"].ToString();
            lbl_ErrorSampleSelection.Text = gv.DataKeys[0].Values["ErrorSampleSelection"].ToString();
            gv.Rows[0].BackColor = System.Drawing.Color.Honeydew;
        }
    }
    /// <summary>
    /// Saving runs only in Respond mode and only when the page is valid. The cv_BO validator counts
    /// only while it is enabled, that is, while the BO picker is shown.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Button btn = (Button)sender;
        string btnID = btn.ID;

        if (Request.QueryString["ButtonText"].ToString() == "Respond" && btnID == "btn_Save" && Page.IsValid)
        {
            // When the hidden response number is "7", it is replaced by the activity number plus
            // one. Convert.ToInt32 throws if that value is not numeric.
            if (hf_ResponseNo.Value == "7")
            {
                int actNo = Convert.ToInt32(hf_UniqueActivityNo.Value) + 1;
                hf_ResponseNo.Value = actNo.ToString();
            }

            // The query-string BO is replaced only when the picker is visible, that is, on uphold
            // after an "Added" row.
            if (this.ddl_BO.Visible)
            {
                hf_BONo.Value = this.ddl_BO.SelectedValue; //added BO
            }

            string[] param3, values3;

            // Names and values are matched by position, so both arrays must keep the same length
            // and order.
            param3 = new string[] { "Option", "UniqueAuditTestScenarioNo", "UniqueTestScenarioNo", "UserNo", "Comments",
                "StageNo","ResponseNo", "RoleType", "SequenceNo", "UniqueErrorNo", "BOTeamNo", "BONo"};

            values3 = new string[] { "SaveResponse", hf_UniqueAuditTestScenarioNo.Value, hf_UniqueTestScenarioNo.Value, hf_SamUserNo.Value, txt_Comments.Text,
                hf_AuditStageNo.Value, rbt_Response.SelectedValue, hf_RoleType.Value, hf_SequenceNo.Value, hf_UniqueErrorNo.Value, hf_BOTeamNo.Value, hf_BONo.Value};

            PhoenixUtils.sub_StoredProcedure_NonQuery("bia_Get_ReviewRecord", param3, values3);

            //trigger the closing of the popup in the parent window
            //pass the info back to the test scenario (to refresh the gridview)
            Response.Write("<script> parent.document.querySelector('[id$=btn_CloseErrorPopup]').click(); </script>");
        }
    }
    /// <summary>
    /// Index 0 of the BO list counts as no choice, so a BO must be picked beyond the first entry.
    /// </summary>
    protected void cv_BO_ServerValidate(object source, ServerValidateEventArgs args)
    {
        if (ddl_BO.SelectedIndex > 0)
        {
            args.IsValid = true;
        }
        else
        {
            args.IsValid = false;
        }
    }
    /// <summary>
    /// Switches the team area into edit mode: the checklist and Save/Cancel appear, and the Add
    /// button hides.
    /// </summary>
    protected void btn_AddTeam_Click(object sender, EventArgs e)
    {
        tbl_BOTeamList.Visible = true;
        btn_AddTeam.Visible = false;
        btn_SaveAddTeam.Visible = true;
        btn_CancelAddTeam.Visible = true;
    }
    /// <summary>
    /// Saves a link for each newly checked team, leaving out the locked teams. It then returns to
    /// view mode and rebinds, so the new links come back checked and disabled.
    /// </summary>
    protected void btn_SaveTeam_Click(object sender, EventArgs e)
    {
        foreach (ListItem lstItem in cbl_BOTeamList.Items)
        {
            if (lstItem.Enabled && lstItem.Selected)
            {
                //save this instance
                string[] param3, values3;

                param3 = new string[] { "Option", "UniqueActivityNo", "UniqueAuditTestScenarioNo", "RoleType", "UniqueErrorNo", "BOTeamNo",
                                "UserNo", "StageNo", "UniqueTestScenarioNo", "UniqueInstanceNo", "SequenceNo"};

                values3 = new string[] { "SaveNewBO", hf_UniqueActivityNo.Value, hf_UniqueAuditTestScenarioNo.Value, hf_RoleType.Value, hf_UniqueErrorNo.Value, lstItem.Value,
                                hf_SamUserNo.Value, hf_AuditStageNo.Value, hf_UniqueTestScenarioNo.Value, hf_UniqueInstanceNo.Value, hf_SequenceNo.Value};

                PhoenixUtils.sub_StoredProcedure_NonQuery("bia_Get_ReviewRecord", param3, values3);
            }
        }
        tbl_BOTeamList.Visible = false;
        btn_AddTeam.Visible = true;
        btn_SaveAddTeam.Visible = false;
        btn_CancelAddTeam.Visible = false;


        string[] param4, values4;
        param4 = new string[] { "Option", "UniqueErrorNo", "UniqueAuditTestScenarioNo" };
        values4 = new string[] { "GetMyBOTeams", hf_UniqueErrorNo.Value, hf_UniqueAuditTestScenarioNo.Value };

        DataTable dtMyTeams = PhoenixUtils.sub_StoredProcedure_DataTable("bia_List_LookupCode", param4, values4);
        // DataBind rebuilds the items, and the DataBound handler drops the first one again before
        // the teams are re-locked.
        cbl_BOTeamList.DataBind();

        foreach (DataRow dr in dtMyTeams.Rows)
        {
            foreach (ListItem lstItem in cbl_BOTeamList.Items)
            {
                if (lstItem.Value == dr["BOTeamNo"].ToString())
                {
                    lstItem.Selected = true;
                    lstItem.Enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// Leaves edit mode without saving. Any checks made stay on the items until the next rebind.
    /// </summary>
    protected void btn_CancelTeam_Click(object sender, EventArgs e)
    {
        tbl_BOTeamList.Visible = false;
        btn_AddTeam.Visible = true;
        btn_SaveAddTeam.Visible = false;
        btn_CancelAddTeam.Visible = false;
    }
    /// <summary>
    /// Uses the same parent-click script as the close button.
    /// </summary>
    protected void btn_CloseErrorPopup_Click(object sender, EventArgs e)
    {
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseErrorPopup]').click(); </script>");
    }
    /// <summary>
    /// Runs after every bind, so the first bound item never appears in the checklist.
    /// </summary>
    protected void cbl_BOTeamList_DataBound(object sender, EventArgs e)
    {
        cbl_BOTeamList.Items.RemoveAt(0);
    }
}
