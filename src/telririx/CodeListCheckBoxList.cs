/*
 * Fills a CheckBoxList with rows of smart.sam_System_CodeList whose LookUpCategory matches
 * CategoryValue and whose Status is 1, selecting the DataTextField and DataValueField columns.
 * DataBind runs Check, formats the query with ExtraCondition appended after the filter, picks the
 * connection string and binds the DataSet from GetDataSet. EnsureDataBound sends the framework's
 * automatic binding through the same DataBind. Render sets the text colour to black before the
 * base rendering.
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
using System.Drawing;

namespace telririx
{
    /// <summary>
    /// Custom control extends CheckBoxList
    /// with direct collection from database.
    /// </summary>
    [DefaultProperty("Text"),
     ToolboxData("<{0}:CodeListCheckBoxList.cs runat=server></{0}:CodeListCheckBoxList.cs>")]
    public class CodeListCheckBoxList : CheckBoxList
    {
        private string samCategoryValue;
        private string samConnectionString;
        /// <summary>
        /// Placed into the query text after "Status = 1" exactly as written, so it begins with a
        /// connector such as and or order by; null adds nothing.
        /// </summary>
        private string samExtraCondition;

        [Category("Data"),
        DefaultValue(""),
        Bindable(true)]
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
            get { return samConnectionString; }
            set { samConnectionString = value; }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ExtraCondition
        {
            get { return samExtraCondition; }
            set { samExtraCondition = value; }
        }

        protected override void Render(HtmlTextWriter output)
        {
            this.ForeColor = Color.Black; 

            base.Render(output);
        }

        protected override void EnsureDataBound()
        {
            try
            {
                // Binding runs only while RequiresDataBinding is set, and any error from Check or
                // the query propagates to the page.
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
                Check();

                // With DataTextField Name, DataValueField Code and no ExtraCondition, the text
                // becomes SELECT Name, Code FROM smart.sam_System_CodeList Where LookUpCategory =
                // @CategoryValue and Status = 1, followed by trailing spaces.
                SQL += string.Format("SELECT {0}, {1} FROM smart.sam_System_CodeList  Where LookUpCategory = @CategoryValue and Status = 1 {2} ", DataTextField, DataValueField, samExtraCondition);
                // The ConnectionString property is used when set; otherwise the shared application
                // connection string is used.
                DataSource = GetDataSet(SQL, string.IsNullOrEmpty(samConnectionString) ? PhoenixUtils.MyConnectionString : samConnectionString, samCategoryValue);
                // With DataMember left empty, the base binding reads the first table of the
                // DataSet.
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
                da.SelectCommand.Parameters.AddWithValue("@CategoryValue", (object)categoryValue ?? "");
                // Fill opens and closes the connection itself around the query.
                da.Fill(rc);
                return rc;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Ensure that the required properties are entered
        /// </summary>
        private void Check()
        {
            string ERR = "";
            if (DataTextField.Trim() == "") ERR += "DataTextField";
            if (DataValueField.Trim() == "") ERR += ", DataValueField";
            // A null CategoryValue fails here with a NullReferenceException before any message is
            // built. Missing DataTextField and CategoryValue give: These properties are required:
            // DataTextField, CategoryValue.
            if (samCategoryValue.Trim() == "") ERR += ", CategoryValue";
            if (ERR != "")
            {
                ERR = "These properties are required: " + ERR;
                throw new System.ApplicationException(ERR);
            }
        }
    }
}
