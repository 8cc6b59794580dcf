/*
 * Runs an account search popup: the search button copies the entered account number and name into
 * hidden fields, and the grid's data-bound handler reports how many rows are shown. Selecting a
 * row stores that row's keys in session and reads the intake form for the row through a stored
 * procedure. The form is saved only when exactly one row comes back, and then the parent page's
 * save button is clicked. The close button clicks the parent's close button instead.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_Search_Account : System.Web.UI.Page
{
    /// <summary>
    /// Hides the base Master property with one typed as Site, so members such as bodyClass can be
    /// set without a cast at each use.
    /// </summary>
    public new Site Master
    {
        get { return (Site)base.Master; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The title comes from the query string, so it is HTML-encoded before display; a
            // missing parameter yields null and the label is left empty.
            lbl_SampleTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["SampleTitle"]);
            txt_AccountName.Focus();
        }
        // Set the Search Button as the default button.
        Form.DefaultButton = btn_Search.UniqueID;

        // set the class for the body - Body Background in MasterPage
        Master.bodyClass = "popup";
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // Hidden fields post back with the form, so the last search values are kept across later
        // postbacks such as a row selection.
        hf_AccountNo.Value = txt_AccountNo.Text;
        hf_AccountName.Value = txt_AccountName.Text;

        if (string.IsNullOrEmpty(hf_AccountNo.Value)) { hf_AccountNo.Value = ""; } 
        if (string.IsNullOrEmpty(hf_AccountName.Value)) { hf_AccountName.Value = ""; }
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView dgv = dgv_Primary;
        // Each key read here must be listed in the grid's DataKeyNames; a missing key or a null
        // value would throw before anything is saved.
        Session["UniqueID"] = dgv.SelectedDataKey["UniqueID"].ToString();
        Session["AccountNo"] = dgv.SelectedDataKey["AccountNo"].ToString();
        Session["AccountName"] = dgv.SelectedDataKey["AccountName"].ToString();
        Session["TransactionNo"] = dgv.SelectedDataKey["TransactionID"].ToString();
        Session["EffectiveDate"] = dgv.SelectedDataKey["EffectiveDate"].ToString();
        Session["AccountEffectiveDate"] = dgv.SelectedDataKey["AccountEffectiveDate"].ToString();
        Session["ClientID"] = dgv.SelectedDataKey["ClientID"].ToString();

        string UniqueID = dgv.SelectedDataKey["UniqueID"].ToString();
        string AccountNo = dgv.SelectedDataKey["AccountNo"].ToString();
        string EffectiveDate = dgv.SelectedDataKey["EffectiveDate"].ToString();
        string AccountEffectiveDate = dgv.SelectedDataKey["AccountEffectiveDate"].ToString();

        string ConnectionString = PhoenixUtils.VistaConnectionString;
        using (SqlConnection connection = new SqlConnection(ConnectionString))
        {
            connection.Open();

            // The four key values are passed as strings; the stored procedure receives them as
            // parameters rather than as SQL text.
            SqlCommand cmd = new SqlCommand("CEM_SelectIntakeForm", connection);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@UniqueID", UniqueID));
            cmd.Parameters.Add(new SqlParameter("@AccountNo", AccountNo));
            cmd.Parameters.Add(new SqlParameter("@AccountEffectiveDate", AccountEffectiveDate));
            cmd.Parameters.Add(new SqlParameter("@EffectiveDate", EffectiveDate));

            SqlDataReader SqlReader = cmd.ExecuteReader();
            DataTable SqlTable = new DataTable();
            SqlTable.Load(SqlReader);
            SqlReader.Close();

            // Zero or several matching rows skip the save, but the parent's save button is still
            // clicked below.
            if (SqlTable.Rows.Count == 1) //Only add when there is exactly one match
            {
                // Parameter names pair with values by position, so this list must match the order
                // of the values array.
                String[] names =
                {
                    "AccountNo",
                    "TransactionID",
                    "AccountName",
                    "AccountEffectiveDate",
                    "ClientID",
                    "MarketSegment",
                    "SalesMarket",
                    "FSO_CD",
                    "RVP",
                    "CGMSales",
                    "ServiceRelationshipDirector",
                    "CSE_CSP",
                    "ServiceCoordinator",
                    "ImplementationDirector",
                    "ImplementationManager",
                    "PharmacyInstallationManager",
                    "IS_IA_Manager",
                    "ExchangeName",
                    "BuyerGroup",
                    "EffectiveDate",
                    "UniqueID",
                    "GSO_Name",
                    "IS_IA"
                };
                // Values are read by column ordinal, so the stored procedure must return at least
                // 23 columns in the same order as the names above; e.g. column 20 becomes the
                // value for UniqueID.
                String[] values =
                {
                    SqlTable.Rows[0][0].ToString(),
                    SqlTable.Rows[0][1].ToString(),
                    SqlTable.Rows[0][2].ToString(),
                    SqlTable.Rows[0][3].ToString(),
                    SqlTable.Rows[0][4].ToString(),
                    SqlTable.Rows[0][5].ToString(),
                    SqlTable.Rows[0][6].ToString(),
                    SqlTable.Rows[0][7].ToString(),
                    SqlTable.Rows[0][8].ToString(),
                    SqlTable.Rows[0][9].ToString(),
                    SqlTable.Rows[0][10].ToString(),
                    SqlTable.Rows[0][11].ToString(),
                    SqlTable.Rows[0][12].ToString(),
                    SqlTable.Rows[0][13].ToString(),
                    SqlTable.Rows[0][14].ToString(),
                    SqlTable.Rows[0][15].ToString(),
                    SqlTable.Rows[0][16].ToString(),
                    SqlTable.Rows[0][17].ToString(),
                    SqlTable.Rows[0][18].ToString(),
                    SqlTable.Rows[0][19].ToString(),
                    SqlTable.Rows[0][20].ToString(),
                    SqlTable.Rows[0][21].ToString(),
                    SqlTable.Rows[0][22].ToString()
                };

                //Save Intake Form
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Save_IntakeForm", names, values);
            }
        }

        // The page runs inside a frame of a parent page; this script finds the parent element
        // whose id ends with btn_SavePopUp and clicks it.
        Response.Write("<script> parent.document.querySelector('[id$=btn_SavePopUp]').click(); </script>");
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        if (dgv_Primary.Rows.Count > 0)
        {
            // Writes the count into the second footer cell, so the grid must show a footer with at
            // least two cells; e.g. 3 rows gives "3 Record(s)".
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + " Record(s)";
            lbl_Returned.Text = dgv_Primary.Rows.Count.ToString() + " Record(s) returned.";
        }
        else
        {
            lbl_Returned.Text = "No Records returned.";
        }

        // Focus returns to the name box after each bind so another search can be typed at once.
        txt_AccountName.Focus();
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // Uses the same parent-element lookup as the save path, here matching an id ending with
        // btn_ClosePopUp.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }
}
