/*
 * Shows a case header in a FormView, bound through PhoenixUtils.sub_FormView with the name
 * "p11_Pick_Instance" and either an instance number or a set of audit keys. After binding, it
 * copies the checklist number and title into session for other code to read. The plus and minus
 * buttons hide and show the panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Drawing;

public class p11_uc_CaseHeader : System.Web.UI.UserControl
{
    protected ImageButton ibt_Plus;
    protected ImageButton ibt_Minus;
    protected FormView dfv_Primary;
    protected Panel pnl_Primary;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    public void Refresh(string Option, string UniqueInstanceNo)
    {
        // Marks which overload last ran: "Existing" here, "NewAudit" in the five-argument
        // overload.
        Session["ChildPage"] = "Existing";
        string[] alstrParameterName; string[] alstrParameterValue;

        alstrParameterName = new string[2] { "Option", "UniqueInstanceNo" };
        alstrParameterValue = new string[2] { Option, UniqueInstanceNo };
        // Names and values pair by index, so both arrays must keep the same order and length.
        PhoenixUtils.sub_FormView(dfv_Primary, "p11_Pick_Instance", alstrParameterName, alstrParameterValue);
    }

    public void Refresh(string Option, string UserNo, string SampleGroupNo, string FunctionTypeNo, string SampleNo)
    {
        Session["ChildPage"] = "NewAudit";
        string[] alstrParameterName; string[] alstrParameterValue;

        alstrParameterName = new string[5] { "Option", "UserNo", "SampleGroupNo", "FunctionTypeNo", "SampleNo" };
        alstrParameterValue = new string[5] { Option, UserNo, SampleGroupNo, FunctionTypeNo, SampleNo };
        PhoenixUtils.sub_FormView(dfv_Primary, "p11_Pick_Instance", alstrParameterName, alstrParameterValue);
    }

    protected void dfv_Primary_DataBound(object sender, EventArgs e)
    {
        // When no row binds, the session gets "0" and an empty title, so the number and title from
        // an earlier binding are not left in place.
        if (dfv_Primary.DataItemCount > 0)
        {
            Session["ChecklistNo"] = ((Label)dfv_Primary.FindControl("lbl_ChecklistNo")).Text;
            Session["ChecklistTitle"] = ((Label)dfv_Primary.FindControl("lbl_ChecklistTitle")).Text;

            Label lbl_Check = dfv_Primary.FindControl("Label12") as Label;
            // The match is exact and case-sensitive, so only the text "Escalations" turns red.
            if (lbl_Check.Text == "Escalations")
            {
                lbl_Check.ForeColor = Color.Red;
            }
        }
        else
        {
            Session["ChecklistNo"] = "0";
            Session["ChecklistTitle"] = "";
        }
    }

    /// <summary>
    /// Plus hides the panel and swaps itself for Minus. The Minus handler does the reverse, so only
    /// one of the two buttons is visible at a time.
    /// </summary>
    protected void ibt_Plus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Minus.Visible = true;
        ibt_Plus.Visible = false;
        pnl_Primary.Visible = false;
    }

    protected void ibt_Minus_Click(object sender, ImageClickEventArgs e)
    {
        ibt_Plus.Visible = true;
        ibt_Minus.Visible = false;
        pnl_Primary.Visible = true;
    }
}
