/*
 * Lets a user pick a record from the dgv_Primary grid and edit it in the ddv_Primary details view.
 * The selected key goes into hf_UserNo. The two dropdown choices are kept in hidden fields so they
 * can be reapplied whenever a dropdown rebinds. The sample checkbox list is kept in step with
 * txt_SampleList as a comma-separated list of values, both when the user clicks and when the list
 * is rebound.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using telririx;
public partial class p11_Setup_GateKeeper : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        #region Page setting
        // The menu title comes from the query string when one is supplied; otherwise the fixed
        // default title is used.
        if (Request.QueryString["MenuTitle"] != null)
        {
            Master.MenuTitle = Request.QueryString["MenuTitle"];
        }
        else
        {
            Master.MenuTitle = "Gate Keeper Setup";
        }

        #endregion
    }

    #region main page

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        dgv_Primary.DataBind();
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.ChangeMode(DetailsViewMode.Edit);
        ddv_Primary.Visible = true;

        // "0" is the value of the placeholder items inserted in ddv_Primary_DataBound, so the
        // dropdown DataBound handlers pick the placeholder instead of an earlier record's choice.
        hf_SampleGroupNo.Value = "0"; // reset hiddenField for next time
        hf_FunctionTypeNo.Value = "0"; // reset hiddenField for next time

        hf_UserNo.Value = dgv_Primary.SelectedValue.ToString();
    }

    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        if (ddv_Primary.CurrentMode == DetailsViewMode.Edit)
        {

            p11_DropDown ddl_SampleGroup = (p11_DropDown)ddv_Primary.FindControl("ddl_SampleGroup");
            p11_DropDown ddl_FunctionType = (p11_DropDown)ddv_Primary.FindControl("ddl_FunctionType");

            // The placeholder is inserted only when no item with value "0" exists yet, so repeated
            // binds don't add duplicates.
            if (ddl_SampleGroup.Items.FindByValue("0") == null)
            {
                ddl_SampleGroup.Items.Insert(0, new ListItem("-- Select Sample Group --", "0"));
            }

            if (ddl_FunctionType.Items.FindByValue("0") == null)
            {
                ddl_FunctionType.Items.Insert(0, new ListItem("-- Select Function Type --", "0"));
            }
        }
    }

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        // Any command from the details view, whatever its name, clears the grid selection and
        // hides the editor.
        dgv_Primary.SelectedIndex = -1;
        ddv_Primary.Visible = false;
    }

    #endregion
    #region sample selection

    protected void cbx_Sample_SelectedIndexChanged(object sender, EventArgs e)
    {
        CheckBoxList cbx_Sample = (ddv_Primary.FindControl("cbx_Sample") as CheckBoxList);
        TextBox txt_SampleList = (ddv_Primary.FindControl("txt_SampleList") as TextBox);
        string allSample = "";

        // Selected values are joined in list order. Ticking items valued 3 and 7 builds "3,7," and
        // the trim below turns it into "3,7".
        foreach (ListItem Sample in cbx_Sample.Items)
        {
            if (Sample.Selected == true)
            {
                    allSample = allSample + Sample.Value + ",";
            }
        }
        txt_SampleList.Text = allSample.TrimEnd(',');
    }

    #endregion
    
    #region dropdown list

    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_SampleGroup = (ddv_Primary.FindControl("ddl_SampleGroup") as DropDownList);
        hf_SampleGroupNo.Value = ddl_SampleGroup.SelectedValue;
    }

    protected void ddl_FunctionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddl_FunctionType = (ddv_Primary.FindControl("ddl_FunctionType") as DropDownList);
        hf_FunctionTypeNo.Value = ddl_FunctionType.SelectedValue;
    }

    protected void ddl_SampleGroup_DataBound(object sender, EventArgs e)
    {

        DropDownList ddl_SampleGroup = (ddv_Primary.FindControl("ddl_SampleGroup") as DropDownList);

        // The stored value is applied only if a matching item exists, so an unknown value leaves
        // the default selection.
        if (ddl_SampleGroup.Items.FindByValue(hf_SampleGroupNo.Value) != null)
        {
            ddl_SampleGroup.SelectedValue = hf_SampleGroupNo.Value;
        }
    }

    protected void ddl_FunctionType_DataBound(object sender, EventArgs e)
    {

        DropDownList ddl_FunctionType = (ddv_Primary.FindControl("ddl_FunctionType") as DropDownList);

        if (ddl_FunctionType.Items.FindByValue(hf_FunctionTypeNo.Value) != null)
        {
            ddl_FunctionType.SelectedValue = hf_FunctionTypeNo.Value;
        }
    }

    protected void cbx_Sample_DataBound(object sender, EventArgs e)
    {

        CheckBoxList cbx_Sample = (ddv_Primary.FindControl("cbx_Sample") as CheckBoxList);
        TextBox txt_SampleList = (ddv_Primary.FindControl("txt_SampleList") as TextBox);
        string allSample = txt_SampleList.Text;
        string singleSample = "";

        // Each pass peels off the value before the first comma. For "3,7,12" the passes tick 3 and
        // then 7, and "12" is left for the check after the loop.
        while (allSample.Contains(","))
        {
            singleSample = allSample.Substring(0, allSample.IndexOf(","));
            foreach (ListItem Sample in cbx_Sample.Items)
            {
                if (Sample.Value == singleSample)
                {
                    Sample.Selected = true;
                }
            }
            allSample = allSample.Substring(allSample.IndexOf(",") + 1); // remove first one from list
        }

        // The last value has no trailing comma, so it is matched here. With empty text, this ticks
        // only an item whose value is empty.
        singleSample = allSample;
        foreach (ListItem Sample in cbx_Sample.Items)
        {
            if (Sample.Value == singleSample)
            {
                Sample.Selected = true;
            }
        }
    }

    #endregion

}
