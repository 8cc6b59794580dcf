/*
 * Fills a CheckBoxList from a table named by the DataTable property. It selects DataTextField and
 * DataValueField, the latter aliased LookupNo, for rows whose LookUpCategory equals CategoryValue
 * and whose CurrentStatus is 1, followed by ExtraCondition. DataBind builds the query and binds
 * the DataSet from GetDataSet, and EnsureDataBound sends automatic binding through the same path.
 * No property is checked before the query runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace telririx
{
    /// <summary>
    /// Custom control extends CheckBoxList
    /// with direct collection from database.
    /// </summary>
    [DefaultProperty("DataTable"),
     ToolboxData("<{0}:p11_CheckBox runat=server></{0}:p11_CheckBox>")]
    public class p11_CheckBox:CheckBoxList
    {
        private string samCategoryValue;
        private string samExtraCondition;
        /// <summary>
        /// Starts as PhoenixUtils.MyConnectionString and is read and replaced through the
        /// ConnectionString property.
        /// </summary>
        private string MyConnectionString = PhoenixUtils.MyConnectionString;
        private string samDataTable;

        [Category("Data"), Bindable(true),
        DefaultValue(""), 
        Description("test")]
        public string CategoryValue
        {
            get { return samCategoryValue; }
            set { samCategoryValue = value; }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ConnectionString
        {
            get { return MyConnectionString; }
            set { MyConnectionString = value; }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ExtraCondition
        {
            get { return samExtraCondition; }
            set { samExtraCondition = value; }
        }

        public string DataTable
        {
            get { return samDataTable; }
            set { samDataTable = value; }
        }    



        protected override void EnsureDataBound()
        {
            try
            {
                if (RequiresDataBinding) DataBind();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public override void DataBind()
        {
            string SQL = "";
            try
            {

                // The value column is renamed LookupNo in the result, while the base binding still
                // looks up the column named by DataValueField, so binding finds it when
                // DataValueField is LookupNo. For example, DataTextField Name, DataValueField
                // LookupNo and DataTable Codes give SELECT Name, LookupNo as LookupNo FROM Codes
                // Where LookUpCategory = @CategoryValue and CurrentStatus = 1.
                SQL = string.Format("SELECT {0}, {1} as LookupNo FROM {2} Where LookUpCategory = @CategoryValue and CurrentStatus = 1 {3}", DataTextField, DataValueField, samDataTable, samExtraCondition);
                DataSource = GetDataSet(SQL, MyConnectionString, samCategoryValue);
                base.DataBind();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Query the database and return the System.Data.DataSet
        /// </summary>
        /// <param name="SQL"></param>
        /// <param name="ConnectionString"></param>
        /// <param name="categoryValue"></param>
        /// <returns></returns>
        private DataSet GetDataSet(string SQL, string ConnectionString, string categoryValue)
        {
            try
            {
                DataSet rc = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter(SQL, ConnectionString);
                // A null CategoryValue is sent as an empty string, so the query then matches rows
                // with an empty LookUpCategory.
                da.SelectCommand.Parameters.AddWithValue("@CategoryValue", (object)categoryValue ?? "");
                da.Fill(rc);
                return rc;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
