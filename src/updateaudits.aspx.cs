/*
 * Lets a signed-in user find one audit record by instance number and audit type, edit it in a
 * DetailsView, and save it with a per-field change history. Page_Load requires a session user
 * number and shows the user's name. btn_Go_Click copies the search inputs into hidden fields that
 * later postbacks read. On DataBound in edit mode, column metadata from sys_UpdateAudits decides
 * which rows are locked. ItemUpdating reads the same metadata again, validates each editable
 * column, logs changed values, then builds the update command text or cancels the update and shows
 * the error panel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Globalization;

public partial class UpdateAudits : System.Web.UI.Page
{
    /// <summary>
    /// Runs only on the first request; on postbacks the labels and hidden fields keep their values
    /// through view state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //to be used in +menu style
            if (Request.QueryString["MenuTitle"] != null)
            {
                // The query-string title is HTML-encoded before it is displayed.
                lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);
            }
            else
            {
                lbl_MenuTitle.Text = "Update Audits";
            }

            // Temporary fake UserNo for testing
            string FakeUserNo = "15837";
            FakeUserNo = (Request.QueryString["UserNo"] != null)
                    ? Request.QueryString["UserNo"]
                    : FakeUserNo;

            // SQL user only
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
            {
                // The user number goes into a hidden field because CheckIfRowChanged reads it from
                // there when it writes history rows.
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                // A request with no session user number, or with a FakeUserNo session entry, goes
                // to the forms login page; the return skips the user-name lookup.
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            string[] sNames = { "Option", "UserNo" };
            string[] sValues = { "UserNo", hf_SamUserNo.Value };
            // Parameter names and values pair up by position, so Option gets "UserNo" and UserNo
            // gets the session value; the scalar result becomes the displayed name.
            lbl_UserName.Text = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_UserNo", sNames, sValues);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // IsValid includes cv_AuditType, so no search runs while the placeholder audit type is
        // selected.
        if (IsValid) 
        {
            // DataBound, CheckIfRowChanged and the update logic read these hidden fields, not the
            // inputs, so typing a new number has no effect until Go is clicked again.
            hf_UniqueInstanceNo.Value = txt_UniqueInstanceNo.Text;
            hf_AuditTypeNo.Value = ddl_AuditType.SelectedValue;            
            lbl_ErrorMessage.Text = "";
            // Rebinding raises ddv_SearchResults_DataBound, which sets up the buttons and the
            // locked rows.
            ddv_SearchResults.DataBind();
        }
    }

    protected void btn_Cancel_Click(object sender, EventArgs e)
    {
        // The field second from the end is hidden outside editing and shown by Edit; ItemUpdating
        // also shows it again when validation fails.
        ddv_SearchResults.Fields[ddv_SearchResults.Fields.Count - 2].Visible = false;
        pnl_ErrorMessage.Visible = false;
    }
    
    protected void btn_Edit_Click(object sender, EventArgs e)
    {
        ddv_SearchResults.Fields[ddv_SearchResults.Fields.Count - 2].Visible = true;
    }

    protected void ddv_SearchResults_DataBound(object sender, EventArgs e)
    {
        // The three buttons are found inside the DetailsView and used without null checks, so the
        // code assumes all of them exist in its templates.
        DetailsView ddv = sender as DetailsView;
        Button btn_Edit = ddv.FindControl("btn_Edit") as Button;
        Button btn_Update = ddv.FindControl("btn_Update") as Button;
        Button btn_Cancel = ddv.FindControl("btn_Cancel") as Button;

        // With no matching record there are no rows, and no button visibility changes.
        if (ddv.Rows.Count > 0)
        {
            if (ddv.CurrentMode == DetailsViewMode.Edit)
            {
                btn_Edit.Visible = false;

                //access information about the fields
                string[] sNames = { "Option", "AuditTypeNo" };
                string[] sValues = { "GetFields", hf_AuditTypeNo.Value };

                // Each metadata row supplies column_name, data_type and is_pk here, plus
                // character_maximum_length, which RowIsValid uses.
                DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sys_UpdateAudits", sNames, sValues);

                //find text boxes for edit and decide if they're editable
                foreach (DetailsViewRow row in ddv.Rows)
                {
                    // Only rows with a header cell and a value cell that holds controls are
                    // checked; the header text is what gets matched to column_name.
                    if (row.Cells.Count.Equals(2) && row.Cells[1].HasControls())
                    {
                        var cntrl = row.Cells[1].Controls[0];
                        if (cntrl is TextBox)
                        {
                            TextBox txt_RowEdit = cntrl as TextBox;

                            //assign changed width to the text box
                            Unit u = Unit.Percentage(ddv.Width.Value);
                            txt_RowEdit.Width = u;

                            //assign changed height to the text box
                            txt_RowEdit.TextMode = TextBoxMode.MultiLine;
                            txt_RowEdit.Attributes.Add("style", "overflow:hidden");

                            foreach (DataRow r in dt.Rows)
                            {
                                // Names are matched after trimming, and a row with no matching
                                // metadata stays enabled.
                                if (row.Cells[0].Text.ToString().Trim() == r["column_name"].ToString().Trim())
                                {
                                    if (r["data_type"].ToString() == "uniqueidentifier")
                                    {
                                        // The same three cases, uniqueidentifier, non-null is_pk
                                        // and ReportMonth for type 3, are left out of the SET list
                                        // in ItemUpdating, so locked rows are never written back.
                                        row.Enabled = false;
                                    }
                                    else if (r["is_pk"] != System.DBNull.Value)
                                    {
                                        row.Enabled = false;
                                    }
                                    else if ((r["column_name"].ToString() == "ReportMonth") && (hf_AuditTypeNo.Value == "3"))
                                    {
                                        row.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                }

                
            }
            else if (ddv_SearchResults.CurrentMode == DetailsViewMode.ReadOnly)
            {
                // In read-only mode only Edit stays visible.
                btn_Cancel.Visible = false;
                btn_Update.Visible = false;
               
            }
        }
    }

    protected void ddv_SearchResults_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
    {
        // The table is chosen from the audit type: 1, 2 or 3. Any other value leaves DB at its
        // initial value.
        string DB = "";
        if (hf_AuditTypeNo.Value == "1") 
        { 
            DB = "p11_IntakeForm"; 
        }
        else if (hf_AuditTypeNo.Value == "2") 
        { 
            DB = "bia_IntakeForm"; 
        }
        else if (hf_AuditTypeNo.Value == "3") 
        { 
            DB = "Audit_CallRecord"; 
        }

        // The command is built from metadata column names, and each accepted column adds
        // "name=@name, ".
        string sqlCmd = "Update smart." + DB + " set ";

        //start update command in case no errors are found
        bool valid = true;

        //access information about the fields
        string[] sNames = { "Option", "AuditTypeNo" };
        string[] sValues = { "GetFields", hf_AuditTypeNo.Value };

        DataTable dt = PhoenixUtils.sub_StoredProcedure_DataTable("sys_UpdateAudits", sNames, sValues);

        // This text is built up during validation, but the user sees it only when the error panel
        // is shown.
        lbl_ErrorMessage.Text = "Errors were found in the following fields: ";

        //go through all the rows
        foreach (DataRow r in dt.Rows)
        {
            // Bit columns and types not listed in IsTextType pass RowIsValid unchecked, so they
            // still enter the SET list.
            if (r["is_pk"] == System.DBNull.Value && 
                r["data_type"].ToString() != "uniqueidentifier" &&
                RowIsNotDerived(r))
            {
                //first validate the input for each field
                if (RowIsValid(r))
                {
                    //then create a proper update command
                    sqlCmd += r["column_name"] + "=@" + r["column_name"] + ", ";
                }
                else //if not, raise validation errors
                {
                    // Every failing column is appended, so all errors show at once, for example
                    // "...fields: Hours; Notes; ".
                    lbl_ErrorMessage.Text += r["column_name"] + "; ";
                    valid = false;
                }
            }
        }

        // History is logged only when every field is valid, so a cancelled update records nothing.
        if (valid)
        {
            //if there are no errors, go through all rows again and check if any data changed
            foreach (DataRow r in dt.Rows)
            {
                // Unlike the first pass, this one does not exclude ReportMonth, so that column is
                // compared and logged as well.
                if (r["is_pk"] == System.DBNull.Value &&
                    r["data_type"].ToString() != "uniqueidentifier")
                {
                    // History rows are written here, during the updating event, before the data
                    // source runs the update command.
                    CheckIfRowChanged(r);
                }
            }

            //update command looks something like "Update smart.p11_IntakeForm set id=@id, date=@date, name=@name"
            pnl_ErrorMessage.Visible = false;
            ddv_SearchResults.Fields[ddv_SearchResults.Fields.Count - 2].Visible = false;

            //cut off the last ", " from the update command
            sqlCmd=sqlCmd.Substring(0,sqlCmd.Length-2);

            //account for different audit type WHERE arguments
            if (hf_AuditTypeNo.Value != "3")
            {
                // Types 1 and 2 are keyed by UniqueInstanceNo, while type 3 is keyed by
                // UniqueCallNo.
                sqlCmd += " where UniqueInstanceNo = @UniqueInstanceNo";
            }
            else
            {
                sqlCmd += " where UniqueCallNo = @UniqueCallNo";
            }
            // The data source runs the command text assigned here for the update that is in
            // progress.
            sql_SearchResults.UpdateCommand = sqlCmd;
        }
        else
        { 
            //if there were errors - do not update the fields, and keep form open
            pnl_ErrorMessage.Visible = true;
            ddv_SearchResults.Fields[ddv_SearchResults.Fields.Count - 2].Visible = true;
            // Cancelling stops the data source update, so the view stays in edit mode with the
            // user's entries.
            e.Cancel = true;
        }
    }

    protected void cv_AuditType_ServerValidate(object source, ServerValidateEventArgs args)
    {
        //validate if a selection was made from Audit Type dropdown. Item 0 will have a value of 0
        args.IsValid = !(ddl_AuditType.SelectedValue == "0");
    }
    
    //This method validates data based on Data Type and Character Length of database fields 
    protected bool RowIsValid(DataRow r)
    {
        // Starts as valid, and the first failing check sets false and breaks out of the row loop.
        bool valid = true;
        
        //validation verifies that a string "could" be converted to a selected data type. 
        //Conversion to SQL `datetime` (http://www.w3schools.com/sql/sql_datatypes.asp)
        //defines 3 date formats with optional time modifier
        //The permutations of these 3 formats make 14 combinations:
        string[] formats = { "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt", "MM/dd/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss",
                             "M/d/yyyy hh:mm tt", "M/d/yyyy hh tt", "M/d/yyyy h:mm", 
                             "M/d/yyyy h:mm", "MM/dd/yyyy hh:mm", "M/dd/yyyy hh:mm",
                             "M/d/yyyy", "MM/dd/yyyy", "M/dd/yyyy", "MM/d/yyyy"};

        string str = "";
        int intValue;
        long longValue;
        double doubleValue;
        DateTime dateValue;
        try
        {
            // Finds the row whose header equals column_name exactly, without trimming, unlike the
            // match in DataBound.
            for (int i = 0; i < ddv_SearchResults.Rows.Count; i++)
            {
                if (ddv_SearchResults.Rows[i].Cells[0].Text == r["column_name"].ToString() &&
                    IsTextType(r["data_type"].ToString()))
                {
                    TextBox txt_RowEdit = ddv_SearchResults.Rows[i].Cells[1].Controls[0] as TextBox;
                    // An empty entry skips every check below and stays valid.
                    str = txt_RowEdit.Text.ToString().Trim();

                    if (str != "")
                    {
                        if (r["data_type"].ToString() == "smalldatetime" ||
                            r["data_type"].ToString() == "datetime")
                        {
                            // Exact invariant-culture patterns accept month/day/four-digit-year
                            // text with optional 12-hour time, such as "3/5/2024 2:30 PM", and
                            // reject year-first strings.
                            if (!(DateTime.TryParseExact(str, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateValue)))
                            {
                                valid = false;
                                break;
                            }
                        }
                        else if (r["data_type"].ToString() == "int")
                        {
                            // Text beyond the int range fails TryParse, and -2147483648 parses but
                            // fails the lower bound.
                            if (!(int.TryParse(str, out intValue) && intValue >= -2147483647 && intValue <= int.MaxValue))
                            {
                                valid = false;
                                break;
                            }
                        }
                        else if (r["data_type"].ToString() == "bigint")
                        {
                            // Int64.TryParse alone limits the range, so "9223372036854775808"
                            // fails to parse.
                            if (!(Int64.TryParse(str, out longValue) && longValue >= Int64.MinValue && longValue <= Int64.MaxValue))
                            {
                                valid = false;
                                break;
                            }
                        }
                        else if (r["data_type"].ToString() == "smallint")
                        {
                            // Accepts -32767 through 32767, so 40000 fails.
                            if (!(int.TryParse(str, out intValue) && intValue >= -32767 && intValue <= 32767))
                            {
                                valid = false;
                                break;
                            }
                        }
                        else if (r["data_type"].ToString() == "tinyint")
                        {
                            //the valid range for .NET Byte and for SQL Server tinyint: 0 to 255
                            if (!(int.TryParse(str, out intValue) && intValue >= Byte.MinValue && intValue <= Byte.MaxValue))
                            {
                                valid = false;
                                break;
                            }
                        }
                        else if (r["data_type"].ToString() == "float")
                        {
                            // Magnitudes above 3.402823466e+38 fail, so 1e39 is rejected even
                            // though it is a valid double.
                            if (!(double.TryParse(str, out doubleValue) && doubleValue >= -3.402823466e+38 && doubleValue <= 3.402823466e+38))
                            {
                                valid = false;
                                break;
                            }
                        }
                        else if (r["data_type"].ToString() == "varchar")
                        {
                            // A maximum length of -1 means no limit, as with varchar(max);
                            // otherwise a limit of 10 rejects an 11-character entry.
                            if (r["character_maximum_length"].ToString() != "-1")
                            {
                                if (str.Length > Convert.ToInt32(r["character_maximum_length"]))
                                {
                                    valid = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (OverflowException)
        {
            // Catches an OverflowException from converting character_maximum_length.
            valid = false;
        }

        return valid;
    }

    //check if previous value of the row is not equal to the value that the user has just entered
    //if yes, store the value in the table for AuditHistory
    protected void CheckIfRowChanged(DataRow r)
    {
        // The text of txt_DefectNumber inside the view is stored as the history comment for each
        // changed field.
        TextBox txt_Comments = ddv_SearchResults.FindControl("txt_DefectNumber") as TextBox;

        string[] sNames = { "Option", "Field", "UniqueInstanceNo", "AuditTypeNo" };
        string[] sValues = { "GetValue", r["column_name"].ToString(), hf_UniqueInstanceNo.Value, hf_AuditTypeNo.Value };

        // The stored value is read one column at a time, keyed by the hidden instance number and
        // audit type, and compared as text.
        string oldValue = PhoenixUtils.sub_StoredProcedure_Scalar("sys_UpdateAudits", sNames, sValues);
        string newValue = GetNewValue(r);

        //prevent the old null bit field to register as changed
        if (r["data_type"].ToString() == "bit" && oldValue == System.DBNull.Value.ToString() && newValue == "False")
        { return; }

        // Text must match exactly, so an old "True" against a new "False" adds one history row
        // that holds both values.
        if (oldValue != newValue)
        {
            string[] sNames3 = { "Option", "UniqueInstanceNo", "Comments", "UserNo", "ChangedField", "OldValue", "NewValue", "AuditTypeNo" };
            string[] sValues3 = { "AddToHistory", hf_UniqueInstanceNo.Value, txt_Comments.Text.ToString(), hf_SamUserNo.Value, r["column_name"].ToString(), 
                                oldValue, newValue, hf_AuditTypeNo.Value };
            
            //add new row to the history table
            PhoenixUtils.sub_StoredProcedure_NonQuery("sys_UpdateAudits", sNames3, sValues3);
        }
    }

    protected string GetNewValue(DataRow r)
    {
        // Text types return the trimmed box text and bit returns "True" or "False"; any other type
        // leaves this initial value.
        string value = "";

        for (int i = 0; i < ddv_SearchResults.Rows.Count; i++)
        {
            if (ddv_SearchResults.Rows[i].Cells[0].Text == r["column_name"].ToString())
            {
                if (IsTextType(r["data_type"].ToString()))
                {
                    TextBox txt = ddv_SearchResults.Rows[i].Cells[1].Controls[0] as TextBox;
                    value = txt.Text.ToString().Trim();
                    break;
                }
                else if (r["data_type"].ToString() == "bit")
                {
                    CheckBox chk = ddv_SearchResults.Rows[i].Cells[1].Controls[0] as CheckBox;
                    value = chk.Checked.ToString();
                }
            }
        }
        return value;
    }

    protected bool IsTextType(string dataType)
    {
        // These are the types edited through a TextBox. RowIsValid checks only these, and
        // GetNewValue reads a text box only for them.
        if (dataType == "smalldatetime" || dataType == "datetime" || dataType == "int" || dataType == "bigint" || dataType == "tinyint" ||
            dataType == "smallint" || dataType == "float" || dataType == "varchar")
        { return true; }
        else
        { return false; }
    }

    protected bool RowIsNotDerived(DataRow r)
    {
        bool rowEditable = true;

        // ReportMonth for audit type 3 is the only column this treats as derived, which keeps it
        // out of the SET list.
        if (hf_AuditTypeNo.Value == "3" && r["column_name"].ToString() == "ReportMonth")
        {
            rowEditable = false;
        }

        return rowEditable;
    }

}
