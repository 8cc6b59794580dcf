public partial class Login
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label lbl_Header;
    protected global::System.Web.UI.WebControls.Label lbl_NTID;
    protected global::System.Web.UI.WebControls.Label lbl_WarningMessage;
    protected global::System.Web.UI.WebControls.Label CopyRight;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.Panel pn_Login;
    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
}
