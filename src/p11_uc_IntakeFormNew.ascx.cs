/*
 * Runs an intake form held in the DetailsView ddv_IntakeForm. A positive sample number from
 * uc_SampleDropDown switches the view to Insert mode and opens an account search page in an iframe
 * pop-up; SavePopUp then copies the chosen account, passed through Session, back into the form.
 * Each DataBound pass hides every field but the last and then shows, renames, enables and requires
 * fields by the sample's rows from p11_Get_DynamicIntakeFields, and it fills the option lists from
 * p11_Get_DynamicIntakeOptions. Those tables are cached in Session, so the later postback handlers
 * read the table from the last bind rather than querying again. Save reads every control, takes
 * one of three stored procedure paths by the selected document type, and raises
 * uc_UniqueInstanceNo; Close and the Return button raise the same event without saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;


public partial class p11_uc_IntakeFormNew : System.Web.UI.UserControl
{
    #region Page Event

    /// <summary>
    /// Event subscriptions are not kept between requests, so the handler is attached again on every
    /// load, postbacks included. Without it sub_SampleSelected would never run when the dropdown
    /// reports a new sample.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);
    }

    /// <summary>
    /// Hidden fields keep the sample and group numbers across postbacks. The group number is read
    /// later by cbx_Platform_SelectedIndexChanged, and the sample number feeds every lookup in this
    /// control.
    /// </summary>
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
        sub_Open();
    }

    /// <summary>
    /// Entry point for the host. It stores the user number, which Save sends as SamUserNo and
    /// CreatorUserNo. It then resets the sample to "0", so sub_Open hides the form and disables the
    /// search button until a sample is picked again.
    /// </summary>
    public void Refresh(string vUserNo)
    {
        hf_SamUserNo.Value = vUserNo;
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        // Reloads the dropdown for this user before sub_Open runs, so the list and the cleared
        // sample number stay in step.
        uc_SampleDropDown.Refresh(vUserNo);
        hf_SampleNo.Value = "0";
        hf_SampleGroupNo.Value = "0";
        sub_Open();
    }
    #endregion Page Event

    #region Events

    /// <summary>
    /// Raised after a save, a Close command or the Return button. It carries EventArgs.Empty, so
    /// subscribers get no data through the arguments themselves.
    /// </summary>
    public event EventHandler uc_UniqueInstanceNo;

    #endregion Events

    #region Event Handlers

    private void sub_SendUniqueInstanceNo()
    {
        // With no subscriber the delegate is null, and invoking it would throw a
        // NullReferenceException.
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }
    }

    #endregion Event Handlers

    #region POP-UP

    /// <summary>
    /// Removing src stops the iframe from loading the search page again on the next render.
    /// </summary>
    public void ClosePopUp()
    {
        ifm_Child.Attributes.Remove("src");
    }

    /// <summary>
    /// Runs after the search pop-up has put the chosen account into Session. btn_Search_Click seeds
    /// those keys with "0", so if nothing was chosen the boxes show "0". A key that was never set
    /// makes ToString throw a NullReferenceException.
    /// </summary>
    public void SavePopUp()
    {
        ClosePopUp();

        TextBox txt_TransactionNo = ddv_IntakeForm.FindControl("txt_TransactionNo") as TextBox;
        TextBox txt_EffectiveDate = ddv_IntakeForm.FindControl("txt_EffectiveDate") as TextBox;
        TextBox txt_AccountName = ddv_IntakeForm.FindControl("txt_AccountName") as TextBox;
        TextBox txt_AccountNo = ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox;
        TextBox txt_ClientID = ddv_IntakeForm.FindControl("txt_ClientID") as TextBox;

        txt_TransactionNo.Text = Session["TransactionNo"].ToString();
        txt_EffectiveDate.Text = Session["EffectiveDate"].ToString();

        txt_AccountName.Text= Session["AccountName"].ToString();
        txt_AccountNo.Text= Session["AccountNo"].ToString();
        txt_ClientID.Text= Session["ClientID"].ToString();

        // Reads the field table cached by the last DataBound. When the sample has a 'Client ID'
        // row whose IsPrePopulated is not "1", the client ID from the search is blanked so that
        // the user types it in.
        DataTable Dynamicfields = sub_GetDynamicIntakeFields();
        DataRow[] Rows = Dynamicfields.Select("LookupTitle = 'Client ID'");
        DataRow[] SRowsAuditor = Dynamicfields.Select("LookupTitle = 'Auditor'");

        if (Rows.Length > 0 && Rows[0] != null && Rows[0]["IsPrePopulated"].ToString() != "1")
        {
            txt_ClientID.Text = "";
        }
        
        // Applies only when the sample's configuration has an Auditor row. The QR team list is
        // then reloaded for the routing of this sample and account.
        if (SRowsAuditor.Length > 0 && SRowsAuditor[0] != null)
        {
            hf_TransactionNoOriginal.Value = Session["TransactionNo"].ToString();
            // hf_SampleRoutingNo is sent later as SampleRoutingNo by every p11_Load_IntakeForm
            // call on Save. hf_TransactionNoOriginal keeps the transaction number as the search
            // returned it, before the user edits the box.
            hf_SampleRoutingNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Get_SampleRoutingNo", new string[] { "SampleNo", "AccountNo" }, new string[] { hf_SampleNo.Value, Session["AccountNo"].ToString() });

            DropDownList ddl_QRTeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_QRTeam");
            DropDownList ddl_QRTeamMember = (DropDownList)ddv_IntakeForm.FindControl("ddl_QRTeamMember");
            string[] vParameterNames = { "Option", "SampleRoutingNo" };
            string[] vParameterValues = { "QRTeamList", hf_SampleRoutingNo.Value };
            PhoenixUtils.sub_DropDown(ddl_QRTeam, "p11_List_LookupCode", vParameterNames, vParameterValues);
            // The member list is emptied and hidden because the team list has just changed.
            // ddl_QRTeam_SelectedIndexChanged shows the list again once a team other than index 0
            // is picked.
            ddl_QRTeamMember.Items.Clear();
            ddl_QRTeamMember.Visible = false;
            // Items[0] needs the reloaded list to hold at least one item, or it throws
            // ArgumentOutOfRangeException. Index 0 is the entry the QR team handler treats as no
            // team chosen.
            ddl_QRTeam.Items[0].Text = "-- Next Available Auditor --";
        }
        TextBox tbPlan1 = (TextBox)ddv_IntakeForm.FindControl("txt_Plan1");
        Label lbCount1 = (Label)ddv_IntakeForm.FindControl("lbl_Count1");
        // lbl_Count1 gets its text in sub_Initialize_DynamicOptions. When that first count is
        // "Plans Audited" and still empty, it defaults to 1.
        if (lbCount1.Text == "Plans Audited" && tbPlan1.Text == "")
        {
            tbPlan1.Text = "1";
        }

    }

    #endregion

    #region Methods

    /// <summary>
    /// Resets the form to a baseline before sub_Initialize_DynamicFields applies the sample's
    /// configuration. It fills the BO team list, seeds the QR team list with one placeholder, hides
    /// the fields, renames five headers, and disables every listed validator and multi-part input.
    /// ddv_IntakeForm_DataBound calls it first, because running it after the dynamic setup would
    /// undo that setup.
    /// </summary>
    protected void sub_Initialize_IntakeForm()
    {
        DropDownList ddl_BOTeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_BOTeam");
        DropDownList ddl_QRTeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_QRTeam");

        string[] vParameterNames = { "Option", "SampleNo" };
        string[] vParameterValues = { "BOTeamList", hf_SampleNo.Value };
        PhoenixUtils.sub_DropDown(ddl_BOTeam, "p11_List_LookupCode", vParameterNames, vParameterValues);
        // The QR list starts with only this placeholder. The real team list is loaded only by
        // SavePopUp, when the sample has an Auditor row.
        ddl_QRTeam.Items.Add(new ListItem("-- Next Available Auditor --"));

        // The loop stops one short, so the last field stays visible. With 40 fields, indexes 0 to
        // 38 are hidden and 39 is kept.
        for (int i = 0; i < ddv_IntakeForm.Fields.Count - 1; i++)
        {
            ddv_IntakeForm.Fields[i].Visible = false;
        }

        // Each control's Parent is its cell and Parent.Parent its DetailsViewRow. The direct cast
        // throws if a control sits deeper than that. The RowIndex is then used as an index into
        // Fields, which relies on rows and fields lining up one to one.
        int loc1 = ((DetailsViewRow)ddv_IntakeForm.FindControl("txt_DocumentTypeNFC").Parent.Parent).RowIndex;
        int loc2 = ((DetailsViewRow)ddv_IntakeForm.FindControl("rbt_DeferredAccount").Parent.Parent).RowIndex;
        int loc3 = ((DetailsViewRow)ddv_IntakeForm.FindControl("txt_PlansBuilt").Parent.Parent).RowIndex;
        int loc4 = ((DetailsViewRow)ddv_IntakeForm.FindControl("txt_PlansRenewed").Parent.Parent).RowIndex;
        int loc5 = ((DetailsViewRow)ddv_IntakeForm.FindControl("txt_PlansCopied").Parent.Parent).RowIndex;

        // These header texts are what sub_Initialize_DynamicFields compares with LookupTitle.
        // Changing one here changes which configuration row applies to that field.
        ddv_IntakeForm.Fields[loc1].HeaderText = "Document Type NFC";
        ddv_IntakeForm.Fields[loc2].HeaderText = "Deferred Account";
        ddv_IntakeForm.Fields[loc3].HeaderText = "Plans Built";
        ddv_IntakeForm.Fields[loc4].HeaderText = "Plans Renewed";
        ddv_IntakeForm.Fields[loc5].HeaderText = "Plans Copied";
        #region Validators

        // The direct casts give null for a missing ID, and the Enabled assignments below then
        // throw a NullReferenceException.
        RequiredFieldValidator rfv_BOTeam = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_BOTeam");
        RequiredFieldValidator rfv_QRTeamMember = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_QRTeamMember");
        RequiredFieldValidator rfv_NewBenOptAdds = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_NewBenOptAdds");
        RequiredFieldValidator rfv_TransactionNo = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_TransactionNo");
        RequiredFieldValidator rfv_EffectiveDate = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_EffectiveDate");
        RequiredFieldValidator rfv_DocumentTypeNFC = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_DocumentTypeNFC");
        RequiredFieldValidator rfv_ClientCommitDate = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_ClientCommitDate");
        CustomValidator cv_AccountNo = (CustomValidator)ddv_IntakeForm.FindControl("cv_AccountNo");
        CustomValidator cv_AccountName = (CustomValidator)ddv_IntakeForm.FindControl("cv_AccountName");
        CustomValidator cv_TicketNumber = (CustomValidator)ddv_IntakeForm.FindControl("cv_TicketNumber");
        CustomValidator cv_OriginalAuditID = (CustomValidator)ddv_IntakeForm.FindControl("cv_OriginalAuditID");
        CustomValidator cv_SRNumber = (CustomValidator)ddv_IntakeForm.FindControl("cv_SRNumber");
        CustomValidator cv_Product = (CustomValidator)ddv_IntakeForm.FindControl("cv_Product");
        CustomValidator cv_Platform = (CustomValidator)ddv_IntakeForm.FindControl("cv_Platform");
        CustomValidator cv_Count = (CustomValidator)ddv_IntakeForm.FindControl("cv_Count");
        RequiredFieldValidator rfv_DocumentType = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_DocumentType");
        RequiredFieldValidator rfv_FundingType = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_FundingType");
        CustomValidator cv_SocInformation = (CustomValidator)ddv_IntakeForm.FindControl("cv_SocInformation");
        CustomValidator cv_ClassCount = (CustomValidator)ddv_IntakeForm.FindControl("cv_ClassCount");
        CustomValidator cv_InspectionData = (CustomValidator)ddv_IntakeForm.FindControl("cv_InspectionData");
        CustomValidator cv_ClientID = (CustomValidator)ddv_IntakeForm.FindControl("cv_ClientID");
        CustomValidator cv_StatementNo = (CustomValidator)ddv_IntakeForm.FindControl("cv_StatementNo");
        CustomValidator cv_InvoiceNo = (CustomValidator)ddv_IntakeForm.FindControl("cv_InvoiceNo");
        CustomValidator cv_InvoiceDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_InvoiceDate");
        CustomValidator cv_TemplateCompletedDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_TemplateCompletedDate");
        CustomValidator cv_ReconDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_ReconDate");
        RequiredFieldValidator rfv_AuditedOffShore = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_AuditedOffShore");
        CustomValidator cv_TerminationHoldTime = (CustomValidator)ddv_IntakeForm.FindControl("cv_TerminationHoldTime");
        RequiredFieldValidator rfv_WorkType = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_WorkType");
        RequiredFieldValidator rfv_BusinessType = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_BusinessType");
        RequiredFieldValidator rfv_BankEnrollment = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_BankEnrollment");
        RequiredFieldValidator rfv_LegReportNo = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_LegReportNo");
        RequiredFieldValidator rfv_Specialty = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_Specialty");
        RequiredFieldValidator rfv_DeferredAccount = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_DeferredAccount");
        RequiredFieldValidator rfv_FocusedAudit = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_FocusedAudit");
        RequiredFieldValidator rfv_E2EAudit = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_E2EAudit");
        RequiredFieldValidator rfv_PHAAudit = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PHAAudit");
        RequiredFieldValidator rfv_ClientExperienceAudit = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_ClientExperienceAudit");
        RequiredFieldValidator rfv_PreRelease = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PreRelease");
        RequiredFieldValidator rfv_MTCSN = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_MTCSN");
        RequiredFieldValidator rfv_Comments = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_Comments");

        TextBox txt_LiveSoc = ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox;
        TextBox txt_TestSoc = ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox;
        TextBox txt_ClassCount1 = ddv_IntakeForm.FindControl("txt_ClassCount1") as TextBox;
        TextBox txt_ClassCount2 = ddv_IntakeForm.FindControl("txt_ClassCount2") as TextBox;
        TextBox txt_InspectionData1 = ddv_IntakeForm.FindControl("txt_InspectionData1") as TextBox;
        TextBox txt_InspectionData2 = ddv_IntakeForm.FindControl("txt_InspectionData2") as TextBox;
        TextBox txt_Plan1 = ddv_IntakeForm.FindControl("txt_Plan1") as TextBox;
        TextBox txt_Plan2 = ddv_IntakeForm.FindControl("txt_Plan2") as TextBox;
        TextBox txt_Plan3 = ddv_IntakeForm.FindControl("txt_Plan3") as TextBox;
        TextBox txt_Plan4 = ddv_IntakeForm.FindControl("txt_Plan4") as TextBox;
        Label lbl_Comments = ddv_IntakeForm.FindControl("lbl_Comments") as Label;
        Label lbl_AdditionalComments = ddv_IntakeForm.FindControl("lbl_AdditionalComments") as Label;
        TextBox txt_AdditionalComments = ddv_IntakeForm.FindControl("txt_AdditionalComments") as TextBox;
        RequiredFieldValidator rfv_PlansBuilt = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PlansBuilt");
        RequiredFieldValidator rfv_PlansRenewed = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PlansRenewed");
        RequiredFieldValidator rfv_PlansCopied = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PlansCopied");

            
            // All validators start disabled. sub_Initialize_DynamicFields enables only those named
            // in a row's ValidatorID with IsRequired "1". rfv_QRTeamMember and the two date
            // validators are also switched later by the team dropdown handlers.
            rfv_BOTeam.Enabled = false;
            rfv_QRTeamMember.Enabled = false;
            rfv_NewBenOptAdds.Enabled = false;
            rfv_TransactionNo.Enabled = false;
            rfv_EffectiveDate.Enabled = false;
            rfv_DocumentTypeNFC.Enabled = false;
            rfv_ClientCommitDate.Enabled = false;

            cv_AccountNo.Enabled = false;
            cv_AccountName.Enabled = false;
            cv_TicketNumber.Enabled = false;
            cv_OriginalAuditID.Enabled = false;
            cv_SRNumber.Enabled = false;
            cv_Product.Enabled = false;
            cv_Platform.Enabled = false;
            cv_Count.Enabled = false;
            rfv_DocumentType.Enabled = false;
            rfv_FundingType.Enabled = false;
            cv_SocInformation.Enabled = false;
            cv_ClassCount.Enabled = false;
            cv_InspectionData.Enabled = false;
            cv_ClientID.Enabled = false;
            cv_StatementNo.Enabled = false;
            cv_InvoiceNo.Enabled = false;
            cv_InvoiceDate.Enabled = false;
            cv_TemplateCompletedDate.Enabled = false;
            cv_ReconDate.Enabled = false;
            rfv_AuditedOffShore.Enabled = false;
            cv_TerminationHoldTime.Enabled = false;
            rfv_WorkType.Enabled = false;
            rfv_BusinessType.Enabled = false;
            rfv_BankEnrollment.Enabled = false;
            rfv_LegReportNo.Enabled = false;
            rfv_Specialty.Enabled = false;
            rfv_DeferredAccount.Enabled = false;
            rfv_FocusedAudit.Enabled = false;
            rfv_E2EAudit.Enabled = false;
            rfv_PHAAudit.Enabled = false;
            rfv_ClientExperienceAudit.Enabled = false;
            rfv_PreRelease.Enabled = false;
            rfv_MTCSN.Enabled = false;
            rfv_Comments.Enabled = false;

            // Multi-part inputs start disabled. sub_Initialize_DynamicFields enables them as a
            // group when their validator ID appears in a configuration row.
            txt_LiveSoc.Enabled = false;
            txt_TestSoc.Enabled = false;

            txt_ClassCount1.Enabled = false;
            txt_ClassCount2.Enabled = false;
            txt_InspectionData1.Enabled = false;
            txt_InspectionData2.Enabled = false;
            txt_Plan1.Enabled = false;
            txt_Plan2.Enabled = false;
            txt_Plan3.Enabled = false;
            txt_Plan4.Enabled = false;
            // Both labels are cleared on every bind. DataBound refills lbl_Comments from the first
            // row of the form table.
            lbl_Comments.Text = "";
            lbl_AdditionalComments.Text = "";
            txt_AdditionalComments.Enabled = false;
            rfv_PlansBuilt.Enabled = false;
            rfv_PlansRenewed.Enabled = false;
            rfv_PlansCopied.Enabled = false;
            #endregion
    }
    /// <summary>
    /// Caches the form-level settings for the current sample in Session. ddv_IntakeForm_DataBound
    /// reads the Comments column of its first row.
    /// </summary>
    protected void sub_RefreshDynamicIntakeForm()
    {
        string[] vParameterNames = { "Option", "SampleNo" };
        string[] vParameterValues = { "Select", hf_SampleNo.Value };

        Session["DynamicIntakeForm"] = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeForm", vParameterNames, vParameterValues);
    }
    /// <summary>
    /// Returns the cached table, or null if it was never refreshed in this session. Callers then
    /// throw as soon as they touch Rows.
    /// </summary>
    protected DataTable sub_GetDynamicIntakeForm()
    {
        return (DataTable)Session["DynamicIntakeForm"];
    }
    /// <summary>
    /// Caches the per-field configuration for the sample. The columns this control reads are Alias,
    /// LookupTitle, ValidatorID, IsRequired, IsEditable, ControlID, PreSelected, MinimumValue,
    /// IsHidden and IsPrePopulated.
    /// </summary>
    protected void sub_RefreshDynamicIntakeFields()
    {
        string[] vParameterNames = { "Page", "SampleNo" };
        string[] vParameterValues = { "IntakeForm", hf_SampleNo.Value };
        Session["DynamicIntakeFields"] = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeFields", vParameterNames, vParameterValues);
    }
    /// <summary>
    /// The cache holds one table per session: the one for the sample bound last. Every handler that
    /// selects rows by LookupTitle reads from here.
    /// </summary>
    protected DataTable sub_GetDynamicIntakeFields()
    {
        return (DataTable)Session["DynamicIntakeFields"];
    }
    /// <summary>
    /// Refreshes both caches and then, for every configuration row, scans every field of the view.
    /// The work is rows times fields. A row may match more than one field, and any field no row
    /// matches stays hidden from sub_Initialize_IntakeForm.
    /// </summary>
    protected void sub_Initialize_DynamicFields()
    {
        sub_RefreshDynamicIntakeForm();
        sub_RefreshDynamicIntakeFields();

        DataTable Dynamicfields = sub_GetDynamicIntakeFields();

        foreach (DataRow rw in Dynamicfields.Rows)
        {
            foreach (DataControlField field in ddv_IntakeForm.Fields)
            {
                string alias = rw["Alias"].ToString();

                // The alias is compared in encoded form because headers are stored encoded below;
                // an alias "A & B" is kept as "A &amp; B". Once a header has been replaced by its
                // alias, LookupTitle no longer matches it, so the alias comparison keeps that
                // field matched on any later pass.
                if (field.HeaderText == rw["LookupTitle"].ToString() || field.HeaderText == HttpUtility.HtmlEncode(alias))
                {
                    string validatorID = rw["ValidatorID"].ToString();
                    string isRequired = rw["IsRequired"].ToString();
                    string isEditable = rw["IsEditable"].ToString();
                    string controlID = rw["ControlID"].ToString();
                    string preSelected = rw["PreSelected"].ToString();
                    string minimumValue = rw["MinimumValue"].ToString();
                    string isHidden = rw["IsHidden"].ToString();

                    // Any matching row shows the field, even one with IsHidden "1". Only Product
                    // and Platform are hidden again further down.
                    field.Visible = true;

                    if (alias != "")
                    {
                        field.HeaderText = HttpUtility.HtmlEncode(alias);
                    }

                    // A validator is enabled only when its row names it and IsRequired is "1". An
                    // ID that is not found is skipped by the null check, but an ID naming a
                    // control that is not a validator makes the cast throw InvalidCastException.
                    if (validatorID != "" && isRequired == "1")
                    {
                        BaseValidator validator = (BaseValidator)ddv_IntakeForm.FindControl(validatorID);
                        if (validator != null)
                        {
                            validator.Enabled = true;
                        }
                    }

                    // The Count row sets the count mode and the minimum. PreSelected "1" labels
                    // the boxes by LookUpNo and shows them per checked product; "2" shows the
                    // first box from the start. MinimumValue is parsed with Convert.ToInt32 in
                    // cv_Count_ServerValidate, so it must be an integer string. With no Count row,
                    // both hidden fields keep their earlier values.
                    if (field.HeaderText == "Count")
                    {
                        hf_IsProductCount.Value = preSelected;
                        hf_MinimumValue.Value = minimumValue;
                    }

                    // The single ControlID of the row is enabled only when IsEditable is "1". The
                    // cast throws if that control is not a WebControl.
                    WebControl control = (WebControl)ddv_IntakeForm.FindControl(controlID);
                    if (control != null)
                    {
                        ((WebControl)ddv_IntakeForm.FindControl(controlID)).Enabled = isEditable == "1";
                    }

                    // A composite field has one validator covering several text boxes, and
                    // ControlID can name only one control. So its boxes follow the same IsEditable
                    // flag by validator ID: two for SOC, class count and inspection data, and four
                    // for the plan counts.
                    if (validatorID == "cv_SocInformation")
                    {
                        ((TextBox)ddv_IntakeForm.FindControl("txt_LiveSoc")).Enabled = isEditable == "1";
                        ((TextBox)ddv_IntakeForm.FindControl("txt_TestSoc")).Enabled = isEditable == "1";
                    }

                    if (validatorID == "cv_ClassCount")
                    {
                        ((TextBox)ddv_IntakeForm.FindControl("txt_ClassCount1")).Enabled = isEditable == "1";
                        ((TextBox)ddv_IntakeForm.FindControl("txt_ClassCount2")).Enabled = isEditable == "1";
                    }

                    if (validatorID == "cv_InspectionData")
                    {
                        ((TextBox)ddv_IntakeForm.FindControl("txt_InspectionData1")).Enabled = isEditable == "1";
                        ((TextBox)ddv_IntakeForm.FindControl("txt_InspectionData2")).Enabled = isEditable == "1";
                    }

                    if (validatorID == "cv_Count")
                    {
                        ((TextBox)ddv_IntakeForm.FindControl("txt_Plan1")).Enabled = isEditable == "1";
                        ((TextBox)ddv_IntakeForm.FindControl("txt_Plan2")).Enabled = isEditable == "1";
                        ((TextBox)ddv_IntakeForm.FindControl("txt_Plan3")).Enabled = isEditable == "1";
                        ((TextBox)ddv_IntakeForm.FindControl("txt_Plan4")).Enabled = isEditable == "1";
                    }

                    // Every matched row overwrites this value, so after the loop it holds the
                    // IsHidden of the last row that matched.
                    hf_IsHidden.Value = isHidden;
                    // Hiding Product or Platform here matters later: sub_Load_List then disables
                    // the list, and sub_Validate_Checkbox lets it pass without a selection.
                    if (field.HeaderText == "Product" && isHidden == "1")
                    {
                        field.Visible = false;
                    }

                    if (field.HeaderText == "Platform" && isHidden == "1")
                    {
                        field.Visible = false;
                    }

                }
            }
        }
    }
    /// <summary>
    /// Fills the seventeen option lists, one query each. The category strings must match the
    /// configuration categories exactly. It then sets up the four count boxes. It runs after
    /// sub_Initialize_DynamicFields because it reads field visibility and hf_IsProductCount.
    /// </summary>
    protected void sub_Initialize_DynamicOptions()
    {
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_NewBenOptAdds") as RadioButtonList), "New Benefit Option/Product Add?");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_DeferredAccount") as RadioButtonList), "Deferred Account");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_FocusedAudit") as RadioButtonList), "Focused Audit");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_E2EAudit") as RadioButtonList), "E2E Audit");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_PHAAudit") as RadioButtonList), "PHA Audit");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_ClientExperienceAudit") as RadioButtonList), "Client Experience Audit");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_PreRelease") as RadioButtonList), "Pre Release");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_MTCSN") as RadioButtonList), "MTCSN");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_WorkType") as RadioButtonList), "Work Type");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_BusinessType") as RadioButtonList), "Business Type");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_FundingType") as RadioButtonList), "Funding Type");
        sub_Load_List((ddv_IntakeForm.FindControl("cbx_Platform") as CheckBoxList), "Platform");
        sub_Load_List((ddv_IntakeForm.FindControl("cbx_Product") as CheckBoxList), "Product");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_Specialty") as RadioButtonList), "Specialty");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_DocumentType") as RadioButtonList), "Document Type");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_AuditedOffShore") as RadioButtonList), "Audited Offshore");
        sub_Load_List((ddv_IntakeForm.FindControl("rbt_BankEnrollment") as RadioButtonList), "Bank Enrollment");

        //// Counts 

        string[] vParameterNames = { "Option", "Category", "SampleNo" };
        // The Count category returns one row per count type for this sample. All four boxes and
        // labels are hidden first, and only the rules below show any of them.
        string[] vParameterValues = { "Options", "Count", hf_SampleNo.Value };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeOptions", vParameterNames, vParameterValues);

        TextBox txt_Plan1 = ddv_IntakeForm.FindControl("txt_Plan1") as TextBox;
        TextBox txt_Plan2 = ddv_IntakeForm.FindControl("txt_Plan2") as TextBox;
        TextBox txt_Plan3 = ddv_IntakeForm.FindControl("txt_Plan3") as TextBox;
        TextBox txt_Plan4 = ddv_IntakeForm.FindControl("txt_Plan4") as TextBox;
        Label lbl_Count1 = ddv_IntakeForm.FindControl("lbl_Count1") as Label;
        Label lbl_Count2 = ddv_IntakeForm.FindControl("lbl_Count2") as Label;
        Label lbl_Count3 = ddv_IntakeForm.FindControl("lbl_Count3") as Label;
        Label lbl_Count4 = ddv_IntakeForm.FindControl("lbl_Count4") as Label;

        txt_Plan1.Visible = lbl_Count1.Visible = false;
        txt_Plan2.Visible = lbl_Count2.Visible = false;
        txt_Plan3.Visible = lbl_Count3.Visible = false;
        txt_Plan4.Visible = lbl_Count4.Visible = false;

        CheckBoxList cbl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        CheckBoxList cbl_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");

        // Mode "2" with at least one count option shows box and label 1 now. Mode "1" leaves all
        // four hidden until cbx_Product_SelectedIndexChanged shows them per checked product.
        if (dt.Rows.Count > 0 && hf_IsProductCount.Value == "2")
        {
            txt_Plan1.Visible = lbl_Count1.Visible = true;
        }

        // In mode "1" the label suffix is the row's LookUpNo, which must lie in 1 to 4 to match
        // the product checkbox values; rows with LookUpNo 2 and 4 fill lbl_Count2 and lbl_Count4.
        // Otherwise labels fill by position, and a fifth row finds no label and throws a
        // NullReferenceException. The label texts are sent as Plan1Type to Plan4Type on Save.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (hf_IsProductCount.Value == "1")
            {
                string id = dt.Rows[i]["LookUpNo"].ToString();
                (ddv_IntakeForm.FindControl("lbl_Count" + id.ToString()) as Label).Text = HttpUtility.HtmlEncode(dt.Rows[i]["LookupTitle"].ToString());
            }
            else
            {
                (ddv_IntakeForm.FindControl("lbl_Count" + (i + 1).ToString()) as Label).Text = HttpUtility.HtmlEncode(dt.Rows[i]["LookupTitle"].ToString());
            }
        }

    }
    /// <summary>
    /// Appends one item per option row, with LookupTitle as the text and LookupNo as the value, and
    /// preselects each row with IsDefault "1". Items are only added, never cleared. A null list,
    /// when the as-cast fails, throws at list.Items.
    /// </summary>
    protected void sub_Load_List(ListControl list, string Category)
    {
        string[] vParameterNames = { "Option", "SampleNo", "Category" };
        string[] vParameterValues = { "Options", hf_SampleNo.Value, Category };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeOptions", vParameterNames, vParameterValues);

        foreach (DataRow rw in dt.Rows)
        {
            list.Items.Add(new ListItem(rw["LookupTitle"].ToString(), rw["LookupNo"].ToString()));

            if (rw["IsDefault"].ToString() == "1")
            {
                list.Items[list.Items.Count - 1].Selected = true;
            }
        }
        // Once filled, the list is disabled if its row's field was left hidden by the dynamic
        // setup. This relies on the list sitting directly in a DetailsView cell.
        int index = ((DetailsViewRow)list.Parent.Parent).RowIndex;
        if (ddv_IntakeForm.Fields[index].Visible == false)
        {
            list.Enabled = false;
        }
    }
    #endregion Methods

    #region Details View Control
    /// <summary>
    /// The order matters: baseline reset, then the configuration, then the options, because each
    /// step reads what the one before it set. The comment text then comes from the first row of the
    /// form table, which must have at least one row or Rows[0] throws.
    /// </summary>
    protected void ddv_IntakeForm_DataBound(object sender, EventArgs e)
    {
        sub_Initialize_IntakeForm();
        sub_Initialize_DynamicFields();
        sub_Initialize_DynamicOptions();

        Label lbl_Comments = ddv_IntakeForm.FindControl("lbl_Comments") as Label;
        DataTable Dynamicfields = sub_GetDynamicIntakeForm();                

        // An existing column never returns a C# null; a database null comes back as DBNull, whose
        // ToString is "". So it is the second test that filters out empty comments.
        if (Dynamicfields.Rows[0]["Comments"] != null && Dynamicfields.Rows[0]["Comments"].ToString() != "")
        {
            lbl_Comments.Text = HttpUtility.HtmlEncode(Dynamicfields.Rows[0]["Comments"].ToString());
        }

    }

    /// <summary>
    /// Save does nothing unless Page.IsValid. If any enabled validator fails, the form stays open
    /// with its messages. Close is checked separately and skips validation.
    /// </summary>
    protected void ddv_IntakeForm_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if ((e.CommandName == "Save"))
        {
            if (this.Page.IsValid)
            {
                #region Declaration

                #region User Info
                String vSamUserNo = hf_SamUserNo.Value;
                #endregion User Info

                #region Primary Key
                String sample = hf_SampleNo.Value;
                String vSampleRoutingNo = hf_SampleRoutingNo.Value;
                #endregion Primary Key

                #region Additional
                // These Session values are the ones btn_Search_Click seeded or the search pop-up
                // replaced. They are read with ToString, so a missing key throws here.
                String vUniqueID = Session["UniqueID"].ToString();
                String vAccountEffectiveDate = Session["AccountEffectiveDate"].ToString();
                #endregion

                #region Intake Fields
                String vAccountNo = ((TextBox)ddv_IntakeForm.FindControl("txt_AccountNo")).Text;
                String vAccountName = ((TextBox)ddv_IntakeForm.FindControl("txt_AccountName")).Text;
                String vBOTeamMemberNo = (ddv_IntakeForm.FindControl("ddl_BOTeamMember") as DropDownList).SelectedValue;
                String vBOTeamNo = (ddv_IntakeForm.FindControl("ddl_BOTeam") as DropDownList).SelectedValue;
                String vTeamMemberNo = (ddv_IntakeForm.FindControl("ddl_QRTeamMember") as DropDownList).SelectedValue;
                String vBusinessTypeNo = (ddv_IntakeForm.FindControl("rbt_BusinessType") as RadioButtonList).SelectedValue;
                String vDeferredAccount = (ddv_IntakeForm.FindControl("rbt_DeferredAccount") as RadioButtonList).SelectedValue;
                String vFocusedAudit = (ddv_IntakeForm.FindControl("rbt_FocusedAudit") as RadioButtonList).SelectedValue;
                String vClientExperienceAudit = (ddv_IntakeForm.FindControl("rbt_ClientExperienceAudit") as RadioButtonList).SelectedValue;
                String vFundingTypeNo = (ddv_IntakeForm.FindControl("rbt_FundingType") as RadioButtonList).SelectedValue;
                String vNewBenOptAdds = (ddv_IntakeForm.FindControl("rbt_NewBenOptAdds") as RadioButtonList).SelectedValue;
                String vSpecialtyNo = (ddv_IntakeForm.FindControl("rbt_Specialty") as RadioButtonList).SelectedValue;
                String vDocumentTypeNo = (ddv_IntakeForm.FindControl("rbt_DocumentType") as RadioButtonList).SelectedValue;
                String vClientCommitDate = (ddv_IntakeForm.FindControl("txt_ClientCommitDate") as TextBox).Text;
                // For list controls Text returns the selected value, so ReportMonth and
                // AuditedOffShore carry values, not display text.
                String vReportMonth = (ddv_IntakeForm.FindControl("ddl_ReportMonth") as DropDownList).Text;
                String vLegReportNo = (ddv_IntakeForm.FindControl("txt_LegReportNo") as TextBox).Text;
                String vPreRelease = (ddv_IntakeForm.FindControl("rbt_PreRelease") as RadioButtonList).SelectedValue;
                String vEffectiveDate = (ddv_IntakeForm.FindControl("txt_EffectiveDate") as TextBox).Text;
                String vTransactionNo = (ddv_IntakeForm.FindControl("txt_TransactionNo") as TextBox).Text;
                String vComments = (ddv_IntakeForm.FindControl("txt_Comments") as TextBox).Text;
                String vAdditionalComments = (ddv_IntakeForm.FindControl("txt_AdditionalComments") as TextBox).Text;
                String vDocumentTypeNFC = (ddv_IntakeForm.FindControl("txt_DocumentTypeNFC") as TextBox).Text;
                String vPHAAudit = (ddv_IntakeForm.FindControl("rbt_PHAAudit") as RadioButtonList).SelectedValue;
                String vMTCSN = (ddv_IntakeForm.FindControl("rbt_MTCSN") as RadioButtonList).SelectedValue;
                String vE2EAudit = (ddv_IntakeForm.FindControl("rbt_E2EAudit") as RadioButtonList).SelectedValue;
                String vTicketNumber = (ddv_IntakeForm.FindControl("txt_TicketNumber") as TextBox).Text;
                String vOriginalAuditID = (ddv_IntakeForm.FindControl("txt_OriginalAuditID") as TextBox).Text;
                String vWorkType = (ddv_IntakeForm.FindControl("rbt_WorkType") as RadioButtonList).SelectedValue;
                String vSRNumber = (ddv_IntakeForm.FindControl("txt_SRNumber") as TextBox).Text;
                String vClientID = (ddv_IntakeForm.FindControl("txt_ClientID") as TextBox).Text;
                String vStatementNo = (ddv_IntakeForm.FindControl("txt_StatementNo") as TextBox).Text;
                String vInvoiceNo = (ddv_IntakeForm.FindControl("txt_InvoiceNo") as TextBox).Text;
                String vInvoiceDate = (ddv_IntakeForm.FindControl("txt_InvoiceDate") as TextBox).Text;
                String vTemplateCompletedDate = (ddv_IntakeForm.FindControl("txt_TemplateCompletedDate") as TextBox).Text;
                String vReconDate = (ddv_IntakeForm.FindControl("txt_ReconDate") as TextBox).Text;
                String vAuditedOffShore = (ddv_IntakeForm.FindControl("rbt_AuditedOffShore") as RadioButtonList).Text;
                String vTerminationHoldTime = (ddv_IntakeForm.FindControl("txt_TerminationHoldTime") as TextBox).Text;
                String vBankEnrollment = (ddv_IntakeForm.FindControl("rbt_BankEnrollment") as RadioButtonList).SelectedValue;
                String vPlansBuilt = (ddv_IntakeForm.FindControl("txt_PlansBuilt") as TextBox).Text;
                String vPlansRenewed = (ddv_IntakeForm.FindControl("txt_PlansRenewed") as TextBox).Text;
                String vPlansCopied = (ddv_IntakeForm.FindControl("txt_PlansCopied") as TextBox).Text;

                TextBox tbLiveSoc = (ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox);
                TextBox tbTestSoc = (ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox);
                TextBox tbClassCount1 = (ddv_IntakeForm.FindControl("txt_ClassCount1") as TextBox);
                TextBox tbClassCount2 = (ddv_IntakeForm.FindControl("txt_ClassCount2") as TextBox);
                TextBox tbInspectionData1 = (ddv_IntakeForm.FindControl("txt_InspectionData1") as TextBox);
                TextBox tbInspectionData2 = (ddv_IntakeForm.FindControl("txt_InspectionData2") as TextBox);
                // Hidden multi-part boxes send "". The single InspectionData value takes part 1
                // when it is visible and part 2 otherwise; for document type "4", part 1 is
                // hidden, so part 2 is used.
                String vLiveSoc = tbLiveSoc.Visible ? tbLiveSoc.Text : "";
                String vTestSoc = tbTestSoc.Visible ? tbTestSoc.Text : "";
                String vClassCount1 = tbClassCount1.Visible ? tbClassCount1.Text : "";
                String vClassCount2 = tbClassCount2.Visible ? tbClassCount2.Text : "";
                String vInspectionData1 = tbInspectionData1.Visible ? tbInspectionData1.Text : "";
                String vInspectionData2 = tbInspectionData2.Visible ? tbInspectionData2.Text : "";

                String vInspectionData = tbInspectionData1.Visible ? vInspectionData1 : vInspectionData2;

                #region Counts
                TextBox tbPlan1 = (ddv_IntakeForm.FindControl("txt_Plan1") as TextBox);
                TextBox tbPlan2 = (ddv_IntakeForm.FindControl("txt_Plan2") as TextBox);
                TextBox tbPlan3 = (ddv_IntakeForm.FindControl("txt_Plan3") as TextBox);
                TextBox tbPlan4 = (ddv_IntakeForm.FindControl("txt_Plan4") as TextBox);
                Label lbCount1 = (ddv_IntakeForm.FindControl("lbl_Count1") as Label);
                Label lbCount2 = (ddv_IntakeForm.FindControl("lbl_Count2") as Label);
                Label lbCount3 = (ddv_IntakeForm.FindControl("lbl_Count3") as Label);
                Label lbCount4 = (ddv_IntakeForm.FindControl("lbl_Count4") as Label);

                // Counts and their labels are sent only for visible boxes. In mode "1" with
                // products 1 and 3 checked, vPlan1, vPlan3, vCount1 and vCount3 hold values, while
                // the 2 and 4 values are "".
                String vPlan1 = tbPlan1.Visible ? tbPlan1.Text : "";
                String vPlan2 = tbPlan2.Visible ? tbPlan2.Text : "";
                String vPlan3 = tbPlan3.Visible ? tbPlan3.Text : "";
                String vPlan4 = tbPlan4.Visible ? tbPlan4.Text : "";
                String vCount1 = lbCount1.Visible ? lbCount1.Text : "";
                String vCount2 = lbCount2.Visible ? lbCount2.Text : "";
                String vCount3 = lbCount3.Visible ? lbCount3.Text : "";
                String vCount4 = lbCount4.Visible ? lbCount4.Text : "";
                #endregion
                #endregion
                #endregion Declaration

                string[] parameterNames;
                string[] parameterValues;
                #region Method
                // A fresh GUID per save is sent as CountID. In the document type "5" path both
                // inserts share it. It is separate from the UniqueID taken from Session.
                Guid guid = Guid.NewGuid();
                String _UniqueID = guid.ToString();

                #region Contingency Option for apex pages

                #region Apex - NOT
                DataTable Dynamicfields = sub_GetDynamicIntakeFields();
                // When the sample has a Class Count row and the document type is 3, 4 or 5, the
                // first count type becomes "Class Count". Its number becomes class count part 1
                // for "3" and part 2 for "4". Example: type "4" with part 2 = "12" sends Plan1Type
                // "Class Count" and Plan1Count "12". Type "5" keeps vPlan1, because its path sends
                // the class counts directly.
                DataRow[] Rows = Dynamicfields.Select("LookupTitle = 'Class Count'");
                vCount1 = ((vDocumentTypeNo == "3" || vDocumentTypeNo == "4" || vDocumentTypeNo == "5") && (Rows.Length > 0 && Rows[0] != null)) ? "Class Count" : vCount1;
                vPlan1 = (vDocumentTypeNo == "3" && Rows.Length > 0 && Rows[0] != null) ? vClassCount1 : (vDocumentTypeNo == "4" && Rows.Length > 0 && Rows[0] != null) ? vClassCount2 : vPlan1;

                // Selected items are joined by display text with a trailing comma. Products A and
                // C give "A,C,", and no selection gives "".
                string checkboxlistProduct = "";
                CheckBoxList cbl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
                foreach (ListItem li in cbl_Product.Items)
                {
                    if (li.Selected == true)
                    {
                        checkboxlistProduct = checkboxlistProduct + li.Text + ",";
                    }
                }

                string checkboxlistPlatform = "";
                CheckBoxList cbl_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");

                foreach (ListItem li in cbl_Platform.Items)
                {
                    if (li.Selected == true)
                    {
                        checkboxlistPlatform = checkboxlistPlatform + li.Text + ",";
                    }
                }
                //// Apex Pages - NOT 

                if (vDocumentTypeNo == "6")
                {
                    // Document type "6" sends a notification and then inserts through
                    // p11_Load_NotInScope only. p11_Load_IntakeForm is not called, so
                    // hf_UniqueInstanceNo keeps its previous value.
                    parameterNames = new string[] { "BONo", "BOTeamNo", "TransactionNo", "AccountName", "ReportMonth" };
                    parameterValues = new string[] { vBOTeamMemberNo, vBOTeamNo, vTransactionNo, vAccountName, vReportMonth };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_NotInScope_Notification", parameterNames, parameterValues);

                    parameterNames = new string[] { "Option", "SampleNo", "BONo", "BOTeamNo", "BusinessTypeNo", "AccountNo", "AccountName", "TransactionNo", "ReportMonth", "PlatformList", "CreatorUserNo" };
                    parameterValues = new string[] { "Insert", sample, vBOTeamMemberNo, vBOTeamNo, vBusinessTypeNo, vAccountNo, vAccountName, vTransactionNo, vReportMonth, checkboxlistPlatform, vSamUserNo };
                    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Load_NotInScope", parameterNames, parameterValues);
                }

                //////// Apex - Live
                else if (vDocumentTypeNo == "5")
                {
                    // Document type "5" makes two inserts. The first sends DocumentTypeNo "3" with
                    // class count part 1 and inspection data part 1; the second sends "4" with the
                    // part 2 values. In both, the class count takes the Plan1Count slot. Names and
                    // values pair up by position, so a new parameter must go at the same position
                    // in both arrays.
                    parameterNames = new string[] { "Option", "AccountNo", "SampleRoutingNo", "BusinessTypeNo", "TransactionNo", "NewBenOptAdds", "EffectiveDate", "ReportMonth",
                        "FundingTypeNo", "DeferredAccount", "FocusedAudit", "ClientExperienceAudit", "SamUserNo","QRNo", "BONo", "Comments", "AdditionalComments", "UniqueID", "PlatformList",
                        "ProductList", "SpecialtyNo", "DocumentTypeNo", "PreRelease", "SampleNo", "AccountEffectiveDate", "Plan1Type", "Plan2Type", "Plan3Type", "Plan4Type", "Plan1Count", "Plan2Count", "Plan3Count", "Plan4Count",
                        "MTCSN","LiveSoc","TestSoc","InspectionData","CountID"};
                    parameterValues = new string[] { "Insert", vAccountNo, vSampleRoutingNo, vBusinessTypeNo, vTransactionNo, vNewBenOptAdds, vEffectiveDate, vReportMonth, 
                        vFundingTypeNo, vDeferredAccount, vFocusedAudit, vClientExperienceAudit, vSamUserNo, vTeamMemberNo, vBOTeamMemberNo, vComments, vAdditionalComments,
                        vUniqueID, checkboxlistPlatform, checkboxlistProduct, vSpecialtyNo, "3", vPreRelease, sample, vAccountEffectiveDate, vCount1, vCount2, vCount3, vCount4, vClassCount1, vPlan2,
                        vPlan3, vPlan4, vMTCSN,vLiveSoc,vTestSoc,vInspectionData1,_UniqueID};
                    // The scalar from the first insert is overwritten by the second, so only the
                    // second insert's result remains.
                    hf_UniqueInstanceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Load_IntakeForm", parameterNames, parameterValues);

                    //////// Apex - Test
                    parameterNames = new string[] { "Option", "AccountNo", "SampleRoutingNo", "BusinessTypeNo", "TransactionNo", "NewBenOptAdds", "EffectiveDate", "ReportMonth",
                        "FundingTypeNo", "DeferredAccount", "FocusedAudit", "ClientExperienceAudit", "SamUserNo","QRNo", "BONo", "Comments", "AdditionalComments", "UniqueID", "PlatformList",
                        "ProductList", "SpecialtyNo", "DocumentTypeNo", "PreRelease", "SampleNo", "AccountEffectiveDate", "Plan1Type", "Plan2Type", "Plan3Type", "Plan4Type", "Plan1Count", "Plan2Count", "Plan3Count", "Plan4Count",
                        "MTCSN","LiveSoc","TestSoc","InspectionData","CountID"};
                    parameterValues = new string[] { "Insert", vAccountNo, vSampleRoutingNo, vBusinessTypeNo, vTransactionNo, vNewBenOptAdds, vEffectiveDate, vReportMonth, 
                        vFundingTypeNo, vDeferredAccount, vFocusedAudit, vClientExperienceAudit, vSamUserNo, vTeamMemberNo, vBOTeamMemberNo, vComments, vAdditionalComments,
                        vUniqueID, checkboxlistPlatform, checkboxlistProduct, vSpecialtyNo, "4", vPreRelease, sample, vAccountEffectiveDate, vCount1, vCount2, vCount3, vCount4, vClassCount2, vPlan2,
                        vPlan3, vPlan4, vMTCSN,vLiveSoc,vTestSoc,vInspectionData2,_UniqueID };
                    // This result is what hf_UniqueInstanceNo holds when uc_UniqueInstanceNo is
                    // raised for type "5".
                    hf_UniqueInstanceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Load_IntakeForm", parameterNames, parameterValues);
                }
                else
                {
                    //////// Life +
                    parameterNames = new string[] { "Option", "AccountNo", "AccountName", "SampleRoutingNo", "BusinessTypeNo", "TransactionNo",
                        "NewBenOptAdds", "EffectiveDate", "DocumentTypeNFC", "ClientCommitDate", "ReportMonth", "PHAAudit", "FundingTypeNo", "DeferredAccount", "FocusedAudit",
                        "ClientExperienceAudit", "SamUserNo", "QRNo", "BONo", "Comments", "AdditionalComments", "UniqueID", "PlatformList", "ProductList", "SpecialtyNo", "DocumentTypeNo", "PreRelease", "SampleNo", "AccountEffectiveDate",
                        "Plan1Type", "Plan2Type", "Plan3Type", "Plan4Type", "Plan1Count", "Plan2Count", "Plan3Count", "Plan4Count", "MTCSN", "LiveSoc", "TestSoc", "InspectionData","CountID", "LegReportNo", "E2EAudit",
                        "WorkTypeNo", "SRNumber", "TicketNumber", "OriginalAuditID", "ClientID", "StatementNo", "InvoiceNo", "InvoiceDate", "TemplateCompletedDate", "ReconDate",
                        "AuditedOffShore", "TerminationHoldTime", "BankEnrollmentNo", "PlansBuilt", "PlansRenewed", "PlansCopied"};
                    // All other document types make one insert with the full parameter set,
                    // including the document type as selected and the Class Count overrides from
                    // above. As above, a parameter must sit at the same position in the names
                    // array and the values array.
                    parameterValues = new string[] { "Insert", vAccountNo, vAccountName, vSampleRoutingNo, vBusinessTypeNo, vTransactionNo,
                        vNewBenOptAdds, vEffectiveDate, vDocumentTypeNFC, vClientCommitDate, vReportMonth, vPHAAudit, vFundingTypeNo, vDeferredAccount, vFocusedAudit,
                        vClientExperienceAudit, vSamUserNo, vTeamMemberNo, vBOTeamMemberNo, vComments, vAdditionalComments, vUniqueID, checkboxlistPlatform, checkboxlistProduct, vSpecialtyNo, vDocumentTypeNo, vPreRelease, sample, vAccountEffectiveDate,
                        vCount1, vCount2, vCount3, vCount4, vPlan1, vPlan2, vPlan3, vPlan4, vMTCSN,vLiveSoc,vTestSoc,vInspectionData,_UniqueID,vLegReportNo, vE2EAudit,
                        vWorkType, vSRNumber, vTicketNumber, vOriginalAuditID, vClientID, vStatementNo, vInvoiceNo, vInvoiceDate, vTemplateCompletedDate, vReconDate,
                        vAuditedOffShore , vTerminationHoldTime , vBankEnrollment , vPlansBuilt, vPlansRenewed , vPlansCopied };
                    hf_UniqueInstanceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Load_IntakeForm", parameterNames, parameterValues);
                }
                #endregion
                #endregion
                #endregion Method
                // After any save path the form is switched back to read-only and hidden, and only
                // then are subscribers notified.
                ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
                ddv_IntakeForm.Visible = false;
                sub_SendUniqueInstanceNo();
            }
        }

        if ((e.CommandName == "Close"))
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_IntakeForm.Visible = false;
            sub_SendUniqueInstanceNo();
        }
    }

    #endregion Details View Control

    #region Button Click

    /// <summary>
    /// Shows the form in Insert mode and seeds the account keys with "0", so SavePopUp and Save
    /// find values even if the pop-up stores none. AccountEffectiveDate is seeded with "" instead.
    /// The search page gets the sample title in its query string, and the modal extender opens it.
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        ddv_IntakeForm.ChangeMode(DetailsViewMode.Insert);
        ddv_IntakeForm.Visible = true;

        Session["AccountNo"] = "0";
        Session["AccountName"] = "0";
        Session["TransactionNo"] = "0";
        Session["EffectiveDate"] = "0";
        Session["UniqueID"] = "0";
        Session["AccountEffectiveDate"] = "";

        ifm_Child.Attributes.Add("src", "p11_Search_Account.aspx?SampleTitle=" + uc_SampleDropDown.SampleTitle);
        mpe_iFramePage.Show();
    }

    /// <summary>
    /// Notifies the host without saving or changing the form.
    /// </summary>
    protected void btn_Return_Click(Object sender, EventArgs e)
    {
        sub_SendUniqueInstanceNo();
    }

    #endregion

    #region User-defined Function

    /// <summary>
    /// Convert.ToInt32 throws FormatException on a sample value that is not numeric. Refresh sets
    /// "0", which takes the hide branch.
    /// </summary>
    protected void sub_Open()
    {
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);

        if (Convert.ToInt32(hf_SampleNo.Value) > 0)
        {
            ((WebControl)btn_Search).Enabled = true;
            // Calls the click handler directly, with null arguments it never reads, so picking a
            // sample opens the search pop-up right away.
            btn_Search_Click(null, null);
        }
        else
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_IntakeForm.Visible = false;
            ((WebControl)btn_Search).Enabled = false;
        }
    }

    #endregion User-defined Function

    #region Validation

    #region User_Data

    #region Drop Down
    /// <summary>
    /// BO team index 0 hides the member list; any other team reloads it. A location number for the
    /// team is then looked up, and it decides which of the two dates is editable.
    /// </summary>
    protected void ddl_BOTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_BOTeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_BOTeam");
        DropDownList ddl_BOTeamMember = (DropDownList)ddv_IntakeForm.FindControl("ddl_BOTeamMember");
        TextBox txt_TemplateCompletedDate = (TextBox)ddv_IntakeForm.FindControl("txt_TemplateCompletedDate");
        TextBox txt_ReconDate = (TextBox)ddv_IntakeForm.FindControl("txt_ReconDate");
        ImageButton ibt_TemplateCompletedDate = (ImageButton)ddv_IntakeForm.FindControl("ibt_TemplateCompletedDate");
        ImageButton ibt_ReconDate = (ImageButton)ddv_IntakeForm.FindControl("ibt_ReconDate");
        CustomValidator cv_TemplateCompletedDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_TemplateCompletedDate");
        CustomValidator cv_ReconDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_ReconDate");


        if (ddl_BOTeam.SelectedIndex == 0)
        {
            ddl_BOTeamMember.Visible = false;
        }
        else
        {
            string[] vParameterNames1 = { "Option", "TeamNo" };
            string[] vParameterValues1 = { "BOTeamMemberList", ddl_BOTeam.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_BOTeamMember, "p11_List_LookupCode", vParameterNames1, vParameterValues1);
            ddl_BOTeamMember.Visible = true;
        }

        string[] vParameterNames = { "Option", "BOTeam" };
        string[] vParameterValues = { "BOLocationIntake", ddl_BOTeam.SelectedValue };
        hf_LocationNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_BO_TeamMember", vParameterNames, vParameterValues);

        DataTable Dynamicfields = sub_GetDynamicIntakeFields();
        DataRow[] bRows = Dynamicfields.Select("LookupTitle = 'Template Completed Date'");
        DataRow[] cRows = Dynamicfields.Select("LookupTitle = 'Recon Date'");

        if (bRows.Length > 0 && bRows[0] != null && bRows[0]["IsEditable"].ToString() == "1")
        {
            // Applies only where the configuration marks the date editable. Location "1" disables
            // Template Completed Date and enables Recon Date, and any other value does the
            // reverse; the validator and calendar button follow the text box. Both texts are
            // cleared on every team change.
            txt_TemplateCompletedDate.Enabled = ibt_TemplateCompletedDate.Enabled = cv_TemplateCompletedDate.Enabled = hf_LocationNo.Value == "1" ? false : true;
            txt_TemplateCompletedDate.Text = "";
        }
        if (cRows.Length > 0 && cRows[0] != null && cRows[0]["IsEditable"].ToString() == "1")
        {
            txt_ReconDate.Enabled = ibt_ReconDate.Enabled = cv_ReconDate.Enabled = hf_LocationNo.Value == "1" ? true : false;
            txt_ReconDate.Text = "";
        }        
    }

    /// <summary>
    /// Index 0 is the placeholder. Choosing it hides and empties the member list and drops its
    /// required check. Any real team loads the members and makes a member required.
    /// </summary>
    protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_QRTeam = (DropDownList)ddv_IntakeForm.FindControl("ddl_QRTeam");
        DropDownList ddl_QRTeamMember = (DropDownList)ddv_IntakeForm.FindControl("ddl_QRTeamMember");
        RequiredFieldValidator rfv_QRTeamMember = (RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_QRTeamMember");

        if (ddl_QRTeam.SelectedIndex == 0)
        {
            ddl_QRTeamMember.Visible = false;
            ddl_QRTeamMember.Items.Clear();
            rfv_QRTeamMember.Enabled = false;
        }
        else
        {
            string[] vParameterNames = { "Option", "TeamNo" };
            string[] vParameterValues = { "QRTeamMemberList", ddl_QRTeam.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_QRTeamMember, "p11_List_LookupCode", vParameterNames, vParameterValues);
            ddl_QRTeamMember.Visible = true;
            rfv_QRTeamMember.Enabled = true;
        }
    }
    #endregion Drop Down

    #region Check Box
    /// <summary>
    /// Works only in count mode "1" and when the row holding lbl_Count1 is visible. Each product's
    /// value is the suffix of its count box: checking value 3 shows txt_Plan3 set to "1", and
    /// unchecking hides and clears it. Re-checking resets a typed count to "1". A value outside 1
    /// to 4 throws a NullReferenceException.
    /// </summary>
    protected void cbx_Product_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList cbl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        int index = ((DetailsViewRow)ddv_IntakeForm.FindControl("lbl_Count1").Parent.Parent).RowIndex;

        if (cbl_Product.Items.Count > 0 && hf_IsProductCount.Value == "1" && ddv_IntakeForm.Fields[index].Visible == true)
        {

            foreach (ListItem li in cbl_Product.Items)
            {
                TextBox vTextBox = ddv_IntakeForm.FindControl("txt_Plan" + li.Value.ToString()) as TextBox;
                Label vLabel = ddv_IntakeForm.FindControl("lbl_Count" + li.Value.ToString()) as Label;
                if (li.Selected == true)
                {
                    vTextBox.Visible = vLabel.Visible = true;
                    vTextBox.Text = "1";
                }
                else
                {
                    vTextBox.Visible = vLabel.Visible = false;
                    vTextBox.Text = "";
                }
            }
        }
    }

    /// <summary>
    /// Product must have at least one item checked, unless its row is hidden or it has no items.
    /// </summary>
    protected void cv_Product_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        sub_Validate_Checkbox(cbl_Product, args);
    }

    protected void cv_Platform_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbl_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");
        sub_Validate_Checkbox(cbl_Platform, args);
    }

    /// <summary>
    /// Passes when the field's row is hidden or the list is empty. Otherwise at least one checked
    /// item is needed, and the loop returns at the first one found.
    /// </summary>
    protected void sub_Validate_Checkbox(CheckBoxList cbx, ServerValidateEventArgs args)
    {
        int index = ((DetailsViewRow)cbx.Parent.Parent).RowIndex;
        bool visible = ddv_IntakeForm.Fields[index].Visible;

        if (visible == true && cbx.Items.Count > 0)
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
    #endregion Check Box

    #region Count
    /// <summary>
    /// Each visible count box must be numeric and at least hf_MinimumValue; hidden boxes are
    /// ignored. With a minimum of 1, a visible "0" fails. An empty or non-numeric minimum makes
    /// Convert.ToInt32 throw. The check is skipped, leaving the result valid, when cv_Product has
    /// already failed; if cv_Product has not run yet, its IsValid is still true.
    /// </summary>
    protected void cv_Count_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_Plan1 = ddv_IntakeForm.FindControl("txt_Plan1") as TextBox;
        TextBox txt_Plan2 = ddv_IntakeForm.FindControl("txt_Plan2") as TextBox;
        TextBox txt_Plan3 = ddv_IntakeForm.FindControl("txt_Plan3") as TextBox;
        TextBox txt_Plan4 = ddv_IntakeForm.FindControl("txt_Plan4") as TextBox;
        CustomValidator cv_Product = ddv_IntakeForm.FindControl("cv_Product") as CustomValidator;

        bool valid = true;
        int minCount = Convert .ToInt32(hf_MinimumValue.Value);

        if (cv_Product.IsValid)
        {
            if ((txt_Plan1.Visible == false || (PhoenixUtils.IsNumeric(txt_Plan1.Text) && Convert.ToInt32(txt_Plan1.Text) >= minCount)) &&
                (txt_Plan2.Visible == false || (PhoenixUtils.IsNumeric(txt_Plan2.Text) && Convert.ToInt32(txt_Plan2.Text) >= minCount)) &&
                (txt_Plan3.Visible == false || (PhoenixUtils.IsNumeric(txt_Plan3.Text) && Convert.ToInt32(txt_Plan3.Text) >= minCount)) &&
                (txt_Plan4.Visible == true ? PhoenixUtils.IsNumeric(txt_Plan4.Text) && Convert.ToInt32(txt_Plan4.Text) >= minCount : true))
            {
                valid = true;
            }
            else
            {
                valid = false;
            }
        }

        args.IsValid = valid;
    }
    #endregion

    #region Radio Button
    /// <summary>
    /// Acts only when the sample has both Class Count and Inspection Data rows and the list offers
    /// any of the values 3 to 6. Both pairs of class count and inspection boxes are shown first,
    /// then narrowed by the choice.
    /// </summary>
    protected void rbt_DocumentType_SelectedIndexChanged(object sender, EventArgs e)
    {
        #region Fields
        RadioButtonList rbt_DocumentType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_DocumentType");
        
        int index1 = ((DetailsViewRow)ddv_IntakeForm.FindControl("lbl_LiveSoc").Parent.Parent).RowIndex;
        #endregion

        DataTable Dynamicfields = sub_GetDynamicIntakeFields();
        DataRow[] Rows = Dynamicfields.Select("LookupTitle = 'Class Count'");
        DataRow[] Rows2 = Dynamicfields.Select("LookupTitle = 'Inspection Data'");
        if (Rows.Length > 0 && Rows[0] != null && Rows2.Length > 0 && Rows2[0] != null )
        {
            if (rbt_DocumentType.Items.FindByValue("3") != null || rbt_DocumentType.Items.FindByValue("4") != null || rbt_DocumentType.Items.FindByValue("5") != null || rbt_DocumentType.Items.FindByValue("6") != null)
            {
                Label lbl_ClassCount1 = ddv_IntakeForm.FindControl("lbl_ClassCount1") as Label;
                Label lbl_ClassCount2 = ddv_IntakeForm.FindControl("lbl_ClassCount2") as Label;
                TextBox txt_ClassCount1 = ddv_IntakeForm.FindControl("txt_ClassCount1") as TextBox;
                TextBox txt_ClassCount2 = ddv_IntakeForm.FindControl("txt_ClassCount2") as TextBox;
                Label lbl_InspectionData1 = ddv_IntakeForm.FindControl("lbl_InspectionData1") as Label;
                Label lbl_InspectionData2 = ddv_IntakeForm.FindControl("lbl_InspectionData2") as Label;
                TextBox txt_InspectionData1 = ddv_IntakeForm.FindControl("txt_InspectionData1") as TextBox;
                TextBox txt_InspectionData2 = ddv_IntakeForm.FindControl("txt_InspectionData2") as TextBox;

                lbl_ClassCount1.Visible = txt_ClassCount1.Visible = lbl_InspectionData1.Visible = txt_InspectionData1.Visible = true;
                lbl_ClassCount2.Visible = txt_ClassCount2.Visible = lbl_InspectionData2.Visible = txt_InspectionData2.Visible = true;

                // "3" keeps only part 1 and "4" only part 2. "5" and any other value keep both,
                // and the rows from the Live SOC row to the end are shown.
                if (rbt_DocumentType.SelectedValue != "6")
                {
                    if (rbt_DocumentType.SelectedValue == "3")
                    {
                        lbl_ClassCount2.Visible = txt_ClassCount2.Visible = lbl_InspectionData2.Visible = txt_InspectionData2.Visible = false;
                    }
                    if (rbt_DocumentType.SelectedValue == "4")
                    {
                        lbl_ClassCount1.Visible = txt_ClassCount1.Visible = lbl_InspectionData1.Visible = txt_InspectionData1.Visible = false;
                    }
                    for (int i = index1; i < ddv_IntakeForm.Rows.Count; i++)
                    {
                        ddv_IntakeForm.Rows[i].Visible = true;
                    }
                }
                else
                {
                    // For "6" the rows from the Live SOC row up to the second-to-last are hidden,
                    // and the last row stays. With 30 rows and Live SOC at 12, rows 12 to 28 are
                    // hidden.
                    for (int i = index1; i < ddv_IntakeForm.Rows.Count - 1; i++)
                    {
                        ddv_IntakeForm.Rows[i].Visible = false;
                    }
                }
            }
        }
    }
    #endregion Radio Button

    #region Validators
    /// <summary>
    /// Both SOC boxes must be non-empty, whether or not they are visible.
    /// </summary>
    protected void cv_SocInformation_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_LiveSoc = ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox;
        TextBox txt_TestSoc = ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox;

        args.IsValid = (txt_LiveSoc.Text.Length > 0 && txt_TestSoc.Text.Length > 0) ? true : false;
    }

    /// <summary>
    /// Each visible part must be non-empty, and a hidden part is skipped. This follows the
    /// visibility set by rbt_DocumentType_SelectedIndexChanged.
    /// </summary>
    protected void cv_ClassCount_ServerValidate(object source, ServerValidateEventArgs args)
    {
        #region fields
        TextBox txt_ClassCount1 = ddv_IntakeForm.FindControl("txt_ClassCount1") as TextBox;
        TextBox txt_ClassCount2 = ddv_IntakeForm.FindControl("txt_ClassCount2") as TextBox;
        #endregion fields 
        args.IsValid = (txt_ClassCount1.Visible == false || txt_ClassCount1.Text.Length > 0) && (txt_ClassCount2.Visible == false || txt_ClassCount2.Text.Length > 0) ? true : false;

    }

    protected void cv_InspectionData_ServerValidate(object source, ServerValidateEventArgs args)
    {
        #region fields
        TextBox txt_InspectionData1 = ddv_IntakeForm.FindControl("txt_InspectionData1") as TextBox;
        TextBox txt_InspectionData2 = ddv_IntakeForm.FindControl("txt_InspectionData2") as TextBox;
        #endregion fields 
        args.IsValid = (txt_InspectionData1.Visible == false || txt_InspectionData1.Text.Length > 0) && (txt_InspectionData2.Visible == false || txt_InspectionData2.Text.Length > 0) ? true : false;
    }

    /// <summary>
    /// Stores the normalised text back and counts its comma-separated entries into txt_Plan1. A
    /// normalised value of A,B,C gives 3, and an empty value gives "".
    /// </summary>
    protected void txt_DocumentTypeNFC_TextChanged(object sender, EventArgs e)
    {
        TextBox txt_DocumentTypeNFC = (TextBox)ddv_IntakeForm.FindControl("txt_DocumentTypeNFC");
        TextBox txt_Plan1 = (TextBox)ddv_IntakeForm.FindControl("txt_Plan1");

        string docInput = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_DocumentTypeNFC.Text);
        int doc = docInput.Split(',').Length;
        txt_DocumentTypeNFC.Text = docInput;
        txt_Plan1.Text = docInput == "" ? "" : doc.ToString();
    }

    /// <summary>
    /// Work type 2 or 3 forces business type 3 when that option exists. Setting SelectedValue from
    /// code does not raise rbt_BusinessType_SelectedIndexChanged, so the client ID rows are not
    /// updated by this change.
    /// </summary>
    protected void rbt_WorkType_SelectedIndexChanged(object sender, EventArgs e)
    {
       RadioButtonList rbt_WorkType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_WorkType");
       RadioButtonList rbt_BusinessType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BusinessType");

       if(rbt_WorkType.SelectedValue == "2" || rbt_WorkType.SelectedValue == "3")
       {
           if(rbt_BusinessType != null && rbt_BusinessType.Items.FindByValue("3") != null)
           rbt_BusinessType.SelectedValue = "3";
       }    
    }

    /// <summary>
    /// Any text passes, even a single space, since only the length is tested.
    /// </summary>
    protected void cv_TicketNumber_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_TicketNumber = ddv_IntakeForm.FindControl("txt_TicketNumber") as TextBox;
        args.IsValid = (txt_TicketNumber.Text.Length > 0) ? true : false;
    }

    protected void cv_OriginalAuditID_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_OriginalAuditID = ddv_IntakeForm.FindControl("txt_OriginalAuditID") as TextBox;
        args.IsValid = (txt_OriginalAuditID.Text.Length > 0) ? true : false;
    }

    protected void cv_SRNumber_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_SRNumber = ddv_IntakeForm.FindControl("txt_SRNumber") as TextBox;
        args.IsValid = (txt_SRNumber.Text.Length > 0) ? true : false;
    }

    /// <summary>
    /// Needs at least one character, all digits. char.IsDigit accepts any Unicode decimal digit,
    /// not only 0 to 9. "00123" passes and "12-3" fails.
    /// </summary>
    protected void cv_ClientID_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_ClientID = ddv_IntakeForm.FindControl("txt_ClientID") as TextBox;
        args.IsValid = (txt_ClientID.Text.Length > 0 && txt_ClientID.Text.All(char.IsDigit)) ? true : false;
    }

    /// <summary>
    /// Needs one or more letters a to z or digits, in any case. "AB12" passes, while "AB-12" or an
    /// entry with a space fails.
    /// </summary>
    protected void cv_StatementNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_StatementNo = ddv_IntakeForm.FindControl("txt_StatementNo") as TextBox;
        args.IsValid = (txt_StatementNo.Text.Length > 0 && Regex.IsMatch(txt_StatementNo.Text, @"^[a-z0-9]+$", RegexOptions.IgnoreCase)) ? true : false;
    }

    protected void cv_InvoiceNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_InvoiceNo = ddv_IntakeForm.FindControl("txt_InvoiceNo") as TextBox;
        args.IsValid = (txt_InvoiceNo.Text.Length > 0 && txt_InvoiceNo.Text.All(char.IsDigit)) ? true : false;
    }

    /// <summary>
    /// Allows up to 1000 characters, and empty text passes.
    /// </summary>
    protected void cv_AdditionalComments_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_AdditionalComments = ddv_IntakeForm.FindControl("txt_AdditionalComments") as TextBox;
        args.IsValid = (txt_AdditionalComments.Text.Length <= 1000) ? true : false;
    }

    /// <summary>
    /// Shared date handler. It finds the validator's ControlToValidate inside the view and requires
    /// an exact MM/dd/yyyy in en-US, so a single-digit month or day without a leading zero fails.
    /// With ValidateEmptyText false, ASP.NET skips this handler for an empty box and the validator
    /// passes.
    /// </summary>
    protected void ValidateDate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = source as CustomValidator;
        TextBox txt_Date = ddv_IntakeForm.FindControl(cv.ControlToValidate) as TextBox;

        DateTime parsedDate;
        bool isValid = DateTime.TryParseExact(

        txt_Date.Text,
        "MM/dd/yyyy",
        new CultureInfo("en-US"),
        DateTimeStyles.None,
        out parsedDate

        );

        args.IsValid = isValid;

    }

    /// <summary>
    /// Needs a non-empty, all-digit hold time.
    /// </summary>
    protected void cv_TerminationHoldTime_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_TerminationHoldTime = ddv_IntakeForm.FindControl("txt_TerminationHoldTime") as TextBox;
        args.IsValid = (txt_TerminationHoldTime.Text.Length > 0 && txt_TerminationHoldTime.Text.All(char.IsDigit)) ? true : false;
    }

    /// <summary>
    /// Acts only when the sample has Termination Hold Time and Bank Enrollment rows and the list
    /// offers any of the values 5 to 8. Values 5 and 6 show and enable the client ID, hold time and
    /// bank enrollment rows. Values 7 and 8 hide and disable them and clear both texts. Any other
    /// value changes nothing.
    /// </summary>
    protected void rbt_BusinessType_SelectedIndexChanged(object sender, EventArgs e)
    {
        #region fields
        RadioButtonList rbt_BusinessType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BusinessType");
        TextBox txt_ClientID = ddv_IntakeForm.FindControl("txt_ClientID") as TextBox;
        TextBox txt_TerminationHoldTime = ddv_IntakeForm.FindControl("txt_TerminationHoldTime") as TextBox;
        RadioButtonList rbt_BankEnrollment = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BankEnrollment");

        int index = ((DetailsViewRow)ddv_IntakeForm.FindControl("txt_ClientID").Parent.Parent).RowIndex;
        int index1 = ((DetailsViewRow)ddv_IntakeForm.FindControl("txt_TerminationHoldTime").Parent.Parent).RowIndex;
        int index2 = ((DetailsViewRow)ddv_IntakeForm.FindControl("rbt_BankEnrollment").Parent.Parent).RowIndex;
        #endregion fields
        DataTable Dynamicfields = sub_GetDynamicIntakeFields();
        DataRow[] Rows3 = Dynamicfields.Select("LookupTitle = 'Termination Hold Time'");
        DataRow[] Rows4 = Dynamicfields.Select("LookupTitle = 'Bank Enrollment'");
        if (Rows3.Length > 0 && Rows3[0] != null && Rows4.Length > 0 && Rows4[0] != null)
        {
            if (rbt_BusinessType.Items.FindByValue("5") != null || rbt_BusinessType.Items.FindByValue("6") != null || rbt_BusinessType.Items.FindByValue("7") != null || rbt_BusinessType.Items.FindByValue("8") != null)
            {
                if (rbt_BusinessType.SelectedValue == "5" || rbt_BusinessType.SelectedValue == "6")
                {
                    txt_ClientID.Enabled = true;
                    txt_TerminationHoldTime.Enabled = true;
                    rbt_BankEnrollment.Enabled = true;
                    // Client ID is cleared in both branches, so a value pre-filled by SavePopUp is
                    // lost when the business type switches to any of 5 to 8.
                    txt_ClientID.Text = "";
                    ddv_IntakeForm.Rows[index].Visible = true;
                    ddv_IntakeForm.Rows[index1].Visible = true;
                    ddv_IntakeForm.Rows[index2].Visible = true;
                }
                else if (rbt_BusinessType.SelectedValue == "7" || rbt_BusinessType.SelectedValue == "8")
                {
                    txt_ClientID.Enabled = false;
                    txt_TerminationHoldTime.Enabled = false;
                    rbt_BankEnrollment.Enabled = false;
                    txt_ClientID.Text = "";
                    txt_TerminationHoldTime.Text = "";
                    ddv_IntakeForm.Rows[index].Visible = false;
                    ddv_IntakeForm.Rows[index1].Visible = false;
                    ddv_IntakeForm.Rows[index2].Visible = false;
                }
            }

        }
    }
    #endregion Validators

    #endregion

    #region System_Data

    #region Validators

    /// <summary>
    /// Account name and number come from the search pop-up through SavePopUp, and each only needs
    /// to be non-empty.
    /// </summary>
    protected void cv_AccountName_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_AccountName = ddv_IntakeForm.FindControl("txt_AccountName") as TextBox;
        args.IsValid = (txt_AccountName.Text.Length > 0) ? true : false;
    }
    protected void cv_AccountNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_AccountNo = ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox;
        args.IsValid = (txt_AccountNo.Text.Length > 0) ? true : false;
    }
    /// <summary>
    /// Counts the comma-separated entries in each of the three plan lists, with "" or "0" counting
    /// as zero, and writes the sum to txt_Plan1. Built "P1,P2", renewed "0" and copied "P3" give 2
    /// + 0 + 1 = 3. txt_Plan1 is left empty only when all three are empty; three "0" inputs join to
    /// "000" and give "0".
    /// </summary>
    protected void txt_TotalPlanCount_TextChanged(object sender, EventArgs e)
    {
        TextBox txt_PlansBuilt = ddv_IntakeForm.FindControl("txt_PlansBuilt") as TextBox;
        TextBox txt_PlansRenewed = ddv_IntakeForm.FindControl("txt_PlansRenewed") as TextBox;
        TextBox txt_PlansCopied = ddv_IntakeForm.FindControl("txt_PlansCopied") as TextBox;
        TextBox txt_Plan1 = ddv_IntakeForm.FindControl("txt_Plan1") as TextBox;

        string builtInput = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlansBuilt.Text);
        string renewedInput = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlansRenewed.Text);
        string copiedInput = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlansCopied.Text);

        int built;

        if (builtInput == "" || builtInput == "0")
        {
             built = 0;
        }else
        {
            built = builtInput.Split(',').Length;
        }

        int renewed;
        if (renewedInput == "" || renewedInput == "0")
        {
            renewed = 0;
        }
        else
        {
            renewed = renewedInput.Split(',').Length;
        }

        int copied;
        if (copiedInput == "" || copiedInput == "0")
        {
            copied = 0;
        }
        else
        {
            copied = copiedInput.Split(',').Length;
        }

        // The normalised texts are written back so the boxes show exactly what was counted.
        txt_PlansBuilt.Text = builtInput;
        txt_PlansRenewed.Text = renewedInput;
        txt_PlansCopied.Text = copiedInput;

        int countTotal = built + renewed + copied;

        txt_Plan1.Text = builtInput + renewedInput + copiedInput == "" ? "" : countTotal.ToString();
    }
    #endregion Validators

    #region Check Box
    /// <summary>
    /// Check Box List Selected Index Changed for the platform list.
    /// When the sample group is 4, only one checkbox can be marked.
    /// Checks the request for the __EVENTTARGET, whose last part is the index of the clicked box.
    /// Clears the current selections, and sets the selection to that index.
    /// </summary>
    protected void cbx_Platform_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The one-box rule applies only to sample group "4", which sub_SampleSelected stores from
        // the dropdown. Other groups keep the normal multi-select behaviour.
        if (hf_SampleGroupNo.Value == "4")
        {
            CheckBoxList sender_checkbox = sender as CheckBoxList;

            if (Request != null && Request.Form != null && Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"].Split('$') != null)
            {
                int index;
                // When the last segment of the postback target is not an integer, nothing changes.
                // An index outside the item range makes the SelectedIndex setter throw
                // ArgumentOutOfRangeException.
                if (int.TryParse((Request.Form["__EVENTTARGET"]).Split('$').Last(), out index))
                {
                    sender_checkbox.ClearSelection();
                    sender_checkbox.SelectedIndex = index;
                }
            }
        }
    }

    #endregion Check Box
    #endregion System_Data

    #endregion Validation
}
