using System;
using System.Web.Profile;
using System.Web.UI;

public class p11_CopySampleMetadata : Page, System.Web.SessionState.IRequiresSessionState
{
    #region Profile Properties
    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(Context.Profile)); }
    }
    #endregion
    #region ApplicationInstance Properties
    protected ASP.app_global_asax ApplicationInstance
    {
        get { return ((ASP.app_global_asax)(Context.ApplicationInstance)); }
    }
    #endregion
    #region Control Declarations



    /// <summary>
    /// sm_CopySampleMetadata control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.ScriptManager sm_CopySampleMetadata;

    /// <summary>
    /// lbl_MenuTitle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_MenuTitle;

    /// <summary>
    /// lbl_UserName control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_UserName;

    /// <summary>
    /// pn_MenuTitle control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Panel pn_MenuTitle;

    /// <summary>
    /// hf_FromSampleNo control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_FromSampleNo;

    /// <summary>
    /// hf_ToSampleNo control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_ToSampleNo;

    /// <summary>
    /// hf_SamUserNo control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.HiddenField hf_SamUserNo;

    /// <summary>
    /// lbl_FromSample control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_FromSample;

    /// <summary>
    /// uc_FromSampleDropDown control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::p11_uc_SampleDropDown uc_FromSampleDropDown;

    /// <summary>
    /// lbl_ToSample control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbl_ToSample;

    /// <summary>
    /// ddl_ToDropDownList control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddl_ToDropDownList;

    /// <summary>
    /// cv_FromDropDownList control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.CustomValidator cv_FromDropDownList;

    /// <summary>
    /// btn_Copy control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::telririx.PhoenixButton btn_Copy;

    /// <summary>
    /// tbl_Samples control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Table tbl_Samples;

    /// <summary>
    /// Master property.
    /// </summary>
    /// <remarks>
    /// Auto-generated property.
    /// </remarks>
    public new Site Master
    {
        get
        {
            return ((Site)(base.Master));
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        uc_FromSampleDropDown.uc_SampleDropDown_Updated += new EventHandler(sub_FromSampleSelected);

        if (!IsPostBack)
        {
            if (Request.QueryString["MenuTitle"] != null)
            {
                Master.MenuTitle = Request.QueryString["MenuTitle"];
            }
            else
            {
                Master.MenuTitle = "Copy Sample Metadata";
            }

            string UserNo = "15837";

            UserNo = (Request.QueryString["UserNo"] != null) ? Request.QueryString["UserNo"] : UserNo;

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

            string[] strParameters;
            string[] strValues;

            // Populate Drop-Down to Sample with new samples.

            strParameters = new string[] { "Option" };
            strValues = new string[] { "GetNewSamples" };
            PhoenixUtils.sub_DropDown(ddl_ToDropDownList, "p11_CopySampleMetadata", strParameters, strValues);

            uc_FromSampleDropDown.Refresh(false);
        }
    }
    protected void sub_FromSampleSelected(object sender, EventArgs e)
    {
        hf_FromSampleNo.Value = uc_FromSampleDropDown.SampleNo;
    }

    protected void ddl_ToDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        hf_ToSampleNo.Value = ddl_ToDropDownList.SelectedValue;
    }

    public void Refresh(string vUserNo)
    {
        uc_FromSampleDropDown.Refresh(vUserNo);
        hf_FromSampleNo.Value = "0";
    }

    protected void btn_Copy_Click(object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            // Copy Sample Metadata
            string[] strParameters;
            string[] strValues;

            strParameters = new string[] { "Option", "FromSampleNo", "ToSampleNo" };
            strValues = new string[] { "Copy", hf_FromSampleNo.Value, hf_ToSampleNo.Value };
            PhoenixUtils.sub_StoredProcedure_NonQuery("p11_CopySampleMetadata", strParameters, strValues);

            // Populate Drop-Down to Sample with new samples.
            strParameters = new string[] { "Option" };
            strValues = new string[] { "GetNewSamples" };
            PhoenixUtils.sub_DropDown(ddl_ToDropDownList, "p11_CopySampleMetadata", strParameters, strValues);
            hf_ToSampleNo.Value = "0";
        }
    }
    protected void cv_DropDownList_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
    {
        args.IsValid = (hf_FromSampleNo.Value != "0" && hf_ToSampleNo.Value != "0") ? true : false;
    }
}
