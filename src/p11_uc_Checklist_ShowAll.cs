/*
 * Shows a checklist and lets the user drill down from checklist to sections to fields. Refresh
 * stores the instance number and read-only flag in hidden fields, binds the checklist grid and
 * hides the lower grids. Selecting a checklist row feeds its keys into the section data sources
 * and shows two section grids. Selecting a row in either section grid binds the field grid. A
 * field's QuickTip command loads an edit page into an iframe inside a modal popup, and a stored
 * procedure result decides whether some section and field columns are shown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class p11_uc_Checklist_ShowAll : System.Web.UI.UserControl
{
    #region Declaration
    #endregion
    #region User-defined properties and methods

    public event EventHandler uc_UniqueInstanceNo;

    private void sub_SendUniqueInstanceNo()
    {
        // With no subscribers the delegate is null, so invoking it unchecked would throw.
        if (uc_UniqueInstanceNo != null)
        {
            uc_UniqueInstanceNo(this, EventArgs.Empty);
        }
    }
    #endregion
    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion
    #region Publically available methods
    public void Refresh(string vUniqueIssueNo, string vReadOnly)
    {
        // Only this overload writes the session value; the single-argument overload leaves it as
        // it was.
        Session["ChildPage"] = "Checklist_ShowAll";

        // Hidden fields keep these values across postbacks, where CheckVisibility, the SectionX
        // query and the QuickTip URL read them.
        hf_UniqueInstanceNo.Value = vUniqueIssueNo;
        hf_ReadOnly.Value = vReadOnly;

        dgv_Checklist.DataBind();
        // Hiding the lower grids stops results from an earlier checklist selection showing after a
        // refresh.
        dgv_Section.Visible = false;
        dgv_SectionX.Visible = false;
        dgv_Field.Visible = false;
    }

    public void Refresh(string vUniqueIssueNo)
    {
        hf_UniqueInstanceNo.Value = vUniqueIssueNo;
        // Defaults to read-only, and this flag is passed on into the QuickTip URL.
        hf_ReadOnly.Value = "Yes";

        dgv_Checklist.DataBind();
        dgv_Section.Visible = false;
        dgv_SectionX.Visible = false;
        dgv_Field.Visible = false;
    }

    public void ClosePopUp()
    {
        ifm_QuickTip.Attributes.Remove("src");
    }
    #endregion
    #region Field events
    protected void dgv_Checklist_SelectedIndexChanged(object sender, EventArgs e)
    {
        string vUniquePlanSelection = dgv_Checklist.SelectedDataKey["UniquePlanSelectionNo"].ToString(); 

        hf_ChecklistNo.Value = dgv_Checklist.SelectedDataKey["ChecklistNo"].ToString(); 
        
        // The section queries use the DefaultValue that is set here, before they are bound.
        sql_Section.SelectParameters["UniquePlanSelectionNo"].DefaultValue = vUniquePlanSelection;
        sql_Section.DataBind();

        sql_SectionX.SelectParameters["ChecklistNo"].DefaultValue = hf_ChecklistNo.Value;
        sql_SectionX.SelectParameters["UniqueInstanceNo"].DefaultValue = hf_UniqueInstanceNo.Value;
        sql_SectionX.DataBind();

        dgv_Section.DataBind();
        dgv_SectionX.DataBind();

        dgv_Field.Visible = false;
        dgv_Section.Visible = true;
        dgv_SectionX.Visible = true;

        // HeaderRow can be null when the grid has no rows, so the header is only relabelled when
        // rows exist.
        if (dgv_SectionX.Rows.Count > 0)
        {
            dgv_SectionX.HeaderRow.BackColor = System.Drawing.Color.LightYellow;
            dgv_SectionX.HeaderRow.Cells[0].Text = "Not Selected";
        }
    }

    protected void dgv_Section_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Both section grids feed the same field data source, so the most recent section selection
        // decides which fields show.
        sql_Field.SelectParameters["SectionNo"].DefaultValue = dgv_Section.SelectedDataKey["SectionNo"].ToString();
        sql_Field.DataBind();

        dgv_Field.Visible = true;
    }

    protected void dgv_SectionX_SelectedIndexChanged(object sender, EventArgs e)
    {
        sql_Field.SelectParameters["SectionNo"].DefaultValue = dgv_SectionX.SelectedDataKey["SectionNo"].ToString();
        sql_Field.DataBind();

        dgv_Field.Visible = true;
    }

    protected void dgv_Field_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        //Retrieve the index of the selected row. 
        GridView GridView1 = dgv_Field;
        int vIndex = 0;
        // CommandArgument must hold the row index as text; anything non-numeric makes Convert
        // throw.
        vIndex = Convert.ToInt32(e.CommandArgument.ToString());
        GridView1.SelectedIndex = vIndex;

        // This is read before the command name is checked, so every command on this grid needs a
        // valid row index.
        string vFieldNo = GridView1.SelectedDataKey["FieldNo"].ToString();

        if (e.CommandName == "QuickTip")
        {
            pnl_QuickTip.Attributes.Add("class", "visible");
            pnl_QuickTip.Visible = true;
            // For FieldNo 42 and ReadOnly "Yes" the URL is
            // p11_QuickTipEdit.aspx?SourceDocumentNo=0&SectionNo=0&FieldNo=42&ReadOnly=Yes&LevelNo=1.
            ifm_QuickTip.Attributes.Add("src", 
                                        "p11_QuickTipEdit.aspx?" + 
                                        "SourceDocumentNo=" + "0" +
                                        "&SectionNo=" + "0" +
                                        "&FieldNo=" + vFieldNo +
                                        "&ReadOnly=" + hf_ReadOnly.Value + 
                                        "&LevelNo=" + "1");

            // The popup is shown after src is set, so the frame opens on the selected field.
            mpe_QuickTip.Show();
        }
    }

    protected void btn_ClosePopUp_Click(object sender, EventArgs e)
    {
        // Removing src means the frame renders without a page on later postbacks.
        ifm_QuickTip.Attributes.Remove("src");
    }
    #endregion
    #region Formview event handlers
    #endregion
    #region Gridview events
    protected void dgv_Section_DataBound(object sender, EventArgs e)
    {
        GridView GridView1 = dgv_Section;

        string vVisibility = CheckVisibility();

        // Only the exact string "0" hides the columns; any other result, null included, shows
        // them.
        if (vVisibility == "0")
        {
            GridView1.Columns[1].Visible = false;
            GridView1.Columns[2].Visible = false;
        }
        else
        {
            GridView1.Columns[1].Visible = true;
            GridView1.Columns[2].Visible = true;
        }  
    }

    protected void dgv_Field_DataBound(object sender, EventArgs e)
    {
        GridView GridView1 = dgv_Field;

        string vVisibility = CheckVisibility();

        // This grid toggles columns 2 and 3, not 1 and 2, so the indexes must match this grid's
        // column layout.
        if (vVisibility == "0")
        {
            GridView1.Columns[2].Visible = false;
            GridView1.Columns[3].Visible = false;
        }
        else
        {
            GridView1.Columns[2].Visible = true;
            GridView1.Columns[3].Visible = true;
        }
    }
    #endregion
    #region User-defined methods

    protected string CheckVisibility()
    {
        string[] vParameters;
        string[] vValues;

        // Names and values pair by position, so both arrays must stay the same length and order.
        vParameters = new[] { "Option", 
                              "UniqueInstanceNo"};
        vValues = new[] { "CheckVisibility",
                          hf_UniqueInstanceNo.Value }; 

        // This runs on each DataBound of both grids, so every bind makes a database call.
        string vResult = PhoenixUtils.sub_StoredProcedure_Scalar("p11_Update_RiskLevel",
                                                                  vParameters,
                                                                  vValues);

        return vResult;
    }
    #endregion




}
