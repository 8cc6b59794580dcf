/*
 * Lets a user pick a report month, show its sample dates in a grid, check typed dates against a
 * fixed range, and add a new month. The month drop-down is filled with Option "M", both on first
 * load and after a new month is inserted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p13_Update_Sample_Date : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fill the list only on first load, so postbacks keep the user's chosen month.
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            String[] ls_Name = { "Option" };
            String[] ls_Value = { "M" };
            PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", ls_Name, ls_Value);
        }
    }
    protected void ddl_ReportMonth_SelectedIndexChanged(object sender, EventArgs e)
    {
        String ls_ReportMonth = ddl_ReportMonth.SelectedItem.ToString();
        // Set both parameters before binding, so the grid queries with the chosen month's text
        // rather than its value.
        sql_SampleDate.SelectParameters["Option"].DefaultValue = "Select";
        sql_SampleDate.SelectParameters["ReportMonth"].DefaultValue = ls_ReportMonth;
        sql_SampleDate.DataBind();
        dgv_Primary.DataBind();
    }
    protected void DateValidator(Object source, ServerValidateEventArgs args)
    {
        DateTime dt_MinDate = DateTime.Parse("1000/12/28");
        DateTime dt_MaxDate = DateTime.Parse("9999/12/28");
        DateTime dt_convertDate;
        // Unparsable input fails, and both bounds are inclusive.
        args.IsValid = DateTime.TryParse(args.Value, out dt_convertDate) && dt_convertDate <= dt_MaxDate && dt_convertDate >= dt_MinDate;
    }
    protected void btn_NewMonth_Click(object sender, EventArgs e)
    {
        String[] ls_Name = { "Option" };
        String[] ls_Value = { "Insert" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("p13_Update_WeekNo_WeekDay", ls_Name, ls_Value);

        // Refill with the same "Option"="M" call as Page_Load, so the inserted month appears.
        String[] ls_ddl_Name = { "M" };
        PhoenixUtils.sub_DropDown(ddl_ReportMonth, "ReportMonth", ls_Name, ls_ddl_Name);
    }
}
