/*
 * Lets a user attach existing test scenarios to an instance, one at a time or in bulk, or create
 * an ad hoc one. On first load it copies query-string values into hidden fields, and every later
 * postback builds stored-procedure parameter arrays from those fields. Changes run through
 * PhoenixUtils against "bia_TestScenario", then the grid is rebound. The grid's DataBound handler
 * decides which bulk button is visible, and the bulk click handler reads that visibility to choose
 * AddAll or RemoveAll. In "CSE" mode the ad hoc form fixes the scenario type to 2 and drops the
 * scenario-number checks.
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
using System.Text.RegularExpressions;




public partial class bia_Add_TestScenario_Popup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Query-string values are read only on the first request and kept in hidden fields so that
        // postbacks still have them. All five keys must be present, because ToString on a missing
        // key throws.
        if (!IsPostBack)
        {
            hf_Mode.Value = Request.QueryString["Mode"].ToString();
            hf_UniqueInstanceNo.Value = Request.QueryString["UIN"].ToString();
            hf_PlatformNo.Value = Request.QueryString["PN"].ToString();
            hf_SampleSelection.Value = Request.QueryString["SS"].ToString();
            hf_Status.Value = Request.QueryString["Status"].ToString();

            // Starts as type 1 until the user picks a type in the search view.
            hf_ScenarioTypeNo.Value = "1";

            
            rbt_BenefitOptions.SelectedIndex = 0;

            // The platform number becomes the text of a new item whose value is "0". Because that
            // item was just inserted, FindByText finds it and selects it.
            dd_Platform.Items.Insert(0, new ListItem(hf_PlatformNo.Value, "0"));
            dd_Platform.Items.FindByText(hf_PlatformNo.Value).Selected = true;

        }

    }

    #region -- SELECT CASE AS m_TestScenarioType_MenuItemClick --

    protected void m_TestScenarioType_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's value is a view index. Value "1" opens the ad hoc view, so its form is
        // bound only when it is shown.
        mv_AddTestScenario.ActiveViewIndex = Convert.ToInt32(e.Item.Value);

        if(e.Item.Value == "1")
        {
            ddv_AddAdHoc.DataBind();
        }
    }
    #endregion

    #region -- SELECT CASE AS rbt_ScenarioType_SelectedIndexChanged --

    protected void rbt_ScenarioType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The radio list sits inside the view mvv_AddExisting and has to be located with
        // FindControl. Its value is saved in the hidden field before the grid is rebound.
        RadioButtonList rbt_ScenarioType = (RadioButtonList)mvv_AddExisting.FindControl("rbt_ScenarioType");
        hf_ScenarioTypeNo.Value = rbt_ScenarioType.SelectedValue;


        gv_SearchExisting.DataBind();
    }
    #endregion

    #region -- SELECT CASE FOR gv_SearchExisting RowCommand(e.CommandName) --

    protected void gv_SearchExisting_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument carries the row index. SelectedIndex must be set first so that
        // SelectedDataKey returns that row's keys.
        int selectedRowIndex = Convert.ToInt32(e.CommandArgument.ToString());
        gv_SearchExisting.SelectedIndex = selectedRowIndex;

        hf_UniqueTestScenarioNo.Value = gv_SearchExisting.SelectedDataKey["UniqueTestScenarioNo"].ToString();
        hf_UniqueAuditTestScenarioNo.Value = gv_SearchExisting.SelectedDataKey["UniqueAuditTestScenarioNo"].ToString();

        if (e.CommandName == "Add")
        {
            string[] sp_parameterKeys_AddOne = { "Mode", "UniqueInstanceNo", "UniqueTestScenarioNo", "UniqueAuditTestScenarioNo", "SampleSelection", "NewBenefitOptions" };
            // The benefit option is sent with a trailing comma, so a selected value "3" is passed
            // as "3,".
            string[] sp_parameterValues_AddOne = { "AddOne", hf_UniqueInstanceNo.Value, hf_UniqueTestScenarioNo.Value, hf_UniqueAuditTestScenarioNo.Value, hf_SampleSelection.Value, rbt_BenefitOptions.SelectedValue + "," };

            PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario", sp_parameterKeys_AddOne, sp_parameterValues_AddOne );
            gv_SearchExisting.DataBind();

        }
        else if (e.CommandName == "Remove")
        {
            // Removing one scenario sends the same keys as adding one, except SampleSelection.
            string[] sp_parameterKeys_RemoveOne = { "Mode", "UniqueInstanceNo", "UniqueTestScenarioNo", "UniqueAuditTestScenarioNo", "NewBenefitOptions" };
            string[] sp_parameterValues_RemoveOne = { "RemoveOne", hf_UniqueInstanceNo.Value, hf_UniqueTestScenarioNo.Value, hf_UniqueAuditTestScenarioNo.Value, rbt_BenefitOptions.SelectedValue + "," };

            PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario", sp_parameterKeys_RemoveOne, sp_parameterValues_RemoveOne );
            gv_SearchExisting.DataBind();
        }

    }
    #endregion

    #region -- SELECT CASE FOR gv_SearchExisting DataBound --

    protected void gv_SearchExisting_DataBound(object sender, EventArgs e)
    {

        // Bulk buttons appear only with two or more rows. With zero or one row, both stay hidden.
        if(gv_SearchExisting.Rows.Count > 1)
        {
            // If no row's button reads "Add", everything is already attached, so only Remove All
            // is offered.
            bool allScenariosAreAdded = checkIfAllScenariosAreAdded();

            if (allScenariosAreAdded)
            {
                btn_RemoveAll.Visible = true;
                btn_AddAll.Visible = false;
            }
            else
            {
                btn_RemoveAll.Visible = false;
                btn_AddAll.Visible = true;
            }

        }
        else
        {
            btn_RemoveAll.Visible = false;
            btn_AddAll.Visible = false;
        }

        // In CSE mode, rows whose SampleSelection data key is "1" get their per-row button
        // disabled. This requires SampleSelection to be one of the grid's data keys.
        if (this.hf_Mode.Value == "CSE")
        {
            GridView gv = this.gv_SearchExisting;
            var sampleSelectionRows = from row in gv.Rows.Cast<GridViewRow>()
                                      where gv.DataKeys[row.RowIndex]["SampleSelection"].ToString() == "1"
                                      select row;

            foreach (GridViewRow row in sampleSelectionRows)
            {
                (row.FindControl("btn_Edit") as Button).Enabled = false;
            }
        }
    }
    #endregion

    #region -- SELECT CASE FOR dd_Platform DataBound --

    protected void dd_Platform_DataBound(object sender, EventArgs e)
    {
        // Reapplies the platform from the query string once the dropdown has its bound items.
        dd_Platform.SelectedValue = hf_PlatformNo.Value;

    }
    #endregion

    #region -- SELECT CASE FOR btn_Close Click --

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // Sends script that runs in the parent document and clicks the element whose id ends in
        // btn_ClosePanel. The popup must therefore be hosted in a frame of a page that has such an
        // element.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePanel]').click(); </script>");
    }
    #endregion

    #region -- SELECT CASE FOR btn_AddRemoveAll Click --

    protected void btn_AddRemoveAll_Click(object sender, EventArgs e)
    {
        RadioButtonList rbt_ScenarioType = (RadioButtonList)mvv_AddExisting.FindControl("rbt_ScenarioType");
        string scenarioTypeNo = rbt_ScenarioType.SelectedValue;

        // The visibility that gv_SearchExisting_DataBound set on the previous request decides
        // between AddAll and RemoveAll.
        if (btn_AddAll.Visible)
        {
            string[] sp_parameterKeys_AddAll = { "Mode", "UniqueInstanceNo", "SampleSelection", "NewBenefitOptions", "ScenarioTypeNo", "PlatformNo" };
            string[] sp_parameterValues_AddAll = { "AddAll", hf_UniqueInstanceNo.Value, hf_SampleSelection.Value, rbt_BenefitOptions.SelectedValue + ",", scenarioTypeNo, hf_PlatformNo.Value };

            // The buttons are swapped here, but the DataBind at the end recomputes their
            // visibility from the rebound rows anyway.
            btn_RemoveAll.Visible = true;
            btn_AddAll.Visible = false;

            PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario", sp_parameterKeys_AddAll, sp_parameterValues_AddAll );
        }
        else
        {
            string[] sp_parameterKeys_RemoveAll = { "Mode", "RoleType", "UniqueInstanceNo", "SampleSelection", "NewBenefitOptions", "ScenarioTypeNo", "PlatformNo" };
            // RemoveAll also passes the page mode as RoleType, which AddAll does not.
            string[] sp_parameterValues_RemoveAll = { "RemoveAll", hf_Mode.Value, hf_UniqueInstanceNo.Value, hf_SampleSelection.Value, rbt_BenefitOptions.SelectedValue + ",", scenarioTypeNo, hf_PlatformNo.Value };

            btn_RemoveAll.Visible = false;
            btn_AddAll.Visible = true;

            PhoenixUtils.sub_StoredProcedure_NonQuery("bia_TestScenario", sp_parameterKeys_RemoveAll, sp_parameterValues_RemoveAll );
        }

        gv_SearchExisting.DataBind();
        
    }
    #endregion

    #region -- SELECT CASE FOR ddv_AddAdHoc_ItemInserted --
    
    protected void ddv_AddAdHoc_ItemInserted(object sender, DetailsViewInsertedEventArgs e)
    {
        // After an insert, the page returns to the search view and first menu item, and the grid
        // is rebound so the new scenario can show.
        mv_AddTestScenario.ActiveViewIndex = 0;
        m_TestScenarioType.Items[0].Selected = true;

        gv_SearchExisting.DataBind();
    }
    #endregion

    #region -- SELECT CASE FOR btn_AddAdHoc_Click --
    
    protected void btn_AddAdHoc_Click(object sender, EventArgs e)
    {
        if (IsValid)
        {
            // Nothing happens unless every validator passed.
            if(hf_Mode.Value == "CSE")
            {
                hf_SampleSelection.Value = "2"; //("1=Default, 2=Ad hoc, 3=High Dollar, 4=Chargemaster, 5=Approved Claim")
                hf_ScenarioTypeNo.Value = "2"; //(1=Standard, 2=Non-Standard)
            }

            mv_AddTestScenario.ActiveViewIndex = 0;
            m_TestScenarioType.Items[0].Selected = true;

            


            gv_SearchExisting.DataBind();
        }

    }
    #endregion

    #region -- SELECT CASE FOR cv_ScenarioNumber ServerValidate --

    protected void cv_ScenarioNumber_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_ScenarioNumber = ddv_AddAdHoc.FindControl("txt_ScenarioNumber") as TextBox;

        // The && terms bind tighter than ||, so CSE mode is valid whatever is typed. Otherwise
        // "12" passes if it is not a duplicate, "12a" fails on the letter, and "" fails on length.
        // Short-circuiting means the database duplicate check runs only for non-empty numeric
        // input.
        args.IsValid = (!containsNonNumeric(txt_ScenarioNumber.Text) 
                        && txt_ScenarioNumber.Text.Length > 0 
                        && isNotDuplicate(txt_ScenarioNumber.Text)
                        || hf_Mode.Value == "CSE");
    }
    #endregion

    #region -- SELECT CASE FOR cv_ScenarioDescription ServerValidate --

    protected void cv_ScenarioDescription_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_ScenarioDescription = ddv_AddAdHoc.FindControl("txt_ScenarioDescription") as TextBox;
        // The description must be between 1 and 200 characters.
        args.IsValid = txt_ScenarioDescription.Text.Length > 0 && txt_ScenarioDescription.Text.Length <= 200;
    }
    #endregion

    #region -- SELECT CASE FOR cv_Location ServerValidate --

    protected void cv_Location_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbl_Location = ddv_AddAdHoc.FindControl("cbl_Location") as CheckBoxList;

        // Each unselected item sets IsValid false until a selected one sets it true and stops the
        // loop. The net rule is that at least one location must be ticked, and an empty list
        // passes.
        if(cbl_Location.Items.Count > 0)
        {
            foreach (ListItem item in cbl_Location.Items)
            {
                if (item.Selected)
                {
                    args.IsValid = true;
                    break;
                }
                args.IsValid = false;
            }
        }
        else
        {
            args.IsValid = true;
        }
    }
    #endregion

    #region -- SELECT CASE FOR cv_DiagnosisCodes ServerValidate --

    protected void cv_DiagnosisCodes_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_DiagnosisCodes = ddv_AddAdHoc.FindControl("txt_DiagnosisCodes") as TextBox;

        // The normalized text is written back into the box, so the saved value matches what was
        // validated.
        string trimmed = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_DiagnosisCodes.Text);
        txt_DiagnosisCodes.Text = trimmed;

        // Each comma-separated code must be at most 8 characters: "123456789" fails, "12345678"
        // passes. An empty field is valid even though Split returns one empty element.
        string[] diagnosisCodes = trimmed.Split(',');
        bool diagnosisCodeLengthValid = true;
        foreach (string code in diagnosisCodes)
        {
            if (code.Length >= 9)
            {
                diagnosisCodeLengthValid = false;
            }
        }

        args.IsValid = (trimmed.Length == 0 
                        || (!containsNonAlphanumeric(trimmed)
                        && diagnosisCodeLengthValid));

    }
    #endregion

    #region -- SELECT CASE FOR cv_CPTCodes ServerValidate --

    protected void cv_CPTCodes_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_CPTCodes = ddv_AddAdHoc.FindControl("txt_CPTCodes") as TextBox;

        // The same normalization and 8-character limit as for diagnosis codes, applied to CPT
        // codes.
        string trimmed = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_CPTCodes.Text);
        txt_CPTCodes.Text = trimmed;

        string[] cptCodes = trimmed.Split(',');
        bool cptCodeLengthValid = true;
        foreach (string code in cptCodes)
        {
            if (code.Length >= 9)
            {
                cptCodeLengthValid = false;
            }
        }

        args.IsValid = (trimmed.Length == 0 
                        || (!containsNonAlphanumeric(trimmed)
                        && cptCodeLengthValid));

    }
    #endregion

    #region -- SELECT CASE FOR cv_DocNumber_ServerValidate --

    protected void cv_DocNumber_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_DocNumber = ddv_AddAdHoc.FindControl("txt_DocNumber") as TextBox;

        // The document number needs 1 to 20 characters, each a letter or digit as
        // Char.IsLetterOrDigit defines them, so symbols and spaces fail.
        args.IsValid = (txt_DocNumber.Text.Length > 0 
                        && txt_DocNumber.Text.Length <= 20)
                        && txt_DocNumber.Text.All(Char.IsLetterOrDigit);


    }
    #endregion

    #region -- SELECT CASE FOR containsNonAlphanumeric --

    protected bool containsNonAlphanumeric(string text)
    {
        // Only the listed symbols count. A hyphen, period, comma or space does not, so "A1-B"
        // returns false.
        Regex rgx = new Regex("[!@#$%&*()_/`~]");
        return rgx.IsMatch(text);
    }
    #endregion

    #region -- SELECT CASE FOR containsNonNumeric  --

    protected bool containsNonNumeric(string text)
    {
        // Letters, the listed symbols, period and hyphen count as non-numeric. Characters outside
        // the class, such as a comma or space, do not, so "12,3" returns false.
        Regex rgx = new Regex("[a-zA-Z!@#$%&*()_./`~\\-]");
        return rgx.IsMatch(text);
    }
    #endregion

    #region -- SELECT CASE FOR isNotDuplicate  --

    protected bool isNotDuplicate(string newScenarioNo)
    {
        // As a side effect, the hidden scenario type is overwritten with the ad hoc form's
        // selection before the lookup.
        hf_ScenarioTypeNo.Value = (((RadioButtonList)ddv_AddAdHoc.FindControl("rbt_ScenarioType")).SelectedValue);

        string[] sp_parameterKeys_IsNotDuplicate = { "Option", "PlatformNo", "TestScenarioTypeNo", "UniqueInstanceNo", "TestScenarioNo" };
        string[] sp_parameterValues_IsNotDuplicate = { "IsNotDuplicate", hf_PlatformNo.Value, hf_ScenarioTypeNo.Value, hf_UniqueInstanceNo.Value, newScenarioNo };

        // Only a scalar result of exactly "True" means not a duplicate; any other result is
        // treated as a duplicate.
        bool isNotDuplicate = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Get_ReviewRecord", sp_parameterKeys_IsNotDuplicate, sp_parameterValues_IsNotDuplicate ) == "True";

        return isNotDuplicate;
    }
    #endregion

    #region -- SELECT CASE FOR checkIFAllScenariosAreAdded --

    protected bool checkIfAllScenariosAreAdded()
    {
        // Returns true when no row's button reads "Add", which includes an empty grid.
        bool shouldBeRemove = true;
        
        GridView gv = gv_SearchExisting;
        foreach (GridViewRow row in gv.Rows)
        {
            Button editButton = (Button)row.FindControl("btn_Edit");

            if (editButton.Text == "Add") {

                shouldBeRemove = false;
                break;
            }
        }

        return shouldBeRemove;
    }
    #endregion

    #region -- SELECT CASE FOR cbl_Location_SelectedIndexChanged --

    protected void cbl_Location_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList cbl_Location = (CheckBoxList)ddv_AddAdHoc.FindControl("cbl_Location");
        string locationString = "";

        // Builds a comma-terminated list of the selected texts, such as "A,B," for two ticks. The
        // list is empty when nothing is ticked.
        foreach (ListItem item in cbl_Location.Items)
        {
            if (item.Selected)
            {
                locationString += item.Text + ",";
            }
        }

        hf_LocationList.Value = locationString;
    }
    #endregion

    #region -- SELECT CASE FOR ddv_AddAdHoc DataBound --

    protected void ddv_AddAdHoc_DataBound(object sender, EventArgs e)
    {
        RadioButtonList rbt_ScenarioType = (RadioButtonList)ddv_AddAdHoc.FindControl("rbt_ScenarioType");
        TextBox txt_ScenarioNumber = (TextBox)ddv_AddAdHoc.FindControl("txt_ScenarioNumber");

        // In CSE mode the type is forced to Non-Standard, which must exist as an item's text. Its
        // required validator and the scenario-number validator are switched off.
        if (hf_Mode.Value == "CSE")
        {
            hf_ScenarioTypeNo.Value = "2";

            rbt_ScenarioType.Items.FindByText("Non-Standard").Selected = true;

            ((RequiredFieldValidator)ddv_AddAdHoc.FindControl("rfv_rbt_ScenarioType")).Enabled = false;
            ((CustomValidator)ddv_AddAdHoc.FindControl("cv_ScenarioNumber")).Enabled = false;
        }
        else
        {
            // Outside CSE mode, the current selection is copied and the type and number inputs are
            // enabled.
            hf_ScenarioTypeNo.Value = rbt_ScenarioType.SelectedValue;

            rbt_ScenarioType.Enabled = true;
            txt_ScenarioNumber.Enabled = true;
        }

    }
    #endregion

}
