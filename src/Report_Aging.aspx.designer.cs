public partial class p11_Report_Aging
{
    protected global::System.Web.UI.WebControls.Menu MenuMain;
    protected global::System.Web.UI.WebControls.MultiView MultiViewMain;
}
