/*
 * Drives a popup where a user, whose role and stage arrive in the query string, records a
 * response, comments, business owner, driver and up to three chained root causes for one audit
 * field, plus hold or removal reasons for some responses. On first load Page_Load copies request
 * and session values into hidden fields and fills the lookup lists. It then calls sub_Driver,
 * which reshapes the response list by stage, loads the saved record and applies sub_Reset_Driver's
 * visibility rules. The hidden fields carry state across postbacks. A second view handles rebuttal
 * steps for BO, BM and SME roles, and saves go through PhoenixUtils stored procedure calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class p11_ReviewPage_PopUp : System.Web.UI.Page
{
    /// <summary>
    /// Everything except the body class runs only on the first request; postbacks rely on view
    /// state and the hidden fields filled here. Each query-string key read in this block, and
    /// Session["UserNo"], must be present: a missing key yields null, and calling ToString on null
    /// throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Copied to hidden fields so that handlers on later postbacks can read them. Only
            // ButtonText, BOTeamNo and BOTeamName are read straight from the query string
            // elsewhere.
            hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
            hf_UniqueAuditFieldNo.Value = Request.QueryString["UniqueAuditFieldNo"].ToString();
            hf_SequenceNo.Value = Request.QueryString["SequenceNo"].ToString();
            hf_SamUserNo.Value = Session["UserNo"].ToString();
            hf_StageNo.Value = Request.QueryString["StageNo"].ToString();
            hf_InventoryNo.Value = Request.QueryString["InventoryNo"].ToString();
            hf_RoleType.Value = Request.QueryString["RoleType"].ToString();
            hf_AuditorResponseNo.Value = Request.QueryString["AuditorResponseNo"].ToString();
            hf_BOResponseNo.Value = Request.QueryString["BOResponseNo"].ToString();
            hf_QMResponseNo.Value = Request.QueryString["QMResponseNo"].ToString();
            hf_IsAutoMoved.Value = Request.QueryString["IsAutoMoved"].ToString();

            string[] da, fa, ga, ha, ia, ja, ka, la, ma, na, oa, pa, qa, ra, sa, ta, ua, va, wa; //String arrays for storing displayed selections from User input that are passed into the DBO as parameters
            string[] za, ab;
            string[] bb, cb;
            string[] eb, fb;
            string[] ob, pb;
            System.Data.DataTable sb;
            string ub, vb, wb;

            // Each call pairs a names array with a values array of the same length, matched by
            // position, so here Option gets SampleNo and UniqueInstanceNo gets the hidden field.
            // SampleNo is fetched first because most lookup lists below are filtered by it.
            da = new string[] { "Option", "UniqueInstanceNo" };
            fa = new string[] { "SampleNo", hf_UniqueInstanceNo.Value };
            hf_SampleNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", da, fa);

            ga = new string[] { "Option", "UniqueAuditFieldNo" };
            ha = new string[] { "FullList", hf_UniqueAuditFieldNo.Value };
            // Binds the review history for this audit field. dgv_Primary_DataBound fills the title
            // and plan labels from its first row, and setLastComment later scans its rows for the
            // user's last comment, so this bind has to come first.
            PhoenixUtils.sub_GridView(dgv_Primary, "p11_Get_ReviewRecord", ga, ha);
            dgv_Primary.SelectedIndex = 0;
            // ia names three parameters and is shared by the driver and root cause fills, so ja
            // and ka must keep the order option, category, sample number.
            ia = new string[] { "Option", "LookupCategory", "SampleNo" };

            ja = new string[] { "DriverList", "Driver", hf_SampleNo.Value };
            // The same list fills the primary ddl_Driver and the rebuttal copy ddl_Driver2, just
            // as ddl_RootCause1 and ddl_RootCause2_1 share one list below. sub_Driver later
            // preselects saved values in both copies.
            PhoenixUtils.sub_DropDown(ddl_Driver, "p11_List_LookupCode", ia, ja);
            PhoenixUtils.sub_DropDown(ddl_Driver2, "p11_List_LookupCode", ia, ja);

            ka = new string[] { "RootCauseNo1", "Root Cause", hf_SampleNo.Value };
            PhoenixUtils.sub_DropDown(ddl_RootCause1, "p11_List_LookupCode", ia, ka);
            PhoenixUtils.sub_DropDown(ddl_RootCause2_1, "p11_List_LookupCode", ia, ka);

            // la is a two-name list reused for the removal reason fill and both hold reason fills;
            // each value array gives an option and the sample number.
            la = new string[] { "Option", "SampleNo" };
            ma = new string[] { "RemovalReasonList", hf_SampleNo.Value };
            PhoenixUtils.sub_DropDown(ddl_RemoveReason, "p11_List_LookupCode", la, ma);
            PhoenixUtils.sub_DropDown(ddl_RemovalReason2, "p11_List_LookupCode", la, ma);

            na = new string[] { "HoldReasonBO", hf_SampleNo.Value };
            PhoenixUtils.sub_DropDown(ddl_HoldReason_BO, "p11_List_LookupCode", la, na);

            oa = new string[] { "HoldReasonQR", hf_SampleNo.Value };
            PhoenixUtils.sub_DropDown(ddl_HoldReason_QR, "p11_List_LookupCode", la, oa);

            pa = new string[] { "Option", "UniqueInstanceNo" };
            qa = new string[] { "SampleGroupNo", hf_UniqueInstanceNo.Value };
            // SampleGroupNo is compared as the string "4" throughout. That value turns on the
            // network and BO team controls here, and later changes response trimming, BO list
            // enabling, the rebuttal menu and the rebuttal-open save path.
            hf_SampleGroupNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", pa, qa);

            if (hf_SampleGroupNo.Value == "4")
            {
                ra = new string[] { "Option", "LookUpCategory" };
                sa = new string[] { "LookUpWithSelect", "Network" };
                // The network list is filled before its saved value from p11_Save_PlanList is
                // selected, so that the value can match an existing item.
                PhoenixUtils.sub_DropDown(ddl_Network, "p11_List_LookupCode", ra, sa);

                ta = new string[] { "Option", "UniqueAuditFieldNo" };
                ua = new string[] { "MyNetwork", hf_UniqueAuditFieldNo.Value };
                vb = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_PlanList", ta, ua);
                ddl_Network.SelectedValue = vb;

                pnl_Network.Visible = true;

                pnl_BOTeam.Visible = true;
                // The team passed in the query string becomes the first item of ddl_BOTeam, so in
                // group 4 BOTeamName and BOTeamNo must both be present.
                ddl_BOTeam.Items.Insert(0, new ListItem(Request.QueryString["BOTeamName"].ToString(), Request.QueryString["BOTeamNo"].ToString()));

                va = new string[] { "Option", "TeamNo" };
                wa = new string[] { "BOTeamMemberList", Request.QueryString["BOTeamNo"].ToString() };
                // Both BO lists get the members of that team. Item 0 of each is then relabelled,
                // so the fill must leave at least one item; only the item's text changes, not its
                // value.
                PhoenixUtils.sub_DropDown(ddl_BO, "p11_List_LookupCode", va, wa);
                PhoenixUtils.sub_DropDown(ddl_BO_IMCSE, "p11_List_LookupCode", va, wa);

                ddl_BO.Items[0].Text = "-- Select Business Owner --";
                ddl_BO_IMCSE.Items[0].Text = "-- Select Business Owner --";


                string[] ca;
                // Contains on a string array is the System.Linq extension. The team checklist is
                // prepared only when the stage is 8, 9 or 30.
                ca = new string[] { "8", "9", "30" };
                if (ca.Contains(hf_StageNo.Value))
                {
                    // The data source's SampleNo parameter is set before DataBind so that the
                    // checklist shows the teams for this sample.
                    sql_BOTeamList.SelectParameters["SampleNo"].DefaultValue = hf_SampleNo.Value;
                    cbl_BOTeamList.DataBind();

                    String[] xc, yc;
                    System.Data.DataTable zc;

                    xc = new string[] { "Option", "UniqueAuditFieldNo" };
                    yc = new string[] { "MyBOTeam", hf_UniqueAuditFieldNo.Value };
                    zc = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_BOTeamList", xc, yc);

                    // Teams already linked to this field are ticked and disabled.
                    // btn_SaveAddTeam_Click writes only enabled, ticked items, so these are never
                    // sent again. Matching is by string equality of BOTeamNo with the item value.
                    foreach (DataRow rowc in zc.Rows)
                    {
                        foreach (ListItem lic in cbl_BOTeamList.Items)
                        {
                            if (lic.Value == rowc["BOTeamNo"].ToString())
                            {
                                lic.Selected = true;
                                lic.Enabled = false;
                            }
                        }
                    }

                    // The checklist stays hidden until btn_AddTeam_Click shows it.
                    tbl_BOTeamList.Visible = false;
                    btn_AddTeam.Visible = true;
                }
            }

            // sub_Driver must run after every list above is filled, since it selects saved values
            // in them. It must also run before the checks below, which read the response it
            // selects.
            sub_Driver();

            // A response of 2 locks the BO, driver and root cause lists.
            if (rbt_Response.SelectedValue == "2")
            {
                ddl_BO.Enabled = false;
                ddl_Driver.Enabled = false;
                ddl_RootCause1.Enabled = false;
                ddl_RootCause2.Enabled = false;
                ddl_RootCause3.Enabled = false;
            }

            //COMMENT LABEL UPDATES BASED ON TWO PLACES IN THE SCRIPT: Page_Load & rbt_Response_SelectedIndexChanged
            if (rbt_Response.SelectedIndex > -1)
            {
                // SelectedIndex > -1 guards SelectedItem, which is null when nothing is selected.
                lbl_Comments.Text = "Comments for " + rbt_Response.SelectedItem.Text;
            }


            // At stage 4 an IM, CSE or QM user may change the business owner and comment, but only
            // when ddl_BO already holds a value other than "0", as set from the saved BONo in
            // sub_Driver. The plain "Comments" label then replaces the response-specific one.
            if (hf_StageNo.Value=="4")
            {

                if (hf_RoleType.Value == "IM" || hf_RoleType.Value == "CSE" || hf_RoleType.Value == "QM")
                {

                    if (ddl_BO.SelectedValue != "0")
                    {

                        tbl_Driver.Visible = true;
                        ddl_BO.Enabled = true;

                        pnl_Notes.Visible = true;
                        txt_Comments.Visible = true;
                        txt_Comments.Enabled = true;
                        txt_Comments.ReadOnly = false;

                        btn_Save.Enabled = true;
                        btn_Save.Visible = true;


                        lbl_Comments.Text = "Comments";



                    }

                }
            }

            // Both flags come back as strings and are compared with "Yes" and "No" in the rebuttal
            // tab condition below.
            za = new string[] { "Option", "UniqueInstanceNo" };
            ab = new string[] { "Rebuttal", hf_UniqueInstanceNo.Value };
            string Rebuttal_In;
            Rebuttal_In = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", za, ab);

            bb = new string[] { "Option", "UniqueAuditFieldNo" };
            cb = new string[] { "RebuttalOpened", hf_UniqueAuditFieldNo.Value };
            string RebuttalOpened_In;
            RebuttalOpened_In = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", bb, cb);


            //PREPOPULATE PLAN SELECTIONS
            eb = new string[] { "Option", "SampleNo", "UniqueAuditFieldNo" };
            fb = new string[] { "SampleBenOptLevel", hf_SampleNo.Value, hf_UniqueAuditFieldNo.Value };

            string SampleBenOptLevel;
            SampleBenOptLevel = PhoenixUtils.sub_StoredProcedure_Scalar("p11_List_LookupCode", eb, fb);
            // The plan level fields load only when the lookup returns exactly "Yes"; any other
            // result leaves tbl_BenOptLevel as the markup set it.
            if (SampleBenOptLevel == "Yes")
            {
                sub_LoadBenOptLevel();
            }


            // && binds tighter than ||, so the tab stays when either (rebuttal allowed, not yet
            // opened, role BO, auditor response not 3) or (rebuttal opened and role BO, BM or SME)
            // holds, and the group is not 4. Example: a BM with RebuttalOpened "Yes" in group 2
            // keeps it; a BO with auditor response 3 and the rebuttal not opened loses it; any
            // group 4 user loses it.
            if ((((Rebuttal_In == "Yes") && (RebuttalOpened_In == "No") && (hf_RoleType.Value == "BO") && (hf_AuditorResponseNo.Value != "3")) || ((RebuttalOpened_In == "Yes") && ((hf_RoleType.Value == "BO") || (hf_RoleType.Value == "BM") || (hf_RoleType.Value == "SME")))) && (hf_SampleGroupNo.Value != "4"))

            {
                MenuMain.Items[1].Enabled = true;
            }
            else
            {
                // Removing item 1 shifts the later items down. This does not disturb view
                // switching, because MenuMain_MenuItemClick uses each item's Value, not its
                // position.
                MenuMain.Items.RemoveAt(1);
            }

            // The plan grid loads for QR users at inventory 7, and the SME plan grid loads at
            // inventory 12. Each helper then decides whether its edit button shows.
            if (hf_InventoryNo.Value == "7" && hf_RoleType.Value == "QR")
            {
                sub_GetPlanList();
            }

            if (hf_InventoryNo.Value == "12")
            {
                sub_GetPlanList_SME();
            }

            //Refresh Rebuttal Stage No
            setLastComment(hf_RoleType.Value); //Iterate dgv_Primary rows to get last comment input of current user
            // Re-reads the rebuttal stage and BM approval just before the QM branch that tests
            // them.
            sub_RefreshRebuttalStageNo();

            if (hf_RoleType.Value == "QM")
            {
                // Example: a QM with rebuttal stage "3" and BM approval "1" qualifies; with
                // approval "2" the QM qualifies only at stage 10.
                if ((hf_RebuttalStageNo.Value == "3" && hf_BMRebuttalApprovalNo.Value != "2") || hf_StageNo.Value == "10")
                {
                    ob = new string[] { "Option", "UniqueAuditFieldNo" };
                    pb = new string[] { "QMClosedStatus", hf_UniqueAuditFieldNo.Value };
                    sb = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_SystemValue", ob, pb);

                    // Rows[0] is read without a count check, so the closed-status query must
                    // return a row.
                    ub = sb.Rows[0]["SMEResponseNo"].ToString();
                    vb = sb.Rows[0]["QMResponseNo"].ToString();
                    wb = sb.Rows[0]["RemoveReasonNo"].ToString();

                    // "0" means no response. The QM response wins, otherwise the SME one is used.
                    // Example: QM "0" and SME "3" selects "3".
                    if (vb != "0")
                    {
                        rbt_Response.SelectedValue = vb;
                    }
                    else if (ub != "0")
                    {
                        rbt_Response.SelectedValue = ub;
                    }

                    ddl_RemoveReason.Visible = true;
                    ddl_RemoveReason.Enabled = true;
                    ddl_RemoveReason.SelectedValue = wb;

                    // sub_Reset_Driver runs after the removal reason list is shown, so its own
                    // rule settles that list's final visibility. The list stays only when the
                    // selected response is 3 and one of that rule's stage, inventory or QM group 4
                    // conditions holds.
                    sub_Reset_Driver();
                }
            }
        }

        // Set on every request, postbacks included.
        Master.bodyClass = "popup";
    }


    /// <summary>
    /// Runs once, from the first-load path. Items of rbt_Response are changed by index, so the
    /// markup's item order matters: at stages 3 and 30, items 0 and 1 become uphold (4) and remove
    /// (3), and index 2 is dropped at stages 4, 8 and 9, and at stage 3 in group 4. The method then
    /// loads the user's saved record into text boxes and lists, runs the cascade and visibility
    /// rules, and finally applies copy and view-only modes.
    /// </summary>
    protected void sub_Driver()
    {
        if (hf_StageNo.Value == "3")
        {
            rbt_Response.Items[0].Text = "Uphold Error";
            rbt_Response.Items[0].Value = "4";
            rbt_Response.Items[1].Text = "Remove Error";
            rbt_Response.Items[1].Value = "3";

            if (hf_SampleGroupNo.Value == "4")
            {
                rbt_Response.Items.RemoveAt(2);
            }
        }

        if (hf_StageNo.Value == "4")
        {
            rbt_Response.Items.RemoveAt(2);
        }

        string[] driverNames, driverValues, cseDriverValues;
        System.Data.DataTable driverTable;

        string[] recordNames, recordValues;
        System.Data.DataTable record;
        int item;

        // At stages 8 and 9 the saved text cells give way to read-only comparison lists showing
        // the other reviewer's answers. The query asks for the IM record unless the user is IM, in
        // which case it asks for the CSE record. Example: a CSE user sees IM's driver beside their
        // own lists.
        if (hf_StageNo.Value == "8" || hf_StageNo.Value == "9")
        {
            rbt_Response.Items.RemoveAt(2);
            cell_BO_Text.Visible = false;
            cell_Driver_Text.Visible = false;
            cell_RootCause1_Text.Visible = false;
            cell_RootCause2_Text.Visible = false;
            cell_RootCause3_Text.Visible = false;

            driverNames = new string[] { "Option", "UniqueAuditFieldNo", "StageNo", "SampleNo", "RoleType" };
            driverValues = new string[] { "GetDriver", hf_UniqueAuditFieldNo.Value, hf_StageNo.Value, hf_SampleNo.Value, "IM" };

            if (hf_RoleType.Value == "IM")
            {
                lbl_Response1.Text = "CSE Response";
                lbl_Response2.Text = "IM Response";
                cseDriverValues = new string[] { "GetDriver", hf_UniqueAuditFieldNo.Value, hf_StageNo.Value, hf_SampleNo.Value, "CSE" };
                driverValues = cseDriverValues;
            }

            // Rows[0] is read without a count check, so this query must return a row at these
            // stages.
            driverTable = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_ReviewRecord", driverNames, driverValues);
            // Each comparison list gets one item with value "0", showing the stored text, or a
            // placeholder when the text is empty. The change handlers compare these texts with the
            // user's picks.
            ddl_BO_IMCSE.Items.Insert(0, new ListItem(driverTable.Rows[0]["BusinessOwner"].ToString() != "" ? driverTable.Rows[0]["BusinessOwner"].ToString() : "-- Select Business Owner --", "0"));
            ddl_Driver_IMCSE.Items.Insert(0, new ListItem(driverTable.Rows[0]["Driver"].ToString() != "" ? driverTable.Rows[0]["Driver"].ToString() : "-- Select Driver --", "0"));
            ddl_RootCause1_IMCSE.Items.Insert(0, new ListItem(driverTable.Rows[0]["RootCause1"].ToString() != "" ? driverTable.Rows[0]["RootCause1"].ToString() : "-- Select Root Cause --", "0"));
            ddl_RootCause2_IMCSE.Items.Insert(0, new ListItem(driverTable.Rows[0]["RootCause2"].ToString() != "" ? driverTable.Rows[0]["RootCause2"].ToString() : "-- Select Root Cause --", "0"));
            ddl_RootCause3_IMCSE.Items.Insert(0, new ListItem(driverTable.Rows[0]["RootCause3"].ToString() != "" ? driverTable.Rows[0]["RootCause3"].ToString() : "-- Select Root Cause --", "0"));
            ddl_BO_IMCSE.SelectedValue = driverTable.Rows[0]["BONo"].ToString();
        }
        else
        {
            // Outside stages 8 and 9, the comparison cells and the first row of tbl_Driver are
            // hidden.
            cell_BO_IMCSE.Visible = false;
            cell_Driver_IMCSE.Visible = false;
            cell_RootCause1_IMCSE.Visible = false;
            cell_RootCause2_IMCSE.Visible = false;
            cell_RootCause3_IMCSE.Visible = false;
            tbl_Driver.Rows[0].Visible = false;
        }



        // Stage 30 keeps two of the three items. In group 4 with IsAutoMoved "0", index 2 is
        // dropped, leaving uphold and remove. Otherwise index 0 is dropped, which leaves remove
        // error (3) at index 0 and the former index 2 item at index 1.
        if (hf_StageNo.Value == "30")
        {
            rbt_Response.Items[0].Text = "Uphold Error";
            rbt_Response.Items[0].Value = "4";
            rbt_Response.Items[1].Text = "Remove Error";
            rbt_Response.Items[1].Value = "3";

            if (hf_SampleGroupNo.Value == "4" && hf_IsAutoMoved.Value == "0")
            {
                rbt_Response.Items.RemoveAt(2);
            }
            else
            {
                rbt_Response.Items.RemoveAt(0);
            }
        }


        // Loads the user's own saved record for this role. With no rows, nothing is preselected,
        // but the later steps still run.
        recordNames = new string[] { "Option", "UniqueAuditFieldNo", "StageNo", "SampleNo", "RoleType" };
        recordValues = new string[] { "GetDriver", hf_UniqueAuditFieldNo.Value, hf_StageNo.Value, hf_SampleNo.Value, hf_RoleType.Value };
        record = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_ReviewRecord", recordNames, recordValues);

        if (record.Rows.Count > 0)
        {
            // Stored first because sub_RootCauseNo2 and sub_RootCauseNo3 restore the 2nd and 3rd
            // selections from these hidden fields after refilling their lists.
            hf_RootCauseNo2.Value = record.Rows[0]["RootCauseNo2"].ToString();
            hf_RootCauseNo3.Value = record.Rows[0]["RootCauseNo3"].ToString();

            // The text boxes keep the saved names so that the change handlers can colour them
            // against the current selection.
            txt_BO.Text = record.Rows[0]["BusinessOwner"].ToString();
            txt_Driver.Text = record.Rows[0]["Driver"].ToString();
            txt_RootCause1.Text = record.Rows[0]["RootCause1"].ToString();
            txt_RootCause2.Text = record.Rows[0]["RootCause2"].ToString();
            txt_RootCause3.Text = record.Rows[0]["RootCause3"].ToString();

            ddl_BO.SelectedValue = record.Rows[0]["BONo"].ToString();
            // FindByValue guards against a saved driver or root cause that is no longer in the
            // sample's list; in that case the placeholder "0" is selected instead.
            if (ddl_Driver.Items.FindByValue(record.Rows[0]["DriverNo"].ToString()) != null) { ddl_Driver.SelectedValue = record.Rows[0]["DriverNo"].ToString(); }
            else { ddl_Driver.SelectedValue = "0"; }
            if (ddl_RootCause1.Items.FindByValue(record.Rows[0]["RootCauseNo1"].ToString()) != null) { ddl_RootCause1.SelectedValue = record.Rows[0]["RootCauseNo1"].ToString(); }
            else { ddl_RootCause1.SelectedValue = "0"; }


            //FILL DRIVER, 1ST, 2ND & 3RD BY QM
            txt_Driver2.Text = record.Rows[0]["Driver"].ToString();
            txt_RootCause2_1.Text = record.Rows[0]["RootCause1"].ToString();
            txt_RootCause2_2.Text = record.Rows[0]["RootCause2"].ToString();
            txt_RootCause2_3.Text = record.Rows[0]["RootCause3"].ToString();

            if (ddl_Driver.Items.FindByValue(record.Rows[0]["DriverNo"].ToString()) != null) { ddl_Driver2.SelectedValue = record.Rows[0]["DriverNo"].ToString(); }
            else { ddl_Driver.SelectedValue = "0"; }
            if (ddl_RootCause1.Items.FindByValue(record.Rows[0]["RootCauseNo1"].ToString()) != null) { ddl_RootCause2_1.SelectedValue = record.Rows[0]["RootCauseNo1"].ToString(); }
            else { ddl_RootCause2_1.SelectedValue = "0"; }


            // One saved RemoveReasonNo feeds either the response form's list or, at rebuttal stage
            // 3, the SME list.
            if (record.Rows[0]["RebuttalStageNo"].ToString() != "3")
            {
                ddl_RemoveReason.SelectedValue = record.Rows[0]["RemoveReasonNo"].ToString();
            }
            else
            {
                ddl_RemovalReason2.SelectedValue = record.Rows[0]["RemoveReasonNo"].ToString(); //SME REMOVAL REASON
            }


            // The saved response column that fills rbt_Response depends on the stage:
            // AuditorResponseNo at 3, BOResponseNo at 4, IMResponseNo or CSEResponseNo by role at
            // 8 and 9, and QMResponseNo at 30. The hold reason goes to the QR list only at stage
            // 3.
            if (hf_StageNo.Value == "3")
            {
                rbt_Response.SelectedValue = record.Rows[0]["AuditorResponseNo"].ToString();
                // A saved auditor response of 4 makes the save button skip validators.
                if(record.Rows[0]["AuditorResponseNo"].ToString() == "4")
                {
                    btn_Save.CausesValidation = false;
                }
                ddl_HoldReason_QR.SelectedValue = record.Rows[0]["HoldReasonNo"].ToString();
            }
            if (hf_StageNo.Value == "4")
            {
                rbt_Response.SelectedValue = record.Rows[0]["BOResponseNo"].ToString();
                ddl_HoldReason_BO.SelectedValue = record.Rows[0]["HoldReasonNo"].ToString();
            }

            if (hf_StageNo.Value == "8" || hf_StageNo.Value == "9")
            {
                if (hf_RoleType.Value == "IM" || hf_RoleType.Value == "CSE")
                {
                    rbt_Response.SelectedValue = hf_RoleType.Value == "IM" ? record.Rows[0]["IMResponseNo"].ToString() : record.Rows[0]["CSEResponseNo"].ToString();
                    ddl_HoldReason_BO.SelectedValue = record.Rows[0]["HoldReasonNo"].ToString();
                }
            }

            if (hf_StageNo.Value == "30") //SME STAGE
            {
                rbt_Response.SelectedValue = record.Rows[0]["QMResponseNo"].ToString();
                ddl_HoldReason_BO.SelectedValue = record.Rows[0]["HoldReasonNo"].ToString();
            }


            // The 2nd-level lists are refilled only when a 1st root cause is saved, and the
            // 3rd-level lists only when a 2nd is saved, so each list is filtered by the level
            // above it.
            if ((record.Rows[0]["RootCauseNo1"].ToString() != null) && (record.Rows[0]["RootCauseNo1"].ToString() != "0"))
            {
                sub_RootCauseNo2();
                sub_RootCauseNo2_2(); //duplicate of 2nd dropdown populated in the rebuttal session
            }

            if ((record.Rows[0]["RootCauseNo2"].ToString() != null) && (record.Rows[0]["RootCauseNo2"].ToString() != "0"))
            {
                sub_RootCauseNo3();
                sub_RootCauseNo2_3(); //duplicate of 3rd dropdown populated in the rebuttal session
            }
        }

        // Applies the visibility rules for the response just selected.
        sub_Reset_Driver();


        string[] ga, ha;
        string gb;

        ga = new string[] { "Option", "SampleNo" };
        ha = new string[] { "SampleCopyingResponses", hf_SampleNo.Value };
        // A sample-level setting of "1" allows this response to be copied to other checklist
        // items. It applies only in the Comments popup, only for roles other than QR, and only
        // when gv_CopyChecklist has rows.
        gb = PhoenixUtils.sub_StoredProcedure_Scalar("p11_List_LookupCode", ga, ha);

        if ((gb == "1") && (Request.QueryString["ButtonText"].ToString() == "Comments") && (hf_RoleType.Value != "QR") && (gv_CopyChecklist.Rows.Count != 0))
        {
            btn_Copy.Enabled = true;
            btn_Copy.Visible = true;
        }


        // In group 4 at stage 4, once a QM response exists the answer is forced to 1 and locked.
        // Calling rbt_Response_SelectedIndexChanged directly reruns the visibility rules and also
        // clears txt_Comments, since 1 is not 9.
        if ((hf_StageNo.Value == "4") && (hf_SampleGroupNo.Value == "4"))
        {
            if (hf_QMResponseNo.Value != "0")
            {
                rbt_Response.SelectedValue = "1";
                rbt_Response_SelectedIndexChanged(null, null);
                rbt_Response.Enabled = false;
                ddl_BO.Enabled = false;
                ddl_Driver.Enabled = false;
                ddl_RootCause1.Enabled = false;
                ddl_RootCause2.Enabled = false;
                ddl_RootCause3.Enabled = false;
            }
        }

        // Refreshed here because the condition below reads the rebuttal stage and the BM approval.
        sub_RefreshRebuttalStageNo();


        // && binds tighter than ||. The QM edit mode applies when either (View popup, QM, rebuttal
        // stage 3, BM approval not 2) or (group 4, QM, stage 10, a QM response exists) holds.
        // Otherwise only the View lock in the else branch can apply.
        if ((Request.QueryString["ButtonText"].ToString() == "View") && (hf_RoleType.Value == "QM" && hf_RebuttalStageNo.Value == "3" && hf_BMRebuttalApprovalNo.Value != "2") || (hf_SampleGroupNo.Value == "4") && (hf_RoleType.Value == "QM") && (hf_StageNo.Value == "10") && (hf_QMResponseNo.Value != "0"))
        {
            // Removing from the end down to index 2 leaves only the first two items; going
            // backwards keeps the remaining indexes valid.
            for (item = rbt_Response.Items.Count - 1; item >= 2; item--)
            {
                rbt_Response.Items.RemoveAt(item);
            }

            if ((gb == "1") && (gv_CopyChecklist.Rows.Count != 0))
            {
                btn_Copy.Enabled = true;
                btn_Copy.Visible = true;
            }

            // At stage 10 in group 4, item 0 becomes Resolve Error (10), and a QM response of 3
            // locks both the choice and the save button. Elsewhere item 0 is uphold (4). Item 1 is
            // remove (3) in both cases.
            if ((hf_StageNo.Value == "10") && (hf_SampleGroupNo.Value == "4"))
            {
                rbt_Response.Items[0].Text = "Resolve Error";
                rbt_Response.Items[0].Value = "10";

                if (hf_QMResponseNo.Value == "3")
                {
                    rbt_Response.Enabled = false;
                    btn_Save.Enabled = false;
                }
            }
            else
            {
                rbt_Response.Items[0].Text = "Uphold Error";
                rbt_Response.Items[0].Value = "4";
            }

            rbt_Response.Items[1].Text = "Remove Error";
            rbt_Response.Items[1].Value = "3";

            // Response 3 hides all driver and root cause controls and response 4 shows them. Other
            // values leave them as sub_Reset_Driver set them.
            if (rbt_Response.SelectedValue == "3")
            {
                lbl_DriverRootCause.Visible = false;
                lbl_Driver.Visible = false;
                lbl_RootCause1.Visible = false;
                lbl_RootCause2.Visible = false;
                lbl_RootCause3.Visible = false;

                txt_Driver.Visible = false;
                txt_RootCause1.Visible = false;
                txt_RootCause2.Visible = false;
                txt_RootCause3.Visible = false;

                ddl_Driver.Visible = false;
                ddl_RootCause1.Visible = false;
                ddl_RootCause2.Visible = false;
                ddl_RootCause3.Visible = false;
            }
            else
            {
                if (rbt_Response.SelectedValue == "4")
                {
                    lbl_DriverRootCause.Visible = true;
                    lbl_Driver.Visible = true;
                    lbl_RootCause1.Visible = true;
                    lbl_RootCause2.Visible = true;
                    lbl_RootCause3.Visible = true;

                    txt_Driver.Visible = true;
                    txt_RootCause1.Visible = true;
                    txt_RootCause2.Visible = true;
                    txt_RootCause3.Visible = true;

                    ddl_Driver.Visible = true;
                    ddl_RootCause1.Visible = true;
                    ddl_RootCause2.Visible = true;
                    ddl_RootCause3.Visible = true;
                }
            }

        }
        else
        {

            // A View popup outside the QM edit mode locks every input and hides the save and copy
            // controls. The driver table stays visible only for responses other than 2, 9 and 3.
            if (Request.QueryString["ButtonText"].ToString() == "View")
            {
                btn_Save.Enabled = false;
                ddl_RemoveReason.Visible = false;
                rbt_Response.Enabled = false;
                ddl_BO.Enabled = false;
                ddl_Driver.Enabled = false;
                ddl_RootCause1.Enabled = false;
                ddl_RootCause2.Enabled = false;
                ddl_RootCause3.Enabled = false;
                txt_Comments.ReadOnly = true;
                pnl_Notes.Visible = false;
                btn_Save.Visible = false;
                btn_CopyError_Save.Visible = false;
                btn_Copy.Enabled = false;
                btn_Copy.Visible = false;
                ddl_HoldReason_BO.Enabled = false;
                ddl_HoldReason_QR.Enabled = false;
                btn_EditPlan.Enabled = false;
                btn_AddTeam.Enabled = false;

                if ((rbt_Response.SelectedValue == "2") || (rbt_Response.SelectedValue == "9") || (rbt_Response.SelectedValue == "3"))
                {
                    lbl_DriverRootCause.Visible = false;
                    tbl_Driver.Visible = false;
                }
                else
                {
                    lbl_DriverRootCause.Visible = true;
                    tbl_Driver.Visible = true;
                }
            }
        }

    }


    /// <summary>
    /// Closes by writing a script that clicks the element in the parent document whose id ends in
    /// btn_ClosePopUp. The page must therefore be hosted in a frame of a page that has that button;
    /// the save handlers close the same way.
    /// </summary>
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }


    /// <summary>
    /// Also called directly with null arguments, which it ignores. Picking any response other than
    /// 9 clears the typed comments. sub_Reset_Driver then overrides the driver table visibility set
    /// here.
    /// </summary>
    protected void rbt_Response_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_Warning.Text = "";

        if (rbt_Response.SelectedIndex > -1)
        {
            lbl_Comments.Text = "Comments for " + rbt_Response.SelectedItem.Text;
        }

        if (rbt_Response.SelectedValue != "9")
        {
            tbl_Driver.Visible = true;
            txt_Comments.Text = "";
        }
        else
        {
            tbl_Driver.Visible = false;
        }

        sub_Reset_Driver();
    }


    /// <summary>
    /// Sets the visibility and enabled state of the response form from the selected response,
    /// stage, role, inventory and group. Later blocks override earlier ones for lbl_DriverRootCause
    /// and tbl_Driver, so the final state comes from the stage-and-response block and the hold
    /// block. It ends by running every change handler to recolour the saved-value boxes.
    /// </summary>
    protected void sub_Reset_Driver()
    {
        bool IsDriverEnabled = true;

        // An empty value means no response is selected yet.
        if (rbt_Response.SelectedValue == "" || rbt_Response.SelectedValue == "1" || rbt_Response.SelectedValue == "4" || rbt_Response.SelectedValue == "9" || rbt_Response.SelectedValue == "10")
        {
            lbl_DriverRootCause.Visible = true;
            tbl_Driver.Visible = true;
            lbl_Comments.Visible = true;
            txt_Comments.Visible = true;
            txt_Comments.Enabled = true;
        }
        else
        {
            lbl_DriverRootCause.Visible = false;
            tbl_Driver.Visible = false;
        }

        // Outside stage 4, a response of 2 disables the lists and blanks the saved-value text
        // boxes. The comments box stays usable at every stage.
        if (rbt_Response.SelectedValue == "2")
        {

            if (hf_StageNo.Value != "4")
            {
                if (hf_RoleType.Value != "IM" || hf_RoleType.Value != "CSE" || hf_RoleType.Value != "QM")
                {
                    IsDriverEnabled = false;

                    txt_BO.Text = "";
                    txt_Driver.Text = "";
                    txt_RootCause1.Text = "";
                    txt_RootCause2.Text = "";
                    txt_RootCause3.Text = "";
                }
            }
            lbl_Comments.Visible = true;
            txt_Comments.Visible = true;
            txt_Comments.Enabled = true;
        }

        ddl_BO.Enabled = IsDriverEnabled;
        ddl_Driver.Enabled = IsDriverEnabled;
        ddl_RootCause1.Enabled = IsDriverEnabled;
        ddl_RootCause2.Enabled = IsDriverEnabled;
        ddl_RootCause3.Enabled = IsDriverEnabled;

        // Responses other than 1 and 4 clear the save button's validation group and move focus to
        // the comments box.
        if (rbt_Response.SelectedValue != "1" && rbt_Response.SelectedValue != "4")
        {

            btn_Save.ValidationGroup = null;
            txt_Comments.Focus();

        }

        // The removal reason list shows only for response 3 combined with stage 3 or 30, the QM
        // stage 10 group 4 case, or inventory 11, 12 or 20. Example: response 3 at stage 4 and
        // inventory 7 hides it.
        if (rbt_Response.SelectedValue == "3" && (hf_StageNo.Value == "3" || hf_StageNo.Value == "30" || (hf_RoleType.Value == "QM" && hf_StageNo.Value == "10" && hf_SampleGroupNo.Value == "4") || (hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12" || hf_InventoryNo.Value == "20")))
        {
            ddl_RemoveReason.Visible = true;
            ddl_RemoveReason.Enabled = true;
            lbl_Comments.Visible = true;
            txt_Comments.Visible = true;
            txt_Comments.Enabled = true;
        }
        else
        {
            ddl_RemoveReason.Visible = false;
            ddl_RemoveReason.Enabled = false;
        }


        // Example: response 1 at stage 4 shows the driver table, response 4 at stage 4 hides it,
        // and response 4 at stage 3 shows it.
        if ((rbt_Response.SelectedValue == "1" && hf_StageNo.Value == "4") ||
            (rbt_Response.SelectedValue == "1" && (hf_StageNo.Value == "8" || hf_StageNo.Value == "9")) ||
            ((rbt_Response.SelectedValue == "4" || rbt_Response.SelectedValue == "10") && (hf_StageNo.Value == "3" || hf_StageNo.Value == "30" || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12" || hf_InventoryNo.Value == "20" || (hf_RoleType.Value == "QM" && hf_StageNo.Value == "10" && hf_SampleGroupNo.Value == "4"))))
        {
            lbl_DriverRootCause.Visible = true;
            tbl_Driver.Visible = true;
        }
        else
        {
            lbl_DriverRootCause.Visible = false;
            tbl_Driver.Visible = false;
        }

        // Response 9 shows the BO hold list at stages 4, 8, 9 and 30 and hides the driver table
        // there. The QR hold list shows only for response 9 at stage 3.
        if (rbt_Response.SelectedValue == "9")
        {

            if (hf_StageNo.Value == "4" || hf_StageNo.Value == "8" || hf_StageNo.Value == "9" || hf_StageNo.Value == "30")
            {
                lbl_DriverRootCause.Visible = false;
                tbl_Driver.Visible = false;
                ddl_HoldReason_BO.Visible = true;
                ddl_HoldReason_BO.Enabled = true;
            }
            else
            {
                ddl_HoldReason_BO.Visible = false;
                ddl_HoldReason_BO.Enabled = false;
            }
        }
        else
        {
            ddl_HoldReason_BO.Visible = false;
            ddl_HoldReason_BO.Enabled = false;
        }

        if (rbt_Response.SelectedValue == "9" && hf_StageNo.Value == "3")
        {
            ddl_HoldReason_QR.Visible = true;
            ddl_HoldReason_QR.Enabled = true;
        }
        else
        {
            ddl_HoldReason_QR.Visible = false;
            ddl_HoldReason_QR.Enabled = false;
        }

        // Outside group 4, the second row of tbl_Driver is hidden. In group 4, the BO list is
        // editable only at stages 8, 9 and 30 with response 1, 4 or 10.
        if (hf_SampleGroupNo.Value != "4")
        {
            tbl_Driver.Rows[1].Visible = false;
        }
        else
        {
            if (hf_StageNo.Value == "8" || hf_StageNo.Value == "9" || hf_StageNo.Value == "30")
            {
                if (rbt_Response.SelectedValue == "1" || rbt_Response.SelectedValue == "4" || rbt_Response.SelectedValue == "10")
                {
                    ddl_BO.Enabled = true;
                }
                else
                {
                    ddl_BO.Enabled = false;
                }
            }
            else
            {
                ddl_BO.Enabled = false;
            }
        }

        // These calls recolour the saved-value boxes. The root cause handlers also refill the 2nd
        // and 3rd lists, so every call here queries those lists again. Each list must have a
        // selected item, because every handler calls SelectedItem.ToString.
        ddl_BO_SelectedIndexChanged(null, null);
        ddl_Driver_SelectedIndexChanged(null, null);
        ddl_RootCause1_SelectedIndexChanged(null, null);
        ddl_RootCause2_SelectedIndexChanged(null, null);
        ddl_RootCause3_SelectedIndexChanged(null, null);
    }


    /// <summary>
    /// Label text renders unencoded, so the values are HTML-encoded. The grid's DataKeyNames must
    /// include these five fields, and the first row is highlighted.
    /// </summary>
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Primary;

        if (gv.Rows.Count > 0)
        {
            lbl_GroupTitle.Text = HttpUtility.HtmlEncode(gv.DataKeys[0].Values["ChecklistTitle"].ToString());
            lbl_SectionTitle.Text = HttpUtility.HtmlEncode(gv.DataKeys[0].Values["SectionTitle"].ToString());
            lbl_FieldName.Text = HttpUtility.HtmlEncode(gv.DataKeys[0].Values["FieldName"].ToString());
            lbl_Plan.Text = HttpUtility.HtmlEncode(gv.DataKeys[0].Values["PlanNameList"].ToString());
            lbl_Plan_SME.Text = HttpUtility.HtmlEncode(gv.DataKeys[0].Values["PlanNameList"].ToString());
            gv.Rows[0].BackColor = System.Drawing.Color.Honeydew;
        }
    }


    /// <summary>
    /// Refills the lower levels first. It then colours the saved text red when it differs from the
    /// current pick and blue when it matches; empty saved text keeps its colour. Example: saved "A"
    /// and picked "B" gives red. The comparison list is coloured the same way, ignoring its
    /// placeholder.
    /// </summary>
    protected void ddl_RootCause1_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_RootCauseNo2();

        string selected;
        selected = ddl_RootCause1.SelectedItem.ToString();
        if ((txt_RootCause1.Text != selected) && (txt_RootCause1.Text.Length > 0))

        {
            txt_RootCause1.ForeColor = System.Drawing.Color.Red;
        }

        if ((txt_RootCause1.Text == selected) && (txt_RootCause1.Text.Length > 0))
        {
            txt_RootCause1.ForeColor = System.Drawing.Color.Blue;
        }

        if (ddl_RootCause1_IMCSE.Visible == true)
        {
            if (ddl_RootCause1_IMCSE.SelectedItem.ToString() != selected && ddl_RootCause1_IMCSE.SelectedItem.ToString() != "-- Select Root Cause --")
            {
                ddl_RootCause1_IMCSE.ForeColor = System.Drawing.Color.Red;
            }

            if (ddl_RootCause1_IMCSE.SelectedItem.ToString() == selected && ddl_RootCause1_IMCSE.SelectedItem.ToString() != "-- Select Root Cause --")
            {
                ddl_RootCause1_IMCSE.ForeColor = System.Drawing.Color.Blue;
            }
        }
    }

    /// <summary>
    /// Same pattern one level down: refills the 3rd list, then colours against the 2nd pick.
    /// </summary>
    protected void ddl_RootCause2_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_RootCauseNo3();

        string selected;
        selected = ddl_RootCause2.SelectedItem.ToString();

        if ((txt_RootCause2.Text != selected) && (txt_RootCause2.Text.Length > 0))
        {
            txt_RootCause2.ForeColor = System.Drawing.Color.Red;
        }

        if ((txt_RootCause2.Text == selected) && (txt_RootCause2.Text.Length > 0))
        {
            txt_RootCause2.ForeColor = System.Drawing.Color.Blue;
        }

        if (ddl_RootCause2_IMCSE.Visible == true)
        {

            if (ddl_RootCause2_IMCSE.SelectedItem.ToString() != selected && ddl_RootCause2_IMCSE.SelectedItem.ToString() != "-- Select Root Cause --")
            {
                ddl_RootCause2_IMCSE.ForeColor = System.Drawing.Color.Red;
            }

            if (ddl_RootCause2_IMCSE.SelectedItem.ToString() == selected && ddl_RootCause2_IMCSE.SelectedItem.ToString() != "-- Select Root Cause --")
            {
                ddl_RootCause2_IMCSE.ForeColor = System.Drawing.Color.Blue;
            }
        }
    }

    /// <summary>
    /// Refills the 2nd list, filtered by the 1st choice. Index 0 of the 1st list counts as no
    /// choice and collapses levels 2 and 3 to a lone placeholder with value "0". hf_RootCauseNo2 is
    /// only set from the saved record or zeroed here, never from the user's pick, so a refill
    /// restores the saved 2nd cause whenever the new list still holds it.
    /// </summary>
    protected void sub_RootCauseNo2()
    {
        string[] ra, sa;
        ra = new string[] { "Option", "RootCauseNo1", "SampleNo" };
        sa = new string[] { "RootCauseNo2", ddl_RootCause1.SelectedValue, hf_SampleNo.Value };
        PhoenixUtils.sub_DropDown(ddl_RootCause2, "p11_List_LookupCode", ra, sa);

        if (ddl_RootCause1.SelectedIndex == 0)
        {
            ddl_RootCause2.Enabled = false;
            ddl_RootCause3.Enabled = false;
            ddl_RootCause2.Items.Clear();
            ddl_RootCause2.Items.Add(new ListItem("-- Select Root Cause --", "0"));
            hf_RootCauseNo2.Value = "0";
            ddl_RootCause3.Items.Clear();
            ddl_RootCause3.Items.Add(new ListItem("-- Select Root Cause --", "0"));
            hf_RootCauseNo3.Value = "0";
        }
        else
        {
            // The 2nd cause may not equal the 1st. Example: a saved 2nd cause "12" with the 1st
            // now "12" resets to index 0 and zeroes the field; a saved "15" that is in the list is
            // selected; otherwise "0" is selected.
            if (hf_RootCauseNo2.Value == ddl_RootCause1.SelectedValue)
            {
                ddl_RootCause2.SelectedIndex = 0;
                hf_RootCauseNo2.Value = "0";
            }
            else if (hf_RootCauseNo2.Value != "" && ddl_RootCause2.Items.FindByValue(hf_RootCauseNo2.Value) != null)
            {
                ddl_RootCause2.SelectedValue = hf_RootCauseNo2.Value;
            }
            else
            {
                ddl_RootCause2.SelectedValue = "0";
            }

            ddl_RootCause2.Enabled = true;

            // Level 3 depends on the new level-2 value, so it is refilled last.
            sub_RootCauseNo3();
        }
    }

    /// <summary>
    /// Refills the 3rd list from the 1st and 2nd choices; with no 2nd choice the list collapses to
    /// the placeholder. A saved 3rd cause equal to either level above is discarded; otherwise it is
    /// restored if it is still listed. Example: 1st "5", 2nd "8" and saved 3rd "8" resets to index
    /// 0.
    /// </summary>
    protected void sub_RootCauseNo3()
    {
        string[] ra, sa;
        ra = new string[] { "Option", "RootCauseNo1", "RootCauseNo2", "SampleNo" };
        sa = new string[] { "RootCauseNo3", ddl_RootCause1.SelectedValue, ddl_RootCause2.SelectedValue, hf_SampleNo.Value };
        PhoenixUtils.sub_DropDown(ddl_RootCause3, "p11_List_LookupCode", ra, sa);

        if (ddl_RootCause2.SelectedIndex == 0)
        {
            ddl_RootCause3.Enabled = false;
            ddl_RootCause3.Items.Clear();
            ddl_RootCause3.Items.Add(new ListItem("-- Select Root Cause --", "0"));
            hf_RootCauseNo3.Value = "0";
        }
        else
        {
            if (hf_RootCauseNo3.Value == ddl_RootCause1.SelectedValue || hf_RootCauseNo3.Value == ddl_RootCause2.SelectedValue)
            {
                ddl_RootCause3.SelectedIndex = 0;
                hf_RootCauseNo3.Value = "0";
            }
            else if (hf_RootCauseNo3.Value != "" && ddl_RootCause3.Items.FindByValue(hf_RootCauseNo3.Value) != null)
            {
                ddl_RootCause3.SelectedValue = hf_RootCauseNo3.Value;
            }
            else
            {
                ddl_RootCause3.SelectedValue = "0";
            }
            ddl_RootCause3.Enabled = true;
        }
    }

    //2ND ROOTCAUSE BY QM
    protected void sub_RootCauseNo2_2()
    {
        // Mirrors sub_RootCauseNo2 for the rebuttal lists but reads and writes the same
        // hf_RootCauseNo2 and hf_RootCauseNo3. A reset here therefore zeroes the value the primary
        // cascade restores from, and the reverse holds too.
        string[] ra, sa;

        ra = new string[] { "Option", "RootCauseNo1", "SampleNo" };
        sa = new string[] { "RootCauseNo2", ddl_RootCause2_1.SelectedValue, hf_SampleNo.Value };
        PhoenixUtils.sub_DropDown(ddl_RootCause2_2, "p11_List_LookupCode", ra, sa);

        if (ddl_RootCause2_1.SelectedIndex == 0)
        {
            ddl_RootCause2_2.Enabled = false;
            ddl_RootCause2_3.Enabled = false;
            ddl_RootCause2_2.Items.Clear();
            ddl_RootCause2_2.Items.Add(new ListItem("-- Select Root Cause --", "0"));
            hf_RootCauseNo2.Value = "0";
            ddl_RootCause2_3.Items.Clear();
            ddl_RootCause2_3.Items.Add(new ListItem("-- Select Root Cause --", "0"));
            hf_RootCauseNo3.Value = "0";
        }
        else
        {
            if (hf_RootCauseNo2.Value == ddl_RootCause2_1.SelectedValue)
            {
                ddl_RootCause2_2.SelectedIndex = 0;
                hf_RootCauseNo2.Value = "0";
            }
            else if (hf_RootCauseNo2.Value != "" && ddl_RootCause2_2.Items.FindByValue(hf_RootCauseNo2.Value) != null)
            {
                ddl_RootCause2_2.SelectedValue = hf_RootCauseNo2.Value;
            }
            else
            {
                ddl_RootCause2_2.SelectedValue = "0";
            }

            ddl_RootCause2_2.Enabled = true;
            sub_RootCauseNo2_3();
        }
    }

    //3RD ROOTCAUSE BY QM
    protected void sub_RootCauseNo2_3()
    {
        // Mirrors sub_RootCauseNo3 for the rebuttal lists and shares hf_RootCauseNo3 with it.
        string[] ra, sa;
        ra = new string[] { "Option", "RootCauseNo1", "RootCauseNo2", "SampleNo" };
        sa = new string[] { "RootCauseNo3", ddl_RootCause2_1.SelectedValue, ddl_RootCause2_2.SelectedValue, hf_SampleNo.Value };
        PhoenixUtils.sub_DropDown(ddl_RootCause2_3, "p11_List_LookupCode", ra, sa);

        if (ddl_RootCause2_2.SelectedIndex == 0)
        {
            ddl_RootCause2_3.Enabled = false;
            ddl_RootCause2_3.Items.Clear();
            ddl_RootCause2_3.Items.Add(new ListItem("-- Select Root Cause --", "0"));
            hf_RootCauseNo3.Value = "0";
        }
        else
        {
            if (hf_RootCauseNo3.Value == ddl_RootCause2_1.SelectedValue || hf_RootCauseNo3.Value == ddl_RootCause2_2.SelectedValue)
            {
                ddl_RootCause2_3.SelectedIndex = 0;
                hf_RootCauseNo3.Value = "0";
            }
            else if (hf_RootCauseNo3.Value != "" && ddl_RootCause2_3.Items.FindByValue(hf_RootCauseNo3.Value) != null)
            {
                ddl_RootCause2_3.SelectedValue = hf_RootCauseNo3.Value;
            }
            else
            {
                ddl_RootCause2_3.SelectedValue = "0";
            }
            ddl_RootCause2_3.Enabled = true;
        }
    }


    /// <summary>
    /// Colours the saved 3rd cause and the comparison list against the current pick; no cascade
    /// follows the last level.
    /// </summary>
    protected void ddl_RootCause3_SelectedIndexChanged(object sender, EventArgs e)
    {
        string selected;
        selected = ddl_RootCause3.SelectedItem.ToString();

        if ((txt_RootCause3.Text != selected) && (txt_RootCause3.Text.Length > 0))
        {
            txt_RootCause3.ForeColor = System.Drawing.Color.Red;
        }

        if ((txt_RootCause3.Text == selected) && (txt_RootCause3.Text.Length > 0))
        {
            txt_RootCause3.ForeColor = System.Drawing.Color.Blue;
        }

        if (ddl_RootCause3_IMCSE.Visible == true)
        {

            if (ddl_RootCause3_IMCSE.SelectedItem.ToString() != selected && ddl_RootCause3_IMCSE.SelectedItem.ToString() != "-- Select Root Cause --")
            {
                ddl_RootCause3_IMCSE.ForeColor = System.Drawing.Color.Red;
            }

            if (ddl_RootCause3_IMCSE.SelectedItem.ToString() == selected && ddl_RootCause3_IMCSE.SelectedItem.ToString() != "-- Select Root Cause --")
            {
                ddl_RootCause3_IMCSE.ForeColor = System.Drawing.Color.Blue;
            }

        }
    }

    /// <summary>
    /// Same colouring rule for the driver, with the driver placeholder text excluded for the
    /// comparison list.
    /// </summary>
    protected void ddl_Driver_SelectedIndexChanged(object sender, EventArgs e)
    {
        string selected;
        selected = ddl_Driver.SelectedItem.ToString();

        if ((txt_Driver.Text != selected) && (txt_Driver.Text.Length > 0))
        {
            txt_Driver.ForeColor = System.Drawing.Color.Red;
        }

        if ((txt_Driver.Text == selected) && (txt_Driver.Text.Length > 0))
        {
            txt_Driver.ForeColor = System.Drawing.Color.Blue;
        }

        if (ddl_Driver_IMCSE.Visible == true)
        {

            if (ddl_Driver_IMCSE.SelectedItem.ToString() != selected && ddl_Driver_IMCSE.SelectedItem.ToString() != "-- Select Driver --")
            {
                ddl_Driver_IMCSE.ForeColor = System.Drawing.Color.Red;
            }

            if (ddl_Driver_IMCSE.SelectedItem.ToString() == selected && ddl_Driver_IMCSE.SelectedItem.ToString() != "-- Select Driver --")
            {
                ddl_Driver_IMCSE.ForeColor = System.Drawing.Color.Blue;
            }

        }
    }


    /// <summary>
    /// Runs only while the BO list is visible; it clears the BO warning before colouring the saved
    /// owner and the comparison list.
    /// </summary>
    protected void ddl_BO_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_BO.Visible == true)
        {
            lbl_WarningBO.Text = "";

            string selected;
            selected = ddl_BO.SelectedItem.ToString();

            if ((txt_BO.Text != selected) && (txt_BO.Text.Length > 0))
            {
                txt_BO.ForeColor = System.Drawing.Color.Red;
            }

            if ((txt_BO.Text == selected) && (txt_BO.Text.Length > 0))
            {
                txt_BO.ForeColor = System.Drawing.Color.Blue;
            }

            if (ddl_BO_IMCSE.Visible == true)
            {
                if (ddl_BO_IMCSE.SelectedItem.ToString() != selected && ddl_BO_IMCSE.SelectedItem.ToString() != "-- Select Business Owner --")
                {
                    ddl_BO_IMCSE.ForeColor = System.Drawing.Color.Red;
                }

                if (ddl_BO_IMCSE.SelectedItem.ToString() == selected && ddl_BO_IMCSE.SelectedItem.ToString() != "-- Select Business Owner --")
                {
                    ddl_BO_IMCSE.ForeColor = System.Drawing.Color.Blue;
                }
            }
        }
    }

    /// <summary>
    /// Shared by btn_Save and btn_Copy, which are told apart by sender ID, so it must be wired to a
    /// Button. Three blocks run in turn and are not exclusive: the response save, the stage 4 BO
    /// update and the rebuttal-open save. One click at stage 4 can therefore write both SaveDriver
    /// and UpdateBO. In each chain of checks, the first failing check sets the warning.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Button send = (Button)sender; //This button send will label which button is clicked.
        string buttonID = send.ID;

        // The response save runs for Comments popups, inventories 11, 12 and 20, and the QM stage
        // 10 group 4 case.
        if (Request.QueryString["ButtonText"].ToString() == "Comments" || hf_InventoryNo.Value == "11" || hf_InventoryNo.Value == "12" || hf_InventoryNo.Value == "20" || (hf_RoleType.Value == "QM" && hf_StageNo.Value == "10" && hf_SampleGroupNo.Value == "4"))
        {
            // The removal reason is checked before the comments, so with both missing only the
            // removal warning shows.
            if ((rbt_Response.SelectedValue == "3") && (ddl_RemoveReason.SelectedValue == "0"))
            {
                lbl_Warning.Text = "-- Please select removal reason. --";
                ddl_RemoveReason.Focus();
            }
            else
            {
                if (txt_Comments.Text.Length == 0)
                {
                    lbl_Warning.Text = "-- Please write comments before saving. --";
                    txt_Comments.Focus();
                }
                else
                {
                    if (rbt_Response.SelectedIndex == -1)
                    {
                        lbl_Warning.Text = "-- Please choose your response. --";
                        txt_Comments.Focus();
                    }
                    else
                    {
                        // Responses 1, 4 and 10 need a driver and a 1st root cause. At stages 8, 9
                        // and 30 they also need a business owner beyond the list's first item.
                        if ((rbt_Response.SelectedValue == "1" || rbt_Response.SelectedValue == "4" || rbt_Response.SelectedValue == "10") && (ddl_Driver.SelectedValue == "0" || ddl_RootCause1.SelectedValue == "0"))
                        {
                            lbl_Warning.Text = "-- Please choose Driver/1st root cause. --";
                            txt_Comments.Focus();
                        }
                        else if (rbt_Response.SelectedValue == "9" && ddl_HoldReason_BO.SelectedValue == "0" && (hf_StageNo.Value == "4" || hf_StageNo.Value == "8" || hf_StageNo.Value == "9" || hf_StageNo.Value == "30"))
                        {
                            lbl_Warning.Text = " -- Please select hold reason --";
                        }
                        else if (rbt_Response.SelectedValue == "9" && ddl_HoldReason_QR.SelectedValue == "0" && hf_StageNo.Value == "3")
                        {
                            lbl_Warning.Text = " -- Please select hold reason --";
                        }
                        else if ((hf_StageNo.Value == "8" || hf_StageNo.Value == "9" || hf_StageNo.Value == "30") && (rbt_Response.SelectedValue == "1" || rbt_Response.SelectedValue == "4" || rbt_Response.SelectedValue == "10") && ddl_BO.SelectedIndex == 0)
                        {
                            lbl_Warning.Text = " -- Please select a Business Owner --";
                        }
                        else
                        {
                            //PROCEED TO SAVE
                            string RsID, Cmts, BONo, DrvNo, RCNo1, RCNo2, RCNo3, RmvRsn, HldRsn;
                            RsID = rbt_Response.SelectedValue;
                            Cmts = txt_Comments.Text;
                            // Hidden controls send "0". The driver and root causes send their
                            // selection whenever the stage is not 8 or 9, visible or not. Example:
                            // at stage 8 with ddl_Driver hidden, DrvNo is "0"; at stage 3 it is
                            // the selection even when the list is hidden.
                            BONo = ddl_BO.Visible == true ? ddl_BO.SelectedValue : "0";
                            DrvNo = ddl_Driver.Visible == true || (hf_StageNo.Value != "8" && hf_StageNo.Value != "9") ? ddl_Driver.SelectedValue : "0";
                            RCNo1 = ddl_RootCause1.Visible == true || (hf_StageNo.Value != "8" && hf_StageNo.Value != "9") ? ddl_RootCause1.SelectedValue : "0";
                            RCNo2 = ddl_RootCause2.Visible == true || (hf_StageNo.Value != "8" && hf_StageNo.Value != "9") ? ddl_RootCause2.SelectedValue : "0";
                            RCNo3 = ddl_RootCause3.Visible == true || (hf_StageNo.Value != "8" && hf_StageNo.Value != "9") ? ddl_RootCause3.SelectedValue : "0";
                            RmvRsn = ddl_RemoveReason.Visible == true ? ddl_RemoveReason.SelectedValue : "0";
                            // The hold reason comes from the QR list at stage 3 and from the BO
                            // list otherwise, and is "0" when that list is hidden.
                            HldRsn = hf_StageNo.Value != "3" ? (ddl_HoldReason_BO.Visible == true ? ddl_HoldReason_BO.SelectedValue : "0") : (ddl_HoldReason_QR.Visible == true ? ddl_HoldReason_QR.SelectedValue : "0");


                            if (buttonID == "btn_Save")
                            {
                                string[] pa, qa;
                                pa = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo", "ResponseNo", "UserNo", "Comments", "SequenceNo", "DriverNo", "RootCauseNo1", "RootCauseNo2", "RootCauseNo3", "StageNo", "RemoveReason", "HoldReason", "RoleType", "BONo" };
                                qa = new string[] { "SaveDriver", hf_UniqueInstanceNo.Value, hf_UniqueAuditFieldNo.Value, RsID, hf_SamUserNo.Value, Cmts, hf_SequenceNo.Value, DrvNo, RCNo1, RCNo2, RCNo3, hf_StageNo.Value, RmvRsn, HldRsn, hf_RoleType.Value, BONo };
                                // The sixteen names and values are matched by position, so adding
                                // a parameter means inserting it at the same index in both arrays.
                                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", pa, qa);

                                // Every save also updates the hold state: response 9 records the
                                // hold reason, and any other response sends UnHoldReason with the
                                // same arguments.
                                if (rbt_Response.SelectedValue == "9")
                                {
                                    string[] ra, sa;
                                    ra = new string[] { "Option", "StageNo", "UniqueAuditFieldNo", "UniqueInstanceNo", "UserNo", "HoldReasonList", "Comments", "RoleType" };
                                    sa = new string[] { "SaveHoldReason", hf_StageNo.Value, hf_UniqueAuditFieldNo.Value, hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, HldRsn, Cmts, hf_RoleType.Value };
                                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_HoldReason", ra, sa);
                                }
                                else
                                {
                                    string[] ta, ua;
                                    ta = new string[] { "Option", "StageNo", "UniqueAuditFieldNo", "UniqueInstanceNo", "UserNo", "HoldReasonList", "Comments", "RoleType" };
                                    ua = new string[] { "UnHoldReason", hf_StageNo.Value, hf_UniqueAuditFieldNo.Value, hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, HldRsn, Cmts, hf_RoleType.Value };
                                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_HoldReason", ta, ua);
                                }

                                Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
                            }
                            else
                                if (buttonID == "btn_Copy")
                            {
                                pn_CopyError.Visible = true;
                                pn_Respond.Visible = false;
                                gv_CopyChecklist.ShowFooter = false;
                                gv_SelectedChecklists.ShowFooter = false;
                                gv_SelectedChecklists.DataBind();
                            }
                        }
                    }
                }
            }
        }

        // Stage 4 IM, CSE and QM users can reassign the business owner. This block runs after the
        // response block, whatever that block did, and passes the stage as the literal "4".
        if (hf_StageNo.Value == "4")
        {

            if (hf_RoleType.Value == "IM" || hf_RoleType.Value == "CSE" || hf_RoleType.Value == "QM")
            {
                if (ddl_BO.SelectedValue == "0")
                {
                    lbl_WarningBO.Text = " -- Please select a Business Owner --";
                }
                else
                {
                    if (txt_Comments.Text.Length == 0)
                    {
                        lbl_Warning.Text = "-- Please write comments before saving. --";
                        txt_Comments.Focus();
                    }
                    else
                    {
                        lbl_Warning.Text = "";

                        string CMT, BONo;

                        CMT = txt_Comments.Text;
                        BONo = ddl_BO.SelectedValue;

                        string[] ra, sa;
                        ra = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo", "RoleType", "BONo", "UserNo", "Comments", "SequenceNo", "StageNo" };
                        sa = new string[] { "UpdateBO", hf_UniqueInstanceNo.Value, hf_UniqueAuditFieldNo.Value, hf_RoleType.Value, BONo, hf_SamUserNo.Value, CMT, hf_SequenceNo.Value, "4" };
                        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", ra, sa);

                        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
                    }
                }
            }
        }


        // For inventory 10 outside group 4, btn_Save opens a rebuttal. The case is updated with
        // the comments, then a RebuttalOpened record is written with stage "10" and response "5".
        if (buttonID == "btn_Save" && hf_InventoryNo.Value == "10" && hf_SampleGroupNo.Value != "4") //FOR REBUTTAL OPEN
        {
            if (txt_Comments.Text.Length == 0)
            {
                lbl_Warning.Text = "-- Please write rebuttal comments before saving. --";
                txt_Comments.Focus();
            }
            else
            {
                lbl_Warning.Text = "";

                string[] ra, sa, ta, ua;
                ra = new string[] { "Option", "UniqueInstanceNo", "Comments", "UserNo", "UniqueAuditFieldNo" };
                sa = new string[] { "Rebuttal", hf_UniqueInstanceNo.Value, txt_Comments.Text, hf_SamUserNo.Value, hf_UniqueAuditFieldNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Case", ra, sa);

                ta = new string[] { "Option", "UniqueAuditFieldNo", "UserNo", "Comments", "StageNo", "ResponseNo" };
                ua = new string[] { "RebuttalOpened", hf_UniqueAuditFieldNo.Value, hf_SamUserNo.Value, txt_Comments.Text, "10", "5" };
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", ta, ua);

                Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
            }

        }
    }


    protected void ddl_RemoveReason_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Comments.Focus();
    }


    /// <summary>
    /// The clicked item's Value is parsed as the view index, so each item's Value must be an
    /// integer naming one of MultiViewMain's views; Int32.Parse throws on anything else. Only view
    /// 1 loads rebuttal data.
    /// </summary>
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        int i = Int32.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = i;

        if (i == 1)
        {
            string d = "";
            string[] ea, fa, ga, ha, ia, ja, ka, la, ma, na;
            System.Data.DataTable pa;
            string qa, ra;
            string[] sa, ta;
            string ua;

            ea = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo" };
            fa = new string[] { "RebuttalOpenComment", hf_UniqueInstanceNo.Value, hf_UniqueAuditFieldNo.Value };
            // A null result leaves the box's current text. The same applies to the approval and
            // SME review texts below.
            d = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_Case", ea, fa);
            if (d != null) { txt_RebuttalOpen.Text = d; }

            ga = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo" };
            ha = new string[] { "ApprovalComment", hf_UniqueInstanceNo.Value, hf_UniqueAuditFieldNo.Value };
            d = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_Case", ga, ha);
            if (d != null) { txt_RebuttalApproval.Text = d; }

            ia = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo" };
            ja = new string[] { "SMEReviewComment", hf_UniqueInstanceNo.Value, hf_UniqueAuditFieldNo.Value };
            d = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_Case", ia, ja);
            if (d != null) { txt_SMEReview.Text = d; }


            sub_RefreshRebuttalStageNo();



            ka = new string[] { "Option", "UniqueAuditFieldNo" };
            la = new string[] { "RebuttalStageNo", hf_UniqueAuditFieldNo.Value };
            hf_RebuttalStageNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", ka, la);

            ma = new string[] { "Option", "UniqueAuditFieldNo" };
            na = new string[] { "RebuttalStatus", hf_UniqueAuditFieldNo.Value };
            // Rows[0] is read without a count check, so RebuttalStatus must return a row. "0" in
            // either response column means no choice has been made yet.
            pa = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_SystemValue", ma, na);

            qa = pa.Rows[0]["RebuttalApprovalNo"].ToString();
            ra = pa.Rows[0]["SMEResponseNo"].ToString();
            string rebuttalOpened = pa.Rows[0]["RebuttalOpened"].ToString();
            string rebuttalApproved = pa.Rows[0]["RebuttalApproved"].ToString();
            string rebuttalClosed = pa.Rows[0]["RebuttalClosed"].ToString();

            if (qa != "0")
            {
                rbt_Rebuttal.SelectedValue = qa;
            }
            if (ra != "0")
            {
                rbt_SMEReview.SelectedValue = ra;
            }

            // The SME removal reason shows only when an item past the first is already selected,
            // and it is read-only here.
            if (ddl_RemovalReason2.SelectedIndex > 0)
            {
                ddl_RemovalReason2.Visible = true;
            }
            ddl_RemovalReason2.Enabled = false;


            sa = new string[] { "Option", "UniqueInstanceNo" };
            ta = new string[] { "Rebuttal", hf_UniqueInstanceNo.Value };
            ua = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", sa, ta);


            //if reviewer has not opened rebuttal, force it to disable mode on all selection
            sub_DisableAll();

            // After sub_DisableAll, at most one role unlocks its part: BO at rebuttal stage 0 when
            // a rebuttal is allowed, BM at stage 1, SME at stage 2. Any other combination stays
            // read-only. Example: a BM at stage 2 sees everything locked.
            if (hf_RoleType.Value == "BO" && hf_RebuttalStageNo.Value == "0" && ua == "Yes")
            {
                sub_EnableTop();
            }
            else if (hf_RoleType.Value == "BM" && hf_RebuttalStageNo.Value == "1")
            {
                sub_EnableMid();
            }
            else if (hf_RoleType.Value == "SME" && hf_RebuttalStageNo.Value == "2")
            {
                sub_EnableBot();
            }
        }
    }


    protected void sub_RefreshRebuttalStageNo() //THIS WILL RUN REFRESH CURRENT REBUTTAL STAGE NO.
    {
        string[] ra, sa, xa, ya;

        ra = new string[] { "Option", "UniqueAuditFieldNo" };
        sa = new string[] { "RebuttalStageNo", hf_UniqueAuditFieldNo.Value };
        // Both values stay strings; callers compare the stage with "0" to "3" and the approval
        // with "2".
        hf_RebuttalStageNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", ra, sa);

        xa = new string[] { "Option", "UniqueAuditFieldNo" };
        ya = new string[] { "BMRebuttalStatus", hf_UniqueAuditFieldNo.Value };
        hf_BMRebuttalApprovalNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SystemValue", xa, ya);
    }


    /// <summary>
    /// Sets the baseline read-only state for the rebuttal view. The enable methods only turn their
    /// own part on, so this must run before them.
    /// </summary>
    protected void sub_DisableAll()
    {
        btn_RebuttalSave.Visible = false;
        txt_RebuttalOpen.ReadOnly = true;
        txt_SMEReview.ReadOnly = true;
        txt_RebuttalApproval.ReadOnly = true;

        rbt_SMEReview.Enabled = false;
        rbt_Rebuttal.Enabled = false;

        pnl_SME_Driver.Visible = false;
        pnl_SME_Driver.Enabled = false;

        btn_Close2.Focus();

        btn_EditPlan_SME.Visible = false;
        
    }


    /// <summary>
    /// BO step: only the opening text and the save button become usable.
    /// </summary>
    protected void sub_EnableTop()
    {
        txt_RebuttalOpen.ReadOnly = false;
        txt_RebuttalOpen.Focus();
        btn_RebuttalSave.Visible = true;
        rbt_SMEReview.Enabled = false;
        rbt_Rebuttal.Enabled = false;
    }


    /// <summary>
    /// BM step: the approve choice and the approval notes become usable, and the save button is
    /// relabelled.
    /// </summary>
    protected void sub_EnableMid()
    {
        rbt_Rebuttal.Enabled = true;

        rbt_SMEReview.Enabled = false;
        txt_RebuttalOpen.ReadOnly = true;
        txt_RebuttalApproval.ReadOnly = false;
        txt_RebuttalApproval.Focus();

        btn_RebuttalSave.Text = "Send to SME Review or Disapprove";
        btn_RebuttalSave.Visible = true;
    }


    /// <summary>
    /// SME step: the review choice and notes become usable. pnl_SME_Driver is enabled but stays
    /// hidden, as sub_DisableAll left it, until rbt_SMEReview_SelectedIndexChanged shows it. The
    /// SME plan edit button appears only when dgv_PlanList_SME has more than one row.
    /// </summary>
    protected void sub_EnableBot()
    {
        rbt_Rebuttal.Enabled = false;
        rbt_SMEReview.Enabled = true;
        txt_RebuttalOpen.ReadOnly = true;
        txt_RebuttalApproval.ReadOnly = true;
        txt_SMEReview.ReadOnly = false;
        txt_SMEReview.Focus();

        btn_RebuttalSave.Text = "Save";
        btn_RebuttalSave.Width = 90;
        sub_EditPlanSMEButton();
        btn_RebuttalSave.Visible = true;
        pnl_SME_Driver.Enabled = true;

    }


    /// <summary>
    /// The role picks the Option sent to p11_Update_Case and decides which inputs are checked. z
    /// becomes "Yes" only when that role's required inputs are filled, and only then is anything
    /// saved. Example: a BM with a choice but empty notes sees the notes warning and nothing is
    /// saved. Roles other than BO, BM and SME never save.
    /// </summary>
    protected void btn_RebuttalSave_Click(object sender, EventArgs e)
    {
        string x = "",
               rss = "", //Response
               rmk = ""; //Remark
        string z = "No";

        if (hf_RoleType.Value == "BO")
        {
            if (txt_RebuttalOpen.Text.Length == 0)
            {
                lbl_WarningRebuttalOpen.Visible = true;
            }
            else
            {
                lbl_WarningRebuttalOpen.Visible = false;
            }

            x = "Rebuttal Open";
            rss = "0";
            rmk = txt_RebuttalOpen.Text;
            if (txt_RebuttalOpen.Text.Length > 0)
            {
                z = "Yes";
            }
        }

        if (hf_RoleType.Value == "BM")
        {
            if (rbt_Rebuttal.SelectedIndex == -1)
            {
                lbl_WarningResponse.Visible = true;
            }
            else
            {
                lbl_WarningResponse.Visible = false;
            }

            if (txt_RebuttalApproval.Text.Length == 0)
            {
                lbl_WarningNotes.Visible = true;
            }
            else
            {
                lbl_WarningNotes.Visible = false;
            }

            x = "Rebuttal Approval";
            rss = rbt_Rebuttal.SelectedValue;
            rmk = txt_RebuttalApproval.Text;

            if (rbt_Rebuttal.SelectedIndex > -1 && txt_RebuttalApproval.Text.Length > 0)
            {
                z = "Yes";
            }
        }

        if (hf_RoleType.Value == "SME")
        {
            if (rbt_SMEReview.SelectedIndex == -1)
            {
                lbl_WarningSMEReview.Visible = true;
            }
            else
            {
                lbl_WarningSMEReview.Visible = false;
            }

            if (rbt_SMEReview.SelectedIndex == -1 && ddl_RemovalReason2.SelectedIndex == 0)
            {
                lbl_WarningSMEReview.Visible = true;
            }
            else
            {
                lbl_WarningSMEReview.Visible = false;
            }

            if (txt_SMEReview.Text.Length == 0)
            {
                lbl_WarningSMENotes.Visible = true;
            }
            else
            {
                lbl_WarningSMENotes.Visible = false;
            }

            x = "Rebuttal SME Review";
            rss = rbt_SMEReview.SelectedValue;
            rmk = txt_SMEReview.Text;

            if (rbt_SMEReview.SelectedIndex > -1 && txt_SMEReview.Text.Length > 0)
            {
                z = "Yes";
            }
        }

        if (z == "Yes")
        {
            string[] na, oa;
            na = new string[] { "Option", "UniqueInstanceNo", "Comments", "UserNo", "UniqueAuditFieldNo", "ResponseNo", "RemovalReasonNo", "DriverNo", "RootCauseNo1", "RootCauseNo2", "RootCauseNo3" };
            // All roles send the rebuttal driver, root cause and SME removal lists, whatever their
            // visibility.
            oa = new string[] { x, hf_UniqueInstanceNo.Value, rmk, hf_SamUserNo.Value, hf_UniqueAuditFieldNo.Value, rss, ddl_RemovalReason2.SelectedValue, ddl_Driver2.SelectedValue, ddl_RootCause2_1.SelectedValue, ddl_RootCause2_2.SelectedValue, ddl_RootCause2_3.SelectedValue };

            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Case", na, oa);

            Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
        }
    }


    /// <summary>
    /// The second test overrides the first for the panel. Index 1 hides the driver panel and shows
    /// the removal list. Any other index, including none, shows the panel, hides the list and
    /// resets it to its first item.
    /// </summary>
    protected void rbt_SMEReview_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rbt_SMEReview.SelectedIndex == 0)
        {
            pnl_SME_Driver.Visible = true;
        }
        else
        {
            pnl_SME_Driver.Visible = false;
        }


        if (rbt_SMEReview.SelectedIndex == 1)
        {
            pnl_SME_Driver.Visible = false;
            ddl_RemovalReason2.Enabled = true;
            ddl_RemovalReason2.Visible = true;
        }
        else
        {
            pnl_SME_Driver.Visible = true;
            ddl_RemovalReason2.Enabled = false;
            ddl_RemovalReason2.Visible = false;
            ddl_RemovalReason2.SelectedIndex = 0;
        }


        if (rbt_SMEReview.SelectedIndex > -1)
        {
            lbl_WarningSMEReview.Visible = false;
        }
    }


    /// <summary>
    /// Unlike the primary handlers, this colours the box even when the saved driver text is empty.
    /// </summary>
    protected void ddl_Driver2_SelectedIndexChanged(object sender, EventArgs e)
    {

        string selected;
        selected = ddl_Driver2.SelectedItem.ToString();

        if (txt_Driver2.Text != selected)
        {
            txt_Driver2.ForeColor = System.Drawing.Color.Red;
        }

        if (txt_Driver2.Text == selected)
        {
            txt_Driver2.ForeColor = System.Drawing.Color.Blue;
        }

    }


    //1ST ROOTCAUSE BY QM
    protected void ddl_RootCause2_1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Refills the rebuttal 2nd and 3rd lists before colouring. As with the driver copy, empty
        // saved text is coloured too.
        sub_RootCauseNo2_2();

        string selected;
        selected = ddl_RootCause2_1.SelectedItem.ToString();

        if (txt_RootCause2_1.Text != selected)
        {
            txt_RootCause2_1.ForeColor = System.Drawing.Color.Red;
        }

        if (txt_RootCause2_1.Text == selected)
        {
            txt_RootCause2_1.ForeColor = System.Drawing.Color.Blue;
        }
    }


    protected void ddl_RootCause2_2_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_RootCauseNo2_3();

        string selected;
        selected = ddl_RootCause2_2.SelectedItem.ToString();

        if ((txt_RootCause2_2.Text != selected) && (txt_RootCause2_2.Text.Length > 0))
        {
            txt_RootCause2_2.ForeColor = System.Drawing.Color.Red;
        }

        if ((txt_RootCause2_2.Text == selected) && (txt_RootCause2_2.Text.Length > 0))
        {
            txt_RootCause2_2.ForeColor = System.Drawing.Color.Blue;
        }
    }


    protected void ddl_RootCause2_3_SelectedIndexChanged(object sender, EventArgs e)
    {
        string selected;
        selected = ddl_RootCause2_3.SelectedItem.ToString();

        if ((txt_RootCause2_3.Text != selected) && (txt_RootCause2_3.Text.Length > 0))
        {
            txt_RootCause2_3.ForeColor = System.Drawing.Color.Red;
        }

        if ((txt_RootCause2_3.Text == selected) && (txt_RootCause2_3.Text.Length > 0))
        {
            txt_RootCause2_3.ForeColor = System.Drawing.Color.Blue;
        }

    }


    /// <summary>
    /// Switches to editing: the plan grid replaces the label and its validator turns on.
    /// </summary>
    protected void btn_EditPlan_Click(object sender, EventArgs e)
    {
        dgv_PlanList.Visible = true;
        btn_SavePlan.Visible = true;
        btn_CancelPlan.Visible = true;
        btn_EditPlan.Visible = false;
        lbl_Plan.Visible = false;

        cv_Plan.Enabled = true;
    }


    /// <summary>
    /// Only removals are saved: each unticked row with a non-empty first cell is sent as
    /// RemovePlan, and ticked rows are left alone. The plan grid and dgv_Primary are then rebound,
    /// so the plan label picks up the new list through dgv_Primary_DataBound.
    /// </summary>
    protected void btn_SavePlan_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvr in dgv_PlanList.Rows)
        {
            CheckBox cbx_PlanName = (CheckBox)gvr.FindControl("cbx_PlanName");

            if (!cbx_PlanName.Checked)
            {
                if (gvr.Cells[0].Text != "")
                {
                    string[] na, oa;
                    na = new string[] { "Option", "UniqueNo", "UniqueInstanceNo", "RemovedByUserNo", "RemovedInventoryNo" };
                    oa = new string[] { "RemovePlan", gvr.Cells[0].Text, hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, hf_InventoryNo.Value };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", na, oa);
                }
            }

        }


        sub_EditPlanButton();

        sub_GetPlanList();

        {
            string[] ra, sa;
            ra = new string[] { "Option", "UniqueAuditFieldNo" };
            sa = new string[] { "FullList", hf_UniqueAuditFieldNo.Value };
            PhoenixUtils.sub_GridView(dgv_Primary, "p11_Get_ReviewRecord", ra, sa);
            dgv_Primary.SelectedIndex = 0;
        }
    }


    /// <summary>
    /// The grid is not rebound, so every box is re-ticked by hand to undo unsaved changes.
    /// </summary>
    protected void btn_CancelPlan_Click(object sender, EventArgs e)
    {
        sub_EditPlanButton();

        foreach (GridViewRow gvr in dgv_PlanList.Rows)
        {
            CheckBox cbx_PlanName = (CheckBox)gvr.FindControl("cbx_PlanName");
            cbx_PlanName.Checked = true;
        }

        cv_Plan.Enabled = false;
    }

    /// <summary>
    /// Binds the plans for this field, then lets sub_EditPlanButton decide whether the edit button
    /// shows.
    /// </summary>
    protected void sub_GetPlanList()
    {
        string[] ra, sa;
        ra = new string[] { "Option", "UniqueAuditFieldNo" };
        sa = new string[] { "PlanNameByFieldNo", hf_UniqueAuditFieldNo.Value };
        PhoenixUtils.sub_GridView(dgv_PlanList, "p11_Save_PlanList", ra, sa);
        sub_EditPlanButton();
    }

    protected void sub_GetPlanList_SME()
    {
        string[] ra, sa;
        ra = new string[] { "Option", "UniqueAuditFieldNo" };
        sa = new string[] { "PlanNameByFieldNo", hf_UniqueAuditFieldNo.Value };
        PhoenixUtils.sub_GridView(dgv_PlanList_SME, "p11_Save_PlanList", ra, sa);
        sub_EditPlanSMEButton();
    }

    /// <summary>
    /// Same as btn_EditPlan_Click for the SME grid. Rebuttal save stays disabled until the plan
    /// edit is saved or cancelled.
    /// </summary>
    protected void btn_EditPlan_SME_Click(object sender, EventArgs e)
    {
        dgv_PlanList_SME.Visible = true;
        btn_SavePlan_SME.Visible = true;
        btn_CancelPlan_SME.Visible = true;
        btn_EditPlan_SME.Visible = false;
        lbl_Plan_SME.Visible = false;

        cv_Plan_SME.Enabled = true;

        btn_RebuttalSave.Enabled = false;
    }

    /// <summary>
    /// Same removal rule as btn_SavePlan_Click. Both plan grids and dgv_Primary are then rebound,
    /// and rebuttal save is turned back on.
    /// </summary>
    protected void btn_SavePlan_SME_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvr in dgv_PlanList_SME.Rows)
        {
            CheckBox cbx_PlanName_SME = (CheckBox)gvr.FindControl("cbx_PlanName_SME");

            if (!cbx_PlanName_SME.Checked)
            {
                if (gvr.Cells[0].Text != "")
                {
                    string[] na, oa;
                    na = new string[] { "Option", "UniqueNo", "UniqueInstanceNo", "RemovedByUserNo", "RemovedInventoryNo" };
                    oa = new string[] { "RemovePlan", gvr.Cells[0].Text, hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, hf_InventoryNo.Value };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", na, oa);
                }
            }
        }
        cv_Plan_SME.Enabled = true;
        sub_GetPlanList();
        sub_GetPlanList_SME();
        {
            string[] ra, sa;
            ra = new string[] { "Option", "UniqueAuditFieldNo" };
            sa = new string[] { "FullList", hf_UniqueAuditFieldNo.Value };
            PhoenixUtils.sub_GridView(dgv_Primary, "p11_Get_ReviewRecord", ra, sa);
            dgv_Primary.SelectedIndex = 0;
            btn_RebuttalSave.Enabled = true;
        }
    }

    protected void btn_CancelPlan_SME_Click(object sender, EventArgs e)
    {
        sub_EditPlanSMEButton();

        foreach (GridViewRow gvr in dgv_PlanList_SME.Rows)
        {
            CheckBox cbx_PlanName_SME = (CheckBox)gvr.FindControl("cbx_PlanName_SME");
            cbx_PlanName_SME.Checked = true;
        }

        cv_Plan_SME.Enabled = false;

        btn_RebuttalSave.Enabled = true;
    }

    /// <summary>
    /// Plans are editable only when more than one row exists. Example: with one row the edit button
    /// is hidden, so the last plan cannot be removed; with two rows the grid collapses back to the
    /// label and the button shows.
    /// </summary>
    protected void sub_EditPlanButton()
    {
        if (dgv_PlanList.Rows.Count > 1)
        {
            dgv_PlanList.Visible = false;
            btn_SavePlan.Visible = false;
            btn_CancelPlan.Visible = false;
            btn_EditPlan.Visible = true;
            lbl_Plan.Visible = true;
        }
        else
        {
            btn_EditPlan.Visible = false;
        }
    }

    protected void sub_EditPlanSMEButton()
    {
        if (dgv_PlanList_SME.Rows.Count > 1)
        {
            dgv_PlanList_SME.Visible = false;
            btn_SavePlan_SME.Visible = false;
            btn_CancelPlan_SME.Visible = false;
            btn_EditPlan_SME.Visible = true;
            lbl_Plan_SME.Visible = true;
        }
        else
        {
            btn_EditPlan_SME.Visible = false;
        }
    }

    /// <summary>
    /// Fills and shows the plan level fields only when GetBenOptLevel returns exactly one row. Each
    /// table row stays visible only if its FieldValue attribute equals some LookUpNo in the
    /// sample's options; a row without the attribute never matches. A QR user at stage 3 also gets
    /// row 5 and the edit button.
    /// </summary>
    protected void sub_LoadBenOptLevel()
    {
        tbl_BenOptLevel.Visible = true;

        string[] za, ab;
        System.Data.DataTable zb;

        string[] bb, cb; System.Data.DataTable db;

        za = new string[] { "Option", "UniqueAuditFieldNo" };
        ab = new string[] { "GetBenOptLevel", hf_UniqueAuditFieldNo.Value };
        zb = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_PlanSelection", za, ab);

        if (zb.Rows.Count == 1)
        {
            txt_Schedule.Text = zb.Rows[0]["Schedule"].ToString();
            txt_Oploc.Text = zb.Rows[0]["Oploc"].ToString();
            txt_GEC.Text = zb.Rows[0]["GEC"].ToString();
            txt_DocNo.Text = zb.Rows[0]["DocNo"].ToString();
            txt_PsuedoSSN.Text = zb.Rows[0]["PsuedoSSN"].ToString();

            bb = new string[] { "Option", "Category", "SampleNo" };
            cb = new string[] { "Options", "New Benefit Options Add", hf_SampleNo.Value };
            db = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicChecklistOptions", bb, cb);

            foreach (TableRow tr in tbl_BenOptLevel.Rows)
            {
                tr.Visible = false;
                foreach (DataRow dr in db.Rows)
                {
                    if (dr["LookUpNo"].ToString() == tr.Attributes["FieldValue"])
                    {
                        tr.Visible = true;
                    }
                }
            }

            if (hf_RoleType.Value == "QR" && hf_StageNo.Value == "3")
            {
                tbl_BenOptLevel.Rows[5].Visible = true;
                btn_EditBenOptLevel.Visible = true;
            }
        }
    }

    /// <summary>
    /// Unlocks the five fields and turns their validators on; btn_CancelBenOptLevel_Click reverses
    /// both.
    /// </summary>
    protected void btn_EditBenOptLevel_Click(object sender, EventArgs e)
    {
        txt_Schedule.Enabled = txt_Oploc.Enabled = txt_GEC.Enabled = txt_DocNo.Enabled = txt_PsuedoSSN.Enabled = true;
        cv_Schedule.Enabled = cv_Oploc.Enabled = cv_GEC.Enabled = cv_DocNo.Enabled = cv_PsuedoSSN.Enabled = true;
        btn_EditBenOptLevel.Visible = false;
        btn_SaveBenOptLevel.Visible = true;
        btn_CancelBenOptLevel.Visible = true;
    } //END btn_EditBenOptLevel_Click

    /// <summary>
    /// Saves only when validation has passed, then reuses the cancel handler to lock the fields
    /// again.
    /// </summary>
    protected void btn_SaveBenOptLevel_Click(object sender, EventArgs e)
    {
        if (this.Page.IsValid)
        {
            string[] za, ab; za = new string[] { "Option", "UniqueAuditFieldNo", "Schedule", "Oploc", "GEC", "DocNo", "PsuedoSSN" }; ab = new string[] { "SaveBenOptLevel", hf_UniqueAuditFieldNo.Value, txt_Schedule.Text, txt_Oploc.Text, txt_GEC.Text, txt_DocNo.Text, txt_PsuedoSSN.Text }; PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_PlanSelection", za, ab);
            btn_CancelBenOptLevel_Click(null, null);
        }
    } //END btn_SaveBenOptLevel_Click

    protected void btn_CancelBenOptLevel_Click(object sender, EventArgs e)
    {
        txt_Schedule.Enabled = txt_Oploc.Enabled = txt_GEC.Enabled = txt_DocNo.Enabled = txt_PsuedoSSN.Enabled = false;
        cv_Schedule.Enabled = cv_Oploc.Enabled = cv_GEC.Enabled = cv_DocNo.Enabled = cv_PsuedoSSN.Enabled = false;
        btn_EditBenOptLevel.Visible = true;
        btn_SaveBenOptLevel.Visible = false;
        btn_CancelBenOptLevel.Visible = false;
    } //END btn_CancelBenOptLevel_Click

    /// <summary>
    /// Shared by validators that name their text box in a TextBoxID attribute within the same
    /// parent. Empty text fails, and char.IsDigit also accepts Unicode decimal digits beyond 0 to
    /// 9. Example: "0123" passes and "12a" fails.
    /// </summary>
    protected void cv_IsDigit_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = (CustomValidator)source;
        string id = cv.Attributes["TextBoxID"];
        TextBox txt = (TextBox)cv.Parent.FindControl(id);
        args.IsValid = txt.Text.Length > 0 && txt.Text.All(char.IsDigit);
    } //END cv_IsDigit_ServerValidate

    /// <summary>
    /// Requires exactly nine digits: "123456789" passes and "12345678" fails.
    /// </summary>
    protected void cv_IsDigit9_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = (CustomValidator)source;
        string id = cv.Attributes["TextBoxID"];
        TextBox txt = (TextBox)cv.Parent.FindControl(id);
        args.IsValid = txt.Text.Length == 9 && txt.Text.All(char.IsDigit);
    } //END cv_IsDigit9_ServerValidate

    /// <summary>
    /// Requires at least one character, all letters or digits: "AB12" passes and "AB 12" fails.
    /// </summary>
    protected void cv_IsLetterOrDigit_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = (CustomValidator)source;
        string id = cv.Attributes["TextBoxID"];
        TextBox txt = (TextBox)cv.Parent.FindControl(id);
        args.IsValid = txt.Text.Length > 0 && txt.Text.All(char.IsLetterOrDigit);
    } //END cv_IsLetterOrDigit_ServerValidate

    /// <summary>
    /// Reads the inputs directly, without btn_Save_Click's mapping of hidden controls to "0", and
    /// always takes the hold reason from the BO list. Each ticked row gets the same SaveDriver and
    /// hold or unhold writes against its own UniqueAuditFieldNo, and then the current field gets
    /// them too. No checks run here; btn_Save_Click opens this panel only after its checks pass.
    /// </summary>
    protected void btn_CopyError_Save_Click(object sender, EventArgs e)
    {
        string RsID = rbt_Response.SelectedValue;
        string Cmts = txt_Comments.Text;
        string BONo = ddl_BO.SelectedValue;
        string DrvNo = ddl_Driver.SelectedValue;
        string RCNo1 = ddl_RootCause1.SelectedValue;
        string RCNo2 = ddl_RootCause2.SelectedValue;
        string RCNo3 = ddl_RootCause3.SelectedValue;
        string RmvRsn = ddl_RemoveReason.SelectedValue;
        string HldRsn = ddl_HoldReason_BO.SelectedValue;

        foreach (GridViewRow gvr in gv_CopyChecklist.Rows)
        {
            CheckBox cbx = (CheckBox)gvr.FindControl("cbx_Checklist");

            if (cbx.Checked == true)
            {
                string[] pa, qa;
                pa = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo", "ResponseNo", "UserNo", "Comments", "SequenceNo", "DriverNo", "RootCauseNo1", "RootCauseNo2", "RootCauseNo3", "StageNo", "RemoveReason", "HoldReason", "RoleType", "BONo" };
                qa = new string[] { "SaveDriver", hf_UniqueInstanceNo.Value, gv_CopyChecklist.DataKeys[gvr.RowIndex].Values["UniqueAuditFieldNo"].ToString(), RsID, hf_SamUserNo.Value, Cmts, hf_SequenceNo.Value, DrvNo, RCNo1, RCNo2, RCNo3, hf_StageNo.Value, RmvRsn, HldRsn, hf_RoleType.Value, BONo };

                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", pa, qa);

                if (rbt_Response.SelectedValue == "9")
                {
                    string[] ra, sa;
                    ra = new string[] { "Option", "StageNo", "UniqueAuditFieldNo", "UniqueInstanceNo", "UserNo", "HoldReasonList", "Comments", "RoleType" };
                    sa = new string[] { "SaveHoldReason", hf_StageNo.Value, gv_CopyChecklist.DataKeys[gvr.RowIndex].Values["UniqueAuditFieldNo"].ToString(), hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, HldRsn, Cmts, hf_RoleType.Value };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_HoldReason", ra, sa);
                }
                else
                {
                    string[] ta, ua;
                    ta = new string[] { "Option", "StageNo", "UniqueAuditFieldNo", "UniqueInstanceNo", "UserNo", "HoldReasonList", "Comments", "RoleType" };
                    ua = new string[] { "UnHoldReason", hf_StageNo.Value, gv_CopyChecklist.DataKeys[gvr.RowIndex].Values["UniqueAuditFieldNo"].ToString(), hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, HldRsn, Cmts, hf_RoleType.Value };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_HoldReason", ta, ua);
                }
            }
        }

        string[] fa, ga;
        fa = new string[] { "Option", "UniqueInstanceNo", "UniqueAuditFieldNo", "ResponseNo", "UserNo", "Comments", "SequenceNo", "DriverNo", "RootCauseNo1", "RootCauseNo2", "RootCauseNo3", "StageNo", "RemoveReason", "HoldReason", "RoleType", "BONo" };
        ga = new string[] { "SaveDriver", hf_UniqueInstanceNo.Value, hf_UniqueAuditFieldNo.Value, RsID, hf_SamUserNo.Value, Cmts, hf_SequenceNo.Value, DrvNo, RCNo1, RCNo2, RCNo3, hf_StageNo.Value, RmvRsn, HldRsn, hf_RoleType.Value, BONo };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Get_ReviewRecord", fa, ga);

        if (rbt_Response.SelectedValue == "9")
        {
            string[] ha, ia;
            ha = new string[] { "Option", "StageNo", "UniqueAuditFieldNo", "UniqueInstanceNo", "UserNo", "HoldReasonList", "Comments", "RoleType" };
            ia = new string[] { "SaveHoldReason", hf_StageNo.Value, hf_UniqueAuditFieldNo.Value, hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, HldRsn, Cmts, hf_RoleType.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_HoldReason", ha, ia);
        }
        else
        {
            string[] ja, ka;
            ja = new string[] { "Option", "StageNo", "UniqueAuditFieldNo", "UniqueInstanceNo", "UserNo", "HoldReasonList", "Comments", "RoleType" };
            ka = new string[] { "UnHoldReason", hf_StageNo.Value, hf_UniqueAuditFieldNo.Value, hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, HldRsn, Cmts, hf_RoleType.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_HoldReason", ja, ka);
        }


        pn_CopyError.Visible = false;
        dgv_Primary.DataBind();
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }


    /// <summary>
    /// Returns to the response panel without saving.
    /// </summary>
    protected void btn_CopyError_Close_Click(object sender, EventArgs e)
    {
        pn_CopyError.Visible = false;
        pn_Respond.Visible = true;
    }


    /// <summary>
    /// The header box sets only the enabled rows, then sub_SelectedSection recounts.
    /// </summary>
    protected void cbx_ChecklistH_CheckedChanged(object sender, EventArgs e)
    {
        GridView gv = gv_CopyChecklist;

        CheckBox headerCheckBox = (CheckBox)gv.HeaderRow.FindControl("cbx_ChecklistH");
        CheckBox checkBox;

        foreach (GridViewRow row in gv.Rows)
        {
            checkBox = row.FindControl("cbx_Checklist") as CheckBox;

            if (checkBox.Enabled == true)
            {
                ((CheckBox)row.FindControl("cbx_Checklist")).Checked = headerCheckBox.Checked;
            }
        }
        sub_SelectedSection();
    }


    protected void cbx_Checklist_CheckedChanged(object sender, EventArgs e)
    {
        sub_SelectedSection();
    }


    /// <summary>
    /// Enables copy-save when at least one row is ticked. Example: with none ticked it is disabled.
    /// </summary>
    protected void sub_SelectedSection()
    {
        GridView gv = gv_CopyChecklist;
        int i = 0;

        foreach (GridViewRow gvr in gv.Rows)
        {
            CheckBox currentCheckBox = (CheckBox)gvr.FindControl("cbx_Checklist");

            if (currentCheckBox.Checked == true)
            {
                i++;
            }
        }

        if (i > 0)
        {
            btn_CopyError_Save.Enabled = true;
        }
        else
        {
            btn_CopyError_Save.Enabled = false;
        }
    }


    protected void ddl_HoldReason_BO_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Comments.Focus();
    }


    protected void ddl_HoldReason_QR_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Comments.Focus();
    }

    /// <summary>
    /// Shows the team checklist so that teams can be added.
    /// </summary>
    protected void btn_AddTeam_Click(object sender, EventArgs e)
    {
        tbl_BOTeamList.Visible = true;
        btn_AddTeam.Visible = false;
        btn_SaveAddTeam.Visible = true;
        btn_CancelAddTeam.Visible = true;
    }

    /// <summary>
    /// Each enabled, ticked team is sent as CopyErrorByFieldList. DataBind drops the ticks, so the
    /// linked teams are fetched again, then re-ticked and disabled.
    /// </summary>
    protected void btn_SaveAddTeam_Click(object sender, EventArgs e)
    {
        foreach (ListItem li in cbl_BOTeamList.Items)
        {
            if (li.Enabled == true)
            {
                if (li.Selected == true)
                {
                    string[] pa, qa;
                    pa = new string[] { "Option", "UniqueAuditFieldNo", "BOTeamNo", "UserRole", "StageNo", "UserNo" };
                    qa = new string[] { "CopyErrorByFieldList", hf_UniqueAuditFieldNo.Value, li.Value, hf_RoleType.Value, hf_StageNo.Value, hf_SamUserNo.Value };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_PlanList", pa, qa);
                }
            }
        }

        tbl_BOTeamList.Visible = false;
        btn_AddTeam.Visible = true;
        btn_SaveAddTeam.Visible = false;
        btn_CancelAddTeam.Visible = false;

        cbl_BOTeamList.DataBind(); //REBIND THE DATAS

        string[] va, wa;
        System.Data.DataTable xa;
        va = new string[] { "Option", "UniqueAuditFieldNo" };
        wa = new string[] { "MyBOTeam", hf_UniqueAuditFieldNo.Value };
        xa = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_BOTeamList", va, wa);

        foreach (DataRow rowa in xa.Rows)
        {
            foreach (ListItem li in cbl_BOTeamList.Items)
            {
                if (li.Value == rowa["BOTeamNo"].ToString())
                {
                    li.Selected = true;
                    li.Enabled = false;
                }
            }
        }
    }

    protected void btn_CancelAddTeam_Click(object sender, EventArgs e)
    {
        tbl_BOTeamList.Visible = false;
        btn_AddTeam.Visible = true;
        btn_SaveAddTeam.Visible = false;
        btn_CancelAddTeam.Visible = false;
    }

    /// <summary>
    /// Fills the comments box with this user's last comment, but only when the box is editable;
    /// sub_Driver has already run by then, so View popups skip this. A row matches on role,
    /// sequence and stage, and Submitted must be "False" for IM and CSE and "True" for other roles.
    /// The loop does not stop early, so the last matching row wins.
    /// </summary>
    protected void setLastComment(String userRole)
    {
        if (!txt_Comments.ReadOnly)
        {
            foreach (GridViewRow gvr in dgv_Primary.Rows)
            {
                if (dgv_Primary.DataKeys[gvr.RowIndex].Values["UserRole"].ToString() == userRole)
                {
                    //Comment placed by the logged in user always fills at the current level, except in the case of IM and CSE
                    if (dgv_Primary.DataKeys[gvr.RowIndex].Values["Submitted"].ToString() == (userRole == "IM" || userRole == "CSE" ? "False" : "True") && dgv_Primary.DataKeys[gvr.RowIndex].Values["SequenceNo"].ToString() == hf_SequenceNo.Value && dgv_Primary.DataKeys[gvr.RowIndex].Values["StageNo"].ToString() == hf_StageNo.Value)
                    {
                        txt_Comments.Text = dgv_Primary.DataKeys[gvr.RowIndex].Values["Comments"].ToString();
                    }
                }
            }
        }
    }

}
