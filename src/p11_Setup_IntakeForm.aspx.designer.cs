public partial class p11_Setup_IntakeForm
{
    public new global::Site Master { get { return (global::Site)base.Master; } }
    protected global::System.Web.UI.WebControls.DropDownList ddl_SampleGroup;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_CurrentStatus;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Deleted;
    protected global::System.Web.UI.WebControls.Label lbl_DeletedCount;
    protected global::System.Web.UI.WebControls.Label lbl_Warning;
    protected global::System.Web.UI.WebControls.Button btn_Add;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::System.Web.UI.WebControls.Panel pnl_DynamicIntakeForm;
    protected global::System.Web.UI.WebControls.DetailsView ddv_DynamicIntakeForm;
    protected global::System.Web.UI.WebControls.HiddenField hf_DynamicIntakeFormNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_DynamicIntakeFormTitle;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueOptionNo;
    protected global::System.Web.UI.WebControls.Table tbl_DynamicIntakeFields;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_BusinessOwner;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_BusinessType;
    protected global::telririx.PhoenixSqlDataSource sql_BusinessType;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_DocumentType;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_PreSelectOptions_DocumentType;
    protected global::telririx.PhoenixSqlDataSource sql_DocumentType;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_WorkType;
    protected global::telririx.PhoenixSqlDataSource sql_WorkType;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_Count;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_PreSelectOptions_Count;
    protected global::System.Web.UI.WebControls.CheckBoxList cbx_Options_Count;
    protected global::System.Web.UI.WebControls.CustomValidator cv_cbx_Options_Count;
    protected global::telririx.PhoenixSqlDataSource sql_Count;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_ClassCount;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_Product;
    protected global::System.Web.UI.WebControls.CheckBoxList cbx_Options_Product;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_TerminationHoldTime;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_ClientID;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_BankEnrollment;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_SocInfo;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_InspectionData;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_PlansBuilt;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_PlansRenewed;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_TemplateCompleteDate;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Required_TemplateCompleteDate;
    protected global::System.Web.UI.WebControls.TextBox txt_Alias_TemplateCompleteDate;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Editable_TemplateCompleteDate;
    protected global::System.Web.UI.WebControls.CheckBox cbx_Selected_ReconDate;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Required_ReconDate;
    protected global::System.Web.UI.WebControls.TextBox txt_Alias_ReconDate;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_Editable_ReconDate;
}
