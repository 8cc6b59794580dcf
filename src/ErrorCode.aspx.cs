/*
 * Lists error codes in a grid and filters them by a category cascade, free search text or
 * single-attribute search dropdowns, and maintains lookup attribute values through a grid paired
 * with a details view. The dropdowns are filled from stored procedures or a lookup query on the
 * first request. Each filter handler builds a SqlDataSource with its own stored procedure and
 * parameters and binds dgv_ErrorCode. Selecting a grid row stores its key in hf_ErrorCode and
 * switches MultiViewMain to view 1, and removed codes can be restored from a second grid. The
 * cascade has a fixed order: category, then tNPS, then category grouping, because each list is
 * queried with the selections above it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using telririx;

public partial class ErrorCode : System.Web.UI.Page
{
    /// <summary>
    /// Read from PhoenixUtils once per page instance and shared by every query this page builds.
    /// </summary>
    string MyConnectionString = PhoenixUtils.MyConnectionString;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding runs only on the first request, because rebinding a dropdown resets its
        // selection and the postback handlers read the user's current choices.
        if (!IsPostBack)
        {
            // Encoded so the query-string title is shown as literal text, not markup.
            lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);

            // advanced search
            sub_Load_ErrorCategory();
            // get_tNPS must run before get_CategoryGrouping, which sends cbb_TNPS.SelectedValue.
            // Both read cbb_ErrorCategory, so sub_Load_ErrorCategory has to bind it first.
            get_tNPS();
            get_CategoryGrouping();

            // Attribute DropDown
            sub_AttributeDropDown("tNPS", cbb_TNPSSearch);
            sub_AttributeDropDown("CategoryGrouping", cbb_CategoryGroupingSearch);
            sub_AttributeDropDown("BusinessOwner", cbb_BusinessOwnerSearch);
            sub_AttributeDropDown("Attribute", cbb_Attribute);

            // Binds the main grid using whichever category item is selected once the category list
            // has been bound.
            sub_GetErrorCodeList();

            // get Removed ErrorCodes
            sub_ReloadDeleted();
        }
    }

    // get Removed ErrorCodes
    protected void sub_ReloadDeleted()
    {
        // Names and values are parallel arrays: element i of the names is paired with element i of
        // the values, so both arrays must keep the same length and order.
        string[] p_StrParaName = { "Option" };
        string[] p_StrParaValue = { "D" };
        PhoenixUtils.sub_GridView(dgv_Removed, "sam7_SaveErrorCode", p_StrParaName, p_StrParaValue);

        // The row-count guard keeps FooterRow from being touched when the grid bound no rows.
        if (dgv_Removed.Rows.Count > 0)
        {
            dgv_Removed.FooterRow.Visible = false;
        }
    }

    /// <summary>
    /// After an insert, the grid is rebound so the new record shows up in the list.
    /// </summary>
    protected void ddv_ErrorCode_ItemInserted(object sender, DetailsViewInsertedEventArgs e)
    {
        dgv_ErrorCode.DataBind();
    }

    /// <summary>
    /// Every non-null value is HTML-encoded before the insert reaches the data source, so the
    /// stored text holds entities. For example, "&lt;b&gt;" is stored as "&amp;lt;b&amp;gt;". Null
    /// values are left null.
    /// </summary>
    protected void ddv_ErrorCode_ItemInserting(object sender, DetailsViewInsertEventArgs e)
    {
        for (int i = 0; i < e.Values.Count; i++)
        {
            if (e.Values[i] != null) e.Values[i] = Server.HtmlEncode(e.Values[i].ToString());
        }
    }    

    /// <summary>
    /// Rebinds the details view rather than the grid, so it shows the values that were just saved.
    /// </summary>
    protected void ddv_ErrorCode_ItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
    {
        ddv_ErrorCode.DataBind();
    }

    /// <summary>
    /// Applies the same encoding rule as inserts, but to the new values only.
    /// </summary>
    protected void ddv_ErrorCode_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
    {
        for (int i = 0; i < e.NewValues.Count; i++)
        {
            if (e.NewValues[i] != null) e.NewValues[i] = Server.HtmlEncode(e.NewValues[i].ToString());
        }
    }
    protected void ddv_ErrorCode_ItemDeleted(object sender, DetailsViewDeletedEventArgs e)
    {
        dgv_ErrorCode.DataBind();
    }

    /// <summary>
    /// Dispatches the details view buttons by command name. Edit, Insert and Cancel switch the
    /// view's mode. Return selects menu item 0 and shows view 0. Unknown names are ignored, and any
    /// exception is shown in lbl_ErrorMessage.
    /// </summary>
    protected void bt_dvCommand(object sender, CommandEventArgs e)
    {
        try
        {
            switch (e.CommandName)
            {
                case "Edit":
                    ddv_ErrorCode.ChangeMode(DetailsViewMode.Edit);

                    break;
                case "Insert":
                    ddv_ErrorCode.ChangeMode(DetailsViewMode.Insert);

                    break;
                case "Cancel":
                    ddv_ErrorCode.ChangeMode(DetailsViewMode.ReadOnly);                    
                    break;
                case "Return":
                    MenuMain.Items[0].Selected = true;
                    MultiViewMain.ActiveViewIndex = 0;
                    break;

                default: break;
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "bt_dvCommand: " + ex.Message;
        }
    }

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        sub_GetErrorCodeList();
    }

    /// <summary>
    /// Filters by the category's displayed text through SelectedItem.Text, whereas the cascade
    /// handlers send SelectedValue numbers.
    /// </summary>
    protected void sub_GetErrorCodeList()
    {
        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();
            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeUpdate";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("Category", cbb_ErrorCategory.SelectedItem.Text);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }
    }

    #region advanced search

    protected void sub_Load_ErrorCategory()
    {
        SqlDataSource mySource = new SqlDataSource();
        mySource.ConnectionString = MyConnectionString;
        // Prepends a placeholder row whose LookupNo is 0, so a value of "0" means nothing is
        // chosen. UNION also drops duplicate rows, and deleted entries are excluded.
        mySource.SelectCommand = "select 0 as LookupNo, '-- Select Category --' as LookupTitle union select LookUpNo, LookupTitle from smart.Sam_system_codelist where LookupCategory ='ErrorCategory' and deleted = 0";
        mySource.SelectCommandType = SqlDataSourceCommandType.Text;
        cbb_ErrorCategory.DataValueField = "LookUpNo";
        cbb_ErrorCategory.DataTextField = "LookupTitle";
        cbb_ErrorCategory.DataSource = mySource;
        cbb_ErrorCategory.DataBind();
    }

    /// <summary>
    /// A shared binder for the search dropdowns and the attribute list. The stored procedure
    /// receives the attribute name, and its result must carry LookUpNo and LookupTitle columns.
    /// </summary>
    protected void sub_AttributeDropDown(string mAttribute, DropDownList mDropDownList)
    {
        SqlDataSource mySource = new SqlDataSource();
        mySource.ConnectionString = MyConnectionString;
        mySource.SelectCommand = "smart.sam5_AttributeDropDown";
        mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
        mySource.SelectParameters.Add("Attribute", mAttribute);
        mDropDownList.DataValueField = "LookUpNo";
        mDropDownList.DataTextField = "LookupTitle";
        mDropDownList.DataSource = mySource;
        mDropDownList.DataBind();
    }

    #endregion
    
    /// <summary>
    /// Refreshes the grid, then reloads the tNPS list and then the grouping list, in that order,
    /// because grouping depends on the freshly bound tNPS selection.
    /// </summary>
    protected void cbb_ErrorCategory_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_GetErrorCodeList();
        get_tNPS();
        get_CategoryGrouping();
    }

    /// <summary>
    /// Reloads the grid by category text, then again through the cascade filter in sub_loadPrimary,
    /// which binds dgv_ErrorCode last.
    /// </summary>
    protected void cbb_BusinessOwner_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_GetErrorCodeList();

        sub_loadPrimary();
    }

    #region advanced search

    /// <summary>
    /// The tNPS choices depend only on the selected category number.
    /// </summary>
    protected void get_tNPS()
    {
        SqlDataSource mySource = new SqlDataSource();
        mySource.ConnectionString = MyConnectionString;
        mySource.SelectCommand = "smart.sam5_GetTNPSList";
        mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
        mySource.SelectParameters.Add("ErrorCategoryNo", cbb_ErrorCategory.SelectedValue);
        cbb_TNPS.DataValueField = "LookUpNo";
        cbb_TNPS.DataTextField = "LookupTitle";
        cbb_TNPS.DataSource = mySource;
        cbb_TNPS.DataBind();
    }

    /// <summary>
    /// The grouping choices depend on both the category number and the tNPS number.
    /// </summary>
    protected void get_CategoryGrouping()
    {
        SqlDataSource mySource = new SqlDataSource();
        mySource.ConnectionString = MyConnectionString;
        mySource.SelectCommand = "smart.sam5_GetCategoryGroupingList";
        mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
        mySource.SelectParameters.Add("ErrorCategoryNo", cbb_ErrorCategory.SelectedValue);
        mySource.SelectParameters.Add("tNPSNo", cbb_TNPS.SelectedValue);
        cbb_CategoryGrouping.DataValueField = "LookUpNo";
        cbb_CategoryGrouping.DataTextField = "LookupTitle";
        cbb_CategoryGrouping.DataSource = mySource;
        cbb_CategoryGrouping.DataBind();
    }

    /// <summary>
    /// Applies all three cascade selections at once.
    /// </summary>
    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeListFilter";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("ErrorCategoryNo", cbb_ErrorCategory.SelectedValue);
            mySource.SelectParameters.Add("tNPSNo", cbb_TNPS.SelectedValue);
            mySource.SelectParameters.Add("CategoryGroupNo", cbb_CategoryGrouping.SelectedValue);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }

        // Clears the search box so it does not suggest that a text filter is still in effect.
        txt_Search.Text = "";
    }

    /// <summary>
    /// Re-lists by category only. sub_Reload_ErrorCode sends "0" for tNPS and grouping.
    /// </summary>
    protected void btn_Reset_Click(object sender, EventArgs e)
    {
        try
        {
            sub_Reload_ErrorCode();
            txt_Search.Text = "";
        }

        catch (Exception)
        {
            lbl_ErrorMessage.Text = "";
        }
    }

    /// <summary>
    /// Saves one code through a stored procedure. The code text comes from an "ErrorCode" TextBox
    /// found in the grid, and the detail text comes from "txt_Detail" in the details view.
    /// </summary>
    protected void sub_SaveErrorCode()
    {
        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlCommand xCmd = new SqlCommand("smart.sam5_ErrorCodeSave", sqlConn);
            xCmd.CommandType = CommandType.StoredProcedure;

            xCmd.Parameters.Add(new SqlParameter("@ErrorCode", ((TextBox)dgv_ErrorCode.FindControl("ErrorCode")).Text));
            xCmd.Parameters.Add(new SqlParameter("@ErrorDetail", ((TextBox)ddv_ErrorCode.FindControl("txt_Detail")).Text));

            xCmd.ExecuteNonQuery();
        }
    }

    #endregion

    /// <summary>
    /// Free-text search. Only the SearchText parameter is sent.
    /// </summary>
    protected void btn_Find_Click(object sender, EventArgs e)
    {
        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeList";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("SearchText", txt_Search.Text);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }
    }

    /// <summary>
    /// Each search dropdown resets the other two and the whole cascade to index 0, the placeholder
    /// entries, so exactly one criterion applies. The stored procedure then receives only
    /// BusinessOwnerNo.
    /// </summary>
    protected void cbb_BusinessOwnerSearch_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Search.Text = "";

        cbb_TNPSSearch.SelectedIndex = 0;
        cbb_CategoryGroupingSearch.SelectedIndex = 0;

        cbb_ErrorCategory.SelectedIndex = 0;
        cbb_TNPS.SelectedIndex = 0;
        cbb_CategoryGrouping.SelectedIndex = 0;

        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeList";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("BusinessOwnerNo", cbb_BusinessOwnerSearch.SelectedValue);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }
    }

    /// <summary>
    /// Same pattern as the business-owner search, sending only tNPSNo.
    /// </summary>
    protected void cbb_TNPSSearch_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Search.Text = "";

        cbb_BusinessOwnerSearch.SelectedIndex = 0;
        cbb_CategoryGroupingSearch.SelectedIndex = 0;

        cbb_ErrorCategory.SelectedIndex = 0;
        cbb_TNPS.SelectedIndex = 0;
        cbb_CategoryGrouping.SelectedIndex = 0;

        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeList";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("tNPSNo", cbb_TNPSSearch.SelectedValue);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }
    }

    /// <summary>
    /// Same pattern, sending only CategoryGroupNo.
    /// </summary>
    protected void cbb_CategoryGroupingSearch_SelectedIndexChanged(object sender, EventArgs e)
    {
        txt_Search.Text = "";

        cbb_BusinessOwnerSearch.SelectedIndex = 0;
        cbb_TNPSSearch.SelectedIndex = 0;

        cbb_ErrorCategory.SelectedIndex = 0;
        cbb_TNPS.SelectedIndex = 0;
        cbb_CategoryGrouping.SelectedIndex = 0;

        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeList";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("CategoryGroupNo", cbb_CategoryGroupingSearch.SelectedValue);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }
    }

    /// <summary>
    /// Writes the row count into footer cell 4. For example, 25 bound rows give "25 Records". Rows
    /// holds only the rows rendered on the current page, so if paging is on, the figure is per
    /// page.
    /// </summary>
    protected void dgv_ErrorCode_DataBound(object sender, EventArgs e)
    {
        if (dgv_ErrorCode.Rows.Count > 0)
        {
            dgv_ErrorCode.FooterRow.Cells[4].Text = dgv_ErrorCode.Rows.Count.ToString() + " Records";
            dgv_ErrorCode.FooterRow.Cells[4].HorizontalAlign = HorizontalAlign.Center;
            dgv_ErrorCode.FooterRow.Cells[4].Font.Bold = true;
        }
    }

    protected void MenuMain_MenuItemClick(object sender, MenuEventArgs e)
    {
        // The menu item's value is parsed as a view index. Int32.Parse throws if the value is not
        // numeric.
        int intViewIndex = Int32.Parse((e.Item.Value).ToString());

        // View 1 is reached only by selecting a grid row, which sets hf_ErrorCode first. A menu
        // click on item 1 therefore falls back to view 0.
        if (intViewIndex != 1)
        {
            MultiViewMain.ActiveViewIndex = intViewIndex;
            MenuMain.Items[intViewIndex].Selected = true;
        }
        else
        {
            MultiViewMain.ActiveViewIndex = 0;
            MenuMain.Items[0].Selected = true;
        }
    }

    /// <summary>
    /// Keeps the selected code in hf_ErrorCode for the detail view, then opens view 1.
    /// </summary>
    protected void dgv_ErrorCode_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_ErrorCode.Value = dgv_ErrorCode.SelectedDataKey["ErrorCode"].ToString();
        MultiViewMain.ActiveViewIndex = 1;
        MenuMain.Items[1].Selected = true;
    }

    /// <summary>
    /// A new attribute type shows the add link, hides any open detail panel and reloads the list.
    /// </summary>
    protected void cbb_Attribute_SelectedIndexChanged(object sender, EventArgs e)
    {
        lbt_AddNew.Visible = true;
        pn_AttributeDetailsView.Visible = false;
        sub_GetAttributeList();
    }

    /// <summary>
    /// Lists the values of the chosen attribute type. Status is sent as "True" or "False" from the
    /// checkbox's bool.ToString().
    /// </summary>
    protected void sub_GetAttributeList()
    {
        try
        {
            using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
            {
                sqlConn.Open();

                SqlDataSource mySource = new SqlDataSource();
                mySource.ConnectionString = MyConnectionString;
                mySource.SelectCommand = "smart.sam5_AttributeList";
                mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
                mySource.SelectParameters.Add("Attribute", cbb_Attribute.SelectedItem.Text);
                mySource.SelectParameters.Add("Status", cbx_Activation.Checked.ToString());
                dgv_Attribute.DataSource = mySource;

                // Columns 3 and 4 are shown only for BusinessOwner and are set before DataBind so
                // the binding renders with them.
                if (cbb_Attribute.SelectedItem.Text == "BusinessOwner")
                {
                    dgv_Attribute.Columns[3].Visible = true;
                    dgv_Attribute.Columns[4].Visible = true;
                }
                else
                {
                    dgv_Attribute.Columns[3].Visible = false;
                    dgv_Attribute.Columns[4].Visible = false;
                }
                dgv_Attribute.DataBind();
            }
        }

        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "bt_dvCommand: " + ex.Message;
        }
    }

    /// <summary>
    /// Fields 2 and 3 are hidden first and shown only for BusinessOwner, which matches the column
    /// rule used for the grid.
    /// </summary>
    protected void dgv_Attribute_SelectedIndexChanged(object sender, EventArgs e)
    {
        pn_AttributeDetailsView.Visible = true;
        ddv_Attribute.Fields[2].Visible = false;
        ddv_Attribute.Fields[3].Visible = false;

        if (cbb_Attribute.SelectedItem.Text == "BusinessOwner")
        {
            ddv_Attribute.Fields[2].Visible = true;
            ddv_Attribute.Fields[3].Visible = true;
        }
        ddv_Attribute.DataBind();
    }

    /// <summary>
    /// Same footer count as the error-code grid, written to cell 2.
    /// </summary>
    protected void dgv_Attribute_DataBound(object sender, EventArgs e)
    {
        if (dgv_Attribute.Rows.Count > 0)
        {
            dgv_Attribute.FooterRow.Cells[2].Text = dgv_Attribute.Rows.Count.ToString() + " Records";
            dgv_Attribute.FooterRow.Cells[2].HorizontalAlign = HorizontalAlign.Center;
            dgv_Attribute.FooterRow.Cells[2].Font.Bold = true;
        }
    }

    protected void btn_GetAttribute_Click(object sender, EventArgs e)
    {
        sub_GetAttributeList();
    }

    /// <summary>
    /// Handles the attribute details-view buttons. Fields 0 and 4 are made visible again on every
    /// command because lbt_AddNew_Click hides field 0.
    /// </summary>
    protected void bt_dvCommand2(object sender, CommandEventArgs e)
    {
        try
        {
            ddv_Attribute.Fields[0].Visible = true;
            ddv_Attribute.Fields[4].Visible = true;
            // These locals are reset on every postback, so Save2 always sends @Transaction "Edit".
            // Its status comes from the radio list.
            string sTransaction = "Edit";
            int iUniqueNo = 0;

            string sStatus = "1";

            switch (e.CommandName)
            {
                case "Edit2":
                    ddv_Attribute.ChangeMode(DetailsViewMode.Edit);
                    btn_Save2.Enabled = true;
                    sTransaction = "Edit";
                    break;

                case "Save2":

                    // Saving while the view is read-only does nothing.
                    if (ddv_Attribute.CurrentMode == DetailsViewMode.ReadOnly)
                    {
                        break;
                    }

                    sStatus = ((RadioButtonList)ddv_Attribute.FindControl("rbl_Activation")).SelectedValue;
                    // DataKey[0] holds the record's unique number. A non-numeric key throws here,
                    // and the catch below reports it.
                    iUniqueNo = Convert.ToInt32(ddv_Attribute.DataKey[0].ToString());
                    using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
                    {
                        sqlConn.Open();

                        SqlCommand xCmd = new SqlCommand("smart.sam5_AttributeSave", sqlConn);
                        xCmd.CommandType = CommandType.StoredProcedure;

                        xCmd.Parameters.Add(new SqlParameter("@UniqueNo", iUniqueNo));
                        xCmd.Parameters.Add(new SqlParameter("@LookupTitle", ((TextBox)ddv_Attribute.FindControl("txt_LookupTitle")).Text));
                        xCmd.Parameters.Add(new SqlParameter("@LookupCategory", cbb_Attribute.SelectedItem.Text));
                        xCmd.Parameters.Add(new SqlParameter("@Option1", ((TextBox)ddv_Attribute.FindControl("txt_Option1")).Text));
                        xCmd.Parameters.Add(new SqlParameter("@Option5", ((TextBox)ddv_Attribute.FindControl("txt_Option5")).Text));
                        xCmd.Parameters.Add(new SqlParameter("@Status", sStatus));
                        xCmd.Parameters.Add(new SqlParameter("@Transaction", sTransaction));

                        xCmd.ExecuteNonQuery();
                    }

                    // After saving, the view returns to read-only, both controls rebind, Save is
                    // disabled, the list reloads and the panel closes.
                    ddv_Attribute.ChangeMode(DetailsViewMode.ReadOnly);
                    ddv_Attribute.DataBind();
                    dgv_Attribute.DataBind();

                    btn_Save2.Enabled = false;
                    sub_GetAttributeList();

                    pn_AttributeDetailsView.Visible = false;

                    break;

                case "New2":
                    btn_Save2.Enabled = true;
                    break;

                case "NewSave2":
                    // Inserts go through the declarative sql_Attribute source instead of a
                    // SqlCommand. Each insert parameter's DefaultValue is set from the form just
                    // before Insert() runs.
                    sStatus = ((RadioButtonList)ddv_Attribute.FindControl("rbl_Activation")).SelectedValue;
                    ((SqlDataSource)sql_Attribute).InsertParameters["LookupTitle"].DefaultValue = ((TextBox)ddv_Attribute.FindControl("txt_LookupTitle")).Text;
                    ((SqlDataSource)sql_Attribute).InsertParameters["LookupCategory"].DefaultValue = cbb_Attribute.SelectedItem.Text;
                    ((SqlDataSource)sql_Attribute).InsertParameters["Status"].DefaultValue = sStatus;
                    ((SqlDataSource)sql_Attribute).InsertParameters["Option1"].DefaultValue = ((TextBox)ddv_Attribute.FindControl("txt_Option1")).Text;
                    ((SqlDataSource)sql_Attribute).InsertParameters["Option5"].DefaultValue = ((TextBox)ddv_Attribute.FindControl("txt_Option5")).Text;
                    ((SqlDataSource)sql_Attribute).Insert();
                    // Returns to read-only and restores the Edit/Save buttons that
                    // lbt_AddNew_Click had swapped for the add button.
                    dgv_Attribute.DataBind();

                    ddv_Attribute.ChangeMode(DetailsViewMode.ReadOnly);

                    sub_GetAttributeList();
                    btn_Save2.Visible = true;
                    btn_AddSave.Visible = false;
                    btn_Edit2.Visible = true;
                    break;

                case "Cancel2":
                    // Cancel leaves edit mode and disables Save, so a later Save2 in read-only
                    // mode is a no-op.
                    ddv_Attribute.ChangeMode(DetailsViewMode.ReadOnly);
                    btn_Save2.Enabled = false;
                    btn_Save2.Visible = true;
                    btn_AddSave.Visible = false;
                    break;

                case "Return2":
                    // Closes the panel and restores the Save and add button visibility to the
                    // non-insert layout.
                    pn_AttributeDetailsView.Visible = false;
                    btn_Save2.Visible = true;
                    btn_AddSave.Visible = false;
                    break;

                default: break;
            }
        }
        catch (Exception ex)
        {
            lbl_ErrorMessage.Text = "bt_dvCommand2: " + ex.Message;
        }
    }

    /// <summary>
    /// Toggling the active filter reloads the list with the new status.
    /// </summary>
    protected void cbx_Activation_CheckedChanged(object sender, EventArgs e)
    {
        sub_GetAttributeList();
    }

    protected void btn_Activation_Click(object sender, EventArgs e)
    {
        sub_GetAttributeList();
    }

    protected void brn_Reload_Click(object sender, EventArgs e)
    {
        // Redirects to the page itself, so the next request is not a postback and Page_Load
        // rebinds everything. Passing false lets the current response finish instead of aborting
        // it.
        Response.Redirect("ErrorCode.aspx", false);
    }

    /// <summary>
    /// Opens the details view in insert mode with the add button in place of Edit and Save.
    /// BusinessOwner fields 2 and 3 follow the same rule as in selection.
    /// </summary>
    protected void lbt_AddNew_Click(object sender, EventArgs e)
    {
        pn_AttributeDetailsView.Visible = true;
        btn_Edit2.Visible = false;
        btn_Save2.Visible = false;
        btn_AddSave.Visible = true;

        ddv_Attribute.Fields[2].Visible = false;
        ddv_Attribute.Fields[3].Visible = false;
        if (cbb_Attribute.SelectedItem.Text == "BusinessOwner")
        {
            ddv_Attribute.Fields[2].Visible = true;
            ddv_Attribute.Fields[3].Visible = true;
        }
        ddv_Attribute.ChangeMode(DetailsViewMode.Insert);
        ddv_Attribute.Fields[0].Visible = false;
        // Field 0 is hidden after ChangeMode. DataBind must run before FindControl so that the
        // insert template's radio list and textbox exist to be preset and focused.
        ddv_Attribute.DataBind();
        ((RadioButtonList)ddv_Attribute.FindControl("rbl_Activation")).SelectedIndex = 0;
        ((TextBox)ddv_Attribute.FindControl("txt_LookupTitle")).Focus();
    }

    protected void sql_ErrorCodeRecord_Inserted(object sender, SqlDataSourceStatusEventArgs e)
    {
        hf_ErrorCode.Value = e.Command.Parameters["@NewErrorCode"].Value.ToString();

        sub_Find_ErrorCode(hf_ErrorCode.Value);

        MenuMain.Items[0].Selected = true;
        MultiViewMain.ActiveViewIndex = 0;
    }

    /// <summary>
    /// An update can remove a code, so both the removed list and the main list are refreshed.
    /// </summary>
    protected void sql_ErrorCodeRecord_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        sub_ReloadDeleted();

        sub_Reload_ErrorCode();
    }

    /// <summary>
    /// Lists by category number and sends "0" for tNPS and grouping, the same value the placeholder
    /// rows carry.
    /// </summary>
    protected void sub_Reload_ErrorCode()
    {
        try
        {
            using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
            {
                sqlConn.Open();
                SqlDataSource mySource = new SqlDataSource();
                mySource.ConnectionString = MyConnectionString;
                mySource.SelectCommand = "smart.sam5_ErrorCodeList";
                mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
                mySource.SelectParameters.Add("ErrorCategoryNo", cbb_ErrorCategory.SelectedValue);
                mySource.SelectParameters.Add("tNPSNo", "0");
                mySource.SelectParameters.Add("CategoryGroupNo", "0");
                dgv_ErrorCode.DataSource = mySource;
                dgv_ErrorCode.DataBind();
            }
        }

        catch (Exception)
        {
            lbl_ErrorMessage.Text = "";
        }
    }

    /// <summary>
    /// Used after an insert to show the newly created code through the search-text filter.
    /// </summary>
    protected void sub_Find_ErrorCode(string SearchText)
    {
        using (SqlConnection sqlConn = new SqlConnection(MyConnectionString))
        {
            sqlConn.Open();

            SqlDataSource mySource = new SqlDataSource();
            mySource.ConnectionString = MyConnectionString;
            mySource.SelectCommand = "smart.sam5_ErrorCodeList";
            mySource.SelectCommandType = SqlDataSourceCommandType.StoredProcedure;
            mySource.SelectParameters.Add("SearchText", SearchText);
            dgv_ErrorCode.DataSource = mySource;
            dgv_ErrorCode.DataBind();
        }
    }

    /// <summary>
    /// Restores a removed code. Option "R" is sent with the selected code, then both grids reload
    /// and the page returns to view 0.
    /// </summary>
    protected void dgv_Removed_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_ErrorCode.Value = dgv_Removed.SelectedDataKey["ErrorCode"].ToString();

        string[] p_StrParaName = { "Option", "ErrorCode" };
        string[] p_StrParaValue = { "R", hf_ErrorCode.Value };
        PhoenixUtils.sub_StoredProcedure_NonQuery("sam7_SaveErrorCode", p_StrParaName, p_StrParaValue);
        sub_ReloadDeleted();
        sub_Reload_ErrorCode();

        MenuMain.Items[0].Selected = true;
        MultiViewMain.ActiveViewIndex = 0;
    }

    /// <summary>
    /// A tNPS change reloads the grouping choices first, because the grid filter then reads the
    /// grouping selection.
    /// </summary>
    protected void cbb_TNPS_SelectedIndexChanged(object sender, EventArgs e)
    {
        get_CategoryGrouping();

        sub_loadPrimary();
    }

    protected void cbb_CategoryGrouping_SelectedIndexChanged(object sender, EventArgs e)
    {
        sub_loadPrimary();
    }

    /// <summary>
    /// Applies the three cascade selections through the PhoenixUtils grid helper with parallel name
    /// and value arrays, then clears the search box so no text filter appears to apply.
    /// </summary>
    protected void sub_loadPrimary()
    {
        string[] p_StrParaName = { "ErrorCategoryNo", "tNPSNo", "CategoryGroupNo" };
        string[] p_StrParaValue = { cbb_ErrorCategory.SelectedValue, cbb_TNPS.SelectedValue, cbb_CategoryGrouping.SelectedValue };

        PhoenixUtils.sub_GridView(dgv_ErrorCode, "sam5_ErrorCodeListFilter", p_StrParaName, p_StrParaValue);
        txt_Search.Text = "";
    }
}
