public partial class bia_Add_TestScenario_Popup
{
    protected global::System.Web.UI.WebControls.Menu m_TestScenarioType;
    protected global::System.Web.UI.WebControls.MultiView mv_AddTestScenario;
    protected global::System.Web.UI.WebControls.View mvv_AddExisting;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_BenefitOptions;
    protected global::System.Web.UI.WebControls.DropDownList dd_Platform;
    protected global::System.Web.UI.WebControls.GridView gv_SearchExisting;
    protected global::System.Web.UI.WebControls.Button btn_AddAll;
    protected global::System.Web.UI.WebControls.Button btn_RemoveAll;
    protected global::System.Web.UI.WebControls.DetailsView ddv_AddAdHoc;
    protected global::System.Web.UI.WebControls.HiddenField hf_LocationList;
    protected global::System.Web.UI.WebControls.HiddenField hf_Mode;
    protected global::System.Web.UI.WebControls.HiddenField hf_PlatformNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleSelection;
    protected global::System.Web.UI.WebControls.HiddenField hf_ScenarioTypeNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_Status;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueAuditTestScenarioNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueTestScenarioNo;
}
