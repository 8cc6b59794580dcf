/*
 * Collects an intake record for a chosen inspection type and saves it through stored procedures.
 * Picking an inspection type puts the DetailsView into Insert mode, rebinds four lookup data
 * sources filtered by that type, resets the account values held in session and opens an account
 * search page in a modal iframe. When that popup's save button posts back, the account and
 * transaction values it left in session are copied into the form. Saving first checks that at
 * least one product and one platform are ticked. It then inserts the intake row, fetches a new
 * unique instance number and rewrites the product and platform lists through sql_ListData.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MyIntakeForm : System.Web.UI.Page
{
    private const string SamUserNo = "14547";

    #region --Events--

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, because rebinding the drop-down on a postback would
        // reset the inspection type the user picked.
        if (!IsPostBack)
        {
            // Session["UserNo"] must already be set: calling ToString on a missing session entry
            // throws a NullReferenceException.
            hf_SamUserNo.Value = Session["UserNo"].ToString();

            // Parameter names and values are written as two arrays in matching order, so entry i
            // of one goes with entry i of the other.
            string[] st_ParametersName = { "Option", "LookupCategory", "CurrentStatus" };
            string[] st_ParametersValue = { "LookupWithSelect", "Inspection Type", "1" };

            PhoenixUtils.sub_DropDown(ddl_InspectionType, "p11_List_LookupCode", st_ParametersName, st_ParametersValue);
        }
    }

    protected void ddv_IntakeForm_DataBound(object sender, EventArgs e)
    {
        // Any exception in this block, such as a null returned by FindControl, is caught and
        // ignored, and the steps after it are skipped.
        try
        {
            // Each of the three radio lists starts on its second item (index 1) every time the
            // view binds.
            RadioButtonList rbt_DeferredAccount = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_DeferredAccount");
            rbt_DeferredAccount.SelectedIndex = 1;
            RadioButtonList rbt_FocusedAudit = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_FocusedAudit");
            rbt_FocusedAudit.SelectedIndex = 1;
            RadioButtonList rbt_ClientExperienceAudit = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_ClientExperienceAudit");
            rbt_ClientExperienceAudit.SelectedIndex = 1;

            CheckBoxList cpl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
            CheckBoxList cpl_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");

            // When a list offers exactly one option, that option is ticked and disabled. This way
            // the save check, which needs at least one product and one platform, is met without
            // user input.
            if (ddv_IntakeForm.Rows.Count > 0)
            {
                if (cpl_Product.Items.Count == 1)
                {
                    cpl_Product.Items[0].Selected = true;
                    cpl_Product.Items[0].Enabled = false;
                }
                if (cpl_Platform.Items.Count == 1)
                {
                    cpl_Platform.Items[0].Selected = true;
                    cpl_Platform.Items[0].Enabled = false;
                }
            }
        }
        catch (Exception)
        {

        }
    }

    protected void ddv_IntakeForm_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        if (e.CommandName == "Save")
        {
            // Counts the ticked products. A count of zero shows the product warning, and any other
            // count hides it, so a warning from an earlier attempt clears once the user fixes the
            // selection.
            int intProductCtr = 0; ;
            CheckBoxList cpl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
            foreach (ListItem item in cpl_Product.Items)
            {
                if (item.Selected)
                    intProductCtr++;
            }
            Label lbl_ProductWarning = (Label)ddv_IntakeForm.FindControl("lbl_ProductWarning");

            if (intProductCtr == 0)
                lbl_ProductWarning.Visible = true;
            else
                lbl_ProductWarning.Visible = false;

            int intPlatformCtr = 0; ;
            CheckBoxList cpl_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");
            foreach (ListItem item in cpl_Platform.Items)
            {
                if (item.Selected)
                    intPlatformCtr++;
            }
            Label lbl_PlatformWarning = (Label)ddv_IntakeForm.FindControl("lbl_PlatformWarning");

            if (intPlatformCtr == 0)
                lbl_PlatformWarning.Visible = true;
            else
                lbl_PlatformWarning.Visible = false;

            // The record is saved only when both lists have a selection. Otherwise the warnings
            // stay visible and the view stays in Insert mode for correction.
            if ((intProductCtr > 0) && (intPlatformCtr > 0))
            {
                // AccountNo and UniqueID, like UserNo, must be present in session, or ToString
                // throws.
                string strSamUserNo = Session["UserNo"].ToString();
                string strAccountNo = Session["AccountNo"].ToString();
                string strUniqueID = Session["UniqueID"].ToString();
                
                RadioButtonList rbt_BusinessType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BusinessType");
                string strBusinessType = rbt_BusinessType.SelectedValue;
                RadioButtonList rbt_DeferredAccount = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_DeferredAccount");
                string strDeferredAccount = rbt_DeferredAccount.SelectedValue;
                RadioButtonList rbt_FocusedAudit = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_FocusedAudit");
                string strFocusedAudit = rbt_FocusedAudit.SelectedValue;
                RadioButtonList rbt_ClientExperienceAudit = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_ClientExperienceAudit");
                string strClientExperienceAudit = rbt_ClientExperienceAudit.SelectedValue;
                RadioButtonList rbt_FundingType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_FundingType");
                string strFundingType = rbt_FundingType.SelectedValue;
                RadioButtonList rbt_NewBenOptAdds = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_NewBenOptAdds");
                string strNewBenOptAdds = rbt_NewBenOptAdds.SelectedValue;
                string strInspectionTypeNo = ddl_InspectionType.SelectedValue;
                TextBox txt_EffectiveDate = (TextBox)ddv_IntakeForm.FindControl("txt_EffectiveDate");
                string strEffectiveDate = txt_EffectiveDate.Text;
                TextBox txt_TransactionNo = (TextBox)ddv_IntakeForm.FindControl("txt_TransactionNo");
                string strTransactionNo = txt_TransactionNo.Text;
                TextBox txt_Comments = (TextBox)ddv_IntakeForm.FindControl("txt_Comments");
                string strComments = txt_Comments.Text;

                // Builds a comma-separated list of the ticked item texts with a trailing comma.
                // For example, ticking items "A" and "C" gives "A,C,".
                string strProductList = "";
                CheckBoxList cbx_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
                foreach (ListItem item in cbx_Product.Items)
                {
                    if (item.Selected)
                        strProductList = strProductList + item.Text + ",";
                }

                string strPlatformList = "";
                CheckBoxList cbx_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");
                foreach (ListItem item in cbx_Platform.Items)
                {
                    if (item.Selected)
                        strPlatformList = strPlatformList + item.Text + ",";
                }



                // Sixteen names paired by position with sixteen values. The "Insert" option tells
                // p11_Load_IntakeForm to add the intake row.
                string[] st_ParameterNameIntake = { "Option", "AccountNo", "InspectionTypeNo", "BusinessTypeNo", "TransactionNo", "NewBenOptAdds", "EffectiveDate", "FundingTypeNo", "DeferredAccount", "FocusedAudit", "ClientExperienceAudit", "SamUserNo", "Comments", "UniqueID", "PlatformList", "ProductList" };
                string[] st_ParameterValueIntake = { "Insert", strAccountNo, strInspectionTypeNo, strBusinessType, strTransactionNo, strNewBenOptAdds, strEffectiveDate, strFundingType, strDeferredAccount, strFocusedAudit, strClientExperienceAudit, strSamUserNo, strComments, strUniqueID, strPlatformList, strProductList };


                PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Load_IntakeForm", st_ParameterNameIntake, st_ParameterValueIntake);

                // This second call to the same procedure, with option NewUniqueInstanceNo, runs
                // after the insert. Its scalar result is kept in the hidden field.
                string[] st_ParameterNameUniqueInstanceNo = { "Option", "SamUserNo", "UniqueID" };
                string[] st_ParameterVaueUniqueInstanceNo = { "NewUniqueInstanceNo", strSamUserNo, strUniqueID };

                hf_UniqueInstanceNo.Value = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Load_IntakeForm", st_ParameterNameUniqueInstanceNo, st_ParameterVaueUniqueInstanceNo);

                // List rows are written after the intake insert and the instance-number lookup
                // have both completed.
                sub_SaveLists();

                // After a successful save the form returns to ReadOnly and is hidden until another
                // inspection type or search opens it.
                ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
                ddv_IntakeForm.Visible = false;
            }

            
        }
        // Close discards the entered values by leaving Insert mode and hiding the form.
        if (e.CommandName == "Close")
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_IntakeForm.Visible = false;
        }
    }

    protected void sql_FundingType_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {
        // After the funding-type source selects, a @DefaultValue other than "0" preselects that
        // value. Assigning a SelectedValue that is not among the list items throws
        // ArgumentOutOfRangeException.
        string strParam = e.Command.Parameters["@DefaultValue"].Value.ToString();
        if (strParam != "0")
        {
            RadioButtonList rbt_FundingType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_FundingType");
            rbt_FundingType.SelectedValue = e.Command.Parameters["@DefaultValue"].Value.ToString();
        }
    }
    protected void sql_Platform_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {
        string strParam = e.Command.Parameters["@DefaultValue"].Value.ToString();
        if (strParam != "0")
        {
            CheckBoxList cpl_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");
        }
    }
    protected void sql_BusinessType_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Same rule as for funding type: a @DefaultValue of "0" leaves the business type
        // unselected, and any other value is selected in the radio list.
        string strParam = e.Command.Parameters["@DefaultValue"].Value.ToString();
        if (strParam != "0")
        {
            RadioButtonList rbt_BusinessType = (RadioButtonList)ddv_IntakeForm.FindControl("rbt_BusinessType");
            int intBusinessTypeCount = rbt_BusinessType.Items.Count;
            rbt_BusinessType.SelectedValue = e.Command.Parameters["@DefaultValue"].Value.ToString();
        }
    }
    protected void sql_Product_Selected(object sender, SqlDataSourceStatusEventArgs e)
    {
        string strParam = e.Command.Parameters["@DefaultValue"].Value.ToString();
        if (strParam != "0")
        {
            CheckBoxList cpl_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");
        }
    }

    //For Pop-Search Account.
    protected void btn_SavePopUp_Click(object sender, EventArgs e)
    {
        // Removing src means the iframe is rendered without the search page, so the search page
        // does not load again with this response.
        ifm_Child.Attributes.Remove("src");
        //Load of Popup Values to Web Controls.
        (ddv_IntakeForm.FindControl("txt_TransactionNo") as TextBox).Text = Session["TransactionNo"].ToString();
        (ddv_IntakeForm.FindControl("txt_EffectiveDate") as TextBox).Text = Session["EffectiveDate"].ToString();
        (ddv_IntakeForm.FindControl("lbl_AccountName") as Label).Text = Session["AccountName"].ToString();
        (ddv_IntakeForm.FindControl("lbl_AccountNo") as Label).Text = Session["AccountNo"].ToString();

        // Keeps the transaction number exactly as the popup supplied it, apart from the editable
        // textbox.
        hf_TransactionNoOriginal.Value = Session["TransactionNo"].ToString();
    }
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // Cancelling the account search also closes the intake form.
        ifm_Child.Attributes.Remove("src");
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        ddv_IntakeForm.Visible = false;
    }
    //For Pop-Search Account.

    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // Resets the account values to "0" before opening the search, so values from an earlier
        // search are not copied into the form if this one is cancelled.
        Session["AccountNo"] = "0";
        Session["AccountName"] = "0";
        Session["TransactionNo"] = "0";
        Session["EffectiveDate"] = "0";

        ddv_IntakeForm.ChangeMode(DetailsViewMode.Insert);
        ddv_IntakeForm.Visible = true;

        // The selected inspection type's display text is passed to the search page in the query
        // string before the modal is shown.
        ifm_Child.Attributes.Add("src", "p11_Search_Account.aspx?InspectionTitle=" + ddl_InspectionType.SelectedItem.Text);
        mpe_iFramePage.Show();
    }

    protected void ddl_InspectionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
        // Index 0 is the leading entry of the drop-down, and only a later entry opens the form.
        // Choosing index 0 hides the form and disables Search.
        if (ddl_InspectionType.SelectedIndex > 0)
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.Insert);
            ddv_IntakeForm.Visible = true;
            btn_Search.Enabled = true;

            string strSelectedInspectionType = ddl_InspectionType.SelectedValue;

            // Each lookup source gets the selected inspection type and its own fixed category
            // number before DataBind, so the lists show only the options for that type.
            sql_BusinessType.SelectParameters["InspectionTypeNo"].DefaultValue = strSelectedInspectionType;
            sql_BusinessType.SelectParameters["CategoryNo"].DefaultValue = "2";
            sql_BusinessType.DataBind();

            sql_FundingType.SelectParameters["InspectionTypeNo"].DefaultValue = strSelectedInspectionType;
            sql_FundingType.SelectParameters["CategoryNo"].DefaultValue = "5";
            sql_FundingType.DataBind();

            sql_Platform.SelectParameters["InspectionTypeNo"].DefaultValue = strSelectedInspectionType;
            sql_Platform.SelectParameters["CategoryNo"].DefaultValue = "1";
            sql_Platform.DataBind();

            sql_Product.SelectParameters["InspectionTypeNo"].DefaultValue = strSelectedInspectionType;
            sql_Product.SelectParameters["CategoryNo"].DefaultValue = "6";
            sql_Product.DataBind();

            //Reset Account
            Session["AccountNo"] = "0";
            Session["AccountName"] = "0";
            Session["TransactionNo"] = "0";
            Session["EffectiveDate"] = "0";

            // Opens the account search as soon as a type is picked, the same as pressing Search.
            ifm_Child.Attributes.Add("src", "p11_Search_Account.aspx?InspectionTitle=" + ddl_InspectionType.SelectedItem.Text);
            mpe_iFramePage.Show();
        }
        else
        {
            ddv_IntakeForm.ChangeMode(DetailsViewMode.ReadOnly);
            ddv_IntakeForm.Visible = false;
            btn_Search.Enabled = false;
        }
    }
    #endregion

    #region --Methods--

    /// <summary>
    /// For products and then platforms, one Reset call runs first, followed by one Update for each
    /// ticked item with ListNo set to the item's Value. For example, product values 3 and 7 ticked
    /// give Reset, then Update 3, then Update 7. Option and Action are set again inside each loop,
    /// since every call shares the one parameter set.
    /// </summary>
    protected void sub_SaveLists()
    {
        sql_ListData.UpdateParameters["Option"].DefaultValue = "Product";
        sql_ListData.UpdateParameters["Action"].DefaultValue = "Reset";
        sql_ListData.Update();

        List<string> lst = new List<string>();
        CheckBoxList cbx_Product = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Product");

        foreach (ListItem item in cbx_Product.Items)
        {
            if (item.Selected)
            {
                lst.Add(item.Value);

                sql_ListData.UpdateParameters["Option"].DefaultValue = "Product";
                sql_ListData.UpdateParameters["Action"].DefaultValue = "Update";
                sql_ListData.UpdateParameters["ListNo"].DefaultValue = item.Value;
                sql_ListData.Update();
            }
        }

        // ListNo is not cleared here, so this Reset call still carries the last product value that
        // was written.
        sql_ListData.UpdateParameters["Option"].DefaultValue = "Platform";
        sql_ListData.UpdateParameters["Action"].DefaultValue = "Reset";
        sql_ListData.Update();

        List<string> lst2 = new List<string>();
        CheckBoxList cbx_Platform = (CheckBoxList)ddv_IntakeForm.FindControl("cbx_Platform");

        foreach (ListItem item in cbx_Platform.Items)
        {
            if (item.Selected)
            {
                lst2.Add(item.Value);

                sql_ListData.UpdateParameters["Option"].DefaultValue = "Platform";
                sql_ListData.UpdateParameters["Action"].DefaultValue = "Update";
                sql_ListData.UpdateParameters["ListNo"].DefaultValue = item.Value;
                sql_ListData.Update();
            }
        }


    }
    #endregion
}
