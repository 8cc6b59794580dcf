/*
 * Backs a popup where a user either confirms an existing answer to an SME question or submits a
 * new question to a chosen team. On first load it reads the sample number for the query-string
 * instance and uses it to fill the team list. It also binds the answer grid to the query-string QA
 * number and keeps that number in a hidden field. If the grid binds no rows, the confirm and
 * second close buttons are hidden. Confirm and Submit each run a stored procedure, then emit
 * script that clicks the parent page's close button so the host closes the popup.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Data.SqlClient;

public class p11_SME_Confirmation_PopUp : System.Web.UI.Page
{
    protected Label Label1;
    protected GridView dgv_Answer;
    protected telririx.PhoenixButton btn_Confirm;
    protected telririx.PhoenixButton btn_Close2;
    protected Label Label2;
    protected DropDownList ddl_Team;
    protected RequiredFieldValidator rfv_ddl_Team;
    protected Panel pnl_Button;
    protected TextBox txt_Question;
    protected RequiredFieldValidator rfv_Question;
    protected telririx.PhoenixButton btn_Submit;
    protected telririx.PhoenixButton btn_Close;
    protected Panel pnl_Question;
    protected Table tbl_Top;
    protected telririx.PhoenixSqlDataSource sql_Answer;
    protected HiddenField hf_UniqueQANo;
    protected HiddenField hf_UniqueInstanceNo;
    protected HiddenField hf_SamUserNo;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request; postbacks rely on view state, so rebinding here
        // would reset the user's team selection.
        if (!IsPostBack)
        {
            string _UniqueInstanceNo = Request.QueryString["UniqueInstanceNo"].ToString();

            //Get Sample Number
            String[] _ParamName;

            _ParamName = new String[]
            {
                 "Option","UniqueInstanceNo"
            };

            String[] _ParamValue;

            _ParamValue = new String[]{
                "SampleNo",_UniqueInstanceNo
            };

            // The sample number returned here is a parameter of the team lookup below, so this
            // call must come first.
            string _SampleNo = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", _ParamName, _ParamValue);

            //Team Classification
            String[] _ParamName1;

            _ParamName1 = new String[]
            {
                 "Option","SampleNo",
                 "TeamClassificationNo"

            };

            String[] _ParamValue1;

            _ParamValue1 = new String[]{
                "SMETeam",_SampleNo,"4"
            };

            PhoenixUtils.sub_DropDown(ddl_Team, "p11_List_LookupCode", _ParamName1, _ParamValue1);

            // Kept in a hidden field so the Confirm handler can read the QA number on postback.
            hf_UniqueQANo.Value = Request.QueryString["UniqueQANo"];
            // The default value must be set before DataBind so the select runs for this QA number.
            sql_Answer.SelectParameters["UniqueQANo"].DefaultValue = Request.QueryString["UniqueQANo"];
            sql_Answer.DataBind();
        }


        // Runs on every request, postbacks included, and requires the master page to be a Site, as
        // the Master cast shows.
        Master.bodyClass = "popup";
    }



    protected void dgv_Answer_DataBound(object sender, EventArgs e)
    {
        GridView g = dgv_Answer;
        // With no rows there is nothing to confirm, so both buttons are hidden; with rows their
        // declared visibility stands.
        if (g.Rows.Count == 0)
        {

            btn_Confirm.Visible = false;

        }

        if (g.Rows.Count == 0)
        {
            btn_Close2.Visible = false;
        }


    }



    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.app_global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.app_global_asax)(this.Context.ApplicationInstance));
        }
    }
    public new Site Master
    {
        get
        {
            return ((Site)(base.Master));
        }
    }
    protected void btn_Confirm_Click(object sender, EventArgs e)
    {
        String[] _ParamName;

        _ParamName = new String[]
        {
                 "Option","UniqueQANo"
        };

        String[] _ParamValue;

        _ParamValue = new String[]{
                "ConfirmMyAnswer",hf_UniqueQANo.Value
            };

        PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_SMEQuestion", _ParamName, _ParamValue);
        // The script targets a control whose id ends in btn_CloseFeedBackPopUp in the parent
        // document, so the page must be hosted inside that parent.
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");

    }



    protected void btn_Submit_Click(object sender, EventArgs e)
    {
        // These values are read before validation; a missing query-string key or session entry
        // makes ToString throw.
        string _UniqueAuditChecklistNo = Request.QueryString["UniqueAuditChecklistNo"].ToString();
        string _SamUserNo = Session["UserNo"].ToString();
        string _FieldNo = Request.QueryString["FieldNo"].ToString();
        Page.Validate();

        if (Page.IsValid)
        {
            String[] _ParamName;

            _ParamName = new String[]
            {
                 "Option","SAMUserNo","SMENo",
                 "StageNo","Question","TeamNo",
                 "UniqueAuditChecklistNo","SMETeamNo","FieldNo"
            };

            String[] _ParamValue;

            // The selected team is sent as both TeamNo and SMETeamNo, with fixed SMENo "0" and
            // StageNo "1".
            _ParamValue = new String[]{
                "Insert",_SamUserNo,"0",
                "1",txt_Question.Text,ddl_Team.SelectedValue,
                _UniqueAuditChecklistNo,ddl_Team.SelectedValue,_FieldNo
            };

            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_SMEQuestion", _ParamName, _ParamValue);

            Response.Write("<script> parent.document.querySelector('[id$=btn_CloseFeedBackPopUp]').click(); </script>");
        }
    }

    protected void dgv_Confirmed_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        pnl_Question.Visible = true;
        txt_Question.Focus();

    }
    protected void ddl_Team_DataBound(object sender, EventArgs e)
    {



        // With exactly two items the one at index 1 is preselected; any other count keeps the
        // default selection.
        if (ddl_Team.Items.Count == 2)
        {

            ddl_Team.SelectedIndex = 1;
        }


    }
}
