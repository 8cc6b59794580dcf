/*
 * A DropDownList that fills itself with the entries of one lookup category from the fixed
 * [smart].[p10_CodeList] table, keeping only rows whose CurrentStatus is 1. DataBind selects the
 * DataTextField and DataValueField columns for rows matching CategoryValue and appends
 * ExtraCondition as raw SQL. It then runs the query through GetDataSet and hands the DataSet to
 * the base list binding. EnsureDataBound runs the same DataBind whenever binding is flagged as
 * needed.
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
    /// </summary>

    [ToolboxData("<{0}:p10_DropDown runat=server></{0}:p10_DropDown>")]
    [DefaultProperty("DataTable")]
    public class p10_DropDown : System.Web.UI.WebControls.DropDownList
    {
        #region Declarations
        private string samCategoryValue;
        private string samExtraCondition;
        /// <summary>
        /// Starts from PhoenixUtils.MyConnectionString; setting ConnectionString before binding
        /// sends the query to another database.
        /// </summary>
        private string MyConnectionString = PhoenixUtils.MyConnectionString;
        
        #endregion

        #region Public Attributes
        [Bindable(true), Category("Data"), DefaultValue(""), Description("test")]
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

        /// <summary>
        /// This text is placed as raw SQL after the CurrentStatus filter, so it must continue or
        /// close the WHERE clause, for example ORDER BY 1.
        /// </summary>
        [Bindable(true), Category("Data"), DefaultValue("")]
        public string ExtraCondition
        {
            get { return samExtraCondition; }
            set { samExtraCondition = value; }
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
                // Example: DataTextField Description, DataValueField Code and CategoryValue Colour
                // produce SELECT Description, Code FROM [smart].[p10_CodeList] Where
                // LookUpCategory =@CategoryValue and CurrentStatus = 1, with @CategoryValue set to
                // Colour.
                SQLString = String.Format(@"SELECT {0}, {1} FROM {2} Where LookUpCategory =@CategoryValue and CurrentStatus = 1 {3}", this.DataTextField, this.DataValueField, "[smart].[p10_CodeList]", samExtraCondition);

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
        /// Fill opens and closes the adapter's own connection and returns the rows as the first
        /// table of a new DataSet.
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
