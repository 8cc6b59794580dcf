/*
 * Shows the audit detail for one call, identified by the UniqueCallNo query-string value, which is
 * kept in a hidden field across postbacks. On first load it reads the call's ErrorAttributes flag
 * to choose between two panels. One is a question grid whose selected QuestionNo drives
 * sub_LoadError's error grids. The other is three error-code grids filled from sam20_AuditDetail.
 * Both paths then fill the summary labels from option 1 of that procedure. Selecting a question
 * later updates hf_QuestionNo and reloads the error grids; the close button signals the parent
 * page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
public partial class CallAuditDetail : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            hf_UniqueCallNo.Value = Request.QueryString["UniqueCallNo"];
            // Only a Mode of exactly "1" hides the close button; any other value, or no Mode at
            // all, shows it.
            if (Request.QueryString["Mode"] == "1")
            {
                btn_Close.Visible = false;
            }
            else
            {
                btn_Close.Visible = true;
            }

            string[] Filteredfield = new string[] { "OptionNo", "UniqueCallNo" };
            string[] Filterdata = new string[] { "1", hf_UniqueCallNo.Value };

            /* check if call attributes is true */
            string strQuery;
            strQuery = "Select ErrorAttributes FROM smart.Audit_CallRecord WHERE UniqueCallNo = @UniqueCallNo";
            string StrConnString = PhoenixUtils.MyConnectionString;
            SqlConnection connection = new SqlConnection(StrConnString);
            SqlCommand dCommand = new SqlCommand(strQuery, connection);
            // When the value is null, DBNull is sent so the parameter still exists.
            dCommand.Parameters.AddWithValue("@UniqueCallNo", (object)hf_UniqueCallNo.Value ?? DBNull.Value);
            dCommand.Connection.Open();
            // CloseConnection ties the connection's lifetime to the reader, so closing dReader
            // below also closes the connection.
            SqlDataReader dReader = dCommand.ExecuteReader(CommandBehavior.CloseConnection);
            dReader.Read();
            // A true bit column renders as the string "True"; any other value, including DBNull,
            // takes the error-code branch.
            if (dReader["ErrorAttributes"].ToString() == "True")
            {
                /* load question */
                string[] Filteredfield_Attributes = new string[] { "UniqueCallNo", "Option" };
                // Field names pair with data by position, so here UniqueCallNo goes with the call
                // number and Option with "1".
                string[] Filterdata_Attributes = new string[] { hf_UniqueCallNo.Value, "1" };
                PhoenixUtils.sub_GridView(dgv_Question, "sam6_AuditDashboard", Filteredfield_Attributes, Filterdata_Attributes);

                if (dgv_Question.Rows.Count > 0)
                {
                    // The first question is preselected so the error grids open already showing
                    // its attributes.
                    dgv_Question.SelectedIndex = 0;
                    hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
                    sub_LoadError();
                }

                pn_Attributes.Visible = true;
                pn_ErrorCode.Visible = false;
                // This runs whether or not a question row was selected, using whatever
                // hf_QuestionNo holds at that point.
                sub_LoadError();
            }

            else /* Error Code */
            {
                pn_Attributes.Visible = false;
                pn_ErrorCode.Visible = true;

                // The leading value is the OptionNo that picks which result set sam20_AuditDetail
                // returns: 2 for errors, 3 for comments, 4 for the checklist, while 1 supplies the
                // summary below.
                string[] Filterdata_Error = new string[] { "2", hf_UniqueCallNo.Value };
                string[] Filterdata_Comment = new string[] { "3", hf_UniqueCallNo.Value };
                string[] Filterdata_Checklist = new string[] { "4", hf_UniqueCallNo.Value };

                PhoenixUtils.sub_GridView(dgv_Error, "sam20_AuditDetail", Filteredfield, Filterdata_Error);
                PhoenixUtils.sub_GridView(dgv_Comments, "sam20_AuditDetail", Filteredfield, Filterdata_Comment);
                PhoenixUtils.sub_GridView(dgv_CheckList, "sam20_AuditDetail", Filteredfield, Filterdata_Checklist);

                // FooterRow is only touched when the grid has bound rows.
                if (dgv_Error.Rows.Count > 0)
                {
                    dgv_Error.FooterRow.Visible = false;
                }
                if (dgv_Comments.Rows.Count > 0)
                {
                    dgv_Comments.FooterRow.Visible = false;
                }
                if (dgv_CheckList.Rows.Count > 0)
                {
                    dgv_CheckList.FooterRow.Visible = false;
                    dgv_CheckList.HeaderRow.Visible = false;
                }
            }
            dReader.Close();

            // Filterdata carries OptionNo "1", which returns the summary row read into the labels.
            DataTable dt_Score = PhoenixUtils.sub_StoredProcedure_DataTable("sam20_AuditDetail", Filteredfield, Filterdata);

            /* load audit detail */
            lbl_CallTransactionID.Text = dt_Score.Rows[0]["CallTransactionID"].ToString();
            // For example, SampleNo 3 with SampleName "X" displays as "3. X".
            lbl_SampleNo.Text = dt_Score.Rows[0]["SampleNo"].ToString() + ". " + dt_Score.Rows[0]["SampleName"].ToString();
            lbl_ReportMonth.Text = dt_Score.Rows[0]["ReportMonth"].ToString();
            lbl_CallerType.Text = dt_Score.Rows[0]["CallerType"].ToString();
            lbl_EvaluationForm.Text = dt_Score.Rows[0]["EvaluationForm"].ToString();
            lbl_CallDuration.Text = dt_Score.Rows[0]["CallDuration"].ToString();
            lbl_CallTimeStamp.Text = dt_Score.Rows[0]["CallTimeStamp"].ToString();
            lbl_LOB.Text = dt_Score.Rows[0]["LOB"].ToString();
            lbl_AuditType.Text = dt_Score.Rows[0]["AuditType"].ToString();
            lbl_DateEntered.Text = dt_Score.Rows[0]["DateEntered"].ToString();
            lbl_DateClosed.Text = dt_Score.Rows[0]["DateClosed"].ToString();
            lbl_Score.Text = dt_Score.Rows[0]["Score"].ToString();
            lbl_Advocate.Text = dt_Score.Rows[0]["Advocate"].ToString();
            lbl_Auditor.Text = dt_Score.Rows[0]["Auditor"].ToString();
            lbl_Supervisor.Text = dt_Score.Rows[0]["Supervisor"].ToString();
            lbl_Comments.Text = dt_Score.Rows[0]["Comments"].ToString();
        }
    }
    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // The injected script clicks btn_CloseQuestion in the parent document, so closing only
        // works when this page is hosted in a frame of that page.
        Response.Write("<script> parent.document.getElementById('btn_CloseQuestion').click(); </script>");
    }
    protected void ibt_Excel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Only the error grid is exported, and the file name includes the call transaction ID
            // shown on the page. Any exception is discarded, so a failed export shows no message.
            UtilsForGridview.ExportToExcel(dgv_Error, "ErrorDetail_" + lbl_CallTransactionID.Text);

        }
        catch (Exception)
        { 
        }  
    }
    protected void dgv_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is read as the clicked row's index.
        int index = System.Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Question.SelectedIndex = index;
        hf_QuestionNo.Value = dgv_Question.SelectedDataKey["QuestionNo"].ToString();
        sub_LoadError();
        dgv_ErrorAttributes.Visible = true;
    }
    protected void sub_LoadError()
    {
        // Transaction "1" loads the error attributes; the second call below uses "4" to load the
        // SOP grid for the same call and question.
        string[] Filteredfield = new string[] { "UniqueCallNo", "QuestionNo", "Transaction" };
        string[] Filterdata = new string[] { hf_UniqueCallNo.Value, hf_QuestionNo.Value, "1" };
        PhoenixUtils.sub_GridView(dgv_ErrorAttributes, "sam6_AuditError", Filteredfield, Filterdata);

        string[] Filteredfield2 = new string[] { "UniqueCallNo", "QuestionNo", "Transaction" };
        string[] Filterdata2 = new string[] { hf_UniqueCallNo.Value, hf_QuestionNo.Value, "4" };
        PhoenixUtils.sub_GridView(gv_ErrorSOP, "sam6_AuditError", Filteredfield2, Filterdata2);

        // gv_Comments is only rebound here, using whatever data source it is configured with.
        gv_Comments.DataBind();
    }
}
