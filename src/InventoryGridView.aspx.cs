/*
 * This page lists inventory in a grid, filtered by a date range, a report option, an open/closed
 * choice and a sample selection. It also switches among four views through a menu. Page_Load wires
 * events from the user controls on every request, and on the first visit it sets default dates and
 * binds the grid. Hidden fields carry the filter values and the chosen case across postbacks. A
 * grid row command opens the intake record control. That control's event loads the case from
 * session and moves to view 1, which enables menu items 1 to 3. Returning to view 0 by the menu or
 * the return button disables them again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AjaxControlToolkit;
using System.Data.SqlClient;

public partial class p11_InventoryGridView : System.Web.UI.Page
{
    protected ScriptManager SM_Report;
    protected Menu MenuMain;
    protected Panel One;
    protected p11_uc_SampleDropDown uc_SampleDropDown;
    protected Label Label1;
    protected ImageButton ibt_StartDate;
    protected CalendarExtender cal_StartDate;
    protected TextBox txt_StartDate;
    protected Label Label2;
    protected ImageButton ibt_EndDate;
    protected CalendarExtender cal_EndDate;
    protected TextBox txt_EndDate;
    protected RadioButtonList rbt_ReportOption;
    protected RadioButtonList rbl_OpenClose;
    protected telririx.PhoenixButton btn_Search;
    protected Table Table1;
    protected GridView dgv_Inventory;
    protected p11_uc_IntakeFormRecord_All uc_IntakeFormRecord_All;
    protected Panel pnl_Inventory;
    protected View View0;
    protected telririx.PhoenixButton btn_Return;
    protected p11_uc_CaseHeader uc_CaseHeader;
    protected p11_uc_ReviewPage uc_ReviewPage;
    protected View View1;
    protected telririx.PhoenixButton Button1;
    protected p11_uc_IntakeFormEdit uc_CaseDetail;
    protected View View2;
    protected telririx.PhoenixButton Button2;
    protected p11_uc_Checklist_ShowAll uc_Checklist;
    protected View View3;
    protected MultiView MultiViewMain;
    protected Button btn_ClosePopUp;
    protected Button btn_ClosePopUpFromParent;
    protected telririx.PhoenixSqlDataSource sql_Inventory;
    protected HiddenField hf_SampleNo;
    protected HiddenField hf_SamUserNo;
    protected HiddenField hf_UniqueInstanceNo;
    protected HiddenField hf_RoleType;
    protected HiddenField hf_StageNo;
    protected HiddenField hf_ReportOption;
    protected HiddenField hf_FunctionTypeNo;
    protected HiddenField hf_OpenClose;
    protected HiddenField hf_SampleGroupNo;
    protected HiddenField hf_FromMonth;
    protected HiddenField hf_ToMonth;
    protected HiddenField hf_ReportOptionNo;

    protected void Page_Load(object sender, EventArgs e)
    {
        // These handlers are attached on every request, not only the first. Event subscriptions on
        // controls are not kept across postbacks, so attaching them only inside the IsPostBack
        // check would lose events raised on later postbacks.
        uc_IntakeFormRecord_All.uc_IntakeFormRecord_Inventory += new EventHandler(sub_Read_UniqueInstanceNo);
        uc_ReviewPage.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        uc_CaseDetail.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        uc_Checklist.uc_UniqueInstanceNo += new EventHandler(sub_GoTo_MainView);
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        if (!IsPostBack)
        {
            // On the first visit only, the default range is the last seven days, for example today
            // minus 7 through today, written in the server culture's short date format.
            uc_SampleDropDown.Refresh(false);
            txt_StartDate.Text = DateTime.Today.AddDays(-7).ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();
            sub_Load_Inventory();
        }

    }
    protected void sub_SampleSelected(object sender, EventArgs e)
    {
        // Copies the dropdown selection into hidden fields, so later row commands pass the same
        // sample group, function type and sample to the intake record control.
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
        hf_FunctionTypeNo.Value = uc_SampleDropDown.FunctionTypeNo;
        hf_SampleNo.Value = uc_SampleDropDown.SampleNo;
    }
    private void sub_Read_UniqueInstanceNo(object sender, EventArgs e)
    {
        string roleTypeNo = "Existing";
        // Session["UniqueInstanceNo"] must already be set when this event fires; if it is missing,
        // calling ToString on null throws.
        hf_UniqueInstanceNo.Value = Session["UniqueInstanceNo"].ToString();
        uc_CaseHeader.Refresh(roleTypeNo, hf_UniqueInstanceNo.Value);
        uc_ReviewPage.Refresh(hf_SamUserNo.Value, hf_StageNo.Value, hf_UniqueInstanceNo.Value, hf_RoleType.Value);

        // Shows view 1 and selects its menu item, then enables items 1 to 3 so the user can move
        // among the views for this case.
        int MenuMainIndex = 1;
        MenuMain.Items[MenuMainIndex].Enabled = true;
        MultiViewMain.ActiveViewIndex = MenuMainIndex;
        MenuMain.Items[MenuMainIndex].Selected = true;

        MenuMain.Items[1].Enabled = true;
        MenuMain.Items[2].Enabled = true;
        MenuMain.Items[3].Enabled = true;
    }
    private void sub_GoTo_MainView(object sender, EventArgs e)
    {
        // Returns to view 0 but, unlike btn_Return_Click or a menu click on item 0, leaves items 1
        // to 3 enabled.
        int MenuMainIndex = 0;
        MenuMain.Items[MenuMainIndex].Enabled = true;
        MultiViewMain.ActiveViewIndex = MenuMainIndex;
        MenuMain.Items[MenuMainIndex].Selected = true;
    }

    protected void dgv_Inventory_DataBound(object sender, EventArgs e)
    {
        GridView dgv = dgv_Inventory;
        // With no rows the footer work is skipped entirely.
        if (dgv.Rows.Count > 0)
        {
            p11_GridView.CountTotal(dgv, 1, 10);
            dgv.FooterRow.HorizontalAlign = HorizontalAlign.Center;
            // Footer cells 1 to 10 whose text is exactly "0" are blanked so zero totals show
            // empty. Text such as "0.00" stays as it is.
            if (dgv.FooterRow.Cells[1].Text == "0")
                dgv.FooterRow.Cells[1].Text = "";

            if (dgv.FooterRow.Cells[2].Text == "0")
                dgv.FooterRow.Cells[2].Text = "";

            if (dgv.FooterRow.Cells[3].Text == "0")
                dgv.FooterRow.Cells[3].Text = "";

            if (dgv.FooterRow.Cells[4].Text == "0")
                dgv.FooterRow.Cells[4].Text = "";

            if (dgv.FooterRow.Cells[5].Text == "0")
                dgv.FooterRow.Cells[5].Text = "";

            if (dgv.FooterRow.Cells[6].Text == "0")
                dgv.FooterRow.Cells[6].Text = "";

            if (dgv.FooterRow.Cells[7].Text == "0")
                dgv.FooterRow.Cells[7].Text = "";

            if (dgv.FooterRow.Cells[8].Text == "0")
                dgv.FooterRow.Cells[8].Text = "";

            if (dgv.FooterRow.Cells[9].Text == "0")
                dgv.FooterRow.Cells[9].Text = "";

            if (dgv.FooterRow.Cells[10].Text == "0")
                dgv.FooterRow.Cells[10].Text = "";
        }
    }
    protected void dgv_Inventory_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // Sort commands are left to the grid's own sorting. Any other command is treated as a row
        // click, where CommandName is the stage number and CommandArgument is the row index.
        if (e.CommandName != "Sort")
        {
            GridView dgv = dgv_Inventory;
            // CommandArgument must be an integer string or Convert throws. SelectedIndex is set
            // first so that SelectedDataKey refers to this row, and its first key value is used as
            // the intake number.
            int rowIndex = Convert.ToInt32(e.CommandArgument.ToString());
            dgv.SelectedIndex = rowIndex;
            string stageNo = e.CommandName;
            hf_ReportOption.Value = rbt_ReportOption.SelectedValue;
            string intakeNo = dgv.SelectedDataKey[0].ToString();
            uc_IntakeFormRecord_All.Visible = true;
            uc_IntakeFormRecord_All.RefreshInventory(hf_SamUserNo.Value, stageNo, intakeNo, hf_RoleType.Value, hf_ReportOption.Value, hf_SampleGroupNo.Value, hf_FunctionTypeNo.Value, hf_SampleNo.Value);
        }
    }
    protected void sub_Load_Inventory()
    {
        // The dates and report option are copied into hidden fields before DataBind.
        hf_FromMonth.Value = txt_StartDate.Text;
        hf_ToMonth.Value = txt_EndDate.Text;
        hf_ReportOptionNo.Value = rbt_ReportOption.SelectedValue;
        dgv_Inventory.DataBind();
        // When option value "2" is selected and rows exist, the first header cell takes the text
        // of the item at index 1. That item is chosen by position, not by value.
        if (rbt_ReportOption.SelectedValue == "2" && dgv_Inventory.Rows.Count > 0)
            dgv_Inventory.HeaderRow.Cells[0].Text = rbt_ReportOption.Items[1].Text;
        // Hides the intake record control after each rebind, so details from an earlier row do not
        // stay on screen.
        uc_IntakeFormRecord_All.Visible = false;
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item Value must parse as an integer that is a valid MultiView index, or
        // int.Parse throws.
        int MenuMainIndex = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = MenuMainIndex;

        // Going back to view 0 disables the case views until a row is picked again.
        if (MenuMainIndex == 0)
        {
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[2].Enabled = false;
            MenuMain.Items[3].Enabled = false;
        }
        // Views 2 and 3 reload their control on each menu click, using the case number held in
        // hf_UniqueInstanceNo.
        if (MenuMainIndex == 2)
            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");

        if (MenuMainIndex == 3)
            uc_Checklist.Refresh(hf_UniqueInstanceNo.Value, "Yes");
    }
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        //This member is a trigger for user control: ReviewPage
        uc_ReviewPage.ClosePopUp();
    }
    protected void btn_ClosePopUpFromParent_Click(object sender, EventArgs e)
    {
        //This member is a trigger for user control: Checklist
        uc_Checklist.ClosePopUp();
    }
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        // Does the same as sub_GoTo_MainView, and also disables items 1 to 3.
        int MenuMainIndex = 0;
        MenuMain.Items[MenuMainIndex].Enabled = true;
        MultiViewMain.ActiveViewIndex = MenuMainIndex;
        MenuMain.Items[MenuMainIndex].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = false;
        MenuMain.Items[3].Enabled = false;
    }
    protected void btn_Search_Click(object sender, EventArgs e)
    {
        // Shows the panel and clears the selection so no old row stays highlighted, then rebinds
        // with the current filters.
        pnl_Inventory.Visible = true;
        dgv_Inventory.SelectedIndex = -1;
        sub_Load_Inventory();
    }
    protected void rbl_OpenClose_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgv_Inventory.SelectedIndex = -1;
        uc_IntakeFormRecord_All.Visible = false;
        hf_OpenClose.Value = rbl_OpenClose.SelectedValue;

        // Value "0" shows columns 1 to 10, "1" shows columns 11 to 14, and "2" shows both sets.
        // For example, "1" hides 1 to 10 and shows 11 to 14. Column 0 is never changed here.
        dgv_Inventory.Columns[1].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[2].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[3].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[4].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[5].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[6].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[7].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[8].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[9].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[10].Visible = rbl_OpenClose.SelectedValue == "0" || rbl_OpenClose.SelectedValue == "2";


        dgv_Inventory.Columns[12].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[13].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[11].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        dgv_Inventory.Columns[14].Visible = rbl_OpenClose.SelectedValue == "1" || rbl_OpenClose.SelectedValue == "2";
        // The grid is rebound after the column changes, and the intake record control stays
        // hidden.
        sub_Load_Inventory();
    }
}
