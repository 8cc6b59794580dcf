public partial class p11_User_Notes_PopUp
{
    protected global::System.Web.UI.WebControls.Label lbl_Module;

    protected global::System.Web.UI.WebControls.TextBox txt_Comments;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_Comments;

    protected global::System.Web.UI.WebControls.DropDownList ddl_Reason;

    protected global::System.Web.UI.WebControls.RequiredFieldValidator rfv_ddl_Reason;

    protected global::System.Web.UI.WebControls.Panel pnl_Reason;

    protected global::telririx.PhoenixButton btn_Save;

    protected global::telririx.PhoenixButton btn_Close;

    public new global::Site Master
    {
        get
        {
            return ((global::Site)(base.Master));
        }
    }
}
