/*
 * Code-behind for an ASP.NET page where the signed-in user edits a team's details and manages its
 * list of advocates. On first load it copies the session user number into a hidden field, looks up
 * a group number through a stored procedure and seeds the effective date. DataBound handlers
 * preselect supervisor, manager and director choices from origin text boxes inside the
 * DetailsView, clearing each box after use. Edits, inserts and deletes run through the page's
 * SqlDataSource controls, and the handlers then rebind the affected grids and list. Most handlers
 * catch exceptions and write them to the error label instead of failing the request.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class AdvocateTeam_ForSup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       if (!IsPostBack)
       {   
            // Requires Session["UserNo"] to be set; if it is missing, ToString throws on the first
            // load. The value is also kept in a hidden field for use on the page.
            hf_UserNo.Value = Session["UserNo"].ToString(); 

            // Names and values are paired by index, so "Option" gets "GSGN" and "AdminNo" gets the
            // user number; both arrays must stay the same length and order.
            string[] sParam1 = {"Option", "AdminNo"};
            string[] sParam2 = {"GSGN", hf_UserNo.Value};
            hf_SupervisorGroupNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("sam13_OMD_Transaction", sParam1, sParam2);

            // The date is formatted with the current culture's short date pattern.
            txt_EffectiveDate.Text = DateTime.Today.ToShortDateString();         
        }      
    }
   
    protected void lbSupervisorList_OnDataBound(object sender, EventArgs e) 
    { 
        try
        {
            ListBox ddl = (ListBox) sender; 
            TextBox tb_OriginSupervisorNo = (TextBox)dv_TeamDetail.FindControl("tb_OriginSupervisorNo"); 

            // Both origin values are applied to the same list with no guard, so when both boxes
            // are filled the backup value is the one left selected. A value not among the list
            // items makes SelectedValue throw, and the message goes to the error label.
            if (tb_OriginSupervisorNo.Text.Trim().Length > 0)
            {
                    ddl.SelectedValue= tb_OriginSupervisorNo.Text; 
                    // Clearing the box makes the preselection happen only once, so a later rebind
                    // does not overwrite the user's choice.
                    tb_OriginSupervisorNo.Text=""; 
            }

            TextBox tb_OriginBackupSupervisorNo = (TextBox)dv_TeamDetail.FindControl("tb_OriginBackupSupervisorNo"); 
            if (tb_OriginBackupSupervisorNo.Text.Trim().Length > 0)
            {
                    ddl.SelectedValue= tb_OriginBackupSupervisorNo.Text; 
                    tb_OriginBackupSupervisorNo.Text=""; 
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbSupervisorList_OnDataBound:"+ex.Message;
        }
    }

    protected void lbManagerList_OnDataBound(object sender, EventArgs e) 
    { 
        try
        {
            ListBox ddl = (ListBox) sender; 
            TextBox tb_OriginManagerNo = (TextBox)dv_TeamDetail.FindControl("tb_OriginManagerNo"); 

            if (tb_OriginManagerNo.Text.Trim().Length > 0)
            {
                    ddl.SelectedValue= tb_OriginManagerNo.Text; 
                    tb_OriginManagerNo.Text=""; 
            }

            TextBox tb_OriginBackupManagerNo = (TextBox)dv_TeamDetail.FindControl("tb_OriginBackupManagerNo"); 
            if (tb_OriginBackupManagerNo.Text.Trim().Length > 0)
            {
                    // The backup is used only when the primary value selected nothing. For
                    // example, with origin 12 and backup 40, 12 stays selected and 40 is
                    // discarded, though its box is still cleared.
                    if (ddl.SelectedIndex < 0) ddl.SelectedValue= tb_OriginBackupManagerNo.Text; 
                    tb_OriginBackupManagerNo.Text=""; 
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbManagerList_OnDataBound:"+ex.Message;
        }
    }

    protected void lbDirectorList_OnDataBound(object sender, EventArgs e) 
    { 
        try
        {
            ListBox ddl = (ListBox) sender; 
            TextBox tb_OriginDirectorNo = (TextBox)dv_TeamDetail.FindControl("tb_OriginDirectorNo"); 

            if (tb_OriginDirectorNo.Text.Trim().Length > 0)
            {
                    ddl.SelectedValue= tb_OriginDirectorNo.Text; 
                    tb_OriginDirectorNo.Text=""; 
            }

            TextBox tb_OriginBackupDirectorNo = (TextBox)dv_TeamDetail.FindControl("tb_OriginBackupDirectorNo"); 
            if (tb_OriginBackupDirectorNo.Text.Trim().Length > 0)
            {
                    // Same rule as for managers: the backup director applies only when no primary
                    // director was selected.
                    if (ddl.SelectedIndex < 0) ddl.SelectedValue= tb_OriginBackupDirectorNo.Text; 
                    tb_OriginBackupDirectorNo.Text=""; 
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "lbDirectorList_OnDataBound:"+ex.Message;
        }
    }

    protected void sqldvTeamDetail_OnUpdating(Object sender, SqlDataSourceCommandEventArgs e)
    {
        // The supervisor parameter always comes from the session, not from the form. The manager
        // and director parameters are an empty string when nothing is selected in their lists.
        e.Command.Parameters["@SupervisorNo"].Value = Session["UserNo"].ToString();
        e.Command.Parameters["@ManagerNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_ManagerList")).SelectedValue;
        e.Command.Parameters["@DirectorNo"].Value = ((ListBox)dv_TeamDetail.FindControl("lb_DirectorList")).SelectedValue;
    }

    protected void dv_OnCommand(object sender, CommandEventArgs e)
    { 
        try
        {       
            switch (e.CommandName)
            {
                case "ChangeDetail":
                     dv_TeamDetail.ChangeMode(DetailsViewMode.Edit);
                     // Rows.Count-1 targets the final row. If the view has no rows the index is
                     // -1, and the exception is shown in the error label.
                     dv_TeamDetail.Rows[dv_TeamDetail.Rows.Count-1].Visible = true;
                    break;
                case "Cancel":
                    dv_TeamDetail.ChangeMode(DetailsViewMode.ReadOnly);
                    break;  
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "dv_OnCommand:"+ex.Message;
        }
    }
    
    protected void dv_OnItemUpdated(object Sender, EventArgs e)
    {
        // Rebinding here makes the detail view, grid and advocate list show the saved values.
        dv_TeamDetail.DataBind();
        gv_AdvocateList.DataBind();
        tb_AdvocateSearchText.Text = "";
        lb_AdvocateList.DataBind();
    }

    protected void gv_AdvocateList_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        try
        { 
            switch (e.CommandName)
            {
                case "RemoveAdvocate":
                    // The command argument is parsed as a row index and selected before Delete
                    // runs; a non-numeric argument throws and is reported in the error label.
                    gv_AdvocateList.SelectedIndex = Convert.ToInt32(e.CommandArgument);	
                    sql_gvAdvocateList.Delete();                  
                    tb_AdvocateSearchText.Text = "";
                    lb_AdvocateList.DataBind();
                    break;
                case "RemoveFutureAdvocate":
                    gv_FutureAdvocates.SelectedIndex = Convert.ToInt32(e.CommandArgument);   
                    sql_gvFutureAdvocate.Delete();     
                    lb_AdvocateList.DataBind();   
                    gv_FutureAdvocates.DataBind();      
                    break;    
            } 
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "gv_AdvocateList_RowCommand:"+ex.Message;
        }  
    }
    
    protected void bt_AddAdvocate_Click(Object sender, EventArgs e)
    {
        // Insert takes its values from the data source's declared parameters, and the grids and
        // list are then rebound to show the new row.
        sql_gvAdvocateList.Insert();      
        
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
        tb_AdvocateSearchText.Text = "";
        lb_AdvocateList.DataBind();
    }
    
    protected void sql_gvFutureAdvocate_Updated(Object sender, SqlDataSourceStatusEventArgs e)
    {
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
    }
    
    protected void cvtbEmployeeID_OnServerValidate(object sender, ServerValidateEventArgs e)
    {
        try
        { 
            sql_CheckEmployeeID.SelectParameters["EmployeeID"].DefaultValue = ((TextBox)dv_UserDetail.FindControl("tb_EmployeeID")).Text;
            sql_CheckEmployeeID.SelectParameters["NTID"].DefaultValue = ((TextBox)dv_UserDetail.FindControl("tb_NTID")).Text;
            
            DataView dvEmployeeIDToBeLocked = (DataView)sql_CheckEmployeeID.Select(DataSourceSelectArguments.Empty);
            // Only a count of exactly "0" passes. A query that returns no rows makes index 0
            // throw, and the catch below marks the input invalid.
            if (dvEmployeeIDToBeLocked[0]["UserCount"].ToString() == "0")
            {
                 e.IsValid = true;
            }
            else
            {
                 e.IsValid = false;
            } 
         }
         catch (Exception)
         {
            // Any failure, whether a missing control or a database error, rejects the input
            // instead of accepting it.
            e.IsValid = false;
         }
    }
    
    protected void m_AdvocateType_MenuItemClick(object sender, MenuEventArgs e)
    {
        // int.Parse is not inside a try block, so a non-numeric item value throws. A value of 0
        // shows the existing-advocate panel, and any other number, such as 1, shows the
        // new-advocate panel.
        int i = int.Parse(e.Item.Value);

        if (i == 0)
        {
             pn_AddExistingAdvocate.Visible = true;
             pn_AddNewAdvocate.Visible = false;
        }
        else
        {
             pn_AddExistingAdvocate.Visible = false;
             pn_AddNewAdvocate.Visible = true;     
        }
    }

    protected void sql_dvUser_Inserted(Object sender, SqlDataSourceStatusEventArgs e)
    {
        // Both grids are rebound after a user insert so the new row appears without a reload.
        gv_AdvocateList.DataBind();
        gv_FutureAdvocates.DataBind();
    }
}
