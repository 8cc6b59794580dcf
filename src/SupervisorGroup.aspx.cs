/*
 * Maintains supervisor groups by running the sam7_FindSupervisorGroup stored procedure with a
 * different Option code for each action: 1 searches groups by name into the grid, 2 and 3 look up
 * a person by NTID, 4 saves a group and 5 deletes one. Each lookup writes its result into an OK
 * label and a name label, then sub_Check re-evaluates all three OK labels. The save button
 * therefore appears only after the supervisor, manager and director have each been looked up
 * successfully. A grid row command deletes the chosen group and then reruns the name search.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class SupervisorGroup : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected Label Label1;
    protected TextBox txt_Name;
    protected Button btn_Search;
    protected Panel pnl_top;
    protected GridView dgv_Primary;
    protected Label Label2;
    protected TextBox txt_Supervisor;
    protected Label lbl_SupervisorOK;
    protected Button btn_Supervisor;
    protected Label lbl_Supervisor;
    protected Label Label3;
    protected TextBox txt_Manager;
    protected Label lbl_ManagerOK;
    protected Button btn_Manager;
    protected Label lbl_Manager;
    protected Label Label4;
    protected TextBox txt_Director;
    protected Label lbl_DirectorOK;
    protected Button btn_Director;
    protected Label lbl_Director;
    protected Table tbl_top;
    protected Button btn_Save;
    protected HtmlForm form1;

    /// <summary>
    /// Runs on every request except client callbacks, so focus and the title are reset on ordinary
    /// postbacks too; the query-string title is HTML-encoded before it reaches the label.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsCallback)
        {
            txt_Name.Focus();
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        string[] parameter_Key = new string[] { "Name", "Option" };
        string[] parameter_Value = new string[] { txt_Name.Text, "1" };
        PhoenixUtils.sub_GridView(dgv_Primary, "sam7_FindSupervisorGroup", parameter_Key, parameter_Value);
    }
    /// <summary>
    /// Supervisor lookup uses Option 3, while manager and director use Option 2; the result must
    /// have at least one row, or Rows[0] throws IndexOutOfRangeException.
    /// </summary>
    protected void btn_Supervisor_Click(object sender, EventArgs e)
    {
        string[] parameter_Key = new string[] { "NTID", "Option" };
        string[] parameter_Value = new string[] { txt_Supervisor.Text, "3" };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_FindSupervisorGroup", parameter_Key, parameter_Value);
        lbl_SupervisorOK.Text = dt.Rows[0]["OK"].ToString();
        lbl_Supervisor.Text = dt.Rows[0]["UserName"].ToString();
        sub_Check();
    }
    protected void btn_Manager_Click(object sender, EventArgs e)
    {
        string[] parameter_Key = new string[] { "NTID", "Option" };
        string[] parameter_Value = new string[] { txt_Manager.Text, "2" };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_FindSupervisorGroup", parameter_Key, parameter_Value);
        lbl_ManagerOK.Text = dt.Rows[0]["OK"].ToString();
        lbl_Manager.Text = dt.Rows[0]["UserName"].ToString();
        sub_Check();
    }
    protected void btn_Director_Click(object sender, EventArgs e)
    {
        string[] parameter_Key = new string[] { "NTID", "Option" };
        string[] parameter_Value = new string[] { txt_Director.Text, "2" };
        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_FindSupervisorGroup", parameter_Key, parameter_Value);
        lbl_DirectorOK.Text = dt.Rows[0]["OK"].ToString();
        lbl_Director.Text = dt.Rows[0]["UserName"].ToString();
        sub_Check();
        sub_Check();
    }
    /// <summary>
    /// Compares each OK label with exactly "OK"; for example, after only the supervisor and manager
    /// return "OK", the director label is still empty, so Save stays hidden.
    /// </summary>
    protected void sub_Check()
    {
        if (lbl_SupervisorOK.Text == "OK" && lbl_ManagerOK.Text == "OK" && lbl_DirectorOK.Text == "OK")
        {
            btn_Save.Visible = true;
        }
        else
        {
            btn_Save.Visible = false;
        }
    }
    /// <summary>
    /// Sends the current text box values rather than the looked-up names, then hides Save so a
    /// further save needs another lookup.
    /// </summary>
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        string[] parameter_Key = new string[] { "SupervisorNTID", "ManagerNTID", "DirectorNTID", "Option" };
        string[] parameter_Value = new string[] { txt_Supervisor.Text, txt_Manager.Text, txt_Director.Text, "4" };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_FindSupervisorGroup", parameter_Key, parameter_Value);
        btn_Save.Visible = false;
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is expected to be the row index; selecting that row lets SelectedDataKey
        // return its SupervisorGroupNo, which is read for every command, not only deletes.
        int ind = Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = ind;
        string SupervisorGroupNo = dgv_Primary.SelectedDataKey["SupervisorGroupNo"].ToString();
        if (e.CommandName == "DeleteSupervisor")
        {
            string[] parameter_Key_Delete = new string[] { "SupervisorGroupNo", "Option" };
            string[] parameter_Value_Delete = new string[] { SupervisorGroupNo, "5" };
            DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_FindSupervisorGroup", parameter_Key_Delete, parameter_Value_Delete);
            
            // --Refresh
            string[] parameter_Key = new string[] { "Name", "Option" };
            // Reuses the current name filter with Option 1 so the grid reflects the deletion.
            string[] parameter_Value = new string[] { txt_Name.Text, "1" };
            PhoenixUtils.sub_GridView(dgv_Primary, "sam7_FindSupervisorGroup", parameter_Key, parameter_Value);
            
        }
    }
}
