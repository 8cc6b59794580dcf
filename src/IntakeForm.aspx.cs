/*
 * Lists intake forms in a grid and switches, through a menu tied to a multi-view, between the list
 * (index 0), an edit view (1) and a new-form view (2). Hidden fields carry state across postbacks:
 * the signed-in user number, the "Yes"/"No" released filter and the selected UniqueInstanceNo and
 * SampleNo. Row commands fill those fields and then either open the edit control or release the
 * form. When either child control raises uc_UniqueInstanceNo, the page returns to the
 * work-in-progress list and rebinds it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using telririx;
using System.Drawing;
using System.Data.SqlClient;

public partial class p11_IntakeForm : System.Web.UI.Page
{
    /// <summary>
    /// Suffix for the footer count; a new page object is created per request, so each request
    /// starts with the plural form.
    /// </summary>
    private string Record = " Records";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Wired on every request, postbacks included, because event subscriptions are not kept
        // between requests and the child controls' events would otherwise go unhandled.
        uc_IntakeFormNew.uc_UniqueInstanceNo += new System.EventHandler(sub_Read_UniqueInstanceNo);
        uc_IntakeformEdit.uc_UniqueInstanceNo += new System.EventHandler(sub_Read_UniqueInstanceNo);

        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null) Master.MenuTitle = Request.QueryString["MenuTitle"];
            else Master.MenuTitle = "Intake Form Setup";

            // Detect User Number from Address Bar
            string str_UserNo = "15837";

            str_UserNo = Request.QueryString["UserNo"] != null ? Request.QueryString["UserNo"] : str_UserNo;

            str_UserNo = "0";
            // The page continues only when a UserNo is in session and no FakeUserNo is set; in any
            // other case it redirects to the login page and stops loading.
            if (Session["UserNo"] != null && Session["FakeUserNo"] == null)
            {
                hf_SamUserNo.Value = Session["UserNo"].ToString();

            }
            else
            {
                System.Web.Security.FormsAuthentication.RedirectToLoginPage();
                return;
            }

            Master.setUserName(hf_SamUserNo.Value);            
        }

    }

    /// <summary>
    /// One of the child user controls has read the current UniqueInstanceNo value
    /// Therefore I have to do a number of things here.
    /// </summary>
    void sub_Read_UniqueInstanceNo(object sender, EventArgs e)
    {
        // Edit (item 1) stays disabled until a grid row is chosen.
        MenuMain.Items[0].Enabled = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = true;

        MenuMain.Items[0].Selected = true;
        MultiViewMain.ActiveViewIndex = 0;

        hf_Released.Value = "No";
        lbl_Link.Text = "Show Released Intake Forms";
        // Resets the grid to unreleased forms, matching the "No" flag and link text set just
        // above.
        sql_Primary.SelectParameters["Option"].DefaultValue = "Select";
        sql_Primary.SelectParameters["Released"].DefaultValue = hf_Released.Value;
        dgv_Primary.DataBind();
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        PhoenixGridView dgv = dgv_Primary;

        // Unreleased rows offer Release and Edit; released rows hide Release and offer View only.
        foreach (GridViewRow gr in dgv.Rows)
        {
            if (hf_Released.Value == "No")
            {
                (gr.FindControl("btn_Release") as Button).Visible = true;
                (gr.FindControl("btn_Edit") as Button).Text = "Edit";
            }
            else
            {
                (gr.FindControl("btn_Release") as Button).Visible = false;
                (gr.FindControl("btn_Edit") as Button).Text = "View";
            }
        }
        sub_GridStyle(dgv);

    }
    protected void sub_GridStyle(GridView gv)
    {
        if (gv.Rows.Count > 0)
        {
            gv.FooterStyle.BackColor = System.Drawing.Color.White;
            gv.FooterStyle.ForeColor = System.Drawing.Color.Black;
            gv.HeaderStyle.BackColor = System.Drawing.Color.LightGray;
            gv.HeaderStyle.ForeColor = System.Drawing.Color.Black;
            // One row gives "1 Record"; five rows give "5 Records".
            if (gv.Rows.Count == 1) Record = " Record";
            // Needs a footer row with at least two cells, or the indexing fails.
            gv.FooterRow.Cells[1].Text = gv.Rows.Count.ToString() + Record;
        }
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value must be a numeric view index; a non-numeric value makes int.Parse
        // throw.
        int i = int.Parse(e.Item.Value);
        MultiViewMain.ActiveViewIndex = i;

        if (i == 0)
        {
            MenuMain.Items[1].Enabled = false;
            MenuMain.Items[2].Enabled = true;
            // Going back to the list clears the selected form.
            hf_UniqueInstanceNo.Value = "0";
        }

        if (i == 2)
        {
            MenuMain.Items[1].Enabled = false;
            // The new-form control is reloaded for the signed-in user each time its view is
            // opened.
            uc_IntakeFormNew.Refresh(hf_SamUserNo.Value);
        }
    }
    protected void dgv_Primary_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is treated as the row index on the current grid page; the DataKeys must
        // include UniqueInstanceNo and SampleNo.
        int i = System.Convert.ToInt32(e.CommandArgument.ToString());
        dgv_Primary.SelectedIndex = i;
        hf_UniqueInstanceNo.Value = dgv_Primary.SelectedDataKey["UniqueInstanceNo"].ToString();
        hf_SampleNo.Value = dgv_Primary.SelectedDataKey["SampleNo"].ToString();

        if (e.CommandName == "Select")
        {
            hf_ItemCommand.Value = "Blank";
            MenuMain.Items[1].Enabled = true;
            MultiViewMain.ActiveViewIndex = 1;
            MenuMain.Items[1].Selected = true;
            // The released flag is passed so the edit control can reflect whether the form is
            // released.
            uc_IntakeformEdit.Refresh(hf_UniqueInstanceNo.Value, hf_SamUserNo.Value, hf_Released.Value);
        }


        if (e.CommandName == "Release")
        {
            // The update is run with DetailView set to "ReleaseToQA", and the grid is rebound so
            // the released row leaves the work-in-progress list.
            sql_IntakeForm.UpdateParameters["DetailView"].DefaultValue = "ReleaseToQA";
            sql_IntakeForm.Update();
            dgv_Primary.DataBind();
        }
    }

    protected void btn_Return_Click(object sender, EventArgs e)
    {
        MenuMain.Items[0].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
        MenuMain.Items[1].Enabled = false;
        MenuMain.Items[2].Enabled = true;
    }

    protected void lbt_Line_Click(object sender, EventArgs e)
    {
        // The link text itself records which list is showing, so each click toggles between
        // released and unreleased forms.
        if (lbl_Link.Text == "Show Released Intake Forms")
        {
            hf_Released.Value = "Yes";
            lbl_Link.Text = "Return to Work In Progress";
            sql_Primary.SelectParameters["Released"].DefaultValue = hf_Released.Value;
            dgv_Primary.DataBind();
        }
        else
        {
            hf_Released.Value = "No";
            lbl_Link.Text = "Show Released Intake Forms";
            sql_Primary.SelectParameters["Released"].DefaultValue = hf_Released.Value;
            dgv_Primary.DataBind();
        }
    }
    protected void sql_IntakeForm_Updated(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e)
    {
        // After an update, the page returns to the list with Edit disabled and reloads the grid.
        MenuMain.Items[0].Enabled = true;
        MultiViewMain.ActiveViewIndex = 0;
        MenuMain.Items[0].Selected = true;
        MenuMain.Items[1].Enabled = false;

        dgv_Primary.DataBind();
    }
    protected void sub_ControlButtons(DetailsView dv)
    {
        string str_Mode = dv.CurrentMode.ToString();
        if (dv.Rows.Count > 0)
        {

            // The mode is compared by its enum name; Edit is disabled both while editing and for
            // released forms.
            if (str_Mode == "Edit" || hf_Released.Value == "Yes")
            {
                Button btn3 = (Button)dv.FindControl("btn_Edit");
                btn3.Enabled = false;

            }

            // In read-only mode, Cancel and Update are hidden; FindControl must find every named
            // button, or the cast result is null and the property set throws.
            if (str_Mode == "ReadOnly")
            {
                Button btn1 = (Button)dv.FindControl("btn_Cancel");
                btn1.Visible = false;
                Button btnUp = (Button)dv.FindControl("btn_Update");
                btnUp.Visible = false;
            }
        }
    }
    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // The pop-up buttons only pass the action on to the new-form control.
        uc_IntakeFormNew.ClosePopUp();
    }

    protected void btn_SavePopUp_Click(object sender, EventArgs e)
    {
        uc_IntakeFormNew.SavePopUp();
    }
    /// <summary>
    /// Enables, shows and selects view i; i must be a valid menu and view index.
    /// </summary>
    protected void sub_GoToView(int i)
    {
        MenuMain.Items[i].Enabled= true;
        MultiViewMain.ActiveViewIndex = i;
        MenuMain.Items[i].Selected = true;

    }
}
