/*
 * Lets a user pick a sample and a lookup category, list that sample's indicator lookups in a grid,
 * and add new ones through a details view. Page_Load wires the sample drop-down's update event
 * and, on the first request only, sets the menu title and user number and fills the category list.
 * Changing the sample or category resets the page through sub_RefreshAddTitle, and Go binds the
 * grid and enables Add. Add opens the details view in insert mode, and the data source handlers
 * rebind the grid after an insert or update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using telririx;

public partial class p11_Setup_SampleIndicator : System.Web.UI.Page
{
    #region "Properties"

    /// <summary>
    /// Hides the base Master with a typed cast so Site members such as MenuTitle and setUserName
    /// can be called.
    /// </summary>
    public new Site Master
    {
        get { return ((Site)base.Master); }
    }

    #endregion
    #region "Events"

    protected void Page_Load(object sender, EventArgs e)
    {
        Master.MenuTitle = "Sample Indicator Setup";

        // Attached on every request, postbacks included, because handlers are not kept between
        // requests; without this the sample selection would not reach sub_SampleSelected.
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!this.IsPostBack)
        {
            if ((String)Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = (String)Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Sample Indicator Setup";
            }
            // A missing session user or "0" falls back to user "1".
            if (Session["UserNo"] != null && Session["UserNo"].ToString()!="0")
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            }
            else
            {
                hf_SamUserNo.Value = "1";
            }
            Master.setUserName(hf_SamUserNo.Value);
            uc_SampleDropDown.Refresh(false);
            string[] ParameterName, ParameterValue;
            String[] arr_ParN = { "Option" };
            String[] arr_ParV = { "SampleIndicator" };
            ParameterName = arr_ParN;
            ParameterValue = arr_ParV;
            // Fills the category list from p11_List_LookupCode with Option set to
            // "SampleIndicator".
            PhoenixUtils.sub_DropDown(ddl_LookupCategory, "p11_List_LookupCode", ParameterName, ParameterValue);

        }
    }

    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // Kept in hidden fields so btn_Go_Click can read the sample after later postbacks.
        this.hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
        hf_SampleTitle.Value = uc_SampleDropDown.SampleTitle;
        sub_RefreshAddTitle();
        ddv_Primary.DataBind();
    }
    #endregion Events

    protected void rbt_CurrentStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_Primary.Visible = false;
    }

    # region "Button/Control Events"


    protected void btn_Add_Title_Click(object sender, EventArgs e)
    {
        ddv_Primary.Visible = true;
        dgv_Primary.Visible = false;
        ddv_Primary.ChangeMode(DetailsViewMode.Insert);

    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sql_Primary.SelectParameters["Option"].DefaultValue = "SampleIndicatorLookupList";
        this.sql_Primary.SelectParameters["SampleNo"].DefaultValue = this.hf_SampleNo.Value;
        // Passes the category's display text, not its value; this needs a selected item.
        this.sql_Primary.SelectParameters["LookUpCategory"].DefaultValue = ddl_LookupCategory.SelectedItem.Text;
        this.dgv_Primary.DataBind();

        this.lbl_Sample.Text = hf_SampleTitle.Value;
        this.btn_Add_Title.Enabled = true;
        this.dgv_Primary.Visible = true;
        this.ddv_Primary.Visible = false;
        this.lbl_Sample.Visible = true;

        ddv_Primary.ChangeMode(DetailsViewMode.ReadOnly);
    }

    # endregion
    #region "DetailsView Events"

    protected void ddv_Primary_DataBound(object sender, EventArgs e)
    {
        // Field 3 is shown only for "Driver"; for any other category in insert mode its validator
        // is turned off so the hidden field cannot block the insert.
        if (ddl_LookupCategory.SelectedItem.Text == "Driver")
            ddv_Primary.Fields[3].Visible = true;
        else
        {
            ddv_Primary.Fields[3].Visible = false;
            if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
            {
                ((RequiredFieldValidator)ddv_Primary.FindControl("rfv_BOOwned")).Enabled=false;
            }
        }
        
        if (ddv_Primary.CurrentMode == DetailsViewMode.ReadOnly && ddv_Primary.Rows.Count > 0)
        {
            // Hides the control at index 2 in the first cell of the last row, taken as the delete
            // button; this depends on the markup keeping that layout.
            Button lbt_Delete = (Button)ddv_Primary.Rows[ddv_Primary.Rows.Count - 1].Cells[0].Controls[2];
            lbt_Delete.Visible = false;
        }

        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
        {
            // The radio list is enabled only when a sample is set and the category value is not
            // "0".
            if (hf_SampleNo.Value != "" && ddl_LookupCategory.SelectedValue != "0")
            {
                hf_LookupCategory.Value = ddl_LookupCategory.SelectedItem.Text;
                p11_RadioButton rbt_BOOwned = (p11_RadioButton)ddv_Primary.FindControl("rbt_BOOwned");
                rbt_BOOwned.Enabled = true;
                
            }
            TextBox txt_LookupTitle = (TextBox)ddv_Primary.FindControl("txt_LookupTitle");
            txt_LookupTitle.Focus();

            TextBox txt_LookupCategory = (TextBox)ddv_Primary.FindControl("txt_LookupCategory");
            // Copies the chosen category into the insert form so the new row is stored under it.
            txt_LookupCategory.Text = ddl_LookupCategory.SelectedItem.ToString();
        }
    }

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Select")
        {
            this.dgv_Primary.Visible = true;
            this.dgv_Primary.SelectedIndex = -1;
        }
        // Any command raised while inserting, such as insert or cancel, returns to the grid and
        // hides the details view.
        if (ddv_Primary.CurrentMode == DetailsViewMode.Insert)
        {
            this.dgv_Primary.Visible = true;
            this.dgv_Primary.SelectedIndex = -1;
            this.ddv_Primary.Visible = false;
        }
    }

    #endregion

    #region "SQLData Source"

    protected void sql_PrimaryDV_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        this.dgv_Primary.Visible = true;
        this.dgv_Primary.DataBind();
        this.dgv_Primary.SelectedIndex = -1;
    }

    protected void sql_PrimaryDV_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = -1;
        // Hides the grid when the rebind returns no rows.
        if (dgv_Primary.Rows.Count <= 0)
        {
            this.dgv_Primary.Visible = false;
        }
        else
        {
            this.dgv_Primary.Visible = true;
        }
    }

    #endregion


    protected void ddl_LookupCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_RefreshAddTitle();
    }

    protected void sub_RefreshAddTitle()
    {
        this.dgv_Primary.Visible = false;
        this.ddv_Primary.Visible = false;
        this.lbl_Sample.Visible = false;
        this.btn_Add_Title.Enabled = false;
        this.btn_Go.Enabled = false;
        // Go stays disabled unless both the sample and the category are chosen; for example, a
        // sample of "0" with any category leaves it off.
        if (this.hf_SampleNo.Value != "0" && this.ddl_LookupCategory.SelectedValue != "0")
        {
            btn_Go.Enabled = true;
        }
    }
}
