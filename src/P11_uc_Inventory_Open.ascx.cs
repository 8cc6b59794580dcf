using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class p11_uc_Inventory_Open : System.Web.UI.UserControl
{

    #region Methods

    #region Page Events

    /// <summary>
    /// The dropdown handler is attached on every request, initial or postback, because event wiring
    /// is not kept across postbacks; without it a selection made on a postback would never reach
    /// sub_SampleSelected.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //register our event to the sample control
        uc_SampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_SampleSelected);

        // The dropdown is only filled on first load; refilling on postback would replace the
        // user's current choice.
        if (!IsPostBack)
        {
            // refresh Sample lists 
            uc_SampleDropDown.Refresh(true);  // true -> is activated from inventory page
        }
    }

    #endregion
    #region Gridview Events

    protected void dgv_OpenInventory_DataBound(object sender, EventArgs e)
    {
        telririx.PhoenixGridView grid = dgv_OpenInventory;
        // The export button is hidden by CSS rather than removed, so it stays on the page but is
        // not shown while the grid has no rows.
        if (grid.Rows.Count > 0)
        {
            pnl_Excel_Aging.CssClass = "";
        }
        else
        {
            pnl_Excel_Aging.CssClass = "hideExcelButton";
        }
    }

    #endregion
    #region Button Events

    /// <summary>
    /// search button has been clicked
    /// </summary>
    protected void btn_Search_Click(object sender, EventArgs e)
    {

        // Both result panels are shown only after a search, since before that there is no
        // selection to query with.
        pnl_OpenInventory.Visible = true;
        pnl_Detailed.Visible = true;

    //        update controls with new dbase queried selection which is in name of selected sample group selected
        ((SqlDataSource)(sql_OpenInventory)).SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;
        ((SqlDataSource)(sql_IntakeForm)).SelectParameters["SampleList"].DefaultValue = hf_SampleList.Value;

        ((SqlDataSource)(sql_IntakeForm)).SelectParameters["SampleGroupNo"].DefaultValue = hf_SampleGroupNo.Value.ToString();

    }

    protected void ibt_ExcelAging_Click(object sender, ImageClickEventArgs e)
    {
        // our excel sheet name
        string excelSheet = "Aging_Report";

        // Any error during export is caught and dropped, so a failed export leaves the page as it
        // was with no message.
        try {

            // our grid that have all info
            GridView gv = dgv_OpenInventory;
            UtilsForGridview.ExportToExcel(gv, excelSheet);
        }
        catch (Exception ex) { }
    }
#endregion
    #region OpenInventory Table 

    protected void ibt_ExcelOpenAging_Click(object sender, ImageClickEventArgs e)
    {
        // our excel sheet name
        string excelSheet = "Aging_Report_Open";

        try
        {

            // our grid that have all info
            GridView gv = dgv_Primary;
            UtilsForGridview.ExportToExcel(gv, excelSheet);
        }
        catch (Exception ex) { }
    }
    protected void dgv_Primary_DataBound(object sender, EventArgs e)
    {
        GridView grid = dgv_Primary;

        if (grid.Rows.Count > 0)
        {
            pnl_Excel_OpenAging.CssClass = "";
        }
        else
        {
            pnl_Excel_OpenAging.CssClass = "hideExcelButton";
        }

    }
    #endregion


    #endregion
    #region Subs

    /// <summary>
    /// Executed when a sample have been selected, 
    /// </summary>
    protected void sub_SampleSelected(object sender, EventArgs e)
    {

        // Save the last selected sample for use in our dataset
        hf_SampleList.Value = uc_SampleDropDown.SampleList;
        // The selection is kept in hidden fields so it is still there when Search posts back, and
        // only Search copies it into the query parameters.
        hf_SampleGroupNo.Value = uc_SampleDropDown.SampleGroupNo;
       
    }
    #endregion
}
