/*
 * A user control for browsing users by sample group, sample and role type, filtered by a
 * current-status choice, with an Excel export and a profile popup for each user. Each drop-down is
 * filled through PhoenixUtils.sub_DropDown from "p11_List_LookupCode", and the sample list depends
 * on the selected group. Picking a role type copies the selections into sql_Primary's select
 * parameters and binds dgv_Primary. Its DataBound handler then hides rows whose status differs
 * from the chosen one and counts the rows that stay visible.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class p11_uc_UserManagement : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled only on the first request, so a postback does not refill them and reset
        // the user's selections.
        if (!IsPostBack)
        {
            string[] listname = { "Option", "LookupCategory", "CurrentStatus" };
            string[] categoryElsewhere = { "LookupWithSelect", "Sample Group", "1" };

            PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode", listname, categoryElsewhere);

            string[] listnameSample = { "Option", "SampleGroupNo" };
            // The sample list is filtered by the group's selected value, so ddl_SampleGroup has to
            // be filled before this call.
            string[] categorySample = { "Sample", ddl_SampleGroup.SelectedValue };

            PhoenixUtils.sub_DropDown(ddl_Sample, "p11_List_LookupCode", listnameSample, categorySample);

            string[] listnameRoleType = { "Option", "LookupCategory", "CurrentStatus" };
            string[] categoryRoleType = { "LookupWithSelect", "RoleType", "1" };

            PhoenixUtils.sub_DropDown(ddl_RoleType, "p11_List_LookupCode", listnameRoleType, categoryRoleType);
        }
    }

    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The grid is hidden because its rows belong to the previously chosen sample and role
        // type.
        dgv_Primary.Visible = false;

        string[] listnameSample = { "Option", "SampleGroupNo" };
        string[] categorySample = { "Sample", ddl_SampleGroup.SelectedValue };

        PhoenixUtils.sub_DropDown(ddl_Sample, "p11_List_LookupCode", listnameSample, categorySample);

        // A group value of "0" resets and disables the role type; this handler never re-enables
        // it, which only happens when a sample other than "0" is chosen.
        if (ddl_SampleGroup.SelectedValue == "0")
        {
            ddl_RoleType.SelectedValue = "0";
            ddl_RoleType.Enabled = false;
        }
    }

    protected void ddl_RoleType_SelectedIndexChanged(object sender, EventArgs e)
    {
        rbt_CurrentStatus.Enabled = true;

        // Clearing Search means the query is narrowed only by role type and sample.
        sql_Primary.SelectParameters["Search"].DefaultValue = "";
        sql_Primary.SelectParameters["RoleTypeNo"].DefaultValue = ddl_RoleType.SelectedValue;
        sql_Primary.SelectParameters["SampleNo"].DefaultValue = ddl_Sample.SelectedValue;

        dgv_Primary.Visible = true;
        dgv_Primary.DataBind();
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gdv = dgv_Primary;
        int nActiveUser = 0;
        int nInactiveUser = 0;
        string currentStatus = rbt_CurrentStatus.SelectedValue;

        if (dgv_Primary.Rows.Count > 0)
        {
            pnl_UserAssignment.CssClass = "";

            for (int i = 0; i < gdv.Rows.Count; i++)
            {
                // For example, with status "1", rows whose first cell reads "1" stay visible and
                // are counted. Any other row stays in the grid but gets the HideRow class.
                if(gdv.Rows[i].Cells[0].Text == currentStatus)
                {
                    gdv.Rows[i].CssClass = "";
                    nActiveUser++;
                }
                else
                {
                    gdv.Rows[i].CssClass = "HideRow";

                    if (gdv.Rows[i].Cells[0].Text == "0")
                    {
                        nInactiveUser++;
                    }
                }
            }
            // The footer is written only for two or more matches, e.g. 3 gives "3 Users". With 0
            // or 1 matches, the footer text is left unchanged.
            if (nActiveUser > 1)
            {
                dgv_Primary.FooterRow.Cells[2].Text = nActiveUser + " Users";
            }
        }
        else
        {
            // With no rows at all, the export panel gets the hideExcelButton class.
            pnl_UserAssignment.CssClass = "hideExcelButton";
        }

    }

    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebinding re-runs dgv_Primary_DataBound, which reapplies row hiding for the newly chosen
        // status.
        dgv_Primary.DataBind();
    }

    protected void ddl_Sample_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddl_Sample.SelectedValue == "0")
        {
            ddl_RoleType.SelectedValue = "0";
            ddl_RoleType.Enabled = false;
        }
        else
        {
            ddl_RoleType.Enabled = true;
        }
    }

    protected void ibt_UserAssignment_Click(object sender, ImageClickEventArgs e)
    {
        // The export name ends with today's date in the server's short date format.
        string attachment = "User Assignment_" + DateTime.Today.ToShortDateString();
        GridView gv;

        try
        {
            //This line will invoke the function which will convert the gridview into Excel format
            gv = dgv_Primary;
            PhoenixUtils.exportToExcel(gv, attachment);
        }
        catch (Exception ex)
        {

        }
    }

    protected void bt_UserNo_Click(object sender, EventArgs e)
    //This function open up a new window that provides detailed information of that employee's profile
    {
        LinkButton lb = (LinkButton)sender;
        string userNo = lb.Text;

        GridViewRow gvr = (GridViewRow)lb.NamingContainer;

        // The user number comes from the link's text and is escaped before it goes into the
        // popup's query string.
        string strPopJS = "window.open('p11_UserProfile_GroupManagement.aspx?UserNo=" + Uri.EscapeDataString(userNo) + "','','height=600,width=800,left=10,top=10,resizable=yes,scrollbars=yes,toolbar=no,menubar=no,directories=no,status=no');";
        // The script is registered under the key "pop", so this control type adds at most one such
        // popup per response.
        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "pop", strPopJS, true);
    }
}
