/*
 * Lets a signed-in user search records by sample, date range and one of four keys, pick a row,
 * then view and change its sample routing, QR team and auditor. Each search button passes its key
 * to sub_Update_Search, which sets the data source parameters and rebinds the grid. Choosing a
 * row, or an event from the intake form control, runs dgv_Search_SelectedIndexChanged, which loads
 * the case header, intake form and current assignment and refills the three dropdowns. The
 * dropdowns unlock in order (routing, then QR team, then auditor, then Update), and Update writes
 * through the same stored procedure before reloading. Hidden fields carry the selected instance,
 * the sample and the user across postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;
using telririx;
/// <summary>
/// Code-behind for the sample routing page; it requires session state because it reads the user
/// number from Session.
/// </summary>
public class p11_Setup_SampleRouting : System.Web.UI.Page, IRequiresSessionState
{
  protected ScriptManager sm_ServiceWorkOrder_Detail;
  protected Menu MenuMain;
  protected Panel One;
  protected p11_uc_SampleDropDown uc_SampleDropDown;
  protected Label Label1;
  protected TextBox txt_FromDate;
  protected RequiredFieldValidator rfv_FromDate;
  protected ImageButton ibt_FromDate;
  protected CalendarExtender cal_FromDate;
  protected Label Label4;
  protected TextBox txt_ToDate;
  protected RequiredFieldValidator rfv_ToDate;
  protected ImageButton ibt_ToDate;
  protected CalendarExtender Cal_ToDate;
  protected Label lbl;
  protected TextBox txt_UniqueInstanceNo;
  protected PhoenixButton btn_UniqueInstanceNo;
  protected Panel pnl_UniqueInstanceNo;
  protected Label lbl_AccountNo;
  protected TextBox txt_AccountNo;
  protected PhoenixButton btn_AccountNo;
  protected Panel pnl_AccountNo;
  protected Label lbl_AccountName;
  protected TextBox txt_AccountName;
  protected PhoenixButton btn_AccountName;
  protected Panel pnl_AccountName;
  protected Label lbl_TransactionNo;
  protected TextBox txt_TransactionNo;
  protected PhoenixButton btn_TransactionNo;
  protected Panel pnl_TransactionNo;
  protected Table tbl_top;
  protected PhoenixGridView dgv_Search;
  protected View View0;
  protected PhoenixButton btn_Return2;
  protected p11_uc_CaseHeader uc_CaseHeader;
  protected Label lb_SampleRouting;
  protected Label lb_QRTeam;
  protected Label lb_Auditor;
  protected DropDownList ddl_SampleRouting;
  protected DropDownList ddl_QRTeam;
  protected DropDownList ddl_Auditor;
  protected PhoenixButton btn_Update;
  protected Table tbl_Main;
  protected View View1;
  protected PhoenixButton btn_Return;
  protected p11_uc_IntakeFormEdit uc_IntakeformEdit;
  protected View View2;
  protected MultiView MultiViewMain;
  protected PhoenixSqlDataSource sql_Search;
  /// <summary>
  /// Key of the selected grid row, shared by the detail, checklist and Update handlers.
  /// </summary>
  protected HiddenField hf_UniqueInstanceNo;
  /// <summary>
  /// Stays empty until the sample dropdown raises its updated event, so a search before that passes
  /// an empty SampleNo.
  /// </summary>
  protected HiddenField hf_SampleNo;
  protected HiddenField hf_FunctionTypeNo;
  protected HiddenField hf_SampleGroupNo;
  /// <summary>
  /// Filled from Session on first load and sent as UserNo with every Update.
  /// </summary>
  protected HiddenField hf_UserNo;
  protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
  protected ASP.app_global_asax ApplicationInstance { get { return (ASP.app_global_asax)Context.ApplicationInstance; } }
  #region PhoenixMethods
  public new Site Master { get { return (Site)base.Master; } }
  #endregion
  #region PhoenixPageEvents
  protected void Page_Load(object sender, EventArgs e)
  {
    // Subscribed on every request, including postbacks, because handlers added in code are not
    // kept between requests; without this, events the user controls raise during a postback would
    // not reach the page.
    this.uc_IntakeformEdit.uc_UniqueInstanceNo += new EventHandler(this.sub_Read_UniqueInstanceNo);
    this.uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(this.sub_SampleSelected);

    if (!this.IsPostBack)
    {
      //Search Date intial Vaule
      DateTime date = DateTime.Now;
      // Default range runs from the first of the current month to today, e.g. on the 20th it
      // covers the 1st to the 20th.
      var startDayOfMonth = new DateTime(date.Year, date.Month, 1);
      this.txt_FromDate.Text = startDayOfMonth.ToShortDateString();
      this.txt_ToDate.Text = DateTime.Today.ToShortDateString();
      if (Request.QueryString["MenuTitle"] != null) { this.Master.MenuTitle  = Request.QueryString["MenuTitle"]; }
      else { this.Master.MenuTitle = "Sample Routing Management"; }
      var UserNo = "15837";
      UserNo = Request.QueryString["UserNo"] != null ? Request.QueryString["UserNo"] : UserNo;
      // Setup continues only when Session holds a UserNo and no FakeUserNo; otherwise the user
      // goes to the login page and the return skips the rest of setup.
      if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
      {
        this.hf_UserNo.Value = Session["UserNo"].ToString();
      }
      else
      {
        System.Web.Security.FormsAuthentication.RedirectToLoginPage();
        return;
      }
      this.Master.setUserName(this.hf_UserNo.Value);
      //Initialize SampleList
      this.uc_SampleDropDown.Refresh(false);
      this.txt_UniqueInstanceNo.Focus();
    }
  }
  //Search
  #region Functions
  protected void btn_UniqueInstanceNo_Click(object sender, System.EventArgs e)
  {
    // Searches only when the page's validators pass.
    if (this.Page.IsValid)
    {
      this.sub_Update_Search(this.hf_SampleNo.Value, "0", "", "", this.txt_UniqueInstanceNo.Text);
    }
  }
  protected void btn_AccountNo_Click(object sender, System.EventArgs e)
  {
    if (this.Page.IsValid)
    {
      this.sub_Update_Search(this.hf_SampleNo.Value, "0", this.txt_AccountNo.Text, "", "0");
    }
  }
  protected void btn_AccountName_Click(object sender, System.EventArgs e)
  {
    this.sub_Update_Search(this.hf_SampleNo.Value, "0", "", this.txt_AccountName.Text, "0");
  }
  protected void btn_TransactionNo_Click(object sender, System.EventArgs e)
  {
    if (this.Page.IsValid)
    {
      this.sub_Update_Search(this.hf_SampleNo.Value, this.txt_TransactionNo.Text, "", "", "0");
    }
  }
  /// <summary>
  /// Each caller fills one search key and sends neutral values for the rest: "0" for transaction
  /// and instance numbers, "" for account fields. The text boxes are then rewritten so that only
  /// the searched field keeps a value, e.g. an account number search with "A1" clears the
  /// transaction and instance boxes. Clearing the selection, rebinding and hiding the header stop a
  /// stale row from staying on screen.
  /// </summary>
  private void sub_Update_Search(string SampleNo, string TransactionNo, string AccountNo, string AccountName, string UniqueInstanceNo)
  {
    this.sql_Search.SelectParameters["SampleNo" ].DefaultValue = SampleNo;
    this.sql_Search.SelectParameters["TransactionNo" ].DefaultValue = TransactionNo;
    this.sql_Search.SelectParameters["FromDate" ].DefaultValue = this.txt_FromDate.Text;
    this.sql_Search.SelectParameters["ToDate" ].DefaultValue = this.txt_ToDate.Text;
    this.sql_Search.SelectParameters["AccountNo" ].DefaultValue = AccountNo;
    this.sql_Search.SelectParameters["AccountName" ].DefaultValue = AccountName;
    this.sql_Search.SelectParameters["UniqueInstanceNo" ].DefaultValue = UniqueInstanceNo;
    this.txt_TransactionNo.Text = TransactionNo == "0" ? "" : TransactionNo;
    this.txt_UniqueInstanceNo.Text = UniqueInstanceNo == "0" ? "" : UniqueInstanceNo;
    this.txt_AccountNo.Text = AccountNo == "0" ? "" : AccountNo;
    this.txt_AccountName.Text = AccountName == "" ? "" : AccountName;
    this.dgv_Search.SelectedIndex = -1;
    this.dgv_Search.DataBind();
    this.uc_CaseHeader.Visible = false;
  }
  #endregion
  //Menu
  #region MenuHandlers
  protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
  {
    // The menu item's Value is used directly as the MultiView index (0 search, 1 result, 2
    // checklist); a non-numeric value makes Int32.Parse throw.
    Int32 intViewIndex = Int32.Parse(e.Item.Value);
    this.MultiViewMain.ActiveViewIndex = intViewIndex;
    if (intViewIndex == 0) //Search
    {
      // The result and checklist items stay disabled until another row is selected.
      this.MenuMain.Items[1].Enabled = false;
      this.MenuMain.Items[2].Enabled = false;
      this.dgv_Search.SelectedIndex = -1;
      this.uc_IntakeformEdit.Visible = false;
    }
    if (intViewIndex == 1) //Result text
    {
      // Rebuilds the result view from the grid's current selection, so a row must be selected;
      // SelectedDataKey is null when SelectedIndex is -1.
      this.dgv_Search_SelectedIndexChanged(null, null);
    }
    if (intViewIndex == 2) //Checklist
    {
      this.uc_IntakeformEdit.Refresh(this.hf_UniqueInstanceNo.Value, "0", "Yes");
    }
  }
  /// <summary>
  /// Does the same reset as the search branch of the menu handler and also marks the search item as
  /// selected.
  /// </summary>
  protected void btn_Return_Click(object sender, System.EventArgs e)
  {
    this.MultiViewMain.ActiveViewIndex = 0;
    this.MenuMain.Items[0].Selected = true;
    this.MenuMain.Items[1].Enabled = false;
    this.MenuMain.Items[2].Enabled = false;
    this.dgv_Search.SelectedIndex = -1;
    this.uc_IntakeformEdit.Visible = false;
  }
  #endregion
  #region ButtonHandlers_SearchResults
  protected void dgv_Search_SelectedIndexChanged(object sender, System.EventArgs e)
  {
    // Callers that pass null sender still reach this line, so it always reads whichever grid row
    // is currently selected.
    this.hf_UniqueInstanceNo.Value = this.dgv_Search.SelectedDataKey["UniqueInstanceNo"].ToString();
    //Add Forms Check List
    this.uc_IntakeformEdit.Refresh(this.hf_UniqueInstanceNo.Value, "0", "Yes");
    this.uc_IntakeformEdit.Visible = true;
    var Option = "Existing";
    this.uc_CaseHeader.Refresh(Option, this.hf_UniqueInstanceNo.Value);
    this.uc_CaseHeader.Visible = true;
    this.MenuMain.Items[1].Enabled = true;
    this.MultiViewMain.ActiveViewIndex = 1;
    this.MenuMain.Items[1].Selected = true;
    this.MenuMain.Items[2].Enabled = true;
    //Initializa SampleRouting
    string[] Params, Values; DataTable dt;
    // The "Select" option returns the saved routing, QR team and auditor, and only row 0 is read,
    // so the procedure must return at least one row.
    Params = new string[2] { "Option", "UniqueInstanceNo" };
    Values = new string[2] { "Select", this.hf_UniqueInstanceNo.Value };
    dt = PhoenixUtils.sub_StoredProcedure_DataTable("p11_Update_IntakeForm_SampleRouting", Params, Values);
    this.lb_SampleRouting.Text = dt.Rows[0]["SampleRoutingTitle"].ToString();
    this.lb_QRTeam.Text = dt.Rows[0]["QRTeamName"].ToString();
    this.lb_Auditor.Text = dt.Rows[0]["Auditor"].ToString();
    // Every load resets the editing controls, so the user must walk through routing, QR team and
    // auditor again before Update is enabled.
    this.btn_Update.Enabled = false;
    this.ddl_SampleRouting.SelectedIndex = -1;
    this.ddl_QRTeam.Enabled = false;
    this.ddl_Auditor.Enabled = false;
    Params = new string[2] { "Option", "UniqueInstanceNo" };
    Values = new string[2] { "GetSampleRoutings", this.hf_UniqueInstanceNo.Value };
    // The routing list depends on the instance, while QR teams and auditors are first loaded with
    // "0" and then narrowed by the cascade handlers.
    PhoenixUtils.sub_DropDown(this.ddl_SampleRouting, "p11_Update_IntakeForm_SampleRouting", Params, Values);
    Params = new string[2] { "Option", "UniqueInstanceNo" };
    Values = new string[2] { "GetQRTeams", "0"};
    PhoenixUtils.sub_DropDown(this.ddl_QRTeam, "p11_Update_IntakeForm_SampleRouting", Params, Values);
    Params = new string[2] { "Option", "UniqueInstanceNo" };
    Values = new string[2] { "GetAuditors", "0" };
    PhoenixUtils.sub_DropDown(this.ddl_Auditor, "p11_Update_IntakeForm_SampleRouting", Params, Values);
  }
  /// <summary>
  /// Raised by the intake form control: it shows the result view first and then reloads the details
  /// for the grid's current selection.
  /// </summary>
  private void sub_Read_UniqueInstanceNo(object sender, EventArgs e)
  {
    this.btn_Checklist_Click(null, null);
    this.dgv_Search_SelectedIndexChanged(null, null);
  }
  /// <summary>
  /// Enables and selects menu item 1 and switches the MultiView to view 1.
  /// </summary>
  protected void btn_Checklist_Click(object sender, EventArgs e)
  {
    Int32 intViewIndex = 1;
    this.MenuMain.Items[intViewIndex].Enabled = true;
    this.MultiViewMain.ActiveViewIndex = intViewIndex;
    this.MenuMain.Items[intViewIndex].Selected = true;
  }
  #endregion
  #endregion
  #region Local Events
  protected void sub_SampleSelected(Object sender, EventArgs e)
  {
    // Later searches pass this value as their SampleNo parameter.
    this.hf_SampleNo.Value = this.uc_SampleDropDown.SampleNo;
  }
  #endregion
  protected void btn_Update_Click(object sender, EventArgs e)
  {
    string[] Params, Values;
    // Names and values are matched by position, six of each, for the "Update" option.
    Params = new string[6] { "Option", "UniqueInstanceNo", "SampleRoutingNo", "QRTeamNo", "AuditorNo", "UserNo" };
    Values = new string[6] { "Update", this.hf_UniqueInstanceNo.Value, this.ddl_SampleRouting.SelectedValue, this.ddl_QRTeam.SelectedValue, this.ddl_Auditor.SelectedValue, this.hf_UserNo.Value };
    PhoenixUtils.sub_StoredProcedure_NonQuery("p11_Update_IntakeForm_SampleRouting", Params, Values);
    // Reloading shows the saved values in the labels and resets the dropdowns.
    this.dgv_Search_SelectedIndexChanged(null, null);
  }
  protected void ddl_SampleRouting_SelectedIndexChanged(object sender, EventArgs e)
  {
    string[] Params, Values;
    // QR teams are filtered by the chosen routing; the auditor list goes back to the "0" load and
    // is locked until a QR team is picked.
    Params = new string[2] { "Option", "SampleRoutingNo" };
    Values = new string[2] { "GetQRTeams", this.ddl_SampleRouting.SelectedValue };
    PhoenixUtils.sub_DropDown(this.ddl_QRTeam, "p11_Update_IntakeForm_SampleRouting", Params, Values);
    Params = new string[2] { "Option", "UniqueInstanceNo" };
    Values = new string[2] { "GetAuditors", "0" };
    PhoenixUtils.sub_DropDown(this.ddl_Auditor, "p11_Update_IntakeForm_SampleRouting", Params, Values);
    this.btn_Update.Enabled = false;
    this.ddl_QRTeam.Enabled = true;
    this.ddl_Auditor.Enabled = false;
  }
  protected void ddl_QRTeam_SelectedIndexChanged(object sender, EventArgs e)
  {
    string[] Params, Values;
    // Auditors are filtered by the chosen QR team, and Update stays off until an auditor is
    // picked.
    Params = new string[2] { "Option", "QRTeamNo" };
    Values = new string[2] { "GetAuditors", this.ddl_QRTeam.SelectedValue };
    PhoenixUtils.sub_DropDown(this.ddl_Auditor, "p11_Update_IntakeForm_SampleRouting", Params, Values);
    this.btn_Update.Enabled = false;
    this.ddl_Auditor.Enabled = true;
  }
  protected void ddl_Auditor_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Choosing an auditor is the last step, so it is the only handler that enables Update.
    this.btn_Update.Enabled = true;
  }
}
