/*
 * Code-behind for a pop-up page that shows the review records for one audit field. On first load
 * it copies the audit field and instance numbers from the query string into hidden fields. It then
 * reads the instance's sample group and binds the review grid, whose DataBound handler fills the
 * header labels from the first row. Only when the sample group is "4" does it fill and preselect
 * the network, team and business owner lists. The close button hands closing to the parent page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

public partial class p11_ReviewPage_PopUp_View : Page, System.Web.SessionState.IRequiresSessionState
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // These query string keys must be present, since ToString on a missing value throws.
            hf_UniqueAuditFieldNo.Value = Request.QueryString["UniqueAuditFieldNo"].ToString();
            hf_UniqueInstanceNo.Value = Request.QueryString["UniqueInstanceNo"].ToString();
            
            string[] carKey = new string[] { "Option", "UniqueInstanceNo" };
            string[] carValue = new string[] { "SampleGroupNo", hf_UniqueInstanceNo.Value };
            hf_SampleGroupNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Read_IntakeForm", carKey, carValue);

            string[] paraKey = new string[] { "Option", "UniqueAuditFieldNo" };
            string[] paraValue = new string[] { "FullList", hf_UniqueAuditFieldNo.Value };
            PhoenixUtils.sub_GridView(dgv_Primary, "p11_Get_ReviewRecord", paraKey, paraValue);
            dgv_Primary.SelectedIndex = 0;

            // The network and business owner panels stay hidden unless the sample group read above
            // is exactly "4".
            if (hf_SampleGroupNo.Value == "4")
            {
                string[] ddlKey = new string[] { "Option", "LookUpCategory" };
                string[] ddlValue = new string[] { "LookUpWithSelect", "Network" };
                PhoenixUtils.sub_DropDown(ddl_Network, "p11_List_LookupCode", ddlKey, ddlValue);

                string[] getTopKey = new string[] { "Option", "UniqueAuditFieldNo" };
                string[] getTopValue = new string[] { "MyNetwork", hf_UniqueAuditFieldNo.Value };
                var LookUpCode = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Save_PlanList", getTopKey, getTopValue);
                ddl_Network.SelectedValue = LookUpCode;

                pnl_Network.Visible = true;
                pnl_BOTeam.Visible = true;

                // The team list gets one item built from the team name and number passed in the
                // query string.
                ddl_BOTeam.Items.Insert(0, new ListItem(Request.QueryString["BOTeamName"].ToString(), Request.QueryString["BOTeamNo"].ToString()));

                string[] ddlKey2 = new string[] { "Option", "TeamNo" };
                string[] ddlValue2 = new string[] { "BOTeamMemberList", Request.QueryString["BOTeamNo"].ToString() };
                PhoenixUtils.sub_DropDown(ddl_BO, "p11_List_LookupCode", ddlKey2, ddlValue2);
                ddl_BO.Items[0].Text = "-- Select Business Owner --";
                ddl_BO.SelectedValue = Request.QueryString["BONo"].ToString();
            }
        }
        // This is set on every request, not only the first, so postbacks keep the popup body
        // class.
        Master.bodyClass = "popup";
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {  
        // The script runs inside the pop-up and clicks the parent page's element whose id ends
        // with btn_ClosePopUp.
        Response.Write("<script> parent.document.querySelector('[id$=btn_ClosePopUp]').click(); </script>");
    }

    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView gv = dgv_Primary;
        if (gv.Rows.Count > 0)
        {
            // The grid's DataKeyNames must include these four fields. Row 0 is tinted to match the
            // SelectedIndex of 0 set in Page_Load.
            lbl_GroupTitle.Text = gv.DataKeys[0].Values["ChecklistTitle"].ToString();
            lbl_SectionTitle.Text = gv.DataKeys[0].Values["SectionTitle"].ToString();
            lbl_FieldName.Text = gv.DataKeys[0].Values["FieldName"].ToString();
            lbl_Plan.Text = gv.DataKeys[0].Values["PlanNameList"].ToString();

            gv.Rows[0].BackColor = Color.Honeydew;
        }
    }
}
