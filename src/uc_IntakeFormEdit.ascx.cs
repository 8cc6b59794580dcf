/*
 * Shows one intake record in four DetailsView controls (ddv_IntakeForm, ddv_Account, ddv_Contact,
 * ddv_Indicator) and lets the user edit the intake form. Refresh is the entry point: it stores the
 * identifiers in hidden fields, looks up the sample numbers, rebinds every view read-only, then
 * hides, shows and renames intake rows from a per-sample field configuration. That configuration
 * is cached in Session by sub_Initialize_DynamicFields and read by later layout steps, the
 * edit-mode setup and several validators, so Refresh must run before them. When ddv_IntakeForm
 * enters edit mode, ddv_DataBound sets up validators, enabled controls, checklists and count
 * boxes. ItemUpdating then turns checklist and label state into update parameters, and deletion or
 * the Return button raises uc_UniqueInstanceNo to notify the host.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_uc_IntakeFormEdit : System.Web.UI.UserControl
{

    #region Variables
    #endregion

    #region Functions

    #region Page Load

    /// <summary>
    /// Does no work; binding and field layout happen only when Refresh is called.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #endregion

    /// <summary>
    /// Loads a record into the control. Order matters: the hidden fields must be set before the
    /// stored-procedure lookups that read them, the views must be bound before labels inside their
    /// rows can be found, and sub_Initialize_DynamicFields must run before sub_Get_Location and
    /// sub_Get_BusinessTypeNo because it fills the Session table they read. vReleased is compared
    /// against "Yes" and "EditOnly" in ddv_DataBound.
    /// </summary>
    public void Refresh(string vUniqueInstanceNo, string vUserNo, string vReleased)
    {
        Session["ChildPage"] = "IntakeFormEdit";
        // These hidden fields are the state every later handler reads on postback, since nothing
        // else in the control keeps the record identifiers.
        hf_UniqueInstanceNo.Value = vUniqueInstanceNo;
        hf_SamUserNo.Value = vUserNo;
        hf_Released.Value = vReleased;

        // The same procedure is called twice with a different Option value. SampleNo keys all the
        // dynamic field and option queries below, and SampleGroupNo "4" switches the platform list
        // to single selection.
        hf_SampleNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", new[] { "Option", "UniqueInstanceNo" }, new[] { "SampleNo", hf_UniqueInstanceNo.Value });

        hf_SampleGroupNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", new[] { "Option", "UniqueInstanceNo" }, new[] { "SampleGroupNo", hf_UniqueInstanceNo.Value });

        // Every view is forced read-only before binding, so a view left in edit mode by an earlier
        // record is not reopened in edit.
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Contact.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Indicator.ChangeMode(DetailsViewMode.ReadOnly);

        // Binding raises DataBound, so ddv_DataBound runs here with every view read-only and sets
        // the button visibility for that mode.
        ddv_IntakeForm.DataBind();
        ddv_Account.DataBind();
        ddv_Contact.DataBind();
        ddv_Indicator.DataBind();

        // sub_Initialize_IntakeForm hides nearly every row and sub_Initialize_DynamicFields shows
        // the configured ones. The location and business-type rules come last because
        // sub_Initialize_DynamicFields sets Visible = true and would otherwise undo them.
        sub_Initialize_IntakeForm();
        sub_Initialize_DynamicFields();
        sub_Get_Location();
        sub_Get_BusinessTypeNo();
    }

    /// <summary>
    /// Makes the Template Completed Date and Recon Date rows mutually exclusive by location. For
    /// example, location "1" shows Recon Date and hides Template Completed Date, and any other
    /// location does the reverse. A date with no configuration row, or one whose IsEditable is not
    /// "1", keeps the visibility set by the earlier steps.
    /// </summary>
    protected void sub_Get_Location()
    {
        hf_LocationNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_BO_TeamMember", new[] { "Option", "UniqueInstanceNo" }, new[] { "BOLocation", hf_UniqueInstanceNo.Value });

        DataTable dt_dynofields = sub_GetDynamicIntakeFields();

        DataRow[] TemplateCompletedDate_dr = dt_dynofields.Select("LookupTitle = 'Template Completed Date'");
        DataRow[] ReconDate_dr = dt_dynofields.Select("LookupTitle = 'Recon Date'");

        // A label's parent is its cell and the cell's parent is the DetailsViewRow. Its RowIndex
        // is then used as an index into Fields, which relies on row positions matching field
        // positions. Both labels must exist in the rendered template.
        int TemplateCompletedDate_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_TemplateCompletedDate").Parent.Parent)).RowIndex;
        int ReconDate_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_ReconDate").Parent.Parent)).RowIndex;

        if (TemplateCompletedDate_dr.Length > 0 && TemplateCompletedDate_dr[0] != null && TemplateCompletedDate_dr[0]["IsEditable"].ToString() == "1")
        {
            ddv_IntakeForm.Fields[TemplateCompletedDate_const].Visible = hf_LocationNo.Value != "1";
        }
        if (ReconDate_dr.Length > 0 && ReconDate_dr[0] != null && ReconDate_dr[0]["IsEditable"].ToString() == "1")
        {
            ddv_IntakeForm.Fields[ReconDate_const].Visible = hf_LocationNo.Value == "1";
        }
    }

    /// <summary>
    /// Hides the termination hold time and bank enrollment rows for business types "7" and "8".
    /// This applies only when the Business Type configuration has Preselected "2". The method never
    /// makes these rows visible again.
    /// </summary>
    protected void sub_Get_BusinessTypeNo()
    {
        hf_BusinessTypeNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_BO_TeamMember", new[] { "Option", "UniqueInstanceNo" }, new[] { "GetBusinessType", hf_UniqueInstanceNo.Value });

        int TerminationHoldTime_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_TerminationHoldTime").Parent.Parent)).RowIndex;
        int BankEnrollment_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_BankEnrollment").Parent.Parent)).RowIndex;

        DataTable dt_dynofields = sub_GetDynamicIntakeFields();
        DataRow[] BusinessType_dr = dt_dynofields.Select("LookupTitle = 'Business Type'");

        if (BusinessType_dr.Length > 0 && BusinessType_dr[0] != null && BusinessType_dr[0]["Preselected"].ToString() == "2")
        {
            if (hf_BusinessTypeNo.Value == "7" || hf_BusinessTypeNo.Value == "8")
            {
                ddv_IntakeForm.Fields[TerminationHoldTime_const].Visible = false;
                ddv_IntakeForm.Fields[BankEnrollment_const].Visible = false;
            }
        }
    }

    //DELEGATE AND EVENT: Unique Instance No

    public event System.EventHandler uc_UniqueInstanceNo;
    /// <summary>
    /// Raises the event with EventArgs.Empty, so listeners cannot read the record from the
    /// arguments. btn_Return_Click puts the identifier into Session first, while the delete path
    /// does not.
    /// </summary>
    private void sub_SendUniqueInstanceNo()
    {
        if (uc_UniqueInstanceNo != null)
            uc_UniqueInstanceNo(this, System.EventArgs.Empty);
    }


    #region Functions: Events

    /// <summary>
    /// After a successful save, the intake and indicator views return to read-only and rebind so
    /// the stored values are shown. Account and contact are not rebound here.
    /// </summary>
    protected void sql_IntakeForm_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_Indicator.ChangeMode(DetailsViewMode.ReadOnly);

        ddv_IntakeForm.DataBind();
        ddv_Indicator.DataBind();
    }

    /// <summary>
    /// Only notifies the host; nothing in this control is rebound after a delete.
    /// </summary>
    protected void sql_IntakeForm_Deleted(object sender, SqlDataSourceStatusEventArgs e)
    {
        sub_SendUniqueInstanceNo();
    }

    /// <summary>
    /// Shared DataBound handler for all four views. Mode rules are applied first and release rules
    /// afterwards, so release state overrides mode. For example, with "EditOnly" in read-only mode,
    /// Edit is shown and Delete hidden. In Edit mode both are hidden. With "Yes", Edit and Delete
    /// are hidden in any mode.
    /// </summary>
    protected void ddv_DataBound(object sender, EventArgs e)
    {
        DetailsView ddv = sender as DetailsView;
        string CurrentMode = ddv.CurrentMode.ToString();

        Button btn_Edit = (ddv.FindControl("btn_Edit") as Button);
        Button btn_Delete = (ddv.FindControl("btn_Delete") as Button);
        Button btn_Update = (ddv.FindControl("btn_Update") as Button);
        Button btn_Cancel = (ddv.FindControl("btn_Cancel") as Button);

        // A view with no rows gets no mode-based toggling. Inside these branches only btn_Delete
        // is null-checked, so btn_Edit, btn_Update and btn_Cancel must exist in any view that has
        // rows.
        if (ddv.Rows.Count > 0)
        {
            //If the intake form is in edit mode
            if (CurrentMode == "Edit")
            {
                btn_Edit.Visible = false;

                if (btn_Delete != null)
                {
                    btn_Delete.Visible = false;
                }
            }

            //If the form is in ReadOnly
            if (CurrentMode == "ReadOnly")
            {
                btn_Cancel.Visible = false;
                btn_Update.Visible = false;

                if (btn_Delete != null)
                {
                    btn_Delete.Visible = true;
                }
            }
        }

        // to avoid changes in page after release
        if (hf_Released.Value == "Yes")
        {
            if (btn_Edit != null)
            {
                btn_Edit.Visible = false;
            }

            if (btn_Delete != null)
            {
                btn_Delete.Visible = false;
            }
        }

        // to give edit option with no changes allowed.
        if (hf_Released.Value == "EditOnly")
        {
            if (btn_Edit != null)
            {
                btn_Edit.Visible = true;
            }

            if (btn_Edit != null && CurrentMode == "Edit")
            {
                btn_Edit.Visible = false;
            }

            if (btn_Delete != null)
            {
                btn_Delete.Visible = false;
            }
        }

        // Edit setup runs only for the intake form, in this order. sub_Initialize_IntakeForm_Edit
        // disables every fixed validator, and sub_Initialize_DynamicFields_Edit re-enables the
        // required ones and sets hf_IsProductCount. sub_Get_BOLocation then overrides the two date
        // validators, and sub_Select_Checklists reads hf_IsProductCount.
        if (ddv.ID == "ddv_IntakeForm" && ddv.CurrentMode == DetailsViewMode.Edit)
        {
            sub_Initialize_IntakeForm_Edit();
            sub_Initialize_DynamicFields_Edit();
            sub_Get_BOLocation();
            sub_Select_Checklists();

            DataTable dt_dynofields = sub_GetDynamicIntakeFields();
            DataRow[] DocumentType_dr = dt_dynofields.Select("LookupTitle = 'Document Type'");
            DataRow[] BusinessType_dr = dt_dynofields.Select("LookupTitle = 'Business Type'");

            // Preselected "2" locks the choice so the stored value cannot be changed in the
            // editor.
            if (DocumentType_dr.Length > 0 && DocumentType_dr[0] != null && DocumentType_dr[0]["Preselected"].ToString() == "2")
            {
                RadioButtonList rbt = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_DocumentType");
                rbt.Enabled = false;
            }

            if (BusinessType_dr.Length > 0 && BusinessType_dr[0] != null && BusinessType_dr[0]["Preselected"].ToString() == "2")
            {
                RadioButtonList rbt = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BusinessType");
                rbt.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Edit-mode counterpart of sub_Get_Location, switching validators instead of row visibility.
    /// Location "1" enables the Recon Date check and disables the Template Completed Date check,
    /// and any other location does the reverse, but only for dates configured as editable.
    /// </summary>
    protected void sub_Get_BOLocation()
    {
        CustomValidator cv_TemplateCompletedDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_TemplateCompletedDate");
        CustomValidator cv_ReconDate = (CustomValidator)ddv_IntakeForm.FindControl("cv_ReconDate");

        hf_LocationNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_BO_TeamMember", new[] { "Option", "UniqueInstanceNo" }, new[] { "BOLocation", hf_UniqueInstanceNo.Value });

        DataTable dt_dynofields = sub_GetDynamicIntakeFields();
        DataRow[] TemplateCompletedDate_dr = dt_dynofields.Select("LookupTitle = 'Template Completed Date'");
        DataRow[] ReconDate_dr = dt_dynofields.Select("LookupTitle = 'Recon Date'");

        if (TemplateCompletedDate_dr.Length > 0 && TemplateCompletedDate_dr[0] != null && TemplateCompletedDate_dr[0]["IsEditable"].ToString() == "1")
        {
            cv_TemplateCompletedDate.Enabled = hf_LocationNo.Value != "1";
        }

        if (ReconDate_dr.Length > 0 && ReconDate_dr[0] != null && ReconDate_dr[0]["IsEditable"].ToString() == "1")
        {
            cv_ReconDate.Enabled = hf_LocationNo.Value == "1";
        }
    }

    /// <summary>
    /// The loop stops one short of Fields.Count, so the last field keeps its visibility. Setting
    /// these header texts matters because sub_Initialize_DynamicFields matches headers against the
    /// configuration's LookupTitle to decide what to show.
    /// </summary>
    protected void sub_Initialize_IntakeForm()
    {
        //Hide all fields
        for (int i = 0; i < ddv_IntakeForm.Fields.Count - 1; i++)
        {
            ddv_IntakeForm.Fields[i].Visible = false;
        }

        //Show specific fields
        int SampleTitle_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_SampleTitle").Parent.Parent)).RowIndex;
        int SampleGroupTitle_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_SampleGroupTitle").Parent.Parent)).RowIndex;
        int FunctionType_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_FunctionType").Parent.Parent)).RowIndex;
        int DocumentTypeNFC_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_DocumentTypeNFC").Parent.Parent)).RowIndex;
        int DeferredAccount_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_DeferredAccount").Parent.Parent)).RowIndex;
        int PlansBuilt_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_PlansBuilt").Parent.Parent)).RowIndex;
        int PlansRenewed_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_PlansRenewed").Parent.Parent)).RowIndex;
        int PlansCopied_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_PlansCopied").Parent.Parent)).RowIndex;

        ddv_IntakeForm.Fields[SampleTitle_const].Visible = true;
        ddv_IntakeForm.Fields[SampleGroupTitle_const].Visible = true;
        ddv_IntakeForm.Fields[FunctionType_const].Visible = true;
        ddv_IntakeForm.Fields[DocumentTypeNFC_const].HeaderText = "Document Type NFC";
        ddv_IntakeForm.Fields[DeferredAccount_const].HeaderText = "Deferred Account";
        ddv_IntakeForm.Fields[PlansBuilt_const].HeaderText = "Plans Built";
        ddv_IntakeForm.Fields[PlansRenewed_const].HeaderText = "Plans Renewed";
        ddv_IntakeForm.Fields[PlansCopied_const].HeaderText = "Plans Copied";
    }

    /// <summary>
    /// The cache lives in Session, so opening another record in the same user session replaces it.
    /// </summary>
    protected void sub_RefreshDynamicIntakeForm()
    {
        Session["DynamicIntakeForm"] = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeForm", new[] { "Option", "SampleNo" }, new[] { "Select", hf_SampleNo.Value });
    }

    /// <summary>
    /// Returns the cached table, or null if the refresh has not run in this session.
    /// </summary>
    protected DataTable sub_GetDynamicIntakeForm()
    {
        return (DataTable)Session["DynamicIntakeForm"];
    }

    /// <summary>
    /// Loads the intake-page field configuration for the sample. This control reads its
    /// LookupTitle, Alias, IsEditable, IsRequired, Preselected, ValidatorID, ControlID and
    /// MinimumValue columns.
    /// </summary>
    protected void sub_RefreshDynamicIntakeFields()
    {
        Session["DynamicIntakeFields"] = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeFields", new[] { "Page", "SampleNo" }, new[] { "IntakeForm", hf_SampleNo.Value });
    }

    /// <summary>
    /// Every caller indexes or filters the result directly, so Refresh must have filled this
    /// Session entry before any of them run.
    /// </summary>
    protected DataTable sub_GetDynamicIntakeFields()
    {
        return (DataTable)Session["DynamicIntakeFields"];
    }

    /// <summary>
    /// For each configuration row, any field whose header equals the LookupTitle or the
    /// HTML-encoded alias is shown, then renamed to the encoded alias when one exists. Matching on
    /// the encoded alias lets a field already renamed on an earlier refresh match again. For
    /// example, LookupTitle "Recon Date" with alias "Reconciliation" turns that header into
    /// "Reconciliation", which still matches next time.
    /// </summary>
    protected void sub_Initialize_DynamicFields()
    {
        //Call Function
        sub_RefreshDynamicIntakeForm();
        sub_RefreshDynamicIntakeFields();

        DataTable dt = sub_GetDynamicIntakeFields();

        foreach (DataRow row in dt.Rows)
        {
            foreach (DataControlField field in ddv_IntakeForm.Fields)
            {
                string alias = row["Alias"].ToString();

                if (field.HeaderText != "")
                {
                    if ((field.HeaderText == row["LookupTitle"].ToString())
                     || (field.HeaderText == HttpUtility.HtmlEncode(alias)))
                    {
                        field.Visible = true;

                        if (alias != "")
                        {
                            field.HeaderText = HttpUtility.HtmlEncode(alias);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Disables every fixed validator as a baseline, so only the validators the configuration marks
    /// as required are re-enabled afterwards.
    /// </summary>
    protected void sub_Initialize_IntakeForm_Edit()
    {
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_TransactionNo")).Enabled = false;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_EffectiveDate")).Enabled = false;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_ClientCommitDate")).Enabled = false;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_DocumentTypeNFC")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_AccountNo")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_TicketNumber")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_Product")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_Platform")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_Count")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_SocInformation")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_ClassCount")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_InspectionData")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_SRNumber")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_StatementNo")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_InvoiceNo")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_InvoiceDate")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_TemplateCompletedDate")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_ReconDate")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_TerminationHoldTime")).Enabled = false;
        ((CustomValidator)ddv_IntakeForm.FindControl("cv_OriginalAuditID")).Enabled = false;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PlansBuilt")).Enabled = false;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PlansRenewed")).Enabled = false;
        ((RequiredFieldValidator)ddv_IntakeForm.FindControl("rfv_PlansCopied")).Enabled = false;
    }

    /// <summary>
    /// Applies the configuration to the edit template. A validator is enabled only when its row has
    /// IsRequired "1", and each ControlID is enabled only when IsEditable is "1". The control named
    /// by ControlID must be a WebControl for the cast to succeed. Validators that cover several
    /// inputs also have their extra text boxes switched here.
    /// </summary>
    protected void sub_Initialize_DynamicFields_Edit()
    {
        DataTable dt = sub_GetDynamicIntakeFields();

        foreach (DataRow row in dt.Rows)
        {
            string validatorID = row["ValidatorID"].ToString();
            string lookupTitle = row["LookupTitle"].ToString();
            string isRequired = row["IsRequired"].ToString();
            string isEditable = row["IsEditable"].ToString();
            string controlID = row["ControlID"].ToString();
            string preSelected = row["PreSelected"].ToString();
            string minimumValue = row["MinimumValue"].ToString();

            if (validatorID != "" && isRequired == "1")
            {
                BaseValidator vld = (BaseValidator)ddv_IntakeForm.FindControl(validatorID);
                if (vld != null)
                {
                    vld.Enabled = true;
                }
            }

            // The Count row carries the count mode ("1" per product, "2" single box) and the
            // minimum used by cv_Count. If no row is titled Count, both hidden fields keep
            // whatever value they already held.
            if (lookupTitle == "Count")
            {
                hf_IsProductCount.Value = preSelected;
                hf_MinimumValue.Value = minimumValue;
            }

            if (ddv_IntakeForm.FindControl(controlID) != null)
            {
                ((WebControl)ddv_IntakeForm.FindControl(controlID)).Enabled = isEditable == "1";
            }

            if (validatorID == "cv_SocInformation")
            {
                ((TextBox)ddv_IntakeForm.FindControl("txt_LiveSoc")).Enabled = isEditable == "1";
                ((TextBox)ddv_IntakeForm.FindControl("txt_TestSoc")).Enabled = isEditable == "1";
            }

            if (validatorID == "cv_ClassCount")
            {
                ((TextBox)ddv_IntakeForm.FindControl("txt_ClassCount")).Enabled = isEditable == "1";
            }

            if (validatorID == "cv_InspectionData")
            {
                ((TextBox)ddv_IntakeForm.FindControl("txt_InspectionData")).Enabled = isEditable == "1";
            }

            if (validatorID == "cv_Count")
            {
                ((TextBox)ddv_IntakeForm.FindControl("txt_Plan1")).Enabled = isEditable == "1";
                ((TextBox)ddv_IntakeForm.FindControl("txt_Plan2")).Enabled = isEditable == "1";
                ((TextBox)ddv_IntakeForm.FindControl("txt_Plan3")).Enabled = isEditable == "1";
                ((TextBox)ddv_IntakeForm.FindControl("txt_Plan4")).Enabled = isEditable == "1";
            }
        }
    }

    /// <summary>
    /// Keeps at most one view out of read-only: when any view changes mode, the other three are
    /// forced read-only. The sender itself moves to the mode requested in the event arguments.
    /// </summary>
    protected void ddv_ModeChanging(object sender, DetailsViewModeEventArgs e)
    {
        DetailsView ddv_sender = sender as DetailsView;

        //Set the mode of the remaining data controls to ReadOnly
        if (ddv_sender.ID != "ddv_IntakeForm")
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        }

        if (ddv_sender.ID != "ddv_Account")
        {
            ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
        }

        if (ddv_sender.ID != "ddv_Contact")
        {
            ddv_Contact.ChangeMode(DetailsViewMode.ReadOnly);
        }

        if (ddv_sender.ID != "ddv_Indicator")
        {
            ddv_Indicator.ChangeMode(DetailsViewMode.ReadOnly);
        }
    }

    /// <summary>
    /// The identifier goes into Session before the event is raised so the listener can read it.
    /// </summary>
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        Session["UniqueInstanceNo"] = hf_UniqueInstanceNo.Value;
        sub_SendUniqueInstanceNo();
    }

    /// <summary>
    /// Requires at least one product unless the list is empty.
    /// </summary>
    protected void cv_Product_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbx = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        sub_Validate_Checkbox(cbx, args);
    }

    protected void cv_Platform_ServerValidate(object source, ServerValidateEventArgs args)
    {
        CheckBoxList cbx = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");
        sub_Validate_Checkbox(cbx, args);
    }

    /// <summary>
    /// An empty list is valid. Otherwise the list is valid only if any item is selected. For
    /// example, three items with none selected fail, and the first selected item ends the scan as
    /// valid.
    /// </summary>
    protected void sub_Validate_Checkbox(CheckBoxList cbx, ServerValidateEventArgs args)
    {
        if (cbx.Items.Count > 0)
        {
            foreach (ListItem li in cbx.Items)
            {
                if (li.Selected)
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
    /// Every visible plan box must hold a number at least hf_MinimumValue, and hidden boxes are
    /// ignored. For example, with a minimum of 1, a visible Plan1 of "0" fails while a hidden,
    /// empty Plan2 is skipped. When cv_Product is invalid the count check is skipped and passes,
    /// though a validator's IsValid defaults to true until it has run.
    /// </summary>
    protected void cv_Count_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_Plan1 = ddv_IntakeForm.FindControl("txt_Plan1") as TextBox;
        TextBox txt_Plan2 = ddv_IntakeForm.FindControl("txt_Plan2") as TextBox;
        TextBox txt_Plan3 = ddv_IntakeForm.FindControl("txt_Plan3") as TextBox;
        TextBox txt_Plan4 = ddv_IntakeForm.FindControl("txt_Plan4") as TextBox;
        CustomValidator cv_Product = ddv_IntakeForm.FindControl("cv_Product") as CustomValidator;
        bool isValid = true;

        // hf_MinimumValue must hold an integer string, taken from the Count configuration row. An
        // empty value makes Convert.ToInt32 throw.
        int minimumValue = System.Convert.ToInt32(hf_MinimumValue.Value);

        if (cv_Product.IsValid)
        {
            // The && short-circuit calls Convert.ToInt32 only after IsNumeric has accepted the
            // text.
            isValid = (!txt_Plan1.Visible || (PhoenixUtils.IsNumeric(txt_Plan1.Text) && System.Convert.ToInt32(txt_Plan1.Text) >= minimumValue))
           && (!txt_Plan2.Visible || (PhoenixUtils.IsNumeric(txt_Plan2.Text) && System.Convert.ToInt32(txt_Plan2.Text) >= minimumValue))
           && (!txt_Plan3.Visible || (PhoenixUtils.IsNumeric(txt_Plan3.Text) && System.Convert.ToInt32(txt_Plan3.Text) >= minimumValue))
           && (!txt_Plan4.Visible || (PhoenixUtils.IsNumeric(txt_Plan4.Text) && System.Convert.ToInt32(txt_Plan4.Text) >= minimumValue));
        }

        args.IsValid = isValid;
    }

    /// <summary>
    /// In count mode "1", and only while the Count row is visible, each product item's Value names
    /// the plan box and label it drives. For example, selecting Value "3" shows txt_Plan3 and
    /// lbl_Count3 with the count preset to "1". Deselecting it hides both and clears the text.
    /// </summary>
    protected void cbx_Product_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList cbx = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        // The row holding lbl_Count1 stands for the whole count field when checking its
        // visibility.
        int ClassCount_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("lbl_Count1").Parent.Parent)).RowIndex;

        if (cbx.Items.Count > 0 && hf_IsProductCount.Value == "1" && ddv_IntakeForm.Fields[ClassCount_const].Visible)
        {
            TextBox txt_Plan;
            Label lbl_Plan;

            foreach (ListItem i in cbx.Items)
            {
                txt_Plan = ddv_IntakeForm.FindControl("txt_Plan" + i.Value.ToString()) as TextBox;
                lbl_Plan = ddv_IntakeForm.FindControl("lbl_Count" + i.Value.ToString()) as Label;

                if (i.Selected)
                {
                    txt_Plan.Visible = lbl_Plan.Visible = true;
                    txt_Plan.Text = "1";
                }
                else
                {
                    txt_Plan.Visible = lbl_Plan.Visible = false;
                    txt_Plan.Text = "";
                }
            }
        }
    }

    /// <summary>
    /// Passes for any non-empty account number.
    /// </summary>
    protected void cv_AccountNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox hf_AccountNo = ddv_IntakeForm.FindControl("txt_AccountNo") as TextBox;

        args.IsValid = (hf_AccountNo.Text.Length > 0);
    }
    /// <summary>
    /// Before the data source runs its update, the selected checklist texts are joined into
    /// comma-terminated strings. For example, A and B selected give "A,B," and no selection gives
    /// "". Each plan type is its label text when the label is visible, otherwise "". Plan1Type
    /// becomes "Class Count" whenever the row holding txt_ClassCount is visible.
    /// </summary>
    protected void ddv_IntakeForm_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
    {
        CheckBoxList cbx_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        CheckBoxList cbx_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");
        string platform_list = "";
        string product_list = "";

        foreach (ListItem i in cbx_Platform.Items)
        {
            if (i.Selected)
            {
                platform_list = platform_list + i.Text + ",";
            }
        }
        // Setting DefaultValue here feeds the value into the update that runs after ItemUpdating
        // returns.
        sql_IntakeForm.UpdateParameters["PlatformList2"].DefaultValue = platform_list;

        foreach (ListItem i in cbx_Product.Items)
        {
            if (i.Selected)
            {
                product_list = product_list + i.Text + ",";
            }
        }
        sql_IntakeForm.UpdateParameters["ProductList2"].DefaultValue = product_list;

        Label lbl_Plan1 = ddv_IntakeForm.FindControl("lbl_Count1") as Label;
        Label lbl_Plan2 = ddv_IntakeForm.FindControl("lbl_Count2") as Label;
        Label lbl_Plan3 = ddv_IntakeForm.FindControl("lbl_Count3") as Label;
        Label lbl_Plan4 = ddv_IntakeForm.FindControl("lbl_Count4") as Label;

        int ClassCount_const = ((DetailsViewRow)(ddv_IntakeForm.FindControl("txt_ClassCount").Parent.Parent)).RowIndex;

        sql_IntakeForm.UpdateParameters["Plan1Type"].DefaultValue = ddv_IntakeForm.Fields[ClassCount_const].Visible ? "Class Count" : (lbl_Plan1.Visible ? lbl_Plan1.Text : "");
        sql_IntakeForm.UpdateParameters["Plan2Type"].DefaultValue = lbl_Plan2.Visible ? lbl_Plan2.Text : "";
        sql_IntakeForm.UpdateParameters["Plan3Type"].DefaultValue = lbl_Plan3.Visible ? lbl_Plan3.Text : "";
        sql_IntakeForm.UpdateParameters["Plan4Type"].DefaultValue = lbl_Plan4.Visible ? lbl_Plan4.Text : "";
    }

    /// <summary>
    /// Selects every item whose text matches an entry in the stored comma-separated key value,
    /// trimmed and case-insensitive. For example, "Alpha, beta" selects items "ALPHA" and "Beta".
    /// Existing selections are never cleared. DataKeyName must be one of the view's data keys.
    /// </summary>
    protected void sub_Load_CheckList(CheckBoxList checkBoxList, string DataKeyName)
    {
        foreach (ListItem checkBoxListItem in checkBoxList.Items)
        {
            // The key value is split again for every item, but the result is the same each time.
            string ValueDataKeyName = ddv_IntakeForm.DataKey[DataKeyName].ToString();
            var ValueDataKeyNameItems = ValueDataKeyName.Split(',').ToList();

            foreach (string value in ValueDataKeyNameItems)
            {
                if (checkBoxListItem.Text.ToUpper() == value.Trim().ToUpper())
                {
                    checkBoxListItem.Selected = true;
                }
            }
        }
    }

    /// <summary>
    /// Prepares the edit template's checklists and count boxes. It pre-selects the saved platforms
    /// and products, loads the count option titles, hides all four plan boxes, labels them, then
    /// shows the boxes the mode calls for. It relies on hf_IsProductCount already being set by
    /// sub_Initialize_DynamicFields_Edit.
    /// </summary>
    protected void sub_Select_Checklists()
    {
        CheckBoxList cbx_Platform = ddv_IntakeForm.FindControl("cbx_Platform") as CheckBoxList;
        CheckBoxList cbx_Product = ddv_IntakeForm.FindControl("cbx_Product") as CheckBoxList;

        sub_Load_CheckList(cbx_Platform, "PlatformList");
        sub_Load_CheckList(cbx_Product, "ProductList");

        DataTable dt_options = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Get_DynamicIntakeOptions", new string[] { "Category", "SampleNo" }
            , new string[] { "Count", hf_SampleNo.Value });
        {
            (ddv_IntakeForm.FindControl("txt_Plan1") as TextBox).Visible =
            (ddv_IntakeForm.FindControl("lbl_Count1") as Label).Visible = false;

            (ddv_IntakeForm.FindControl("txt_Plan2") as TextBox).Visible =
            (ddv_IntakeForm.FindControl("lbl_Count2") as Label).Visible = false;

            (ddv_IntakeForm.FindControl("txt_Plan3") as TextBox).Visible =
            (ddv_IntakeForm.FindControl("lbl_Count3") as Label).Visible = false;

            (ddv_IntakeForm.FindControl("txt_Plan4") as TextBox).Visible =
            (ddv_IntakeForm.FindControl("lbl_Count4") as Label).Visible = false;

        }

        // In mode "1", each option's LookUpNo names the label it fills; otherwise labels are
        // filled by position. For example, in mode "1" a row with LookUpNo "3" titles lbl_Count3,
        // and in any other mode the third row titles lbl_Count3. Either way the result must land
        // on 1 through 4.
        for (int i = 0; i < dt_options.Rows.Count; i++)
        {
            if (hf_IsProductCount.Value == "1")
            {
                string LookUpNo = dt_options.Rows[i]["LookUpNo"].ToString();
                (ddv_IntakeForm.FindControl("lbl_Count" + LookUpNo.ToString()) as Label).Text = HttpUtility.HtmlEncode(dt_options.Rows[i]["LookupTitle"].ToString());
            }
            else
            {
                (ddv_IntakeForm.FindControl("lbl_Count" + (i + 1).ToString()) as Label).Text = HttpUtility.HtmlEncode(dt_options.Rows[i]["LookupTitle"].ToString());
            }
        }

        // Mode "2" shows only the first box when options exist. Otherwise a box appears for each
        // selected product. In mode "1", product i is paired with option row i, so the options
        // must be in product order and cover every product.
        if (dt_options.Rows.Count > 0 && hf_IsProductCount.Value == "2")
        {
            (ddv_IntakeForm.FindControl("txt_Plan1") as TextBox).Visible =
            (ddv_IntakeForm.FindControl("lbl_Count1") as Label).Visible = true;
        }
        else
        {
            for (int i = 0; i < cbx_Product.Items.Count; i++)
            {
                if (cbx_Product.Items[i].Selected)
                {
                    if (hf_IsProductCount.Value == "1")
                    {
                        string LookUpNo = dt_options.Rows[i]["LookUpNo"].ToString();
                        (ddv_IntakeForm.FindControl("txt_Plan" + LookUpNo.ToString()) as TextBox).Visible =
                        (ddv_IntakeForm.FindControl("lbl_Count" + LookUpNo.ToString()) as Label).Visible = true;
                    }
                    else
                    {
                        (ddv_IntakeForm.FindControl("txt_Plan" + (i + 1).ToString()) as TextBox).Visible =
                        (ddv_IntakeForm.FindControl("lbl_Count" + (i + 1).ToString()) as Label).Visible = true;
                    }
                }
            }
        }


        // A list with a single item has that item disabled so the user cannot change it.
        if (cbx_Product.Items.Count == 1)
        {
            cbx_Product.Items[0].Enabled = false;
        }

        if (cbx_Platform.Items.Count == 1)
        {
            cbx_Platform.Items[0].Enabled = false;
        }
    }

    /// <summary>
    /// Both the live and test values must be non-empty.
    /// </summary>
    protected void cv_SocInformation_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_SocLive = ddv_IntakeForm.FindControl("txt_LiveSoc") as TextBox;
        TextBox txt_SocTest = ddv_IntakeForm.FindControl("txt_TestSoc") as TextBox;

        args.IsValid = (txt_SocLive.Text.Length > 0 && txt_SocTest.Text.Length > 0);
    }

    /// <summary>
    /// A hidden class-count box always passes.
    /// </summary>
    protected void cv_ClassCount_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_ClassCount = ddv_IntakeForm.FindControl("txt_ClassCount") as TextBox;

        args.IsValid = !txt_ClassCount.Visible || (txt_ClassCount.Text.Length > 0);
    }

    /// <summary>
    /// A hidden inspection box always passes.
    /// </summary>
    protected void cv_InspectionData_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_InspectionData = ddv_IntakeForm.FindControl("txt_InspectionData") as TextBox;

        args.IsValid = !txt_InspectionData.Visible || (txt_InspectionData.Text.Length > 0);
    }

    /// <summary>
    /// Rewrites the box with the cleaned text and puts the number of comma-separated entries into
    /// txt_Plan1. For example, cleaned text "a,b,c" gives 3, and empty cleaned text clears Plan1.
    /// </summary>
    protected void txt_DocumentTypeNFC_TextChanged(object sender, EventArgs e)
    {
        TextBox txt_DocumentTypeNFC = (TextBox)ddv_IntakeForm.FindControl("txt_DocumentTypeNFC");
        TextBox txt_Plan1 = (TextBox)ddv_IntakeForm.FindControl("txt_Plan1");
        string documentType = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_DocumentTypeNFC.Text);

        int itemCount = documentType.Split(',').Length;

        txt_DocumentTypeNFC.Text = documentType;
        txt_Plan1.Text = documentType == "" ? "" : itemCount.ToString();
    }

    /// <summary>
    /// Work type "2" or "3" forces business type "3". Any other work type leaves the business type
    /// as it is.
    /// </summary>
    protected void rbt_WorkType_SelectedIndexChanged(object sender, EventArgs e)
    {
        RadioButtonList rbt_WorkType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_WorkType");
        RadioButtonList rbt_BusinessType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BusinessType");

        if (rbt_WorkType.SelectedValue == "2" || rbt_WorkType.SelectedValue == "3")
        {
            rbt_BusinessType.SelectedValue = "3";
        }
    }

    /// <summary>
    /// Passes for any non-empty ticket number.
    /// </summary>
    protected void cv_TicketNumber_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_TicketNumber = ddv_IntakeForm.FindControl("txt_TicketNumber") as TextBox;

        args.IsValid = (txt_TicketNumber.Text.Length > 0);
    }
    /// <summary>
    /// Passes for any non-empty original audit ID.
    /// </summary>
    protected void cv_OriginalAuditID_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_OriginalAuditID = ddv_IntakeForm.FindControl("txt_OriginalAuditID") as TextBox;

        args.IsValid = (txt_OriginalAuditID.Text.Length > 0);
    }

    /// <summary>
    /// Passes for any non-empty SR number.
    /// </summary>
    protected void cv_SRNumber_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_SRNumber = ddv_IntakeForm.FindControl("txt_SRNumber") as TextBox;

        args.IsValid = (txt_SRNumber.Text.Length > 0);
    }

    /// <summary>
    /// When the configuration has a ClientID row, any value passes. Otherwise only digits are
    /// allowed, and empty text also passes because All returns true on an empty string.
    /// </summary>
    protected void cv_ClientID_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_ClientID = ddv_Account.FindControl("txt_ClientID") as TextBox;
        hf_BusinessTypeNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_BO_TeamMember", new[] { "Option", "UniqueInstanceNo" }, new[] { "GetBusinessType", hf_UniqueInstanceNo.Value });

        DataTable dt_dynofields = sub_GetDynamicIntakeFields();
        DataRow[] ClientID_dr = dt_dynofields.Select("LookupTitle = 'ClientID'");

        if (ClientID_dr.Length > 0 && ClientID_dr[0] != null)
        {
            args.IsValid = true;
        }
        else
        {
            args.IsValid = txt_ClientID.Text.All(char.IsDigit);
        }
    }

    /// <summary>
    /// Letters and digits only, in either case. For example, "ab12" passes and "ab-12" fails.
    /// </summary>
    protected void cv_StatementNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_StatementNo = ddv_IntakeForm.FindControl("txt_StatementNo") as TextBox;
        args.IsValid = (txt_StatementNo.Text.Length > 0 && Regex.IsMatch(txt_StatementNo.Text, "^[a-z0-9]+$", RegexOptions.IgnoreCase));
    }

    /// <summary>
    /// Must be non-empty and all digits. char.IsDigit also accepts non-ASCII decimal digits.
    /// </summary>
    protected void cv_InvoiceNo_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_InvoiceNo = ddv_IntakeForm.FindControl("txt_InvoiceNo") as TextBox;
        args.IsValid = (txt_InvoiceNo.Text.Length > 0 && txt_InvoiceNo.Text.All(char.IsDigit));
    }

    /// <summary>
    /// Passes up to 1000 characters.
    /// </summary>
    protected void cv_AdditionalComments_ServerValidate(object source, ServerValidateEventArgs args)
    {
        TextBox txt_AdditionalComments = ddv_IntakeForm.FindControl("txt_AdditionalComments") as TextBox;
        args.IsValid = (txt_AdditionalComments.Text.Length <= 1000);
    }

    /// <summary>
    /// Shared date handler. It finds the text box through the validator's ControlToValidate and
    /// requires exactly two-digit month and day plus a four-digit year, so a month written without
    /// its leading zero fails. A CustomValidator with ControlToValidate does not run on empty text
    /// unless ValidateEmptyText is set.
    /// </summary>
    protected void ValidateDate(object source, ServerValidateEventArgs args)
    {
        CustomValidator cv = source as CustomValidator;
        TextBox txt = ddv_IntakeForm.FindControl(cv.ControlToValidate) as TextBox;
        DateTime valid_date;

        if (DateTime.TryParseExact(txt.Text, "MM/dd/yyyy", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out valid_date))
            args.IsValid = true;
        else
            args.IsValid = false;
    }

    /// <summary>
    /// Enforced only when the Business Type configuration has Preselected "2" and the business type
    /// is "5" or "6"; then the value must be non-empty digits. In every other case args.IsValid
    /// stays at its default of true.
    /// </summary>
    protected void cv_TerminationHoldTime_ServerValidate(object source, ServerValidateEventArgs args)
    {
        hf_BusinessTypeNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_BO_TeamMember", new[] { "Option", "UniqueInstanceNo" }, new[] { "GetBusinessType", hf_UniqueInstanceNo.Value });

        TextBox txt_TerminationHoldTime = ddv_IntakeForm.FindControl("txt_TerminationHoldTime") as TextBox;

        DataTable dt_dynofields = sub_GetDynamicIntakeFields();
        DataRow[] BusinessType_dr = dt_dynofields.Select("LookupTitle = 'Business Type'");

        if (BusinessType_dr.Length > 0 && BusinessType_dr[0] != null && BusinessType_dr[0]["Preselected"].ToString() == "2")
        {
            if (hf_BusinessTypeNo.Value == "5" || hf_BusinessTypeNo.Value == "6")
            {
                args.IsValid = (txt_TerminationHoldTime.Text.Length > 0 && txt_TerminationHoldTime.Text.All(char.IsDigit));
            }
        }
    }

    /// <summary>
    /// Cleans the three plan lists and writes their total entry count into txt_Plan1. An empty list
    /// or a lone "0" counts as zero. For example, built "a,b", renewed "0" and copied "c" give 2 +
    /// 0 + 1 = 3. Plan1 is cleared only when all three cleaned strings are empty.
    /// </summary>
    protected void txt_TotalPlanCount_TextChanged(object sender, EventArgs e)
    {
        TextBox txt_PlansBuilt = (TextBox)ddv_IntakeForm.FindControl("txt_PlansBuilt");
        TextBox txt_PlansRenewed = (TextBox)ddv_IntakeForm.FindControl("txt_PlansRenewed");
        TextBox txt_PlansCopied = (TextBox)ddv_IntakeForm.FindControl("txt_PlansCopied");
        TextBox txt_Plan1 = (TextBox)ddv_IntakeForm.FindControl("txt_Plan1");

        string plansBuilt = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlansBuilt.Text);
        string plansRenewed = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlansRenewed.Text);
        string plansCopied = PhoenixUtils.sub_RemoveExtraCommasAndSpaces(txt_PlansCopied.Text);

        //Counts items in plansBuilt field
        int plansBuiltCount = ((plansBuilt == "" || plansBuilt == "0") ? 0 : plansBuilt.Split(',').Length);

        //Counts items in plansRenewed field
        int plansRenewedCount = ((plansRenewed == "" || plansRenewed == "0") ? 0 : plansRenewed.Split(',').Length);

        //Counts items in plansCopied field
        int plansCopiedCount = ((plansCopied == "" || plansCopied == "0") ? 0 : plansCopied.Split(',').Length);

        //Ensures the values stay within proper fields (Trims the extra commas off)
        txt_PlansBuilt.Text = plansBuilt;
        txt_PlansRenewed.Text = plansRenewed;
        txt_PlansCopied.Text = plansCopied;

        int totalPlanCount = plansBuiltCount + plansRenewedCount + plansCopiedCount;

        txt_Plan1.Text = (plansBuilt + plansRenewed + plansCopied == "" ? "" :
            totalPlanCount.ToString());
    }

    /// <summary>
    /// For sample group "4" the platform list acts as single-select. The postback target of a
    /// CheckBoxList ends in "$" plus the clicked item's index. That index becomes the only
    /// selection, and a non-numeric last segment leaves the selection as posted.
    /// </summary>
    protected void cbx_Platform_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (hf_SampleGroupNo.Value == "4")
        {
            CheckBoxList clickedLink = sender as CheckBoxList;

            if ((Request != null && Request.Form != null && Request.Form["__EVENTTARGET"] != null))
            {
                if (Request.Form["__EVENTTARGET"].Split('$') != null)
                {
                    int controlIndex;
                    if (int.TryParse(Request.Form["__EVENTTARGET"].Split('$').Last(), out controlIndex))
                    {
                        clickedLink.ClearSelection();
                        clickedLink.SelectedIndex = controlIndex;
                    }
                }
            }
        }
    }
    #endregion

    #endregion



}
