/*
 * Web Forms list controls that query SQL Server for their own items when bound, plus a label that
 * turns line breaks into HTML breaks. Each data control builds a SELECT string in DataBind from
 * its properties, fills a DataSet through its own GetDataSet, sets that as DataSource and lets the
 * base class bind. EnsureDataBound starts this only when binding is flagged as needed. The
 * code-list controls filter a lookup table by category and an active status, while
 * DataRadioButtonList reads any configured table. Connection strings default to the shared
 * CORE_CEM string from PhoenixUtils.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;

namespace telririx
{
    /// <summary>
    /// Radio list of the active entries in the p10 code list for one category. It runs no property
    /// check before querying, so empty field names only fail when the SQL is executed.
    /// </summary>
    [DefaultProperty("DataTable"),
    ToolboxData("<{0}:p10_RadioButton runat=server></{0}:p10_RadioButton>")]
    public class p10_RadioButton : RadioButtonList
    {
        #region Properties

        /// <summary>
        /// Set from the shared string when the control is created. If ConnectionString is later set
        /// to null or empty, nothing replaces it.
        /// </summary>
        private string MyConnectionString = PhoenixUtils.MyConnectionString;
        private string samCategoryValue;
        private string samExtraCondition;

        [Category("Data"),
        Bindable(true),
        Description("test"),
        DefaultValue("")]
        public string CategoryValue
        {
            get
            {
                return samCategoryValue;
            }

            set
            {
                samCategoryValue = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ConnectionString
        {
            get
            {
                return MyConnectionString;
            }
            set
            {
                MyConnectionString = value;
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

        /// <summary>
        /// Rebinds only when the base control has flagged that binding is needed.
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

                // Lists the active rows (CurrentStatus = 1) of the category. The value column is
                // renamed LookupNo, so base.DataBind finds it only when DataValueField is itself
                // LookupNo. A null CategoryValue is treated as empty. ExtraCondition follows the
                // status test as raw SQL, so it must begin with a connector such as AND; null adds
                // nothing. Example with text field Title and category Color: SELECT Title,
                // LookupNo as LookupNo FROM [smart].[p10_CodeList] Where LookUpCategory ='Color'
                // and CurrentStatus = 1.
                sSQL = string.Format("SELECT {0}, {1} as LookupNo FROM [smart].[p10_CodeList] Where LookUpCategory ='{2}' and CurrentStatus = 1 {3}", this.DataTextField, this.DataValueField, (samCategoryValue ?? "").Replace("'", "''"), samExtraCondition);
                this.DataSource = GetDataSet(sSQL, MyConnectionString);
                base.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fill opens and closes the connection itself, and the filled first table becomes the
        /// bound data.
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
    }


    /// <summary>
    /// Radio list over any table. DataBind selects the distinct text/value pairs from DataTable,
    /// optionally narrowed by ExtraCondition.
    /// </summary>
    [DefaultProperty("Text"),
    ToolboxData("<{0}:DataRadioButtonList runat=server></{0}:DataRadioButtonList>")]
    public class DataRadioButtonList : RadioButtonList
    {
        #region Properties

        private string samDataTable;
        private string samExtraCondition;
        /// <summary>
        /// Defaults to the shared string at construction; clearing it later does not bring back a
        /// fallback.
        /// </summary>
        private string samConnectionString = PhoenixUtils.MyConnectionString;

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
            // Forces black 8-point Verdana on every render, which overrides any color or font set
            // in markup.
            ForeColor = Color.Black;
            Font.Name = "Verdana";
            Font.Size = 8;
            base.Render(output);
        }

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
                // Only the text and value field names are required here; the table name is not
                // validated before the query is built.
                Check();

                // Rows come back distinct. ExtraCondition, if set, follows the table name as raw
                // SQL, such as a WHERE clause.
                sSQL = string.Format("SELECT distinct {0}, {1} FROM {2}", this.DataTextField, this.DataValueField, samDataTable);

                if (samExtraCondition != "" && samExtraCondition != null)
                {
                    sSQL += string.Format(" {0} ", samExtraCondition);
                }
                this.DataSource = GetDataSet(sSQL, samConnectionString);
                base.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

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

            if (sMissing != "")
            {
                sMissing = "These properties are required: " + sMissing;
                throw new ApplicationException(sMissing);
            }
        }
    }

    /// <summary>
    /// List box of the active system code-list entries for one category; CategoryValue and both
    /// field names are required.
    /// </summary>
    [DefaultProperty("Text"),
    ToolboxData("<{0}:CodeListRadioButtonList runat=server></{0}:CodeListRadioButtonList>")]
    public class CodeListListBox : ListBox
    {

        #region Properties

        /// <summary>
        /// Left null until DataBind, which fills it from PhoenixUtils when it is empty.
        /// </summary>
        private string samConnectionString;
        private string samCategoryValue;

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string CategoryValue
        {
            get
            {
                return samCategoryValue;
            }

            set
            {
                samCategoryValue = value;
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
        #endregion

        protected override void Render(HtmlTextWriter output)
        {
            // Text is forced to black on every render, whatever color the markup sets.
            ForeColor = Color.Black;
            base.Render(output);
        }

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
                Check();
                // Falls back to the shared string and stores it, so later binds skip the check.
                if (string.IsNullOrEmpty(samConnectionString))
                    samConnectionString = PhoenixUtils.MyConnectionString;

                // Selects the active rows (Status = 1) of the category from the system code list,
                // doubling quotes in CategoryValue so it stays one literal. This control adds no
                // header, show-all or extra-condition text.
                sSQL += string.Format(
                   "SELECT {0}, {1} FROM smart.sam_System_CodeList  Where LookUpCategory ='{2}' and Status = 1",
                   DataTextField, DataValueField,
                   samCategoryValue.Replace("'", "''"));

                this.DataSource = GetDataSet(sSQL, samConnectionString);
                base.DataBind();



            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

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



            // A null CategoryValue throws NullReferenceException here, before the
            // ApplicationException is built.
            if (samCategoryValue.Trim() == "")
            {
                sMissing = sMissing + ", CategoryValue";
            }

            if (sMissing != "")
            {
                sMissing = "These properties are required: " + sMissing;
                throw new ApplicationException(sMissing);
            }
        }
    }


    /// <summary>
    /// Summary description for LabelConvert.
    /// </summary>
    [DefaultProperty("Text"),
        ToolboxData("<{0}:Label runat=server></{0}:Label>")]
    public class LabelConvert : Label
    {
        /// <summary>
        /// The setter stores the text with each \n turned into &lt;br&gt;, so "a\r\nb" is kept as
        /// "a\r&lt;br&gt;b" and renders as two lines in HTML. The getter repeats the replacement,
        /// which changes nothing for text set through this setter. Reading unset text gives an
        /// empty string, and assigning null throws NullReferenceException.
        /// </summary>
        [
        Bindable(true),
        Category("Data"),
        DefaultValue("")
        ]
        public override string Text
        {
            get
            {
                String textValue = (String)ViewState["Text"];
                if (textValue != null)
                {
                    return textValue.Replace("\n", "<br>");
                }
                return string.Empty;
            }

            set
            {
                ViewState["Text"] = value.Replace("\n", "<br>");
            }
        }
    }

    /// <summary>
    /// Drop-down over the system code list for one category, with optional header and show-all rows
    /// placed ahead of the lookup rows.
    /// </summary>
    [DefaultProperty("DataTable"),
    ToolboxData("<{0}:CodeListDropDown runat=server></{0}:CodeListDropDown>")]
    public class CodeListDropDown : DropDownList
    {

        #region Properties

        private string samCategoryValue;
        /// <summary>
        /// Starts as the shared string. Unlike DataDropDownList, no fallback is applied if it is
        /// later set empty.
        /// </summary>
        private string MyConnectionString = PhoenixUtils.MyConnectionString;
        private bool samShowAllSelectionEnabled;
        private string samHeaderText;
        private string samShowAllText;
        private string samExtraCondition;

        [Category("Data"),
        Bindable(true),
        Description("test"),
        DefaultValue("")]
        public string CategoryValue
        {
            get
            {
                return samCategoryValue;
            }

            set
            {
                samCategoryValue = value;
            }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ConnectionString
        {
            get
            {
                return MyConnectionString;
            }
            set
            {
                MyConnectionString = value;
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
                Check();


                // The header row has value -1, with quotes doubled inside the literal.
                if (!string.IsNullOrEmpty(samHeaderText))
                {
                    sSQL = string.Format("SELECT '{0}' As {1}, '-1' As {2} UNION ", HeaderText.Replace("'", "''"), DataTextField, DataValueField);
                }

                // The show-all row has value 0, with the default text -- Select All -- when
                // ShowAllText is empty; the next block covers custom text.
                if (samShowAllSelectionEnabled == true)
                {
                    if (samShowAllText == null || samShowAllText == "")
                    {
                        sSQL = string.Format("SELECT '-- Select All --' As {0}, '0' As {1} UNION ",
                           DataTextField, DataValueField);
                    }
                }

                if (samShowAllSelectionEnabled == true && samShowAllText != null && samShowAllText != "")
                {
                    sSQL = string.Format("SELECT '{0}' As {1}, '0' As {2} UNION ",
                       ShowAllText.Replace("'", "''"), DataTextField, DataValueField);
                }

                // Check has already required a non-blank ExtraCondition, so this branch runs
                // whenever binding gets this far. It lists the active rows of the category with
                // the value column aliased LookUpNo and appends ExtraCondition after Status = 1,
                // so the condition must begin with a connector. Example with category Color and
                // condition AND SortOrder > 0: Where LookUpCategory ='Color' and Status = 1 AND
                // SortOrder > 0.
                if (samExtraCondition.Length > 0)
                {
                    sSQL += String.Format("SELECT {0} as {1}, {2} as LookUpNo FROM [smart].[sam_System_CodeList] Where LookUpCategory ='{3}' and Status = 1 {4} ",
                        DataTextField, DataTextField, DataValueField, CategoryValue.Replace("'", "''"), ExtraCondition);
                }

                // The combined query runs here, and UNION drops duplicate rows among the header,
                // show-all and lookup rows.
                this.DataSource = GetDataSet(sSQL, MyConnectionString);

                base.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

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
        /// All four properties are required, including ExtraCondition. A null CategoryValue or
        /// ExtraCondition throws NullReferenceException instead of the warning.
        /// </summary>
        private void Check()
        {
            string sMissing;
            sMissing = "";

            if (this.DataTextField.Trim() == "")
            {
                sMissing = "DataTextField ";
            }

            if (this.DataValueField.Trim() == "")
            {
                sMissing = sMissing + "DataValueField ";
            }

            if (samCategoryValue.Trim() == "")
            {
                sMissing = sMissing + "CategoryValue";
            }

            if (samExtraCondition.Trim() == "")
            {
                sMissing = sMissing + "ExtraCondition";
            }

            if (sMissing != "")
            {
                sMissing = "WARNING: " + sMissing + " is (are) missing.";
                throw new ApplicationException(sMissing);
            }
        }
    }
}
