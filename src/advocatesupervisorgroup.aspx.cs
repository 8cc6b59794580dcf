/*
 * Assigns an advocate to a supervisor group chosen through a director, manager and supervisor
 * cascade. The director list fills on first load, and picking a director fills the managers. A
 * lone manager or supervisor is selected automatically down the chain. Selecting a supervisor
 * resolves a group number into hf_SGNo and lists that group's advocates. A search fills the same
 * grid with matching advocates, and a row command stores the picked advocate in hf_AdvocateNo for
 * Save. Every read and write goes through sys_UserList_All, with the "Option" value choosing what
 * it does.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class AdvocateSupervisorGroup : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            // Encoded because the value comes straight from the query string and is written into
            // the label's markup.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);

            string[] p_list_key = { "Option", "ActiveGroup" };
            string[] p_list_value = { "D" , "1"};
            // Keys and values are paired by position, so both arrays must keep the same length and
            // order.
            PhoenixUtils.sub_DropDown(ddl_Director, "sys_UserList_All", p_list_key, p_list_value);

            lbx_Manager.Rows = 1;
            lbx_Supervisor.Rows = 1;

            txt_Search.Focus();

        }
    }

    protected void ddl_Director_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        btn_Save.Enabled = false;

        string[] p_list_key = { "Option", "DirectorNo", "ActiveGroup" };
        string[] p_list_value = { "M", ddl_Director.SelectedValue, "1" };
        PhoenixUtils.sub_ListBox(lbx_Manager, "sys_UserList_All", p_list_key, p_list_value);
        // Rows follows the item count so every manager shows without scrolling, for example three
        // managers give three rows.
        lbx_Manager.Rows = lbx_Manager.Items.Count;

        // Only when exactly one manager comes back is it selected automatically and its
        // supervisors loaded; if there is also a single supervisor, that group's advocates load
        // with no further click.
        if (lbx_Manager.Items.Count == 1)
        {
            lbl_Advocate.Text = "";
            lbx_Manager.SelectedIndex = 0;
            string[] p_list_key1 = { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" };
            string[] p_list_value1 = { "S", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, "1" };
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", p_list_key1, p_list_value1);
            lbx_Supervisor.Rows = lbx_Supervisor.Items.Count;
            if (lbx_Supervisor.Items.Count == 1)
            {
                lbx_Supervisor.SelectedIndex = 0;
                sub_Load_AdvocateList();
            }
        }
        else
        {
            string[] p_list_key1 = { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" };
            // Zeros are passed instead of real selections, since no manager is chosen yet.
            string[] p_list_value1 = { "S", "0", "0", "0" };
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", p_list_key1, p_list_value1);
            lbx_Supervisor.Rows = 1;
        }

        // Save is enabled only when exactly one supervisor is listed; otherwise the user must pick
        // one, and lbx_Supervisor_SelectedIndexChanged enables it.
        if (lbx_Supervisor.Items.Count == 1)
        {
            btn_Save.Enabled = true;
        }
        else
        {
            btn_Save.Enabled = false;
        }
    }

    protected void lbx_Manager_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        btn_Save.Visible = true;
        string[] p_list_key1 = { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" };
        string[] p_list_value1 = { "S", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, "1" };
        PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", p_list_key1, p_list_value1);

        // When supervisors are found, Save stays disabled until one is picked; when none come
        // back, Rows keeps its previous value and Save is enabled.
        if (lbx_Supervisor.Items.Count > 0)
        {
            lbx_Supervisor.Rows = lbx_Supervisor.Items.Count;
            btn_Save.Enabled = false;
        }
        else
        {
            btn_Save.Enabled = true;
        }
    }


    protected void lbx_Supervisor_SelectedIndexChanged(object sender, EventArgs e)
    {
        btn_Save.Enabled = true;
        sub_Load_AdvocateList();
    }

    protected void sub_Load_AdvocateList()
    {
        // A blank search is sent as a single space, so the Search parameter of the "A" query is
        // never empty.
        string ls_Search = txt_Search.Text;
        if (ls_Search.Length == 0)
        {
            ls_Search = " ";
        }

        string[] p_list_key = { "Option", "SupervisorNo", "ManagerNo", "DirectorNo", "ActiveGroup" };
        string[] p_list_value = { "SGNo", lbx_Supervisor.SelectedValue, lbx_Manager.SelectedValue, ddl_Director.SelectedValue, "1" };
        // This lookup must run first, because the advocate query below reads the group number from
        // hf_SGNo.
        hf_SGNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("sys_UserList_All", p_list_key, p_list_value);


        dgv_Primary.Visible = true;
        string[] p_list_key1 = { "Option", "SupervisorGroupNo", "ActiveGroup", "Search" };
        string[] p_list_value1 = { "A", hf_SGNo.Value, "1" , ls_Search };
        PhoenixUtils.sub_GridView(dgv_Primary, "sys_UserList_All", p_list_key1, p_list_value1);

    }

    protected void rbt_ActiveGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        btn_Save.Visible = false;
        lbl_Message.Text = "";
        lbl_Advocate.Text = "";
        string[] l_list_key = { "Option", "ActiveGroup" };
        string[] l_list_value = { "D", "1" };
        PhoenixUtils.sub_DropDown(ddl_Director, "sys_UserList_All", l_list_key, l_list_value);
        // Manager and supervisor lists are reloaded with zero values and the grid is hidden, so no
        // earlier selection stays active.
        sub_ResetListBoxes();
        // The grid is rebuilt only if search text is present; otherwise it stays hidden.
        if (txt_Search.Text.Length > 0)
        {
            sub_Search();
        }
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        sub_Search();
    }

    protected void sub_Search()
    {
        lbl_Advocate.Text = "";
        lbl_Message.Text = "";
        dgv_Primary.Visible = true;
        btn_Save.Visible = false;

        dgv_Primary.Visible = true;
        string[] p_list_key = { "Option", "ActiveGroup", "Search" };
        string[] p_list_value = { "F" , "1" , txt_Search.Text};
        PhoenixUtils.sub_GridView(dgv_Primary, "sys_UserList_All", p_list_key, p_list_value);
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument carries the row index, and setting SelectedIndex makes SelectedDataKey
        // return that row's keys.
        int index = Convert.ToInt32(e.CommandArgument.ToString());

        dgv_Primary.SelectedIndex = index;

        // The grid's DataKeyNames must include UserNo and Advocate for these lookups.
        hf_AdvocateNo.Value = dgv_Primary.SelectedDataKey["UserNo"].ToString();
        lbl_Advocate.Text = dgv_Primary.SelectedDataKey["Advocate"].ToString();
        btn_Save.Visible = true;
        lbl_Message.Text = "";

    }

    protected void sub_ResetListBoxes()
    {
        string[] p_list_key = { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" };
        string[] p_list_value = { "M", "0", "0", "0" };
        PhoenixUtils.sub_ListBox(lbx_Manager, "sys_UserList_All", p_list_key, p_list_value);
        lbx_Manager.Rows = 1;

        string[] p_list_key1 = { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" };
        string[] p_list_value1 = { "S", "0", "0", "0" };
        PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", p_list_key1, p_list_value1);
        lbx_Supervisor.Rows = 1;

        dgv_Primary.Visible = false;
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        // Manager and supervisor must both be selected, and either gap gives the same message.
        // hf_AdvocateNo is not checked here and holds whatever the last row command stored.
        if (lbx_Manager.SelectedIndex > -1)
        {
            if (lbx_Supervisor.SelectedIndex > -1)
            {
                string[] p_list_key = { "Option", "DirectorNo", "ManagerNo", "SupervisorNo", "AdvocateNo" };
                string[] p_list_value = { "SV", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, lbx_Supervisor.SelectedValue, hf_AdvocateNo.Value };
                PhoenixUtils.sub_StoredProcedure_NonQuery("sys_UserList_All", p_list_key, p_list_value);
                btn_Save.Visible = true;
                // The search text is cleared before the reload, so the advocate list queries with
                // a blank search and dgv_Primary_RowDataBound disables cell 3 in each row.
                txt_Search.Text = "";
                sub_Load_AdvocateList();
                btn_Save.Visible = false;
                txt_Search.Text = "";
                lbl_Message.Text = "Succefully assigned.";
            }
            else
            {
                lbl_Message.Text = "Select supervisors!";
            }
        }
        else
        {
            lbl_Message.Text = "Select supervisors!";
        }

        txt_Search.Focus();

    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        string txt = " Advocates";

        // Singular and plural labels, for example one row gives "1 Advocate" and five give "5
        // Advocates".
        if (dgv_Primary.Rows.Count == 1)
        {
            txt = " Advocate";
        }

        // The footer count is written only when the grid has rows.
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + txt;
            dgv_Primary.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Right;
        }
    }
    protected void dgv_Primary_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Cell 3 is enabled only for search results, which need text in txt_Search; a group
        // listing loaded with a blank search gets it disabled.
        if (txt_Search.Text.Length == 0)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[3].Enabled = false;
            }
        }
        else
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Cells[3].Enabled = true;
            }
        }
    }
}
