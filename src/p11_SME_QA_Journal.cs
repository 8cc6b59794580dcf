/*
 * Lists SME questions and answers in two grids over a date range, and lets the signed-in user
 * answer a question or open a case's detail. A menu and a two-view MultiView switch between the
 * lists (view 0) and the case-detail control (view 1). Row commands store the chosen row's keys in
 * hidden fields, which later handlers read. An example is hf_UniqueQANo, set by an Answer command
 * and used when the answer is submitted. Dates typed by the user reach the hidden fields only
 * through the Go button.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

public partial class p11_SME_QA_Journal : System.Web.UI.Page
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.app_global_asax ApplicationInstance
    {
        get { return (ASP.app_global_asax)this.Context.ApplicationInstance; }
    }
    public new Site Master
    {
        get { return (Site)base.Master; }
    }

    /// <summary>
    /// The case-detail event is subscribed on every request, not only the first, because handler
    /// wiring does not survive a postback. Without it, the control's event raised on a postback
    /// would go unhandled.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_CaseDetail.uc_UniqueInstanceNo += new EventHandler(sub_FromCaseDetail);
        if (!IsPostBack)
        {
            Session["StageNo"] = "3";
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "SME QA Journal";
            }

            String UserNo = "" + 14493;
            UserNo = (Request.QueryString["UserNo"] != null) ? Request.QueryString["UserNo"] : UserNo;
            UserNo = "0";
            // Without a session user, or when FakeUserNo is set, the user goes to the login page
            // and the return skips the rest of the setup.
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
                hf_SamUserNo.Value = Session["UserNo"].ToString();
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);

            // The default range is the last seven days up to today. The text uses the server
            // culture's short date format, while Go parses only en-US M/d/yyyy.
            txt_StartDate.Text = DateTime.Today.AddDays(-7).ToShortDateString();
            txt_EndDate.Text = DateTime.Today.ToShortDateString();
            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;

            dgv_Question.DataBind();
            dgv_Answer.DataBind();

        }

    }

    /// <summary>
    /// Raised by the case-detail control: it switches back to the list view and rebinds both grids
    /// so changes made in the detail show up.
    /// </summary>
    private void sub_FromCaseDetail(object sender, EventArgs e)
    {
        MenuMain.Items[0].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
        dgv_Answer.DataBind();
        dgv_Question.DataBind();
    }

    /// <summary>
    /// Each menu item's Value must be a view index, and int.Parse throws on anything else. Choosing
    /// view 0 disables the detail item, so view 1 can then only be reached through a row command.
    /// </summary>
    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        int viewIndex = int.Parse(e.Item.Value);

        MultiViewMain.ActiveViewIndex = viewIndex;
        if (viewIndex == 0)
        {
            MenuMain.Items[1].Enabled = false;
        }
        if (viewIndex == 1)
        {
            MenuMain.Items[1].Enabled = true;
        }
    }

    /// <summary>
    /// The item is enabled before it is selected, because a disabled menu item cannot be shown as
    /// selected.
    /// </summary>
    protected void sub_GoToView(int i)
    {
        MenuMain.Items[i].Enabled = true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;
    }

     // RETURN
    protected void btn_Return_Click(object sender, EventArgs e)
    {
        sub_GoToView(0);
        // sub_GoToView enabled only item 0, so the detail item is disabled here to hide it again.
        MenuMain.Items[1].Enabled = false;

    }

    /// <summary>
    /// The src attribute is removed as well as the panel being hidden, so the child page is not
    /// loaded again on the next render.
    /// </summary>
    protected void btn_CloseQuestion_Click(object sender, EventArgs e)
    {
        pnl_iframeView.Attributes.Remove("class");
        ifm_Child.Attributes.Remove("src");
        pnl_iframeView.Visible = false;
        dgv_Question.DataBind();
        dgv_Answer.DataBind();
    }

    /// <summary>
    /// Nothing is exported from an empty grid.
    /// </summary>
    protected void ibt_Excel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        if (dgv_Question.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(dgv_Question, lbl_Question.Text);
        }
    }

    protected void ibt_Excel_Click2(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        if (dgv_Answer.Rows.Count > 0)
        {
            PhoenixUtils.exportToExcel(dgv_Answer, lbl_Answer.Text);
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        if (this.Page.IsValid)
        {
            DateTime startDate_Out;
            DateTime endDate_Out;
            bool s = DateTime.TryParseExact(txt_StartDate.Text, "M/d/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out startDate_Out);
            bool r = DateTime.TryParseExact(txt_EndDate.Text, "M/d/yyyy", new CultureInfo("en-US"), DateTimeStyles.None, out endDate_Out);
            // If either date fails to parse, both fall back to the last seven days. A day-first or
            // dotted date fails this way.
            if (!s || !r)
            {
                txt_StartDate.Text = DateTime.Today.AddDays(-7).ToShortDateString();
                txt_EndDate.Text = DateTime.Today.ToShortDateString();
            }
            hf_StartDate.Value = txt_StartDate.Text;
            hf_EndDate.Value = txt_EndDate.Text;
        }
    }

    /// <summary>
    /// CommandArgument is the row index. Selecting that row lets SelectedDataKey read its keys,
    /// which must be listed in the grid's DataKeyNames.
    /// </summary>
    protected void dgv_Question_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = sender as GridView;
        dgv.SelectedIndex = Convert.ToInt32(e.CommandArgument.ToString());
        hf_UniqueQANo.Value = dgv.SelectedDataKey["UniqueQANo"].ToString();

        if (e.CommandName == "Answer")
        {
            // With no rows there is nothing to answer, so entry and submit are turned off.
            if (dgv_Question.Rows.Count == 0)
            {
                txt_Question.Enabled = false;
                btn_Submit.Enabled = false;
            }
            else
            {
                pnl_Question.Visible = true;
                txt_Question.Enabled = true;
                txt_Question.Focus();
                btn_Submit.Enabled = true;
            }
        }

        // Detail opens view 1 and loads the case-detail control with the row's instance number and
        // the current user.
        if (e.CommandName == "Detail")
        {
            dgv.SelectedIndex = Convert.ToInt32(e.CommandArgument.ToString());
            hf_UniqueInstanceNo.Value = dgv.SelectedDataKey["UniqueInstanceNo"].ToString();
            sub_GoToView(1);
            uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");
        }

    }

    /// <summary>
    /// Every command on the answer grid opens the case detail for that row.
    /// </summary>
    protected void dgv_Answer_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridView dgv = sender as GridView;
        dgv.SelectedIndex = Convert.ToInt32(e.CommandArgument.ToString());
        hf_UniqueInstanceNo.Value = dgv.SelectedDataKey["UniqueInstanceNo"].ToString();

        sub_GoToView(1);
        uc_CaseDetail.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, "Yes");
    }

    protected void btn_Submit_Click(object sender, EventArgs e)
    {
        Validate();
        if (this.Page.IsValid)
        {
            string[] keys, values;
            keys = new string[] {"Option", "SAMUserNo", "Question", "UniqueQANo"};
            // hf_UniqueQANo holds the question picked by the last Answer command, so submitting
            // without one sends whatever value it still holds.
            values = new string[] { "InsertMyAnswer", hf_SamUserNo.Value, txt_Question.Text, hf_UniqueQANo.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_List_SMEQuestion", keys, values);
        
            // The box is cleared and both grids are rebound so the new answer appears.
            txt_Question.Text = "";
            dgv_Question.DataBind();
            dgv_Answer.DataBind();
        }

    }

    /// <summary>
    /// The answer panel is hidden when the question grid is empty, so no entry box remains without
    /// a question to answer.
    /// </summary>
    protected void dgv_Question_DataBound(object sender, EventArgs e)
    {
        if (dgv_Question.Rows.Count == 0)
        {
            pnl_Question.Visible = false;
        }
    }
}
