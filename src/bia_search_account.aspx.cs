/*
 * Runs an account search popup. The Search click copies the two search boxes into hidden fields.
 * Picking a grid row puts that row's keys in session, runs the CEM_SelectIntakeForm stored
 * procedure for extra account details, and stores those in session too. It then writes a script
 * that clicks the parent page's save button. Close clicks the parent's close button instead, and
 * each data bind reports the row count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Web.Security;

/// <summary>
/// Session access is required because the selected account is handed to the parent page only
/// through Session values.
/// </summary>
public class bia_Search_Account : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected global::System.Web.UI.WebControls.Label lbl_Search;
    protected global::System.Web.UI.WebControls.Label lbl_SampleTitle;
    protected global::System.Web.UI.WebControls.Label lbl_AccountNo;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountNo;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator rxv_AccountNo;
    protected global::System.Web.UI.WebControls.Label lbl_AccountName;
    protected global::System.Web.UI.WebControls.TextBox txt_AccountName;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label lbl_Returned;
    protected global::System.Web.UI.WebControls.Table tbl_Line;
    protected global::telririx.PhoenixButton btn_Search;
    protected global::telririx.PhoenixButton btn_Close;
    protected global::System.Web.UI.WebControls.GridView dgv_Primary;
    protected global::telririx.PhoenixSqlDataSource sql_Vista;
    protected global::System.Web.UI.WebControls.HiddenField hf_AccountNo;
    protected global::System.Web.UI.WebControls.HiddenField hf_AccountName;
    /// <summary>
    /// These accessors cast the context objects to typed ones, so a master page that is not Site
    /// makes Master throw InvalidCastException.
    /// </summary>
    protected new DefaultProfile Profile { get { return (DefaultProfile)this.Context.Profile; } }
    protected new ASP.app_global_asax ApplicationInstance { get { return (ASP.app_global_asax)this.Context.ApplicationInstance; } }
    public new Site Master { get { return (Site)base.Master; } }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // The title comes from the query string only on first load and is HTML-encoded, so any
        // markup in it shows as text.
        if (!IsPostBack)
        {
            lbl_SampleTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["SampleTitle"]);
            txt_AccountName.Focus();
        }
        // This is set on every request so that pressing Enter in either box submits the search.
        Form.DefaultButton = btn_Search.UniqueID;
        Master.bodyClass = "popup";
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // The entered values are copied into hidden fields, which keep them across later
        // postbacks.
        hf_AccountNo.Value = txt_AccountNo.Text;
        hf_AccountName.Value = txt_AccountName.Text;

        // A null text becomes an empty string, and an empty one stays empty, so the hidden fields
        // never hold null.
        if (string.IsNullOrEmpty(hf_AccountNo.Value))
        {
            hf_AccountNo.Value = "";
        }
        if (string.IsNullOrEmpty(hf_AccountName.Value))
        {
            hf_AccountName.Value = "";
        }


    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView dgv = this.dgv_Primary;

        // Each field read here must be one of the grid's DataKeyNames. Note that TransactionID is
        // stored under the session key TransactionNo.
        Session["UniqueID"] = dgv.SelectedDataKey["UniqueID"].ToString();
        Session["AccountNo"] = dgv.SelectedDataKey["AccountNo"].ToString();
        Session["AccountName"] = dgv.SelectedDataKey["AccountName"].ToString();
        Session["TransactionNo"] = dgv.SelectedDataKey["TransactionID"].ToString();
        Session["EffectiveDate"] = dgv.SelectedDataKey["EffectiveDate"].ToString();
        Session["AccountEffectiveDate"] = dgv.SelectedDataKey["AccountEffectiveDate"].ToString();
        Session["ClientID"] = dgv.SelectedDataKey["ClientID"].ToString();

        // The same keys are read again as locals so they can be passed to the stored procedure
        // below.
        string _UniqueID = dgv.SelectedDataKey["UniqueID"].ToString();
        string _AccountNo = dgv.SelectedDataKey["AccountNo"].ToString();
        string _EffectiveDate = dgv.SelectedDataKey["EffectiveDate"].ToString();
        string _AccountEffectiveDate = dgv.SelectedDataKey["AccountEffectiveDate"].ToString();

        string vistaDBConStr = PhoenixUtils.VistaConnectionString;
        // The using block closes the connection even if the query throws.
        using (var vistaConnection = new SqlConnection(vistaDBConStr))
        {
            vistaConnection.Open();

            var vistaCommand = new SqlCommand("CEM_SelectIntakeForm", vistaConnection);
            vistaCommand.CommandType = CommandType.StoredProcedure;
            // All three parameters are sent as the strings from the data key, including the date.
            vistaCommand.Parameters.Add(new SqlParameter("@UniqueID", _UniqueID));
            vistaCommand.Parameters.Add(new SqlParameter("@AccountNo", _AccountNo));
            vistaCommand.Parameters.Add(new SqlParameter("@AccountEffectiveDate", _AccountEffectiveDate));
            var vistaReader = vistaCommand.ExecuteReader();
            var vistaTable = new DataTable();
            vistaTable.Load(vistaReader);
            vistaReader.Close();
            // Columns are read by position, so the stored procedure's column order must stay as it
            // is; only the first returned row is used, and without one these values are left as they were.
            if (vistaTable.Rows.Count > 0)
            {
                Session["MarketSegment"] = vistaTable.Rows[0][5].ToString();
                Session["SalesMarket"] = vistaTable.Rows[0][6].ToString();
                Session["FSO_CD"] = vistaTable.Rows[0][7].ToString();
                Session["RVP"] = vistaTable.Rows[0][8].ToString();
                Session["CGMSales"] = vistaTable.Rows[0][9].ToString();
                Session["ServiceRelationshipDirector"] = vistaTable.Rows[0][10].ToString();
                Session["CSE_CSP"] = vistaTable.Rows[0][11].ToString();
                Session["ServiceCoordinator"] = vistaTable.Rows[0][12].ToString();
                Session["ImplementationDirector"] = vistaTable.Rows[0][13].ToString();
                Session["ImplementationManager"] = vistaTable.Rows[0][14].ToString();
                Session["PharmacyInstallationManager"] = vistaTable.Rows[0][15].ToString();
                Session["IS_IA_Manager"] = vistaTable.Rows[0][16].ToString();
                Session["ExchangeName"] = vistaTable.Rows[0][17].ToString();
                Session["BuyerGroup"] = vistaTable.Rows[0][18].ToString();
                // Column 20 overwrites the UniqueID that was set from the grid key above.
                Session["UniqueID"] = vistaTable.Rows[0][20].ToString();
                Session["GSO_Name"] = vistaTable.Rows[0][21].ToString();
            }
        }

        // Every session value is set before this line, so anything the parent's save button
        // triggers in the same session can read them.
        Response.Write("<script> parent.document.querySelector('[id$=btn_SavePopUp]').click(); </script>");
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        // When paging is on, Rows.Count counts only the rows on the shown page.
        if (dgv_Primary.Rows.Count > 0)
        {
            // This needs the grid to render a footer with at least two cells, or FooterRow or
            // Cells[1] is missing.
            dgv_Primary.FooterRow.Cells[1].Text = dgv_Primary.Rows.Count.ToString() + " Record(s)";
            lbl_Returned.Text = dgv_Primary.Rows.Count.ToString() + " Record(s) returned.";
        }
        else
        {
            lbl_Returned.Text = "No Records returned.";
        }
        // Focus goes back to the name box after each bind, so a new search can be typed straight
        // away.
        txt_AccountName.Focus();
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // The popup closes through the parent page's own button rather than from this page.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }
}
