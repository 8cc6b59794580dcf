/*
 * A user control that runs a DetailsView intake form, from picking an account to saving a new
 * intake record. Refresh stores the user number and calls sub_Open, which calls btn_Search_Click:
 * that puts the form in Insert mode, resets account-related Session keys, points an iframe at an
 * account search page and shows a popup extender. SavePopUp then closes the iframe and copies four
 * account values from Session into the form's text boxes. Each data bind re-enables fields and
 * validators and reloads option lists from a lookup stored procedure. On a valid Save command the
 * form fields and many Session values go to an insert procedure, whose scalar result becomes the
 * instance number held in a hidden field and Session before the parent is notified through an
 * event.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;


public partial class bia_uc_IntakeFormNew : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }
    /// <summary>
    /// Kept in ViewState so it survives postbacks, and read as an empty string when never set. On
    /// insert it is sent as QRNo, and on submit it is sent as AuditorNo.
    /// </summary>
    private string SamUserNo
    {
        get { return ViewState["SamUserNo"] as string ?? String.Empty; }
        set { ViewState["SamUserNo"] = value; }
    }
    /// <summary>
    /// Sets the hidden field and the ViewState copy, then opens the form. The ReadOnly switch here
    /// does not last, because sub_Open ends in btn_Search_Click, which leaves the DetailsView in
    /// Insert mode.
    /// </summary>
    public void Refresh(string vUserNo)
    {
        hf_SamUserNo.Value = vUserNo;
        SamUserNo = vUserNo;
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        sub_Open();
    }
    /// <summary>
    /// Both events carry EventArgs.Empty. After a successful insert, the new instance number is
    /// found in hf_UniqueInstanceNo and in Session["UniqueInstanceNo"].
    /// </summary>
    public event EventHandler uc_UniqueInstanceNo;
    public event EventHandler uc_OnCancelClicked;

    /// <summary>
    /// The null check means raising the event with no subscribers does nothing instead of throwing
    /// NullReferenceException.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }
    }

    private void sub_SendCancelClicked()
    {
        if (uc_OnCancelClicked != null)
        {
            uc_OnCancelClicked(this, EventArgs.Empty);
        }
    }
    /// <summary>
    /// Removing src means the iframe no longer loads the search page when the control next renders.
    /// </summary>
    public void ClosePopUp()
    {
        ifm_Child.Attributes.Remove("src");
    }
    /// <summary>
    /// Expects TransactionNo, EffectiveDate, AccountName and AccountNo in Session. It also expects
    /// the form to be in a mode whose template holds these text boxes, since FindControl followed
    /// by "as" yields null otherwise.
    /// </summary>
    public void SavePopUp()
    {
        ClosePopUp();
        (ddv_IntakeForm.FindControl("txt_TransactionNo") as TextBox).Text = Session["TransactionNo"].ToString();
        (ddv_IntakeForm.FindControl("txt_EffectiveDate") as TextBox).Text = Session["EffectiveDate"].ToString();
        (ddv_IntakeForm.FindControl("txt_AccountName") as TextBox).Text = Session["AccountName"].ToString();
        (ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox).Text = Session["AccountNo"].ToString();

        TextBox txt_AccountNo = (ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox);
        TextBox txt_AccountName = (ddv_IntakeForm.FindControl("txt_AccountName") as TextBox);
    }
    /// <summary>
    /// Runs on every data bind, so each bind restores the same starting state. The CSE team list is
    /// filled through the GetCSETeams lookup option, every field is made visible, all listed
    /// validators and inputs are enabled, and the comments label is cleared. Each direct cast
    /// expects its control to exist in the current mode's template.
    /// </summary>
    protected void sub_Initialize_IntakeForm()
    {
        PhoenixUtils.sub_DropDown
            (
            (DropDownList)ddv_IntakeForm.FindControl("ddl_CSETeam"),
            "bia_List_LookupCode",
            new string[] { "Option" },
            new string[] { "GetCSETeams" }
            );

        // Making every field visible undoes any hiding done before the bind. The Visible checks in
        // the Save path and in the count and inspection validators then see these fields as shown.
        for (int i = 0; i < ddv_IntakeForm.Fields.Count; i++)
        {
            ddv_IntakeForm.Fields[i].Visible = true;
        }

        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_CSETeam")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_TransactionNo")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_EffectiveDate")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_Platform")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_Product")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_AccountNo")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_AccountName")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_BenefitsLevel")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_DocumentType")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_FundingType")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_SocInformation")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_BenefitsCount")).Enabled = true;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_ClientReviewDate")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_BusinessType")).Enabled = true;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_MTCSN")).Enabled = true;

        (ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox).Enabled = true;
        (ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox).Enabled = true;

        (ddv_IntakeForm.FindControl("txt_BenefitsCount") as TextBox).Enabled = true;
        (ddv_IntakeForm.FindControl("txt_InspectionData") as TextBox).Enabled = true;
        
        (ddv_IntakeForm.FindControl("lbl_Comments") as Label).Text = "";
        (ddv_IntakeForm.FindControl("txt_Comments") as TextBox).Enabled = true;

    }
    /// <summary>
    /// Fills each choice control from its lookup category. The controls for benefit level and
    /// product are fed by categories named "BenefitLevel" and "Product", so the control names and
    /// the category strings differ.
    /// </summary>
    protected void sub_Initialize_DynamicOptions()
    {
        sub_Load_List(ddv_IntakeForm.FindControl("rbt_MTCSN") as RadioButtonList, "MTCSN");
        sub_Load_List(ddv_IntakeForm.FindControl("rbt_BusinessType") as RadioButtonList, "BusinessType");
        sub_Load_List(ddv_IntakeForm.FindControl("rbt_FundingType") as RadioButtonList, "FundingType");
        sub_Load_List(ddv_IntakeForm.FindControl("rbt_Platform") as RadioButtonList, "Platform");
        sub_Load_List(ddv_IntakeForm.FindControl("ddl_AuditFirm") as DropDownList, "AuditFirm");
        sub_Load_List(ddv_IntakeForm.FindControl("rbt_DocumentType") as RadioButtonList, "DocumentType");
        sub_Load_List(ddv_IntakeForm.FindControl("cbx_BenefitsLevel") as CheckBoxList, "BenefitLevel");
        sub_Load_List(ddv_IntakeForm.FindControl("cbx_Product") as CheckBoxList, "Product");
        RadioButtonList rbt_DocumentType = (ddv_IntakeForm.FindControl("rbt_DocumentType") as RadioButtonList);
        // When only one document type is returned it is preselected, so its required validator
        // passes without a click.
        if (rbt_DocumentType.Items.Count == 1)
        {
            rbt_DocumentType.Items[0].Selected = true;
        }
    }
    /// <summary>
    /// Calls bia_List_LookupCode with Option "GetOptions" and the given category, and appends one
    /// ListItem per row, with LookupTitle as text and LookupNo as value. For example, a row with
    /// title "Annual" and number 4 adds an item that shows Annual and posts 4. An empty table
    /// leaves the list as it was, and existing items are kept, not replaced.
    /// </summary>
    protected void sub_Load_List(ListControl list, string Category)
    {
        string[] _parms0 = { "Option", "Category" };
        string[] _parms1 = { "GetOptions", Category };

        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("bia_List_LookupCode", _parms0, _parms1);

        foreach (DataRow item in dt.Rows)
        {
            list.Items.Add(new ListItem(item["LookupTitle"].ToString(), item["LookupNo"].ToString()));
        }
    }
    /// <summary>
    /// Runs after the DetailsView binds, when the template controls that both initializers look up
    /// exist.
    /// </summary>
    protected void ddv_IntakeForm_DataBound(object sender, EventArgs e)
    {
        sub_Initialize_IntakeForm();
        sub_Initialize_DynamicOptions();

        ddv_IntakeForm.FindControl("lbl_Comments");
    }
    /// <summary>
    /// Save runs only when Page.IsValid is true, so every enabled validator must pass first. Close
    /// does not depend on validity.
    /// </summary>
    protected void ddv_IntakeForm_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Save" && Page.IsValid)
        {
            String vUserNo = SamUserNo;
            // Session["UniqueID"] must exist. btn_Search_Click sets it to "0" on each search.
            String vUniqueId = Session["UniqueID"].ToString();

            String vAccountNo = (ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox).Text;
            String vAccountName = (ddv_IntakeForm.FindControl("txt_AccountName") as TextBox).Text;
            String vCSETeamNo = (ddv_IntakeForm.FindControl("ddl_CSETeam") as DropDownList).SelectedValue;
            String vBusinessTypeNo = (ddv_IntakeForm.FindControl("rbt_BusinessType") as RadioButtonList).SelectedValue;
            String vFundingTypeNo = (ddv_IntakeForm.FindControl("rbt_FundingType") as RadioButtonList).SelectedValue;
            String vDocumentTypeNo = (ddv_IntakeForm.FindControl("rbt_DocumentType") as RadioButtonList).SelectedValue;
            String vEffectiveDate = (ddv_IntakeForm.FindControl("txt_EffectiveDate") as TextBox).Text;
            String vTransactionNo = (ddv_IntakeForm.FindControl("txt_TransactionNo") as TextBox).Text;
            String vComments = (ddv_IntakeForm.FindControl("txt_Comments") as TextBox).Text;
            String vMTCSN = (ddv_IntakeForm.FindControl("rbt_MTCSN") as RadioButtonList).SelectedValue;
            String vClientReviewDate = (ddv_IntakeForm.FindControl("txt_ClientReviewDate") as TextBox).Text;
            String vPlatformNo = (ddv_IntakeForm.FindControl("rbt_Platform") as RadioButtonList).SelectedValue;
            String vAuditFirmNo = (ddv_IntakeForm.FindControl("ddl_AuditFirm") as DropDownList).SelectedValue;
            String vBenefitOptions = (ddv_IntakeForm.FindControl("txt_BenefitOptions") as TextBox).Text;
            // The selected platform is kept in Session as well as being sent to the insert.
            Session["PlatformNo"] = (ddv_IntakeForm.FindControl("rbt_Platform") as RadioButtonList).SelectedValue;


            // These Session values are copied unchanged into the insert. Each key must be present,
            // or ToString on a missing entry throws.
            String vAccountEffectiveDate = Session["AccountEffectiveDate"].ToString();
            String vClientID = Session["ClientID"].ToString();
            String vMarketSegment = Session["MarketSegment"].ToString();
            String vSalesMarket = Session["SalesMarket"].ToString();
            String vGSO_Name = Session["GSO_Name"].ToString();
            String vFSO_CD = Session["FSO_CD"].ToString();
            String vBuyerGroup = Session["BuyerGroup"].ToString();
            String vRVP = Session["RVP"].ToString();
            String vCGMSales = Session["CGMSales"].ToString();
            String vServiceRelationshipDirector = Session["ServiceRelationshipDirector"].ToString();
            String vCSE_CSP = Session["CSE_CSP"].ToString();
            String vServiceCoordinator = Session["ServiceCoordinator"].ToString();
            String vImplementationManager = Session["ImplementationManager"].ToString();
            String vImplementationDirector = Session["ImplementationDirector"].ToString();
            String vPharmacyInstallationManager = Session["PharmacyInstallationManager"].ToString();
            String vIS_IA_Manager = Session["IS_IA_Manager"].ToString();

            TextBox txt_LiveSoc = (ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox);
            TextBox txt_TestSoc = (ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox);
            TextBox txt_BenefitsCount = (ddv_IntakeForm.FindControl("txt_BenefitsCount") as TextBox);
            TextBox txt_InspectionData = (ddv_IntakeForm.FindControl("txt_InspectionData") as TextBox);

            // A hidden text box contributes an empty string, so any text left in it is not saved.
            String vLiveSoc = (txt_LiveSoc.Visible ? txt_LiveSoc.Text : "");
            String vTestSoc = (txt_TestSoc.Visible ? txt_TestSoc.Text : "");
            String vBenefitsCount = (txt_BenefitsCount.Visible ? txt_BenefitsCount.Text : "");
            String vInspectionData = (txt_InspectionData.Visible ? txt_InspectionData.Text : "");


            // Joins the text, not the value, of each selected item, with a comma after every
            // entry. Selecting A and C gives "A,C,".
            String vBenefitsLevel = "";
            CheckBoxList cbx = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_BenefitsLevel");
            foreach (ListItem li in cbx.Items)
            {
                if (li.Selected == true) { vBenefitsLevel += li.Text + ","; }
            }


            String vProductsList = "";

            CheckBoxList cbx1 = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
            foreach (ListItem li in cbx1.Items)
            {
                if (li.Selected == true) { vProductsList += li.Text + ","; }
            }


            {
                // Names and values are paired by position and hold 45 entries each, so an addition
                // or reordering must be made in both arrays. ClassCount takes the benefits count
                // and QRNo takes the user number. AuditStageNo is fixed at "1", CSENo and
                // BackupCSENo at "0", and DateCreated, DateLastEdited, QMNo and IS_IA are sent
                // empty.
                String[] TheParameters = new String[]
                {
                "Option",
                "AccountName",
                "AccountNo",
                "AuditStageNo",
                "AuditFirmNo",
                "BenefitLevelList",
                "BusinessTypeNo",
                "ClassCount",
                "ClientReviewDate",
                "CSETeamNo",
                "CSENo",
                "BackupCSENo",
                "Comments",
                "DateCreated",
                "DateLastEdited",
                "DocumentTypeNo",
                "EffectiveDate",
                "FundingTypeNo",
                "InspectionData",
                "LiveSoc",
                "MTCSN",
                "PlatformNo",
                "QMNo",
                "QRNo",
                "TestSoc",
                "TransactionNo",
                "BenefitOptions",

                "AccountEffectiveDate",
                "ClientID",
                "MarketSegment",
                "SalesMarket",
                "GSO_Name",
                "FSO_CD",
                "BuyerGroup",
                "RVP",
                "CGMSales",
                "ServiceRelationshipDirector",
                "CSE_CSP",
                "ServiceCoordinator",
                "ImplementationManager",
                "ImplementationDirector",
                "PharmacyInstallationManager",
                "IS_IA_Manager",
                "IS_IA",
                "ProductList"
                };

                String[] theValues = new String[]
                {
                "Insert",
                 vAccountName,
                 vAccountNo,
                 "1",
                 vAuditFirmNo,
                 vBenefitsLevel,
                 vBusinessTypeNo,
                 vBenefitsCount,
                 vClientReviewDate,
                 vCSETeamNo,
                 "0",
                 "0",
                 vComments,
                 "",
                 "",
                 vDocumentTypeNo,
                 vEffectiveDate,
                 vFundingTypeNo,
                 vInspectionData,
                 vLiveSoc,
                 vMTCSN,
                 vPlatformNo,
                 "",
                 vUserNo,
                 vTestSoc,
                 vTransactionNo,
                 vBenefitOptions,

                 vAccountEffectiveDate,
                 vClientID,
                 vMarketSegment,
                 vSalesMarket,
                 vGSO_Name,
                 vFSO_CD,
                 vBuyerGroup,
                 vRVP,
                 vCGMSales,
                 vServiceRelationshipDirector,
                 vCSE_CSP,
                 vServiceCoordinator,
                 vImplementationManager,
                 vImplementationDirector,
                 vPharmacyInstallationManager,
                 vIS_IA_Manager,
                 "",
                 vProductsList
                };

                // The scalar returned by the insert is the new instance number. btn_Save_Click
                // reads it from the hidden field, and btn_Search_Click reads the Session copy when
                // it builds the search URL.
                hf_UniqueInstanceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("bia_Load_IntakeForm", TheParameters, theValues);
                Session["UniqueInstanceNo"] = hf_UniqueInstanceNo.Value;
                ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
                sub_SendUniqueInstanceNo();
            }
        }

        // Close skips validation, returns the form to ReadOnly and raises the cancel event.
        if (e.CommandName == "Close")
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
            sub_SendCancelClicked();
        }
    }
    /// <summary>
    /// Each search switches to Insert mode and resets the account keys to "0" and the date keys to
    /// empty, so values from an earlier pick don't carry over. The current instance number goes
    /// into the query string. If it was never set, concatenating the null Session entry adds
    /// nothing after the equals sign.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        ddv_IntakeForm.ChangeMode(DetailsViewMode.Insert);
        Session["AccountNo"] = "0";
        Session["AccountName"] = "0";
        Session["TransactionNo"] = "0";
        Session["EffectiveDate"] = "0";
        Session["UniqueID"] = "0";
        Session["CASE_EFF_DT"] = "";
        Session["AccountEffectiveDate"] = "";
        ifm_Child.Attributes.Add("src", "bia_Search_Account.aspx?UniqueInstanceNo=" + Session["UniqueInstanceNo"]);
        mpe_iFramePage.Show();
    }
    /// <summary>
    /// Only tells the parent, without saving anything.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        sub_SendUniqueInstanceNo();
    }


    /// <summary>
    /// Submits the record held in hf_UniqueInstanceNo with option "SubmitTo", stage "2" and role
    /// "QR", using SamUserNo as auditor, then raises the instance event. The hidden field has to be
    /// filled by an earlier insert for the call to target a record.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        String[] _parms0;
        String[] _parms1;

        _parms0 = new String[] { "Option", "UniqueInstanceNo", "AuditorNo", "StageNo", "RoleType" };
        _parms1 = new String[] { "SubmitTo", hf_UniqueInstanceNo.Value, SamUserNo, "2", "QR" };

        PhoenixUtils.sub_StoredProcedure_NonQuery("bia_Get_ReviewRecord", _parms0, _parms1);

        sub_SendUniqueInstanceNo();
    }

    /// <summary>
    /// Sets ReadOnly and enables search, then calls the search handler directly with null
    /// arguments, which it never reads. That handler leaves the form in Insert mode.
    /// </summary>
    protected void sub_Open()
    {
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        btn_Search.Enabled = true;
        btn_Search_Click(null, null);
    }

    protected void cv_Product_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbx = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        sub_Validate_Checkbox(cbx, args);
    }
    protected void cv_BenefitsLevel_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbx = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_BenefitsLevel");
        sub_Validate_Checkbox(cbx, args);
    }
    /// <summary>
    /// Shared by the product and benefit level checks. The first selected item makes the check
    /// pass. If items exist but none is selected it fails. An empty list passes, so a category with
    /// no lookup rows cannot block saving. For example, three items with none selected give false.
    /// </summary>
    protected void sub_Validate_Checkbox(CheckBoxList cbx, ServerValidateEventArgs args)
    {
        if (cbx.Items.Count > 0)
        {
            foreach (ListItem li in cbx.Items)
            {
                if (li.Selected == true)
                {
                    args.IsValid = true;
                    return;
                }
            }
            args.IsValid = false;
        }
        else
        {
            args.IsValid = true;
        }
    }
    /// <summary>
    /// Both boxes must be non-empty. Unlike the count and inspection checks, visibility is not
    /// considered.
    /// </summary>
    protected void cv_SocInformation_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_LiveSoc = (ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox);
        TextBox txt_TestSoc = (ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox);

        args.IsValid = txt_LiveSoc.Text.Length > 0 && txt_TestSoc.Text.Length > 0;
    }

    /// <summary>
    /// Hidden means valid. Visible requires at least one character.
    /// </summary>
    protected void cv_BenefitsCount_ServerValidate(object source, ServerValidateEventArgs args)
    {

        TextBox txt_BenefitsCount = (ddv_IntakeForm.FindControl("txt_BenefitsCount") as TextBox);

        args.IsValid = (!txt_BenefitsCount.Visible || txt_BenefitsCount.Text.Length > 0);

    }
    /// <summary>
    /// Same rule as the benefits count check: passes when the box is hidden or holds text.
    /// </summary>
    protected void cv_InspectionData_ServerValidate(object source, ServerValidateEventArgs args)
    {

        TextBox txt_InspectionData = (ddv_IntakeForm.FindControl("txt_InspectionData") as TextBox);

        args.IsValid = (!txt_InspectionData.Visible || txt_InspectionData.Text.Length > 0);

    }

    /// <summary>
    /// One handler can serve several date validators, because it finds the box through the
    /// validator's ControlToValidate. Parsing is exact to MM/dd/yyyy with en-US culture and no
    /// styles. A one-digit month such as 3 fails, since MM needs two digits, and so do leading or
    /// trailing spaces.
    /// </summary>
    protected void ValidateDate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = source as CustomValidator;
        TextBox txtControlToValidate = (ddv_IntakeForm.FindControl(cv.ControlToValidate) as TextBox);
        DateTime dateValue;
        args.IsValid =
            DateTime.TryParseExact(txtControlToValidate.Text,
                                   "MM/dd/yyyy",
                                   new CultureInfo("en-US"),
                                   DateTimeStyles.None,
                                   out dateValue);
    }

    /// <summary>
    /// Passes only when the account name box, usually filled by SavePopUp, is non-empty.
    /// </summary>
    protected void cv_AccountName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_AccountName = (ddv_IntakeForm.FindControl("txt_AccountName") as TextBox);
        args.IsValid = txt_AccountName.Text.Length > 0;

    }

    /// <summary>
    /// Same non-empty check for the account number box.
    /// </summary>
    protected void cv_AccountNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_AccountNo = (ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox);
        args.IsValid = txt_AccountNo.Text.Length > 0;

    }

    /// <summary>
    /// Writes the normalized text back into the box before validating, so the user sees the cleaned
    /// list after a postback. Checks are made in order: empty, then case-insensitive duplicates,
    /// then any item of 11 or more characters. Only the first failure sets the message text.
    /// </summary>
    protected void cv_BenefitOptions_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_BenefitOptions = ((TextBox)ddv_IntakeForm.FindControl("txt_BenefitOptions"));
        CustomValidator cv = source as CustomValidator;
        String sPlatform = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_BenefitOptions.Text);
        var items = sPlatform.Split(',');
        txt_BenefitOptions.Text = sPlatform;
        bool bValid = true;
        foreach (String item in items)
        {
            // The limit is checked on every item before any message is chosen. An item of exactly
            // 10 characters passes, and one of 11 sets bValid to false.
            if (item.Length >= 11)
            {
                bValid = false;
            }
        }
        // Checked first because splitting empty text yields one empty item, which would pass both
        // later checks.
        if (txt_BenefitOptions.Text.Length == 0)
        {
            cv.Text = "*";
            args.IsValid = false;
            return;
        }
        else
            if (items.Length != items.Distinct(StringComparer.CurrentCultureIgnoreCase).Count())
        {
            // Ignoring case, "Gold,gold" splits into two items but has one distinct value, so 2
            // does not equal 1 and the check fails.
            cv.Text = "* Duplicate Benefit Options Not Allowed";
            args.IsValid = false;
            return;
        }
        else if (!bValid)
        {
            cv.Text = "* Must be less than 11 characters";
            args.IsValid = false;
            return;
        }
        args.IsValid = true;
    }
}
