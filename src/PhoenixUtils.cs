/*
 * Static helpers that run stored procedures in the smart schema against the CORE_CEM database and
 * bind the results to Web Forms controls. The binding helpers give a control a data source built
 * by sub_GetData, so the procedure actually runs inside the control's DataBind. Each of them turns
 * a SqlException from that call into a PhoenixSqlException naming the control, the procedure and
 * the parameters. The non-query, scalar and table helpers all go through sub_GetCommand, which
 * opens a connection, adds the parameters and runs a delegate while the connection is open.
 * Parameter names and values travel as two parallel string arrays of equal length.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using telririx;
using System.Drawing;
using System.Text.RegularExpressions;

public partial class PhoenixUtils
{
    /// <summary>
    /// Both strings are read once, when the class is first used. If a named entry is absent from
    /// configuration, the indexer yields null and reading ConnectionString throws, which surfaces
    /// as a TypeInitializationException on first use of any member.
    /// </summary>
    public static string MyConnectionString = ConfigurationManager.ConnectionStrings["CORE_CEM"].ConnectionString;
    public static string VistaConnectionString = ConfigurationManager.ConnectionStrings["Vista"].ConnectionString;

    /// <summary>
    /// Accepts only text that parses as a 32-bit integer: "42" and "-7" pass, while "1.5", "" and
    /// "3000000000" (beyond Int32 range) fail.
    /// </summary>
    public static bool IsNumeric(string input)
    {
        int test;
        return Int32.TryParse(input, out test);
    }
    public PhoenixUtils()
    {
    }
    /// <summary>
    /// Builds a data source that selects through the given procedure with no parameters. The query
    /// does not run here; it runs when the control it is assigned to calls DataBind, which is why
    /// callers catch SqlException around DataBind. The prefix turns a name such as GetList into
    /// [smart].GetList.
    /// </summary>
    public static PhoenixSqlDataSource sub_GetData(string mStoredProcedure)
    {
        mStoredProcedure = "[smart]." + mStoredProcedure;
        using (SqlConnection myConnection = new SqlConnection(MyConnectionString))
        {
            myConnection.Open();

            PhoenixSqlDataSource mSource = new PhoenixSqlDataSource();
            mSource.ConnectionString = MyConnectionString;
            mSource.SelectCommand = mStoredProcedure;
            mSource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;

            return mSource;
        }
    }

    /// <summary>
    /// Works like the parameterless overload but adds each name/value pair as a String select
    /// parameter, so every value reaches the procedure as text. Arrays of different lengths throw
    /// ArgumentException before any query runs.
    /// </summary>
    public static PhoenixSqlDataSource sub_GetData(string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        mStoredProcedure = "[smart]." + mStoredProcedure;
        using (SqlConnection myConnection = new SqlConnection(MyConnectionString))
        {
            myConnection.Open();

            PhoenixSqlDataSource mSource = new PhoenixSqlDataSource();
            mSource.ConnectionString = MyConnectionString;
            mSource.SelectCommand = mStoredProcedure;
            mSource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;

            //add select parameters
            mSource = sub_AddSelectParameters(mSource, paramNames, paramValues);

            return mSource;
        }
    }

    /// <summary>
    /// Core runner for the direct helpers. It opens a connection, builds a stored-procedure command
    /// with one parameter per name/value pair and returns whatever functionToRun produces. The
    /// delegate must finish all work with the command before returning, because the connection
    /// closes when the using block ends.
    /// </summary>
    public static T sub_GetCommand<T>(string mStoredProcedure,
        string[] paramNames, string[] paramValues, Func<SqlCommand, T> functionToRun)
    {
        try
        {
            mStoredProcedure = "[smart]." + mStoredProcedure;
            using (SqlConnection myConnection = new SqlConnection(MyConnectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand(mStoredProcedure, myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                

                //add select parameters
                if (paramNames.Length == paramValues.Length)
                {
                    for (int i = 0; i < paramNames.Length; i++)
                    {
                        myCommand.Parameters.AddWithValue(paramNames[i], paramValues[i]);
                    }
                }
                else
                {
                    // Thrown inside the try, but the handler below only catches SqlException, so
                    // this reaches the caller unwrapped.
                    throw (new ArgumentException());
                }

                //now run our function
                return functionToRun(myCommand);

            }
        }
        catch (SqlException e)
        {
            // By this point the name already carries the [smart]. prefix, so the message shows the
            // full name. One line follows for each parameter; for example, name Id with value 5
            // gives "Parameter 1: @Id = 5".
            string modifiedMessage = "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        }
    }

    /// <summary>
    /// Binds a drop-down to a parameterized procedure whose result must have a LookupTitle column
    /// (the shown text) and a LookupNo column (the value). A length mismatch throws from
    /// sub_GetData before the try, so it is not wrapped. Errors caught here show the name as
    /// passed, without the [smart]. prefix, because only sub_GetData's own copy was prefixed.
    /// </summary>
    public static void sub_DropDown(DropDownList mComboBox, string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        mComboBox.DataTextField = "LookupTitle";
        mComboBox.DataValueField = "LookupNo";

        mComboBox.DataSource = sub_GetData(mStoredProcedure, paramNames, paramValues);
        try
        {
            mComboBox.DataBind();
        }
        

        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mComboBox.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        } 
    }

    /// <summary>
    /// Same flow as the overload above, but the caller chooses the text and value column names.
    /// </summary>
    public static void sub_DropDown(DropDownList mComboBox, string mStoredProcedure, string[] paramNames, string[] paramValues,
        string DataTextField, string DataValueField)
    {
        mComboBox.DataTextField = DataTextField;
        mComboBox.DataValueField = DataValueField;

        mComboBox.DataSource = sub_GetData(mStoredProcedure, paramNames, paramValues);
        try
        {
            mComboBox.DataBind();
        }

        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mComboBox.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        }
    }

    /// <summary>
    /// Unlike the binding helpers, this runs the procedure at once into a DataTable and adds the
    /// items by hand, so it works for any ListControl and can preselect rows. Existing items are
    /// cleared first, and SQL errors arrive already wrapped by sub_GetCommand.
    /// </summary>
    public static void sub_List(ListControl list, string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        DataTable dt = sub_StoredProcedure_DataTable(mStoredProcedure, paramNames, paramValues);

        list.Items.Clear();
        foreach (DataRow dr in dt.Rows)
        {
            list.Items.Add(new ListItem(dr["LookupTitle"].ToString(), dr["LookupNo"].ToString()));
            // The IsDefault column is optional. Only an item whose IsDefault text is exactly "1"
            // is marked selected. A bit column comes back as a bool whose text is "True", so it
            // does not match.
            if (dt.Columns.Contains("IsDefault"))
            {
                if (dr["IsDefault"].ToString() == "1")
                {
                    list.Items[list.Items.Count - 1].Selected = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Binds a grid to a parameterless procedure. The query runs inside DataBind, and its SQL error
    /// is rethrown with the grid ID and the procedure name.
    /// </summary>
    public static void sub_GridView(GridView mGridview, string mStoredProcedure)
    {
        mGridview.DataSource = sub_GetData(mStoredProcedure);
        try
        {
            mGridview.DataBind();
        }
        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mGridview.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            throw new PhoenixSqlException(modifiedMessage, e);
        } 
    }

    public static void sub_GridView(GridView mGridview, string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        mGridview.DataSource = sub_GetData(mStoredProcedure, paramNames, paramValues);
        try
        {
            mGridview.DataBind();
        }
        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mGridview.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        } 
    }

    /// <summary>
    /// The FormView and DetailsView helpers follow the grid pattern: assign the deferred data
    /// source, run it in DataBind, and wrap any SQL error with the control ID and the parameters.
    /// </summary>
    public static void sub_FormView(FormView mFormView, string mStoredProcedure) {
        mFormView.DataSource = sub_GetData(mStoredProcedure);
        try
        {
            mFormView.DataBind();
        }
        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mFormView.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            throw new PhoenixSqlException(modifiedMessage, e);
        } 
    }

    public static void sub_FormView(FormView mFormView, string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        mFormView.DataSource = sub_GetData(mStoredProcedure, paramNames, paramValues);
        try
        {
            mFormView.DataBind();
        }
        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mFormView.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        } 
    }

    public static void sub_DetailView(DetailsView mDetailView, string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        mDetailView.DataSource = sub_GetData(mStoredProcedure, paramNames, paramValues);
        try
        {
            mDetailView.DataBind();
        }
        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mDetailView.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        } 
    }

    /// <summary>
    /// Runs the procedure only for its side effects. The true returned by the delegate just
    /// satisfies the generic signature and is discarded.
    /// </summary>
    public static void sub_StoredProcedure_NonQuery(string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        Func<SqlCommand, bool> nonQueryRun = (command) =>
        {
            command.ExecuteNonQuery();
            return true;
        };
        sub_GetCommand<bool>(mStoredProcedure, paramNames, paramValues, nonQueryRun);
    }

    public static string sub_StoredProcedure_Scalar(string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        Func<SqlCommand, string> scalarRun = (command) =>
        {
            // A procedure that returns no rows yields null, which becomes an empty string here. A
            // first cell holding database NULL also becomes an empty string, so callers cannot
            // tell the two apart.
            return (command.ExecuteScalar() ?? "").ToString();
        };
        return sub_GetCommand(mStoredProcedure, paramNames, paramValues, scalarRun);
    }

    public static DataTable sub_StoredProcedure_DataTable(string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        Func<SqlCommand, DataTable> dataTableRun = (command) =>
        {
            // The reader is loaded fully into the table while sub_GetCommand still holds the
            // connection open. A reader returned unread would be tied to a connection that is
            // already closed.
            SqlDataReader dr = command.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(dr);
            dr.Close();
            return dt;
        };
        return sub_GetCommand<DataTable>(mStoredProcedure, paramNames, paramValues, dataTableRun);
    }

    /// <summary>
    /// Every value is typed as String, and arrays of different lengths throw ArgumentException. The
    /// method returns the same instance it was given, after adding the parameters to it.
    /// </summary>
    protected static PhoenixSqlDataSource sub_AddSelectParameters(PhoenixSqlDataSource MySource, string[] paramNames, string[] paramValues)
    {
        if (paramNames.Length == paramValues.Length)
        {
            for (int i = 0; i < paramNames.Length; i++)
            {
                MySource.SelectParameters.Add(paramNames[i], TypeCode.String, paramValues[i]);
            }
        }
        else
        {
            throw (new ArgumentException());
        }

        return MySource;
    }


    /// <summary>
    /// ListBox version of sub_DropDown, expecting the same LookupTitle and LookupNo columns.
    /// </summary>
    public static void sub_ListBox(ListBox mListBox, string mStoredProcedure, string[] paramNames, string[] paramValues)
    {
        mListBox.DataTextField = "LookupTitle";
        mListBox.DataValueField = "LookupNo";

        mListBox.DataSource = sub_GetData(mStoredProcedure, paramNames, paramValues);
        try
        {
            mListBox.DataBind();
        }
        catch (SqlException e)
        {
            string modifiedMessage = "\r\n" +
                "ID: " + mListBox.ID + "\r\n" +
                "Stored Procedure: " + mStoredProcedure + "\r\n";
            for (int i = 0; i < paramNames.Length; i++)
            {
                modifiedMessage = modifiedMessage + "Parameter " + (i + 1) + ": @" + paramNames[i] + " = " + paramValues[i] + "\r\n";
            }
            throw new PhoenixSqlException(modifiedMessage, e);
        }
    }


    /// <summary>
    /// Hides columns styled with hideGridColumn, and columns with empty header text, before passing
    /// the grid to UtilsForGridview.ExportToExcel. The hidden columns stay hidden on this grid
    /// instance afterwards. Any exception from either step is caught and dropped, so the caller
    /// gets no signal when the export does not happen.
    /// </summary>
    public static void exportToExcel(GridView gv, string filename)
    {
        try
        {
            foreach (DataControlField dcf in gv.Columns)
            {
                if (dcf.ItemStyle.CssClass.Contains("hideGridColumn") || dcf.HeaderText == "")
                {
                    dcf.Visible = false;
                }
            }
            UtilsForGridview.ExportToExcel(gv, filename);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Server-side handler for a CustomValidator. It finds the TextBox named by ControlToValidate
    /// within the validator's parent and marks the input valid only if it matches
    /// month/day/four-digit year with slashes under en-US rules. Text with a time part or with
    /// dashes fails.
    /// </summary>
    public static void ValidateDate(Object source, ServerValidateEventArgs args)
    {
        String ControlToValidate = ((CustomValidator)source).ControlToValidate;
        TextBox t = (TextBox)((CustomValidator)source).Parent.FindControl(ControlToValidate) as TextBox;
        DateTime myDate;

        args.IsValid = DateTime.TryParseExact(t.Text, "MM/dd/yyyy", new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out myDate);
    }

    public static string sub_RemoveExtraCommasAndSpaces(string txt)
    {
        //This cleans up all comma and space mistakes
        Regex r = new Regex(@"\s*,+\s*");
        // The pattern swallows the spaces around each run of commas. One pass can still leave
        // adjacent commas where commas were separated by spaces, so the edges are trimmed and the
        // pattern runs again. For example, "a , ,b" becomes "a,,b" after the first pass and "a,b"
        // after the second.
        string cleanedText = r.Replace(r.Replace(txt, ",").Trim(new char[] { ',' }), ",");

        //This removes trailing comma's and spaces
        return cleanedText.Trim(new char[] { ',' }).Trim();
    }

    /// <summary>
    /// Colors the cell red only when its text is exactly Escalations; any other text, including a
    /// different case, leaves the color unchanged.
    /// </summary>
    public static void priorityFontColor(TableCell cell)
    {
        if (cell.Text == "Escalations")
        {
            cell.ForeColor = System.Drawing.Color.Red;
        }
    }

}
