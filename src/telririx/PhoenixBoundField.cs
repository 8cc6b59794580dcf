/*
 * Adds five settings to a BoundField column: three flags about the footer and zero display, a
 * header tooltip and an escalation flag. Each setting is kept in the field's ViewState, and a
 * setting never assigned reads as false or as an empty string.
 */
using System.Web.UI.WebControls;

namespace telririx
{
    /// <summary>
    /// A BoundField with the footer and header settings PhoenixGridView reads.
    /// </summary>
    public class PhoenixBoundField : BoundField
    {
        public bool CalculateFooter
        {
            get { object o = ViewState["CalculateFooter"]; return o != null && (bool)o; }
            set { ViewState["CalculateFooter"] = value; }
        }

        public bool CalculateFooterAverage
        {
            get { object o = ViewState["CalculateFooterAverage"]; return o != null && (bool)o; }
            set { ViewState["CalculateFooterAverage"] = value; }
        }

        public bool HideIfZero
        {
            get { object o = ViewState["HideIfZero"]; return o != null && (bool)o; }
            set { ViewState["HideIfZero"] = value; }
        }

        public string HeaderToolTip
        {
            get { object o = ViewState["HeaderToolTip"]; return o == null ? "" : (string)o; }
            set { ViewState["HeaderToolTip"] = value; }
        }

        public bool IsEscalations
        {
            get { object o = ViewState["IsEscalations"]; return o != null && (bool)o; }
            set { ViewState["IsEscalations"] = value; }
        }

        /// <summary>
        /// DataControlField calls CreateField when it clones a field, so the clone is a
        /// PhoenixBoundField rather than a plain BoundField.
        /// </summary>
        protected override DataControlField CreateField()
        {
            return new PhoenixBoundField();
        }
    }
}
