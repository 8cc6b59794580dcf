/*
 * Runs a page where a user picks a sample type, selects a sample, assigns advocates with auditors
 * to it, edits one assigned advocate's weekday schedule and then starts auto scheduling. Nearly
 * every action calls the same stored procedure, sam7_RTSampleSetup, with a different Option value,
 * and passes names and values to PhoenixUtils as two arrays matched by position. The selected row
 * of dgv_Sample supplies SampleNo to the advocate grids, so a sample has to be selected through
 * its Advocates command before the list, add, remove and auto-schedule actions can read it.
 * Visibility toggles on the panels and labels switch between the advocate list and a profile view
 * of one assigned advocate.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Principal;
using telririx;

public partial class RTSampleSetup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        if (!IsPostBack)
        {
            // The query-string title is HTML-encoded, so any markup in it shows as plain text in
            // the label.
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            DefaultSearch();
            using (WindowsIdentity wi = WindowsIdentity.GetCurrent())
            {
                int len = wi.Name.Length;
                int index = wi.Name.IndexOf("\\") + 1;
                hf_LoginID.Value = wi.Name.Substring(index, len - index);
            }
        }
    }
    protected void rbt_AdvocateType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A value of "0" hides the search panel and any other value shows it. The
        // available-advocate list is refreshed in both cases.
        if (rbt_AdvocateType.SelectedValue.ToString() == "0")
        {
            pnl_AdvocateSearch.Visible = false;
        }
        else
        {
                pnl_AdvocateSearch.Visible = true;
        }
        AdvocateListRefresh();
    }
    protected void ddl_SampleType_SelectedIndexChanged(object sender, EventArgs e)
    {
        DefaultSearch();
    }
    protected void DefaultSearch()
    {
        // A new sample list clears the previous selection context, so the advocate section is
        // hidden until a sample is picked again.
        pnl_SampleAdvocates.Visible = false;
        // An empty type selection is sent as "0", so the grid still binds before a type is chosen.
        string[] values = { "1", string.IsNullOrEmpty(ddl_SampleType.SelectedValue) ? "0" : ddl_SampleType.SelectedValue };
	string[] name = { "Option", "SampleTypeNo" };
        PhoenixUtils.sub_GridView(dgv_Sample, "sam7_RTSampleSetup", name, values); 
    }
    protected void dgv_Sample_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument carries the row index. Selecting that row makes SelectedValue, which
        // comes from the grid's data key, the SampleNo that the advocate grids read.
        int Index = System.Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Sample.SelectedIndex = Index;
        if (e.CommandName == "Advocates")
        {
            pnl_SampleAdvocates.Visible = true;
            pnl_AdvocateList.Visible = true;
            lbl_AdvocateList.Visible = true;
            lbl_Profile.Visible = false;
            btn_AdvocateList.Visible = false;
            pnl_AdvocateProfile.Visible = false;
            AdvocateRefresh();
        }
    }
    protected void btn_AdvocateSearch_OnClick(object sender, EventArgs e)
    {
        AdvocateListRefresh();    
    }
    protected void AdvocateListRefresh()
    {
        // The search defaults to a single space. Typed text replaces it only when the advocate
        // type is "1" and the box is not empty, so for other types the search box is ignored.
        hf_AdvocateSearch.Value = " ";
        if (rbt_AdvocateType.SelectedValue.ToString() == "1" && tb_AdvocateSearch.Text.Length > 0)
        {
            hf_AdvocateSearch.Value = tb_AdvocateSearch.Text;
        }

        string[] parameters;
        string[] values = { "3", dgv_Sample.SelectedValue.ToString(), hf_AdvocateSearch.Value, rbt_AdvocateType.SelectedValue.ToString() };
        string[] name = { "Option", "SampleNo", "Search", "AdvocateTypeNo"};
        parameters = name;
        PhoenixUtils.sub_GridView(dgv_AdvocateList, "sam7_RTSampleSetup", parameters, values);
    }
    protected void AdvocateRefresh()
    {
        string[] parameters;
        string[] values = { "2", dgv_Sample.SelectedValue.ToString() };
        string[] name = { "Option", "SampleNo" };
        parameters = name;
        PhoenixUtils.sub_GridView(dgv_SampleAdvocates, "sam7_RTSampleSetup", parameters, values);
        // The list of available advocates is rebound after the assigned grid, so both grids
        // reflect the same state after any add or remove.
        AdvocateListRefresh();
    }
    protected void SqlDataSource1_OnUpdated(object sender, SqlDataSourceStatusEventArgs e)
    {
        DefaultSearch();
    }
    protected void dgv_AdvocateList_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int Index = System.Convert.ToInt32(e.CommandArgument.ToString());
        dgv_AdvocateList.SelectedIndex = Index;
        if (e.CommandName == "Add")
        {
            // Only an auditor value above zero is accepted. Convert.ToInt32 throws if the value is
            // not numeric.
            if (System.Convert.ToInt32(dd_NewAuditor.SelectedValue.ToString()) > 0)
            {
                string[] parameters;
                string[] values = { dgv_AdvocateList.SelectedValue.ToString(), dd_NewAuditor.SelectedValue.ToString(), dgv_Sample.SelectedValue.ToString(), "4" };
                string[] name = { "AdvocateNo", "AuditorNo", "SampleNo", "Option" };
                parameters = name;
                PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_RTSampleSetup", parameters, values); 
                //Reset the selected index
                dgv_AdvocateList.SelectedIndex = -1;
                AdvocateRefresh();
            }
            else
            {
                // Response.Write puts the script into the response ahead of the page markup, so
                // the alert runs when the browser loads the page.
                Response.Write("<script> alert('Please select an auditor!'); </script>");
            }
        }
    }
    protected void dgv_SampleAdvocates_OnRowCommand(object sender, GridViewCommandEventArgs e)
    {
        int Index = System.Convert.ToInt32(e.CommandArgument.ToString());
        dgv_SampleAdvocates.SelectedIndex = Index;
        if (e.CommandName == "Profile")
        {
            pnl_AdvocateList.Visible = false;
            pnl_AdvocateProfile.Visible = true;
            pnl_AdvocateList.Visible = false;
            lbl_AdvocateList.Visible = false;
            lbl_Profile.Visible = true;
            btn_AdvocateList.Visible = true;
            // This shows the selected assignment's profile in read-only mode until the user edits
            // it.
            dv_AdvocateProfile.ChangeMode(DetailsViewMode.ReadOnly);           
        }
        else if (e.CommandName == "Remove")
        {
            string[] parameters;
            // Option 6 takes the AssignmentNo key of the clicked row in the assigned-advocates
            // grid.
            string[] values = { dgv_SampleAdvocates.SelectedValue.ToString(), "6" };
            string[] name = { "AssignmentNo", "Option" };
            parameters = name;
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_RTSampleSetup", parameters, values); 
            AdvocateRefresh();            
        }
    }
    protected void bt_Update_OnClick(object sender, EventArgs e)
    {
        GridView gv_Schedule;
        // The schedule grid sits inside the DetailsView template, so it has to be located with
        // FindControl instead of a field.
        gv_Schedule = (GridView)dv_AdvocateProfile.FindControl("dgv_Schedule");

        String TimeBackUp = "-1";  
        String Time = "-1";  
        int ddl_TimeCount = 0;  
        // The loop reads exactly seven rows, one per weekday, and throws if the grid has fewer. A
        // time of "-1" means no time was chosen.
        for (int i = 0; i < 7; i++) 
        {
            if (((telririx.CodeListDropDown)gv_Schedule.Rows[i].FindControl("ddl_Time")).SelectedValue.ToString() != "-1")
            {
                ddl_TimeCount++;
            }
        } 

            // Exactly two days must have a time. For example, Monday and Thursday set gives a
            // count of 2 and the update runs, while one or three days set gives the alert.
            if (ddl_TimeCount == 2)
            {

            for (int i = 0; i < 7; i++)
            {
                // ddl_TimeBackUp holds the time as it was bound. Only rows whose current time
                // differs from it are written back.
                TimeBackUp = ((telririx.CodeListDropDown)gv_Schedule.Rows[i].FindControl("ddl_TimeBackUp")).SelectedValue.ToString();
                Time = ((telririx.CodeListDropDown)gv_Schedule.Rows[i].FindControl("ddl_Time")).SelectedValue.ToString();

                //Compare back up time field with new time field
                if (TimeBackUp != Time)
                {
                // The parameters are set as DefaultValue on the shared data source, and a separate
                // Update call is made for each changed row.
                sql_clcblWeekDay.UpdateParameters["UniqueNo"].DefaultValue = gv_Schedule.DataKeys[i].Value.ToString();
                sql_clcblWeekDay.UpdateParameters["AssignmentNo"].DefaultValue = dgv_SampleAdvocates.SelectedValue.ToString();
                sql_clcblWeekDay.UpdateParameters["WeekdayNo"].DefaultValue = gv_Schedule.DataKeys[i].Values["WeekdayNo"].ToString();
                sql_clcblWeekDay.UpdateParameters["TimeNo"].DefaultValue = ((telririx.CodeListDropDown)gv_Schedule.Rows[i].FindControl("ddl_Time")).SelectedValue.ToString();

                    // A time cleared back to "-1" sends the delete option, and any other change
                    // sends the update option.
                    if (Time == "-1")
                    {
                 sql_clcblWeekDay.UpdateParameters["Option"].DefaultValue = "10"; //Delete
                    }
                    else
                    {
                sql_clcblWeekDay.UpdateParameters["Option"].DefaultValue = "9"; //Update                        
                    }
                sql_clcblWeekDay.Update();
                }
            }
            // Passing true makes the DetailsView run validation before it saves the rest of the
            // profile.
            dv_AdvocateProfile.UpdateItem(true);

        }
        else
        {
            Response.Write("<script> alert('Please select two weekdays!'); </script>");
        }

    }
    protected void clcblWeekDay_OnDataBound(object sender, EventArgs e)
    {
        CodeListCheckBoxList cblWeekDay = (CodeListCheckBoxList)sender;

        try
        {
            // Select runs the data source query again, and its result is cast to DataView. Each
            // row with Checked equal to "True" selects the checkbox item whose text matches that
            // row's WeekdayName.
            DataView dv = (DataView)sql_clcblWeekDay.Select(DataSourceSelectArguments.Empty);

            foreach (DataRow dataRow in dv.Table.Rows)
            {
                if (dataRow["Checked"].ToString() == "True")
                {
                    foreach (ListItem item in cblWeekDay.Items)
                    {
                        if (item.Text == dataRow["WeekdayName"].ToString())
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
    protected void btn_AdvocateList_OnClick(object sender, EventArgs e)
    {
        pnl_AdvocateList.Visible = true;
        lbl_AdvocateList.Visible = true;
        lbl_Profile.Visible = false;
        pnl_AdvocateProfile.Visible = false;
        btn_AdvocateList.Visible = false;
    }
    protected void sql_dvAdvocateProfile_OnUpdated(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e)
    {
        // Any exception thrown while the grids rebind after a profile update is discarded, and the
        // page continues rendering.
        try
        {
            AdvocateRefresh(); 
        }
        catch (Exception)
        {
        }

    }
    protected void btn_AutoSchedule_OnClick(object sender, EventArgs e)
    {
 
        //Check for Ready field
        int SampleAdvocates = dgv_SampleAdvocates.Rows.Count;
        int NotReady = 0;
        //check for advocates readyness
        for (int i = 0; i < SampleAdvocates; i++)
        {
            // A Ready key of "0" marks an advocate without a complete schedule. The loop stops at
            // the first such row, so NotReady ends as either 0 or 1.
            if (dgv_SampleAdvocates.DataKeys[i].Values["Ready"].ToString() == "0")
            {
                NotReady++;
                break;
            }
        }

        if (NotReady == 0)
        {
            string[] parameters;
            // Option 12 receives only the SampleNo. It runs only when every assigned-advocate row
            // in the grid's Rows collection is ready.
            string[] values = { dgv_Sample.SelectedValue.ToString(), "12" };
            string[] name = { "SampleNo", "Option" };
            parameters = name;
            PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_RTSampleSetup", parameters, values);
            Response.Write("<script> alert('Auto scheduling has been completed.'); </script>");
        }
        else
        {
            /* Provide a reason to the user of why he isn't ready to go */
            Response.Write("<script> alert('Please assign two weekdays to all the advocates!'); </script>");
        }
    }
}
