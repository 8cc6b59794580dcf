/*
 * Web page for assigning an advocate to a director, manager and supervisor, saved through the
 * stored procedure sys_UserList_All, which every list, grid and save reaches via PhoenixUtils
 * helpers that take parallel name and value arrays, with Option choosing the query.
 * rbt_ActiveGroup switches between two modes: in "1" the grid lists advocates of the chosen
 * supervisor group, and in "2" it lists them by search while the hierarchy lists only pick the
 * target. Choices cascade from director to managers, supervisors, then the grid. A grid row click
 * stores the advocate in hf_AdvocateNo, and btn_Save_Click sends it with the three selections.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

public partial class ExternalUserEntry : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only on first load, the director list is filled for ActiveGroup "1" whatever the
            // radio shows, and the empty list boxes shrink to one row.
            PhoenixUtils.sub_DropDown(ddl_Director, "sys_UserList_All", new String[] { "Option", "ActiveGroup" }, new String[] { "D", "1" });
            lbx_Manager.Rows = 1;
            lbx_Supervisor.Rows = 1;
            txt_Search.Focus();
        }
    }
    protected void ddl_Director_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbl_Message.Text = "";

        btn_Save.Visible = true;
        // Save starts disabled until a single supervisor is resolved below; in mode "1" it and the
        // grid are hidden instead, because the grid is only reloaded once a supervisor is known.
        btn_Save.Enabled = false;

        if (rbt_ActiveGroup.SelectedValue == "1")
        {
            btn_Save.Visible = false;
            dgv_Primary.Visible = false;
        }

        PhoenixUtils.sub_ListBox(lbx_Manager, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ActiveGroup" }, new String[] { "M", ddl_Director.SelectedValue, rbt_ActiveGroup.SelectedValue });

        lbx_Manager.Rows = lbx_Manager.Items.Count;
        // A lone manager is auto-selected so the supervisor list can be filled at once; otherwise
        // supervisors are cleared with the same all-zero call sub_ResetListBoxes uses.
        if (lbx_Manager.Items.Count == 1)
        {
            lbl_Advocate.Text  = "";

            lbx_Manager.SelectedIndex = 0;
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "S", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, rbt_ActiveGroup.SelectedValue });
            lbx_Supervisor.Rows = lbx_Supervisor.Items.Count;
            // In mode "1" a lone supervisor is also selected and the grid loaded, so one director
            // choice can walk the whole chain.
            if (lbx_Supervisor.Items.Count == 1 && rbt_ActiveGroup.SelectedValue == "1")
            {
                lbx_Supervisor.SelectedIndex = 0;
                sub_Load_AdvocateList();
            }

        }
        else
        { 
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "S", "0", "0", "0" });
            lbx_Supervisor.Rows = 1;

        }

        // For example, a director with one manager who has two supervisors leaves Save disabled
        // until a supervisor is picked in lbx_Supervisor_SelectedIndexChanged.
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
        // In mode "1" Save stays hidden even when enabled; the return keeps the mode "2" branch
        // from running.
        if (rbt_ActiveGroup.SelectedValue == "1")
        {
            dgv_Primary.Visible = false;
            btn_Save.Visible = false;
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "S", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, rbt_ActiveGroup.SelectedValue });
            if (lbx_Supervisor.Items.Count > 0)
            {
                lbx_Supervisor.Rows = lbx_Supervisor.Items.Count;
            }
            if (lbx_Supervisor.Items.Count == 1)
            {
                lbx_Supervisor.SelectedIndex = 0;
                sub_Load_AdvocateList();
                btn_Save.Enabled = true;
            }
            return;
        }
        // In mode "2" Save is enabled only when the chosen manager has no supervisors; if any are
        // listed, one must be picked first.
        if (rbt_ActiveGroup.SelectedValue == "2")
        {
            btn_Save.Visible = true;
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "S", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, rbt_ActiveGroup.SelectedValue });
            if (lbx_Supervisor.Items.Count > 0)
            {
                lbx_Supervisor.Rows = lbx_Supervisor.Items.Count;
                btn_Save.Enabled = false;
                return;
            }
            btn_Save.Enabled = true;
            return;
        }
        
    }
    
    protected void lbx_Supervisor_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Picking a supervisor enables Save and reloads the grid; visibility of Save is left as
        // the mode set it.
        btn_Save.Enabled = true; 
        sub_Load_AdvocateList();
    }
    
    protected void sub_Load_AdvocateList()
    {
        string varSearch = txt_Search.Text;
        // An empty search box is sent as a single space rather than an empty string.
        if (varSearch.Length == 0)
        {
            varSearch = " ";
        }
        if (rbt_ActiveGroup.SelectedValue == "1")
        {
            // Mode "1" resolves the supervisor group number from the three selections and keeps it
            // in hf_SGNo for the grid query and later row commands.
            hf_SGNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("sys_UserList_All", new String[] { "Option", "SupervisorNo", "ManagerNo", "DirectorNo", "ActiveGroup" }, new String[] { "SGNo", lbx_Supervisor.SelectedValue, lbx_Manager.SelectedValue, ddl_Director.SelectedValue, rbt_ActiveGroup.SelectedValue });
            dgv_Primary.Visible = true;
            PhoenixUtils.sub_GridView(dgv_Primary, "sys_UserList_All", new String[] { "Option", "SupervisorGroupNo", "ActiveGroup", "Search" }, new String[] { "A", hf_SGNo.Value, rbt_ActiveGroup.SelectedValue, varSearch });
        }
        if (rbt_ActiveGroup.SelectedValue == "2")
        {
            btn_Save.Visible = true;
            dgv_Primary.Visible = true;
            // Mode "2" ignores the hierarchy selections and lists by search text only.
            PhoenixUtils.sub_GridView(dgv_Primary, "sys_UserList_All", new String[] { "Option", "ActiveGroup", "Search" }, new String[] { "A", rbt_ActiveGroup.SelectedValue, varSearch});
        }
    }
    protected void rbt_ActiveGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        btn_Save.Visible = false;
        lbl_Message.Text = "";
        lbl_Advocate.Text = "";
        // Changing mode refills directors for the new group and clears managers, supervisors and
        // grid, so no selection from the other mode carries over.
        PhoenixUtils.sub_DropDown(ddl_Director, "sys_UserList_All", new String[] { "Option", "ActiveGroup" }, new String[] { "D", rbt_ActiveGroup.SelectedValue });
        sub_ResetListBoxes();
        // Mode "2" with an empty search shows the full list at once; any search text instead
        // reruns the filter in the new mode.
        if (txt_Search.Text.Length == 0 && rbt_ActiveGroup.SelectedValue == "2")
        {
            dgv_Primary.Visible = true;
            PhoenixUtils.sub_GridView(dgv_Primary, "sys_UserList_All", new String[] { "Option", "ActiveGroup" }, new String[] { "A", rbt_ActiveGroup.SelectedValue});
            txt_Search.Focus();
        }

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
        // Searching hides Save and clears the hierarchy lists, so a row and selections must be
        // chosen again before saving; Option "F" gets the raw text, with no space substituted.
        btn_Save.Visible = false;
        sub_ResetListBoxes();
        dgv_Primary.Visible = true;
        PhoenixUtils.sub_GridView(dgv_Primary, "sys_UserList_All", new String[] { "Option", "ActiveGroup", "Search" }, new String[] { "F", rbt_ActiveGroup.SelectedValue, txt_Search.Text });
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs r)
    {
        // CommandArgument is used as the row index; selecting that row makes SelectedDataKey
        // return its keys, so the grid's data keys must include UserNo, SGNo and Advocate.
        int i = Convert.ToInt32(r.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = i;
        hf_AdvocateNo.Value = dgv_Primary.SelectedDataKey["UserNo"].ToString();
        if (rbt_ActiveGroup.SelectedValue == "1")
        {
            btn_Save.Visible = false;
            hf_SGNo.Value = dgv_Primary.SelectedDataKey["SGNo"].ToString();
            // Option "G" returns the director, manager and supervisor of the row's group, and
            // Rows[0] needs at least one row; the lists are rebuilt top-down because each list's
            // contents depend on the value selected above it.
            DataTable dtbl_Details = PhoenixUtils.sub_StoredProcedure_DataTable("sys_UserList_All", new String[] { "Option", "ActiveGroup", "SupervisorGroupNo" }, new String[] { "G", rbt_ActiveGroup.SelectedValue, hf_SGNo.Value });
            ddl_Director.SelectedValue = dtbl_Details.Rows[0]["DirectorNo"].ToString();
            PhoenixUtils.sub_ListBox(lbx_Manager, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ActiveGroup" }, new String[] { "M", ddl_Director.SelectedValue, rbt_ActiveGroup.SelectedValue});
            lbx_Manager.SelectedValue = dtbl_Details.Rows[0]["ManagerNo"].ToString();
            lbx_Manager.Rows = lbx_Manager.Items.Count;
            PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "S", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, rbt_ActiveGroup.SelectedValue });
            lbx_Supervisor.Rows = lbx_Supervisor.Items.Count;
            lbx_Supervisor.SelectedValue = dtbl_Details.Rows[0]["SupervisorNo"].ToString();
            return;
        }
        if (rbt_ActiveGroup.SelectedValue == "2")
        {
            // Mode "2" shows the chosen name and reveals Save; the target director, manager and
            // supervisor still come from the lists.
            lbl_Advocate.Text = dgv_Primary.SelectedDataKey["Advocate"].ToString();
            btn_Save.Visible = true;
            lbl_Message.Text = "";
            return;
        }
    }

    protected void sub_ResetListBoxes()
    {
        // All-zero parameters are used to clear each list, then the row count and grid visibility
        // are reset.
        PhoenixUtils.sub_ListBox(lbx_Manager, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "M", "0", "0", "0" });
        lbx_Manager.Rows = 1;
        PhoenixUtils.sub_ListBox(lbx_Supervisor, "sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "ActiveGroup" }, new String[] { "S", "0", "0", "0" });
        lbx_Supervisor.Rows = 1;
        dgv_Primary.Visible = false;
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        lbl_Message.Text = "";
        // A manager and a supervisor must be selected; the director value is sent as is, and the
        // advocate is whatever the last row command stored.
        if (lbx_Manager.SelectedIndex > -1 && lbx_Supervisor.SelectedIndex > -1)
        {
            PhoenixUtils.sub_StoredProcedure_NonQuery("sys_UserList_All", new String[] { "Option", "DirectorNo", "ManagerNo", "SupervisorNo", "AdvocateNo" }, new String[] { "SV", ddl_Director.SelectedValue, lbx_Manager.SelectedValue, lbx_Supervisor.SelectedValue, hf_AdvocateNo.Value });
            // The grid reloads before txt_Search is cleared, so it still uses the old search text.
            sub_Load_AdvocateList();
            btn_Save.Visible = false;
            txt_Search.Text = "";
            lbl_Message.Text = "Succefully assigned.";
        }
        else
        {
            lbl_Message.Text = "Select supervisors!";
        }
        txt_Search.Focus();
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {

        // For example, one row gives "1 Advocate" and three give "3 Advocates"; with no rows the
        // footer is left alone.
        String varSuffix = " Advocates";
        if (dgv_Primary.Rows.Count == 1)
        {
            varSuffix = " Advocate";
        }
        if (dgv_Primary.Rows.Count > 0)
        {
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + varSuffix;
            dgv_Primary.FooterRow.Cells[1].HorizontalAlign = HorizontalAlign.Right;
        }

        
        
    }
    protected void dgv_Primary_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridView varGV = dgv_Primary;
        // Runs per bound row but walks dgv_Primary.Rows rather than e.Row; in mode "1" with no
        // search text the fourth cell of each walked row is disabled, otherwise enabled.
        if (rbt_ActiveGroup.SelectedValue == "1" && txt_Search.Text.Length == 0)
        {
            foreach (GridViewRow gvr in varGV.Rows)
            {
                gvr.Cells[3].Enabled = false;
            }
        }
        else
        {
            foreach (GridViewRow gvr in varGV.Rows)
            {
                gvr.Cells[3].Enabled = true;
            }
        }
    }

}
