/*
 * A DropDownList that fills itself from a lookup table named by DataTable, selecting DataTextField
 * and DataValueField for rows whose LookUpCategory matches CategoryValue. DataBind renames the
 * value column to LookupNo, appends ExtraCondition as raw SQL and runs the query through
 * GetDataSet. The base list binding then turns the DataSet into items. EnsureDataBound runs the
 * same DataBind whenever binding is flagged as needed.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace telririx
{
    /// <summary>
    /// Populate a DropDownList with data from a database table.
    /// 
    /// The DropDownList will be populated when the DataBind
    /// method of the page is called.
    /// 
    /// DataTable property is required and must contain the name
    /// of a table in a database that contains records. 
    /// DataTextField and DataValueField are the column names in
    /// this table which will be used to populate the DropDownList.
    /// </summary>

    [ToolboxData("<{0}:p11_DropDown runat=server></{0}:p11_DropDown>")]
    [DefaultProperty("DataTable")]
    public class p11_DropDown : System.Web.UI.WebControls.DropDownList
    {
        #region Declarations
        private string samCategoryValue;
        private string samExtraCondition;
        /// <summary>
        /// Holds the table or view name, which is inserted into the SQL text as it stands rather
        /// than as a parameter.
        /// </summary>
        private string samDataTable;
        /// <summary>
        /// Starts from PhoenixUtils.MyConnectionString; setting ConnectionString before binding
        /// replaces it.
        /// </summary>
        private string MyConnectionString = PhoenixUtils.MyConnectionString;
        #endregion

        #region Public Attributes
        [Bindable(true), Category("Data"), DefaultValue("")]
        public string CategoryValue
        {
            get { return samCategoryValue; }
            set { samCategoryValue = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string ConnectionString
        {
            get { return MyConnectionString; }
            set { MyConnectionString = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string ExtraCondition
        {
            get { return samExtraCondition; }
            set { samExtraCondition = value; }
        }

        [Bindable(true), Category("Data"), DefaultValue("")]
        public string DataTable
        {
            get { return samDataTable; }
            set { samDataTable = value; }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Binds whenever RequiresDataBinding is true, so the list loads without the page calling
        /// DataBind.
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
                // The value column always comes back named LookupNo, and the base binding reads
                // columns by name, so DataValueField must be LookupNo for item values to be found;
                // the text column keeps its own name. Example: DataTextField Name, DataValueField
                // LookupNo and DataTable Lookups give SELECT Name, LookupNo as LookupNo FROM
                // Lookups Where LookUpCategory =@CategoryValue.
                SQLString = String.Format(@"SELECT {0}, {1} as LookupNo FROM {2} Where LookUpCategory =@CategoryValue {3}", this.DataTextField, this.DataValueField, samDataTable, samExtraCondition);

                // A null CategoryValue is sent as an empty string rather than as a null parameter.
                this.DataSource = this.GetDataSet(SQLString, MyConnectionString, new SqlParameter("@CategoryValue", (object)samCategoryValue ?? ""));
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
        /// Fill opens and closes the adapter's own connection. Each call needs fresh SqlParameter
        /// instances, because a parameter can belong to only one command's collection.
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
        #endregion

    }
}
