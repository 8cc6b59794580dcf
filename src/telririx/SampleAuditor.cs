/*
 * A DropDownList that fills itself from a SQL Server query listing the user numbers and full names
 * linked to one sample number. DataBind first checks that DataTextField, DataValueField and
 * DataTable are set. It then runs a parameterized query whose only input is SampleNo through
 * GetDataSet and hands the resulting DataSet to the base list binding. EnsureDataBound triggers
 * that same DataBind whenever the control is flagged as needing data, so the list fills without
 * the page calling DataBind. The connection is taken from PhoenixUtils.MyConnectionString at bind
 * time.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace telririx
{
    [ToolboxData("<{0}:SampleAuditor runat=server></{0}:SampleAuditor>")]
    [DefaultProperty("DataTable")]
    public class SampleAuditor : System.Web.UI.WebControls.DropDownList
    {
        #region Declarations
        /// <summary>
        /// This field is overwritten with PhoenixUtils.MyConnectionString on every DataBind, so a
        /// value set through ConnectionString is replaced before the query runs.
        /// </summary>
        private string samConnectionString;
        private string samDataTable;
        private bool samShowAllSelectionEnabled;
        private string samShowAllText;
        private string samHeaderText;
        private string samExtraCondition;
        private string samSampleNo;
        #endregion

        #region Public Attributes
        /// <summary>
        /// DataTable must be set to a non-null, non-blank value, or DataBind stops in Check with an
        /// exception.
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("Data")]
        public string DataTable 
        {
            get { return samDataTable; }
            set { samDataTable = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string ConnectionString
        {
            get { return samConnectionString; }
            set { samConnectionString = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("false")]
        public bool ShowAllSelectionEnabled
        {
            get { return samShowAllSelectionEnabled; }
            set { samShowAllSelectionEnabled = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string ShowAllText
        {
            get { return samShowAllText; }
            set { samShowAllText = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string HeaderText
        {
            get { return samHeaderText; }
            set { samHeaderText = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string ExtraCondition { 
            get { return samExtraCondition; }
            set { samExtraCondition = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string SampleNo
        {
            get { return samSampleNo; }
            set { samSampleNo = value; }
        }
        #endregion

        #region Protected Methods

        protected override void Render(HtmlTextWriter output)
        {
            base.Render(output);
        }

        /// <summary>
        /// Binds whenever RequiresDataBinding is true, with no other condition, so the list loads
        /// from the database during the control's own lifecycle once it is marked as needing data.
        /// </summary>
        protected override void EnsureDataBound()
        {
            try
            {
                if (base.RequiresDataBinding)
                    DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        public override void DataBind()
        {
            string SQLString = "";
            try
            {
                // Check runs first, so a blank DataTextField, DataValueField or DataTable stops
                // the bind with an ApplicationException before any database work.
                Check();
                samConnectionString = PhoenixUtils.MyConnectionString;

                if (samHeaderText != "" && samHeaderText != null)
                {
                    SQLString = String.Format(@"SELECT '{0}' As {1}, '-1' As {2} UNION ", this.samHeaderText, this.DataTextField, this.DataValueField);
                }

                if (samShowAllSelectionEnabled == true)
                {
                    if (samShowAllText == null || samShowAllText == "")
                    {
                        SQLString = SQLString + String.Format(@"SELECT '-- ALL --' As {0}, '0' As {1} UNION ", this.DataTextField, this.DataValueField);
                    }
                }

                if (samShowAllSelectionEnabled == true && samShowAllText != null && samShowAllText != "")
                {
                    SQLString = SQLString + String.Format(@"SELECT '{0}' As {1}, '0' As {2} UNION ", this.ShowAllText, this.DataTextField, this.DataValueField);
                    
                }

                if (this.DataTextField == this.DataValueField)
                {
                    SQLString = SQLString + String.Format(@"SELECT distinct {0} FROM {1}", this.DataTextField, samDataTable);
                }
                else
                {
                    SQLString = SQLString + String.Format(@"SELECT distinct {0}, {1} FROM {2}", this.DataTextField, this.DataValueField, samDataTable);
                }

                if (!(samExtraCondition == "" || samExtraCondition == null))
                {
                    SQLString = SQLString + String.Format(@" {0} ", samExtraCondition);
                }
    			// The query executed returns the columns UserNo and FullName for rows whose
    			// SampleNo equals the @SampleNo parameter.
    			SQLString = "Select UserNo, FullName from [smart].[sem_qry_SammpleAuditor] where SampleNo=@SampleNo ";

                // With no DataMember set, the base binding reads the first table of the DataSet by
                // column name, so DataTextField and DataValueField must each be UserNo or
                // FullName. A null SampleNo is sent as an empty string rather than as a null
                // parameter.
                this.DataSource = this.GetDataSet(SQLString, samConnectionString, new SqlParameter("@SampleNo", (object)SampleNo ?? ""));
                base.DataBind();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The adapter builds its own connection from the string, and Fill opens and closes that
        /// connection around the query, placing the rows in a new table of the returned DataSet.
        /// The parameters join the adapter's SelectCommand, and a SqlParameter can belong to only
        /// one command's collection, so each call needs fresh instances.
        /// </summary>
        private DataSet GetDataSet(string SQL, string ConnectionString, params SqlParameter[] Parameters)
        {
             
            try
            {
                DataSet dsReturnValue = new DataSet();
                SqlDataAdapter dpeDataProvider = new SqlDataAdapter(SQL, ConnectionString);
                dpeDataProvider.SelectCommand.Parameters.AddRange(Parameters);
                dpeDataProvider.Fill(dsReturnValue);

                return dsReturnValue;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Collects the names of blank required properties into a single message. For example, a
        /// blank DataTextField and DataTable give These properties are required: DataTextField,
        /// DataTable.
        /// </summary>
        private void Check()
        {
            string StringInError = "";

            if (this.DataTextField.Trim() == "")
            {
                StringInError = StringInError + "DataTextField";
            }

            if (this.DataValueField.Trim() == "")
            {
                StringInError = StringInError + ", DataValueField";
            }

            // Trim is called on samDataTable directly, so DataTable must not be null here.
            // DataTextField and DataValueField come from the base list control, which returns an
            // empty string when they are unset.
            if (samDataTable.Trim() == "")
            {
                StringInError = StringInError + ", DataTable";
            }
            
            if (StringInError != "")
            {
                StringInError = "These properties are required: " + StringInError;
                throw new ApplicationException(StringInError);
            }

        }
        #endregion



    }
}
