/*
 * Shows one user's profile on a page. Each load takes the user number from the query string and
 * passes it with fixed options to fill the menu grid. Binding ticks role checkboxes whose data row
 * reads Checked as True. Binding also hides or shows two detail rows based on the location
 * dropdown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;
using telririx;

public class p11_UserProfile_GroupManagement : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lbl_userProfile;
    protected DetailsView dv_UserDetail;
    protected Label lbl_AssignedMenu;
    protected GridView dgv_UserMenu;
    protected HiddenField hf_UserNo;
    protected PhoenixSqlDataSource sql_dvUser;
    protected PhoenixSqlDataSource sql_clcblUserRole;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the grid is refilled each time.
        hf_UserNo.Value = Request.QueryString["UserNo"];
        string[] lsFieldNames = { "UserNo", "Option", "MenuGroupNo", "ApplicationNo" };
        // Values pair by position with lsFieldNames, so reordering one array needs the same change
        // in the other.
        string[] lsFieldValues = { hf_UserNo.Value, "3", "0", "2" };
        PhoenixUtils.sub_GridView(dgv_UserMenu, "sam7_User_Transaction", lsFieldNames, lsFieldValues);
    }

    protected void clcblUserRole_OnDataBound(object sender, EventArgs e)
    {

        CheckBoxList clcblUserRole = (CheckBoxList)sender;
        try
        {
            DataView lds = (DataView)sql_clcblUserRole.Select(DataSourceSelectArguments.Empty);

            foreach (DataRow dr in lds.Table.Rows)
            {
                if (dr["Checked"].ToString() == "True")
                {
                    foreach (ListItem item in clcblUserRole.Items)
                    {
                        // Matching is by display text rather than value, so a role whose text
                        // differs from the UserRole column stays unticked.
                        if (item.Text == dr["UserRole"].ToString())
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    protected void dv_UserDetail_OnDataBound(object sender, EventArgs e)
    {
        CodeListDropDown cb = (CodeListDropDown)dv_UserDetail.FindControl("clcbl_Location");
        if (cb == null)
        {
            return;
        }

        if (cb.SelectedValue == "1")
        {
            // Rows are picked by position, so adding or moving DetailsView fields changes which
            // rows are hidden.
            dv_UserDetail.Rows[11].CssClass = "HideRow";
            dv_UserDetail.Rows[12].CssClass = "HideRow";
        }
        else
        {
            dv_UserDetail.Rows[11].CssClass = "";
            dv_UserDetail.Rows[12].CssClass = "";
        }
    }
}
