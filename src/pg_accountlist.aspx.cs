/*
 * Lets a user search records, pick one from the grid, view its account number list and save an
 * edited list. All three steps call the same stored procedure, sam7_GetPGAccount, with OptionNo 1
 * filling the grid, 2 reading the list as a scalar and 3 saving. The selected row's SampleNo is
 * held in a hidden field across postbacks, so saving depends on an earlier grid selection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class PG_AccountList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lbl_MenuTitle.Text = HttpUtility.HtmlEncode(Request.QueryString["MenuTitle"]);
            txt_Search.Focus();
        }
    }

    protected void sub_Load()
    {
        String[] Header = { "Search", "OptionNo" };
        String[] Detail = { txt_Search.Text, "1" };
        PhoenixUtils.sub_GridView(dgv_Primary, "sam7_GetPGAccount", Header, Detail);
    }

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // A new search clears and hides the list box and the save button until a row is selected
        // again.
        txt_AccountNoList.Text = "";
        lbl_ErrorMessage.Text = "";
        txt_AccountNoList.Visible = false;
        btn_Save.Visible = false;
        sub_Load();
        txt_Search.Focus();
        txt_Search.Attributes.Add("onfocus", "this.select();");
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        String ls_SampleNo = dgv_Primary.SelectedDataKey["SampleNo"].ToString();
        hf_SampleNo.Value = ls_SampleNo;
        lbl_SampleName.Text = HttpUtility.HtmlEncode(dgv_Primary.SelectedDataKey["SampleName"].ToString());
        lbl_SampleName.Visible = true;
        lbl_ErrorMessage.Text = "";

        String[] Header0 = { "SampleNo", "OptionNo" };
        String[] Detail0 = { hf_SampleNo.Value, "2" };

        txt_AccountNoList.Text = PhoenixUtils.sub_StoredProcedure_Scalar("sam7_GetPGAccount", Header0, Detail0);
        txt_AccountNoList.Visible = true;

        btn_Save.Visible = true;
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        String[] Header0 = { "SampleNo", "OptionNo", "AccountNoList" };
        String[] Detail0 = { hf_SampleNo.Value, "3", txt_AccountNoList.Text};
        DataTable dtb = PhoenixUtils.sub_StoredProcedure_DataTable("sam7_GetPGAccount", Header0, Detail0);
        // One returned row is read as an error message; any other row count, zero included, is
        // reported as success.
        if (dtb.Rows.Count == 1)
        {
            lbl_ErrorMessage.Text = dtb.Rows[0]["ErrorMessage"].ToString();
            return;
        }
        lbl_ErrorMessage.Text = "Saved Successfully.";
    }
}
