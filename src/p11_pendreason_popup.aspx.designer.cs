public partial class p11_PendReason_PopUp
{
    protected global::System.Web.UI.WebControls.HiddenField hf_UniqueInstanceNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_SampleNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_UserNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_HoldStatus;
    protected global::telririx.PhoenixSqlDataSource sql_PendReason;
    protected global::System.Web.UI.WebControls.CheckBoxList cbx_PendReason;
    protected global::System.Web.UI.WebControls.CustomValidator cv_cbx_PendReason;
    protected global::System.Web.UI.WebControls.TextBox txt_PendReasonNotes;
    protected global::System.Web.UI.WebControls.Button btn_Update;
    protected global::System.Web.UI.WebControls.Button btn_UnPend;
    protected global::System.Web.UI.WebControls.Button btn_Close;
    public new global::Site Master { get { return (global::Site)base.Master; } }
}
