/*
 * A drop-down that loads its own items by building a SELECT over a configured table and running
 * that query when bound. DataBind first checks the required properties and falls back to the
 * shared CORE_CEM connection string. It then puts optional header and show-all rows ahead of the
 * table rows using UNION and appends any extra condition. Finally it fills a DataSet, which the
 * base class binds; binding runs only when the control reports that it is needed.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace telririx
{
    [DefaultProperty("DataTable"),
    ToolboxData("<{0}:DataDropDownList runat=server></{0}:DataDropDownList>")]
    public class DataDropDownList : DropDownList
    {
        #region Properties

        private string samConnectionString;
        private string samDataTable;
        private bool samShowAllSelectionEnabled;
        private string samShowAllText;
        private string samHeaderText;
        private string samExtraCondition;

        //Properties:
        [
            Bindable(true),
            Category("Data"),
            DefaultValue("")
        ]
        public string DataTable
        {
            get
            {
                return samDataTable;
            }

            set
            {
                samDataTable = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ConnectionString
        {
            get
            {
                return samConnectionString;
            }
            set
            {
                samConnectionString = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("false")]
        public bool ShowAllSelectionEnabled
        {
            get
            {
                return samShowAllSelectionEnabled;
            }
            set
            {
                samShowAllSelectionEnabled = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ShowAllText
        {
            get
            {
                return samShowAllText;
            }
            set
            {
                samShowAllText = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string HeaderText
        {
            get
            {
                return samHeaderText;
            }
            set
            {
                samHeaderText = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ExtraCondition
        {
            get
            {
                return samExtraCondition;
            }
            set
            {
                samExtraCondition = value;
            }
        }
        #endregion

        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }

        /// <summary>
        /// Calls this class's DataBind only when the base control has flagged that binding is
        /// required, so repeated calls do not rerun the query.
        /// </summary>
        protected override void EnsureDataBound()
        {
            try
            {
                if (RequiresDataBinding == true)
                {
                    DataBind();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override void DataBind()
        {
            string sSQL = "";
            try
            {
                // Check runs before any SQL is built. A null DataTable makes Check throw
                // NullReferenceException instead of its own message.
                Check();
                // The fallback is stored in the field, so later binds reuse it without checking
                // again.
                if (string.IsNullOrEmpty(samConnectionString))
                    samConnectionString = PhoenixUtils.MyConnectionString;

                //Returns Header Text if not null, then "-- All --" unless ShowAllText exist.
                if (samHeaderText != "" && samHeaderText != null)
                {
                    // The header row gets value -1, and quotes in its text are doubled so that a
                    // header such as Don't pick stays a single SQL literal. Example with
                    // HeaderText Pick, show-all on with no text, fields Name and Id, and table T:
                    // SELECT 'Pick' As Name, '-1' As Id UNION SELECT '-- ALL --' As Name, '0' As
                    // Id UNION SELECT distinct Name, Id FROM T.
                    sSQL = string.Format("SELECT '{0}' As {1}, '-1' As {2} UNION ", HeaderText.Replace("'", "''"), DataTextField, DataValueField);
                }

                // The show-all row has value 0. The default text applies only when ShowAllText is
                // empty, and the next block handles custom text, so at most one show-all row is
                // added.
                if (samShowAllSelectionEnabled == true)
                {
                    if (samShowAllText == null || samShowAllText == "")
                    {
                        sSQL += string.Format("SELECT '-- ALL --' As {0}, '0' As {1} UNION ",
                           DataTextField, DataValueField);
                    }
                }

                if (samShowAllSelectionEnabled == true && samShowAllText != null && samShowAllText != "")
                {
                    sSQL += string.Format("SELECT '{0}' As {1}, '0' As {2} UNION ",
                       ShowAllText.Replace("'", "''"), DataTextField, DataValueField);
                }

                // Both branches select the same data; when the text and value fields match, the
                // one column is read twice. UNION also drops duplicate rows across the header,
                // show-all and table rows.
                if (this.DataTextField == this.DataValueField)
                {
                    sSQL += string.Format("SELECT distinct {0}, {0} FROM {1}", DataTextField, samDataTable);
                }
                else
                {
                    sSQL += string.Format("SELECT distinct {0}, {1} FROM {2}", DataTextField, DataValueField, samDataTable);
                }

                // ExtraCondition is appended as raw SQL after the table name, so it must be a
                // complete clause such as a WHERE filter.
                if (samExtraCondition != "" && samExtraCondition != null)
                {
                    sSQL += string.Format(" {0} ", samExtraCondition);
                }
                // When DataMember is left empty, the base list binds to the DataSet's first table.
                this.DataSource = GetDataSet(sSQL, samConnectionString);
                base.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// During Fill, SqlDataAdapter opens and closes the connection itself, so no explicit
        /// connection handling is needed.
        /// </summary>
        private DataSet GetDataSet(string SQL, string ConnectionString)
        {
            try
            {
                DataSet ds = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(SQL, ConnectionString);
                da.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Names every blank required property in one ApplicationException; whitespace-only values
        /// count as blank.
        /// </summary>
        private void Check()
        {
            string sMissing;
            sMissing = "";

            if (this.DataTextField.Trim() == "")
            {
                sMissing = "DataTextField";
            }

            if (this.DataValueField.Trim() == "")
            {
                sMissing = sMissing + ", DataValueField";
            }

            if (samDataTable.Trim() == "")
            {
                sMissing = sMissing + ", DataTable";
            }

            if (sMissing != "")
            {
                sMissing = "These properties are required: " + sMissing;
                throw new ApplicationException(sMissing);
            }
        }
    }
}
