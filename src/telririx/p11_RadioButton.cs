/*
 * Fills a RadioButtonList from the table named in DataTable, keeping rows whose LookUpCategory
 * equals CategoryValue and whose CurrentStatus is 1, narrowed further by ExtraCondition. DataBind
 * formats the query, fetches a DataSet through GetDataSet and hands it to the base binding, and
 * EnsureDataBound reuses that DataBind. Nothing is validated first, so empty column or table names
 * reach the database as they are.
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
    /// Custom control extends RadioButtonList
    /// with direct collection from database.
    /// </summary>
    [DefaultProperty("DataTable"),
     ToolboxData("<{0}:p11_RadioButton runat=server></{0}:p11_RadioButton>")]
    public class p11_RadioButton : RadioButtonList
    {
        private string samCategoryValue;
        private string samExtraCondition;
        private string samDataTable;
        /// <summary>
        /// Defaults to PhoenixUtils.MyConnectionString when the control is created; setting
        /// ConnectionString overwrites it.
        /// </summary>
        private string MyConnectionString = PhoenixUtils.MyConnectionString;

        [Category("Data"), Bindable(true),
         Description("test"),
        DefaultValue("")]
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
                // The value column always comes back named LookupNo, and the base binding reads
                // the column named by DataValueField, so DataValueField is LookupNo for the values
                // to bind. DataTextField Title, DataValueField LookupNo, DataTable Options and
                // ExtraCondition "order by Title" end the command with CurrentStatus = 1 order by
                // Title.
                SQL = string.Format("SELECT {0}, {1} as LookupNo FROM {2} Where LookUpCategory = @CategoryValue and CurrentStatus = 1 {3}", DataTextField, DataValueField,samDataTable, samExtraCondition);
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
                // Without a CategoryValue the parameter is an empty string, matching only rows
                // whose LookUpCategory is empty.
                da.SelectCommand.Parameters.AddWithValue("@CategoryValue", (object)categoryValue ?? "");
                // Fill opens and closes the connection on its own around the query.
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
