namespace MarineApplications_New.aspx.sam.gsp
{
    public partial class GSP_AccuracyReport
    {
        protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;
        protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddl_ReportMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Vendor;
        protected global::System.Web.UI.WebControls.DropDownList ddl_Stream;
        protected global::System.Web.UI.WebControls.Button btn_Go;
        protected global::telririx.CodeListRadioButtonList clrbl_ReportType;
        protected global::System.Web.UI.WebControls.ImageButton ibt_Partner;
        protected global::System.Web.UI.WebControls.Label lbl_Partner;
        protected global::System.Web.UI.WebControls.GridView dgv_Partner;
        protected global::System.Web.UI.WebControls.ImageButton ibt_Group;
        protected global::System.Web.UI.WebControls.Label lbl_Group;
        protected global::System.Web.UI.WebControls.GridView dgv_Group;
        protected global::System.Web.UI.WebControls.ImageButton ibt_Sample;
        protected global::System.Web.UI.WebControls.Label lbl_Sample;
        protected global::System.Web.UI.WebControls.GridView dgv_Sample;
        protected global::System.Web.UI.WebControls.Panel pnl_Main;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
