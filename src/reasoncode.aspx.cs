/*
 * Lets a user pick a reason, enter comments and set a current status, then saves them through a
 * stored procedure for the call identified in the query string. The page runs inside a frame of a
 * parent page. Both Save and Close finish by asking the parent to close that frame. The status
 * list starts from the query string's Deleted value, and the user number comes from session state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Web.SessionState;

public class ReasonCode : System.Web.UI.Page, IRequiresSessionState
    {
    protected telririx.DataDropDownList ddl_ReasonList;
    protected Label Label2;
    protected RadioButtonList rbt_CurrentStatus;
    protected TextBox txt_Comments;
    protected Button btn_Save;
    protected Button btn_Close;
    protected Table tbl_1;
    protected HtmlForm form1;
    protected HtmlGenericControl MyBody;

    //------------------------------------------------------------------
    protected void Page_Load(object sender, EventArgs e)
        {
        // Only on first load, so a postback keeps the user's status choice instead of resetting it
        // to the query-string value.
        if (!IsPostBack)
            {
            MyBody.Attributes.Add("bgcolor", "LightBlue");
            rbt_CurrentStatus.SelectedValue = Request.QueryString["Deleted"].ToString();
            }
        }
    //------------------------------------------------------------------
    protected void btn_Save_Click(object sender, System.EventArgs e)
        {
        // Names and values are paired by position, so index i of one array matches index i of the
        // other and their order must stay in step.
        string[]	as_variablename =	{
                                        "Option",
                                        "UniqueCallNo",
                                        "UserNo",
                                        "ReasonNo",
                                        "Comments",
                                        "Deleted",
                                        };
        string[]	as_variablevalue=	{
                                        "Change",
                                        Request.QueryString["UniqueCallNo"].ToString(),
                                        Session["UserNo"].ToString(),
                                        ddl_ReasonList.SelectedValue,
                                        txt_Comments.Text,
                                        rbt_CurrentStatus.SelectedValue,
                                        };

        PhoenixUtils.sub_StoredProcedure_NonQuery("sam11_FindClaimAdmin", as_variablename, as_variablevalue);
        
        // The script clicks a button in the parent page, which closes the frame hosting this page.
        Response.Write("<script> parent.document.getElementById('btn_CloseIFrame').click(); </script>");
        }
    //------------------------------------------------------------------
    protected void btn_Close_Click(object sender, EventArgs e)
        {
        Response.Write("<script> parent.document.getElementById('btn_CloseIFrame').click(); </script>");
        }

    protected void ddl_ReasonList_SelectedIndexChanged(object sender, EventArgs e)
        {
        // Index 0 counts as no reason chosen, so Save stays disabled until another entry is
        // selected.
        if(ddl_ReasonList.SelectedIndex == 0)
            {
            btn_Save.Enabled = false;
            }else
                {
                btn_Save.Enabled = true;
                }
        }
    }
