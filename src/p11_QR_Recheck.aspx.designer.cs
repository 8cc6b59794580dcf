public partial class p11_QR_Recheck
{
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
    protected global::p11_uc_CaseHeader uc_CaseHeader;
    protected global::p11_uc_SampleDropDown uc_SampleDropDownMain;
    protected global::p11_uc_SampleDropDown uc_SampleDropDownInventory;
    protected global::p11_uc_Inventory uc_Inventory_Main;
    protected global::p11_uc_Inventory uc_Inventory;
    protected global::p11_uc_ReviewPage uc_ReviewPage;
    protected global::p11_uc_IntakeFormEdit uc_CaseDetail;
    protected global::p11_uc_Checklist_ShowAll uc_Checklist;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_PriorityBuddy;
    protected global::System.Web.UI.WebControls.RadioButtonList rbt_ShowBuddy;
    protected global::System.Web.UI.WebControls.DropDownList ddl_QRTeam;
    protected global::System.Web.UI.WebControls.DropDownList ddl_Auditor;
    protected global::System.Web.UI.WebControls.Button btn_Priority;
    protected global::System.Web.UI.WebControls.Button btn_Priority1;
    protected global::System.Web.UI.WebControls.Button btn_Priority2;
    protected global::System.Web.UI.WebControls.Button btn_Priority3;
    protected global::System.Web.UI.WebControls.Button btn_Priority4;
    protected global::System.Web.UI.WebControls.Button btn_Priority5;
    protected global::System.Web.UI.WebControls.Button btn_Priority6;
    protected global::System.Web.UI.WebControls.Button btn_Refresh;
    protected global::System.Web.UI.WebControls.Button btn_Return;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUp;
    protected global::System.Web.UI.WebControls.Button btn_ClosePopUpFromParent;
    protected global::System.Web.UI.WebControls.Button btn_Checklist;
    protected global::System.Web.UI.WebControls.Label lbl_Priority;
    protected global::System.Web.UI.WebControls.GridView dgv_Summary;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNoMain;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNoMain;
    protected global::System.Web.UI.WebControls.HiddenField hf_FunctionTypeNoMain;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNoInventory;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleGroupNoInventory;
    protected global::System.Web.UI.WebControls.HiddenField hf_FunctionTypeNoInventory;
    protected global::System.Web.UI.WebControls.HiddenField hf_StageNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_RoleType;
    protected global::System.Web.UI.WebControls.HiddenField hf_ViewNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_PriorityNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_InventoryNo;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
