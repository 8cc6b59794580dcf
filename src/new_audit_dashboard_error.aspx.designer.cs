using System.Web.UI.WebControls;

public partial class New_Audit_Dashboard_Error
{
    protected HiddenField hf_Score;
    protected HiddenField hf_QuestionNo;
    protected HiddenField hf_GroupNo;
    protected HiddenField hf_DriverNo;
    protected HiddenField hf_RC1;
    protected HiddenField hf_RC2;
    protected HiddenField hf_RC3;
    protected HiddenField hf_Enabled;
    protected Label lbl_QuestionClass;
    protected telririx.PhoenixSqlDataSource sql_ddl_AttributeCategory;
    protected DropDownList ddl_AttributeCategory;
    protected CompareValidator cv_ddl_AttributeCategory;
    protected telririx.PhoenixSqlDataSource sql_ddl_Driver;
    protected DropDownList ddl_Driver;
    protected CompareValidator cv_ddl_Driver;
    protected telririx.PhoenixSqlDataSource sql_ddl_RC1;
    protected DropDownList ddl_RC1;
    protected CompareValidator cv_ddl_RC1;
    protected telririx.PhoenixSqlDataSource sql_ddl_RC2;
    protected DropDownList ddl_RC2;
    protected CompareValidator cv_ddl_RC2;
    protected telririx.PhoenixSqlDataSource sql_ddl_RC3;
    protected DropDownList ddl_RC3;
    protected CompareValidator cv_ddl_RC3;
    protected CheckBox cb_NoCustomerImpact;
    protected CheckBox cb_Division;
    protected RequiredFieldValidator rfv_SOPName;
    protected TextBox tb_SearchSOP;
    protected Button btn_SearchSOP;
    protected ListBox lb_SOPName;
    protected RequiredFieldValidator rfv_SOPStep;
    protected Panel pn_SOPStep;
    protected TextBox tb_SOPStep;
    protected Table Table1;
    protected RequiredFieldValidator rfv_txt_Comments;
    protected TextBox txt_Comments;
    protected Button btn_Save;
    protected Button btn_Cancel;
    protected Label lbl_Message;
    protected GridView dgv_CheckList;
}
