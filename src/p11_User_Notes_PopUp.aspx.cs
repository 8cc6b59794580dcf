using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using telririx;

public partial class p11_User_Notes_PopUp : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack != true)
        {
            txt_Comments.Focus();
            lbl_Module.Text = Server.HtmlEncode(Request.QueryString["ModuleName"].ToString());

            String ModuleName = Request.QueryString["ModuleName"].ToString();

            if(ModuleName == "Delete")
            {
                pnl_Reason.Visible = true;

                string[] values = new string[1];
                values[0] = "Option";

                string[] columns = new string[1];
                columns[0] = "DeleteReasonCode";

                /* HERE WE CALL PhoenixUtils CLASS to execute stored procedure which fills DropDownList */
                PhoenixUtils.sub_DropDown(ddl_Reason, "p11_List_LookupCode", values, columns);

                ddl_Reason.SelectedIndex = 0;
            }
        }

        /* HERE WE CALL Site MASTER CLASS to set the body class */
        this.Master.bodyClass = "popup";
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        /* HERE WE GET QUERY STRING STATEMENTS FROM PARENT FORM */
        String UniqueInstanceNo = Request.QueryString["UniqueInstanceNo"].ToString();
        String ModuleName = Request.QueryString["ModuleName"].ToString();
        String UserNo = Session["UserNo"].ToString();
        String NewValue = Request.QueryString["NewValue"].ToString();

        /* HERE WE SET UPDATE STATEMENTS */

        if (ModuleName == "ReOpen")
        {
            /* HERE WE UPDATE IntakeLast INFORMATION TO OPEN IntakeForm AGAIN */
            string[] values1 = new string[2];
            values1[0] = "Option";
            values1[1] = "UniqueInstanceNo";

            string[] columns1 = new string[2];
            columns1[0] = NewValue;
            columns1[1] = UniqueInstanceNo;

            /* HERE WE CALL PhoenixUtils CLASS to execute stored procedure which executes None Query procedure*/
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_ReOpen_IntakeForm", values1, columns1);

            string[] values = new string[6];
            values[0] = "Option";
            values[1] = "UniqueInstanceNo";
            values[2] = "NewValue";
            values[3] = "Comments";
            values[4] = "UserNo";
            values[5] = "ReasonCodeNo";

            string[] columns = new string[6];
            columns[0] = ModuleName;
            columns[1] = UniqueInstanceNo;
            columns[2] = NewValue;
            columns[3] = txt_Comments.Text;
            columns[4] = UserNo;
            columns[5] = "0";

            /* HERE WE CALL PhoenixUtils CLASS to execute stored procedure which executes None Query procedure*/
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Case", values, columns);
        }
        /* HERE WE UPDATE Rebuttal INFORMATION */
        if (ModuleName == "Rebuttal Allowed")
        {
            string[] values = new string[6];
            values[0] = "Option";
            values[1] = "UniqueInstanceNo";
            values[2] = "NewValue";
            values[3] = "Comments";
            values[4] = "UserNo";
            values[5] = "ReasonCodeNo";

            string[] columns = new string[6];
            columns[0] = ModuleName;
            columns[1] = UniqueInstanceNo;
            columns[2] = NewValue;
            columns[3] = txt_Comments.Text;
            columns[4] = UserNo;
            columns[5] = "1";

            /* HERE WE CALL PhoenixUtils CLASS to execute stored procedure which executes None Query procedure*/
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Case", values, columns);
        }
        if (ModuleName == "Priority")
        {
            string[] values = new string[6];
            values[0] = "Option";
            values[1] = "UniqueInstanceNo";
            values[2] = "NewValue";
            values[3] = "Comments";
            values[4] = "UserNo";
            values[5] = "ReasonCodeNo";

            string[] columns = new string[6];
            columns[0] = ModuleName;
            columns[1] = UniqueInstanceNo;
            columns[2] = NewValue;
            columns[3] = txt_Comments.Text;
            columns[4] = UserNo;
            columns[5] = "2";

            /* HERE WE CALL PhoenixUtils CLASS to execute stored procedure which executes None Query procedure*/
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Case", values, columns);

            /* BEFORE WE CLOSE POPUP, SET PRIORITY Session VALUE ZERO */
            Session["PriorityNo"] = "0";
            /* following command will call btn_RefreshCaseHeaderAndClosePopUp btn click on the parent page */
            Response.Write("<script> parent.document.querySelector('[id$=btn_RefreshCaseHeaderAndClosePopUp]').click();</script>");
        }
        if (ModuleName == "Delete")
        {
            /* if (Notes , Comments) textbox is empty, it should focus the textbox. No transaction will happen*/
            if (txt_Comments.Text.Length == 0)
            {
                txt_Comments.Focus();
            }
            else
            {
                string[] values = new string[7];
                values[0] = "Option";
                values[1] = "UniqueInstanceNo";
                values[2] = "NewValue";
                values[3] = "Comments";
                values[4] = "UserNo";
                values[5] = "ReasonCodeNo";
                values[6] = "DeleteReasonCode";

                string[] columns = new string[7];
                columns[0] = ModuleName;
                columns[1] = UniqueInstanceNo;
                columns[2] = NewValue;
                columns[3] = txt_Comments.Text;
                columns[4] = UserNo;
                columns[5] = "3";
                columns[6] = ddl_Reason.SelectedValue;

                /* HERE WE CALL PhoenixUtils CLASS to execute stored procedure which executes None Query procedure*/
                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_Case", values, columns);
                /* HERE WE CLOSE THE POPUP */
                Response.Write("<script> parent.document.querySelector('[id$=btn_DeleteAndClosePopUp]').click(); </script>");
            }
        }
        if (ModuleName != "Delete" && ModuleName != "Priority")
        {
            Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
        }
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }
}
