/*
 * Lists intake form records in the dgv_Primary grid, which draws its rows from the sql_IntakeForm
 * data source. The parent page calls RefreshChecklist or RefreshInventory to set the select
 * parameters and rebind the grid. Selecting a row copies that row's keys into Session and then
 * raises uc_UniqueInstanceNo followed by uc_IntakeFormRecord_Inventory. Both events carry empty
 * EventArgs, so listeners read the selection from Session. After each bind, the header row is
 * highlighted when Session["StageNo"] is "2".
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Security.Cryptography;

public partial class p11_uc_IntakeFormRecord_All : System.Web.UI.UserControl
{
    // Event to send to parent page
    private EventHandler UniqueInstanceNoEvent;
    /// <summary>
    /// Backing delegates for the two public events, filled through their custom add and remove
    /// accessors.
    /// </summary>
    private EventHandler IntakeFormInventoryEvent;

    private string Record = " Records";
    private string InventoryNo = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
    }


    public void RefreshChecklist(string vUserNo, string vStageNo, string vSampleGroupNo, string vFunctionTypeNo,
    string vSampleNo, bool vGetNext)
    {
        Session["ChildPage"] = "IntakeformRecord_All";
        // Parameters that only RefreshInventory sets (DateReleased, Mode, ShowBuddy, InventoryNo)
        // are not reset here.
        sql_IntakeForm.SelectParameters["Option"].DefaultValue = "Checklist";
        sql_IntakeForm.SelectParameters["AuditorNo"].DefaultValue = vUserNo;
        sql_IntakeForm.SelectParameters["StageNo"].DefaultValue = vStageNo;
        sql_IntakeForm.SelectParameters["SampleNo"].DefaultValue = vSampleNo;
        sql_IntakeForm.SelectParameters["SampleGroupNo"].DefaultValue = vSampleGroupNo;
        sql_IntakeForm.SelectParameters["FunctionTypeNo"].DefaultValue = vFunctionTypeNo;
        // When polling for new audits, the empty-grid message shows the server's local check time,
        // so a user can tell the list was refreshed.
        if (vGetNext == true)
        {
            dgv_Primary.EmptyDataText = "No new audits exist.<br />" +
                                      "Last check time: " + DateTime.Now.ToString("yyyy-MM-dd h:mm:ss tt");
        }
        else
        {
            dgv_Primary.EmptyDataText = "No records";
        }


        // Runs the select with the parameters above and then fires dgv_Primary_DataBound.
        dgv_Primary.DataBind();
    }


    public void RefreshInventory(string vUserNo, string vInventoryNo, string vDateReleased, string vMode, string vShowBuddy,
    string vSampleGroupNo, string vFunctionTypeNo, string vSampleNo)
    {
        Session["ChildPage"] = "IntakeformRecord_All";
        sql_IntakeForm.SelectParameters["DateReleased"].DefaultValue = vDateReleased;
        sql_IntakeForm.SelectParameters["Mode"].DefaultValue = vMode;
        sql_IntakeForm.SelectParameters["ShowBuddy"].DefaultValue = vShowBuddy;

        sql_IntakeForm.SelectParameters["Option"].DefaultValue = "Inventory";
        sql_IntakeForm.SelectParameters["AuditorNo"].DefaultValue = vUserNo;
        sql_IntakeForm.SelectParameters["InventoryNo"].DefaultValue = vInventoryNo;
        sql_IntakeForm.SelectParameters["SampleNo"].DefaultValue = vSampleNo;
        sql_IntakeForm.SelectParameters["SampleGroupNo"].DefaultValue = vSampleGroupNo;
        sql_IntakeForm.SelectParameters["FunctionTypeNo"].DefaultValue = vFunctionTypeNo;
        dgv_Primary.DataBind();

    }


    public event EventHandler uc_UniqueInstanceNo
    {
        // Delegate.Combine with a null field returns the new handler, and removing the last
        // handler leaves the field null.
        add { UniqueInstanceNoEvent = (EventHandler)System.Delegate.Combine(UniqueInstanceNoEvent, value); }

        remove { UniqueInstanceNoEvent = (EventHandler)System.Delegate.Remove(UniqueInstanceNoEvent, value); }
    }

    public event EventHandler uc_IntakeFormRecord_Inventory
    {
        add
        {
            IntakeFormInventoryEvent =
            (EventHandler)System.Delegate.Combine(IntakeFormInventoryEvent, value);
        }

        remove
        {
            IntakeFormInventoryEvent = (EventHandler)System.Delegate.Remove(IntakeFormInventoryEvent, value);
        }
    }

    private void sub_SendUniqueInstanceNo()
    {
        EventArgs UniqueInstanceNoEventArgs = new EventArgs();
        // The field is null while nothing is subscribed, hence the check before invoking.
        if (UniqueInstanceNoEvent != null)
        {
            UniqueInstanceNoEvent(this, UniqueInstanceNoEventArgs);
        }

        //'Just send arguments, everything's in global session
        EventArgs IntakeFormInventoryEventArgs = new EventArgs();
        if (IntakeFormInventoryEvent != null)
        {
            IntakeFormInventoryEvent(this, IntakeFormInventoryEventArgs);
        }
    }


    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Without rows there is no selected key or row to read.
        if (dgv_Primary.Rows.Count > 0)
        {
            Session["UniqueInstanceNo"] = dgv_Primary.SelectedDataKey["UniqueInstanceNo"].ToString();
            Session["SequenceNo"] = dgv_Primary.SelectedDataKey["SequenceNo"].ToString();
            Session["StageNo"] = dgv_Primary.SelectedDataKey["StageNo"].ToString();
            Session["InventoryNo"] = dgv_Primary.SelectedDataKey["InventoryNo"].ToString();
            Session["SampleNo"] = dgv_Primary.SelectedDataKey["SampleNo"].ToString();
            Session["SampleRoutingNo"] = dgv_Primary.SelectedDataKey["SampleRoutingNo"].ToString();
            // Takes the displayed text of the second column of the selected row, not a data key.
            Session["Auditor"] = dgv_Primary.SelectedRow.Cells[1].Text;
            // Raised only after every Session write, so handlers read the new selection.
            sub_SendUniqueInstanceNo();
        }
    }




    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        //'If Child stage, highlight header row
        if (Convert.ToString(Session["StageNo"]) == "2")
        {
            // With no rows the grid shows EmptyDataText, and the header row may be missing, so
            // rows are checked first.
            if (dgv_Primary.Rows.Count > 0)
            {
                dgv_Primary.HeaderRow.BackColor = System.Drawing.Color.Wheat;
            }
        }
    }

}
