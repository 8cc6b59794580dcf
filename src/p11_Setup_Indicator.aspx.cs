/*
 * Code-behind for a page where the user picks an indicator, then an account, to filter a grid of
 * accounts, and can view, insert or update one account in a details view. The hidden field
 * hf_ShowAll holds the grid mode: "1" after the grid was cut down to the selected row, "0" for the
 * full list. The data source's Search and AccountName parameters use "0" when no filter is set.
 * sub_Reload is the common reset that most handlers call to return the grid, filters and panels to
 * that unfiltered state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class p11_Setup_Indicator : System.Web.UI.Page
{
    protected ScriptManager sm_p11;
    protected DropDownList ddl_Indicator;
    protected DropDownList ddl_Account;
    protected TextBox txt_Search;
    protected telririx.PhoenixButton btn_Search;
    protected Panel pnl_Search;
    protected RadioButtonList rbt_CurrentStatus;
    protected telririx.PhoenixButton btn_AddNewAccount;
    protected Panel pnl_ActiveInactive;
    protected LinkButton lnk_BackToList;
    protected Panel pnl_BackToList;
    protected GridView dgv_Primary;
    protected DetailsView ddv_Account;
    protected Panel pnl_Account;
    protected Table tbl_Top;
    protected telririx.PhoenixSqlDataSource sql_Primary;
    protected telririx.PhoenixSqlDataSource sql_Account;
    protected HiddenField hf_ShowAll;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Parameter names and values pair by position, so both arrays must keep the same order
            // and length.
            String[] Parameter = new String[] { "Option", "LookupCategory", "CurrentStatus" };
            String[] Values = new String[] { "LookupWithSelect", "Indicator", "1" };
            PhoenixUtils.sub_DropDown(ddl_Indicator, "p11_List_LookupCode", Parameter, Values);
        }
    }
    protected void ddl_Indicator_SelectedIndexChanged(Object sender, EventArgs e)
    {
        String[] Parameter = new String[] { "Option", "IndicatorNo", "CurrentStatus" };
        String[] Values = new String[] { "AccountName", ddl_Indicator.SelectedValue, "1" };
        PhoenixUtils.sub_DropDown(ddl_Account, "p11_Get_Indicator", Parameter, Values);

        // Index 0 is taken as "nothing chosen", so the account list stays disabled until a real
        // indicator is picked.
        if (ddl_Indicator.SelectedIndex == 0)
        {
            ddl_Account.Enabled = false;
        }
        else
        {
            ddl_Account.Enabled = true;
        }
        ddl_Account.SelectedIndex = 0;

        hf_ShowAll.Value = "0";
        txt_Search.Text = "";

        // Changing the indicator clears both grid filters back to the "0" no-filter value.
        sql_Primary.SelectParameters["Search"].DefaultValue = "0";
        sql_Primary.SelectParameters["AccountName"].DefaultValue = "0";

        pnl_ActiveInactive.Visible = true;
        pnl_BackToList.Visible = false;

        //Search Function
        if (ddl_Indicator.SelectedIndex != 0)
        {
            txt_Search.Enabled = true;
            btn_Search.Enabled = true;
            pnl_ActiveInactive.Visible = true;
            txt_Search.Focus();
        }
        else
        {
            txt_Search.Enabled = false;
            btn_Search.Enabled = false;
            pnl_ActiveInactive.Visible = false;
        }
        ddv_Account.Visible = false;
        btn_AddNewAccount.Enabled = true;
    }
    protected void ddl_Account_SelectedIndexChanged(Object sender, EventArgs e)
    {
        // sub_Reload forces the account list back to index 0, so the user's choice is saved first
        // and put back after it.
        int i = ddl_Account.SelectedIndex;
        sub_Reload();
        ddl_Account.SelectedIndex = i;

        txt_Search.Text = "";

        sql_Primary.SelectParameters["Search"].DefaultValue = "0";
        // The grid is filtered by the chosen account's value; choosing index 0 again shows the
        // Active/Inactive panel.
        sql_Primary.SelectParameters["AccountName"].DefaultValue = ddl_Account.SelectedValue;
        dgv_Primary.DataBind();

        pnl_ActiveInactive.Visible = false;
        if (ddl_Account.SelectedIndex == 0)
        {
            pnl_ActiveInactive.Visible = true;
        }

        pnl_BackToList.Visible = true;
        ddv_Account.Visible = false;
    }
    protected void dgv_Primary_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        GridView GrdView = ((GridView)dgv_Primary);
        // CommandArgument is read as a row index within the grid's current page and becomes its
        // selection before the command name is checked.
        int index = Convert.ToInt32(e.CommandArgument.ToString());
        GrdView.SelectedIndex = index;
        GrdView.SelectedDataKey["UniqueNo"].ToString();
        if (e.CommandName == "Select")
        {
            ddv_Account.Visible = true;
            // Select acts as a toggle: in the full list it narrows the grid to the chosen row, and
            // in the narrowed view it restores every row, the footer and the reset state.
            if (hf_ShowAll.Value == "0")
            {
                sub_ShowOnlySelectedAccount();
            }
            else
            {
                for (int i = 0; i < GrdView.Rows.Count; i++)
                {
                    GrdView.Rows[i].Visible = true;
                }
                GrdView.FooterRow.Visible = true;
                hf_ShowAll.Value = "0";
                pnl_Account.Visible = false;
                sub_Reload();
            }
            pnl_BackToList.Visible = true;
            pnl_ActiveInactive.Visible = false;

        }
    }
    protected void dgv_Primary_SelectedIndexChanged(Object sender, EventArgs e)
    {
        // The account panel is shown only while the grid is narrowed to one row.
        if (hf_ShowAll.Value == "1")
        {
            pnl_Account.Visible = true;            
        }
        else
        {
            pnl_Account.Visible = false;           
        }
    }
    protected void ddv_Account_ItemCommand(Object sender, DetailsViewCommandEventArgs e)
    {
        // Cancel leaves insert or edit mode and re-enables the Add button that
        // btn_AddNewAccount_Click disabled.
        if (e.CommandName == "Cancel")
        {
            ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
            btn_AddNewAccount.Enabled = true;
        }
        if (e.CommandName == "Select")
        {
            ddv_Account.Visible = false;
            sub_Reload();
        }
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        sub_Reload();
        // The reset runs first so it does not overwrite the search term that is set after it.
        sql_Primary.SelectParameters["Search"].DefaultValue = txt_Search.Text;
        pnl_BackToList.Visible = true;
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView GrdView = ((GridView)dgv_Primary);
        // The count goes in the third footer cell only when there are two or more rows; for
        // example, 3 rows give "3 Accounts", while 1 row leaves the footer unchanged.
        if (GrdView.Rows.Count > 1)
        {
            GrdView.FooterRow.Cells[2].Text = GrdView.Rows.Count.ToString() + " Accounts";
            GrdView.FooterRow.Cells[2].HorizontalAlign = HorizontalAlign.Right;
        }
    }
    protected void lnk_BackToList_Click(object sender, EventArgs e)
    {
        sub_Reload();
    }
    protected void sub_Reload()
    {
        ddl_Account.SelectedIndex = 0;

        pnl_ActiveInactive.Visible = true;
        pnl_BackToList.Visible = false;
        hf_ShowAll.Value = "0";
        sql_Primary.SelectParameters["Search"].DefaultValue = "0";
        sql_Primary.SelectParameters["AccountName"].DefaultValue = "0";
        dgv_Primary.DataBind();
        // The selection is cleared after binding so that no row stays picked in the reset list.
        dgv_Primary.SelectedIndex = -1;
        ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
    }
    protected void btn_AddNewAccount_Click(Object sender, EventArgs e)
    {
        pnl_Account.Visible = true;
        // Insert mode is entered explicitly, and the Add button stays disabled until an insert
        // completes or is cancelled.
        ddv_Account.ChangeMode(DetailsViewMode.Insert);
        ddv_Account.Visible = true;
        btn_AddNewAccount.Enabled = false;
    }
    protected void sql_Account_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        // The grid is rebound so the inserted account appears in it.
        btn_AddNewAccount.Enabled = true;
        dgv_Primary.DataBind();
    }
    protected void sql_Account_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        GridView GrdView = ((GridView)dgv_Primary);
        // The selection is saved before rebinding and restored after it, so
        // sub_ShowOnlySelectedAccount can read the updated row's key.
        int index = GrdView.SelectedIndex;
        dgv_Primary.DataBind();
        dgv_Primary.SelectedIndex = index;

        sub_ShowOnlySelectedAccount();

        //DDL_Account
        String[] Parameter = new String[] { "Option", "IndicatorNo", "CurrentStatus" };
        // The account list is reloaded with the same arguments used when the indicator changes, so
        // it reflects the updated record.
        String[] Values = new String[] { "AccountName", ddl_Indicator.SelectedValue, "1" };
        PhoenixUtils.sub_DropDown(ddl_Account, "p11_Get_Indicator", Parameter, Values);
    }
    protected void sub_ShowOnlySelectedAccount()
    {
        GridView GrdView = ((GridView)dgv_Primary);
        String EmployeeNo;
        // The selected row's UniqueNo key is compared with the text of each row's first cell, so
        // that column must show the same value.
        EmployeeNo = GrdView.SelectedDataKey["UniqueNo"].ToString();
        for (int i = 0; i < GrdView.Rows.Count; i++)
        {
            if (GrdView.Rows[i].Cells[0].Text == EmployeeNo)
            {
                GrdView.Rows[i].Visible = true;
            }
            else
            {
                GrdView.Rows[i].Visible = false;
            }
        }
        ddv_Account.ChangeMode(DetailsViewMode.ReadOnly);
        // The footer is hidden with the other rows, and the mode flag is set so the next Select
        // click restores the full list.
        GrdView.FooterRow.Visible = false;
        hf_ShowAll.Value = "1";
    }
}
