public partial class p11_Setup_VendorRouting
{
    protected global::p11_uc_SampleDropDown uc_SampleDropDown;
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleTitle;
    protected global::System.Web.UI.WebControls.HiddenField hf_VendorList;
    protected global::System.Web.UI.WebControls.Table tbl_Routing;
    protected global::System.Web.UI.WebControls.Button btn_Go;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.CustomValidator cv_DropDownList;
    protected global::System.Web.UI.WebControls.Label lbl_Success;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
}
