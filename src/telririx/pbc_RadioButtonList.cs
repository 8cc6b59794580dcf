/*
 * Holds a RadioButtonList whose DataBind does not use CategoryValue or ExtraCondition. Its command
 * text is fixed and loads EmployeeNo and FullName from Employee rows with officeNo 1 over the
 * ConnectionString property. A design-time string converter lists the IDs of CheckBoxList controls
 * on the design surface. EnsureDataBound routes automatic binding through that DataBind, and
 * Render draws the items in blue.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;

namespace telririx
{
    /// <summary>
    /// Custom control extends RadioButtonList
    /// with direct collection from database.
    /// </summary>
    [DefaultProperty("Text"),
     ToolboxData("<{0}:pbc_RadioButtonList runat=server></{0}:pbc_RadioButtonList>")]
    public class pbc_RadioButtonList : RadioButtonList
    {
        private string pbc_CategoryValue;
        private string pbc_ConnectionString;
        private string pbc_ExtraCondition;

        [Category("Data"),
        DefaultValue(""),
        Bindable(true)]
        public string CategoryValue
        {
            get { return pbc_CategoryValue; }
            set { pbc_CategoryValue = value; }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ConnectionString
        {
            get { return pbc_ConnectionString; }
            set { pbc_ConnectionString = value; }
        }

        [Category("Data"),
        Bindable(true),
        DefaultValue("")]
        public string ExtraCondition
        {
            get { return pbc_ExtraCondition; }
            set { pbc_ExtraCondition = value; }
        }

        protected override void Render(HtmlTextWriter output)
        {
            this.ForeColor = Color.Blue;

            base.Render(output);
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
            try
            {
                // A null or empty ConnectionString makes Open fail; the using block closes the
                // connection after binding or when an error is thrown.
                using (SqlConnection conn = new SqlConnection(pbc_ConnectionString))
                {
                    conn.Open();
                    string SPname = "Select EmployeeNo, FullName from Employee where officeNo =1";

                    SqlCommand cmd = new SqlCommand(SPname, conn);
                    cmd.CommandType = CommandType.Text;
                    SqlDataReader rdr = cmd.ExecuteReader();
                    DataTable dt = new DataTable();
                    // The reader's rows are copied into a DataTable so the data outlives the
                    // closed reader. DataTextField and DataValueField name EmployeeNo or FullName
                    // to choose the text and value of each item.
                    dt.Load(rdr);
                    rdr.Close();
                    DataSource = dt;
                    base.DataBind();
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
    /// <summary>
    /// Supplies a list of choices for a string property in the designer; since exclusivity is not
    /// overridden, values outside the list can still be typed.
    /// </summary>
    public class CheckBoxListConvert : System.ComponentModel.StringConverter
    {
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            System.Collections.ArrayList ar = new System.Collections.ArrayList();
            foreach (Control c in context.Container.Components)
            {
                try
                {
                    // The type test is exact, so derived lists such as CodeListCheckBoxList and
                    // p11_CheckBox are not offered.
                    if (object.ReferenceEquals(c.GetType(), typeof(System.Web.UI.WebControls.CheckBoxList)))
                    {
                        // IDs beginning with "_ctl" are shortened with Remove before being added;
                        // all other IDs are added unchanged.
                        if (c.ID.StartsWith("_ctl"))
                        {
                            ar.Add(c.ID.Remove(1, c.ID.ToString().IndexOf('_', 1) + 1));
                        }
                        else
                        {
                            ar.Add(c.ID);
                        }
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(ar);
        }
    }
}
