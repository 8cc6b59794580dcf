/*
 * Drives cascading sample-group, function-type and sample pickers, filled from
 * "p11_List_LookupCode" queries through PhoenixUtils.sub_DropDown and sub_ListBox. Hidden fields
 * keep the user number, role type and select-all flag across postbacks, and they decide which
 * sample query runs. The selection handlers copy the current choice into the public fields and
 * raise uc_SampleDropDown_Updated so the host page can read them. Refresh must run before
 * ShowSingleSampleGroup, HideSingleSampleGroup or setValues, since those search list items that
 * Refresh loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

public partial class p11_uc_SampleDropDown : System.Web.UI.UserControl
{
    /// <summary>
    /// These plain fields are not kept in view state, so they hold their defaults on each request
    /// unless a handler sets them during that request.
    /// </summary>
    public string SampleGroupNo = "0";
    public string FunctionTypeNo = "0";
    public string SampleNo = "0";
    public string SampleTitle = "";
    public string SampleList = "";

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public event EventHandler uc_SampleDropDown_Updated;

    /// <summary>
    /// Raises the update event only when a handler is attached.
    /// </summary>
    private void sub_Send_SampleDropDown_Updated()
    {
        if (this.uc_SampleDropDown_Updated != null)
        {
            this.uc_SampleDropDown_Updated(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Stores the user number for sub_Update_Sample, then reloads in single-select mode. Any role
    /// type set earlier stays in place.
    /// </summary>
    public void Refresh(string vSamUserNo)
    {
        hf_SamUserNo.Value = vSamUserNo;
        Refresh(false);
    }

    /// <summary>
    /// The role is stored before the shared refresh runs, so the sample query sees it.
    /// </summary>
    public void Refresh(string vSamUserNo, string vRoleType)
    {
        hf_RoleType.Value = vRoleType;
        Refresh(vSamUserNo);
    }

    /// <summary>
    /// Group and function lists load first because both sample queries read their selected values.
    /// Only the unused picker is hidden; the other keeps its current visibility.
    /// </summary>
    public void Refresh(bool showMultiSelect)
    {
        string[] varname1 = { "Option",
                              "LookupCategory" };
        string[] varname2 = { "LookupWithSelect",
                              "Sample Group" };
        PhoenixUtils.sub_DropDown(ddl_SampleGroup, "p11_List_LookupCode", varname1, varname2);

        string[] varname3 = { "LookupWithSelect",
                              "Function Type" };
        PhoenixUtils.sub_DropDown(ddl_FunctionType, "p11_List_LookupCode", varname1, varname3);

        if (showMultiSelect)
        {
            ddl_Sample.Visible = false;
            sub_Update_Sample_ListBox();
        }
        else
        {
            lb_Sample.Visible = false;
            sub_Update_Sample();
        }
    }

    public void ShowSelectAll()
    {
        // The flag is stored in a hidden field, so every later rebuild of the sample list also
        // relabels its first item.
        hf_ShowSelectAll.Value = "1";
        sub_Update_Sample();
    }

    public void ShowSingleSampleGroup(string SampleGroupNo)
    {
        System.Web.UI.WebControls.ListItem li = ddl_SampleGroup.Items.FindByValue(SampleGroupNo);

        // Leaves the found item as the only group, then reloads samples for that group.
        ddl_SampleGroup.Items.Clear();
        ddl_SampleGroup.Items.Add(li);

        sub_Update_Sample();
    }

    public void HideSingleSampleGroup(string SampleGroupNo)
    {
        System.Web.UI.WebControls.ListItem li = ddl_SampleGroup.Items.FindByValue(SampleGroupNo);

        // Drops one group from the list, then reloads samples for whatever group is now selected.
        ddl_SampleGroup.Items.Remove(li);

        sub_Update_Sample();
    }

    protected void ddl_SampleGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        SampleGroupNo = ddl_SampleGroup.SelectedValue;
        FunctionTypeNo = ddl_FunctionType.SelectedValue;
        // A new group makes the old sample choice stale, so it is cleared.
        SampleNo = "0";
        SampleTitle = "";

        // The event fires before the lists reload, so handlers see SampleNo "0" here.
        sub_Send_SampleDropDown_Updated();
        sub_Update_Sample();
        sub_Update_Sample_ListBox();
        // Rebuilds SampleList from the reloaded list box and raises the event a second time.
        btn_RefreshSamples_Click(null, null);
    }

    protected void ddl_FunctionType_SelectedIndexChanged(object sender, EventArgs e)
    {
        SampleGroupNo = ddl_SampleGroup.SelectedValue;
        FunctionTypeNo = ddl_FunctionType.SelectedValue;
        SampleNo = "0";
        SampleTitle = "";

        sub_Send_SampleDropDown_Updated();
        sub_Update_Sample();
        sub_Update_Sample_ListBox();
        btn_RefreshSamples_Click(null, null);
    }

    protected void sub_Update_Sample()
    {
        // A user number of "0" with no role loads every matching sample. A user number with no
        // role uses SampleByGatekeeper. Any non-empty role uses SampleByRole, which passes both
        // the user and the role.
        if (hf_SamUserNo.Value == "0" && hf_RoleType.Value == "")
        {
            string[] varname1 = { "Option",
                                  "SampleGroupNo",
                                  "FunctionTypeNo" };
            string[] varname2 = { "Sample",
                                  ddl_SampleGroup.SelectedValue,
                                  ddl_FunctionType.SelectedValue };
            PhoenixUtils.sub_DropDown(ddl_Sample, "p11_List_LookupCode", varname1, varname2);
        }
        else if (hf_RoleType.Value == "")
        {
            string[] varname1 = { "Option",
                                  "SampleGroupNo",
                                  "FunctionTypeNo",
                                  "UserNo" };
            string[] varname2 = { "SampleByGatekeeper",
                                  ddl_SampleGroup.SelectedValue,
                                  ddl_FunctionType.SelectedValue,
                                  hf_SamUserNo.Value };
            PhoenixUtils.sub_DropDown(ddl_Sample, "p11_List_LookupCode", varname1, varname2);
        }
        else
        {
            string[] varname1 = { "Option",
                                  "SampleGroupNo",
                                  "FunctionTypeNo",
                                  "UserNo",
                                  "Role" };
            string[] varname2 = { "SampleByRole",
                                  ddl_SampleGroup.SelectedValue,
                                  ddl_FunctionType.SelectedValue,
                                  hf_SamUserNo.Value,
                                  hf_RoleType.Value };
            PhoenixUtils.sub_DropDown(ddl_Sample, "p11_List_LookupCode", varname1, varname2);
        }
        // Item 0 is relabelled only after the list is rebuilt, so whichever query ran gets the
        // select-all label.
        if (hf_ShowSelectAll.Value == "1")
        {
            ddl_Sample.Items[0].Text = "-- Select All Samples --";
        }
    }

    /// <summary>
    /// This query filters only by group and function type, not by user or role.
    /// </summary>
    protected void sub_Update_Sample_ListBox()
    {
        string[] varname1 = { "Option",
                              "SampleGroupNo",
                              "FunctionTypeNo" };
        string[] varname2 = { "SampleListBox",
                              ddl_SampleGroup.SelectedValue,
                              ddl_FunctionType.SelectedValue };
        PhoenixUtils.sub_ListBox(lb_Sample, "p11_List_LookupCode", varname1, varname2);
    }

    protected void ddl_Sample_SelectedIndexChanged(object sender, EventArgs e)
    {
        SampleGroupNo = ddl_SampleGroup.SelectedValue;
        FunctionTypeNo = ddl_FunctionType.SelectedValue;
        SampleNo = ddl_Sample.SelectedValue;
        SampleTitle = ddl_Sample.SelectedItem.Text;
        sub_Send_SampleDropDown_Updated();
    }

    protected void btn_RefreshSamples_Click(object sender, EventArgs e)
    {
        List<String> sampleValues = new List<String>();
        List<String> sampleText = new List<String>();

        // Only selected list box items are collected.
        foreach (ListItem li in lb_Sample.Items)
        {
            if (li.Selected)
            {
                sampleValues.Add(li.Value);
                sampleText.Add(li.Text);
            }
        }

        SampleGroupNo = ddl_SampleGroup.SelectedValue;
        FunctionTypeNo = ddl_FunctionType.SelectedValue;
        // Selected values 3 and 7 become "3,7", while the label shows their texts joined with ",
        // ".
        SampleList = String.Join(",", sampleValues);
        lbl_SampleList.Text = String.Join(", ", sampleText);
        sub_Send_SampleDropDown_Updated();
    }

    /// <summary>
    /// Each value is applied only if it exists in its list. The sample list is reloaded after each
    /// change, so SampleNo is searched among samples for the new group and type. Neither the public
    /// fields nor the event are updated.
    /// </summary>
    public void setValues(string SampleGroupNo, string FunctionTypeNo, string SampleNo)
    {
        if (ddl_SampleGroup.Items.FindByValue(SampleGroupNo) != null)
        {
            ddl_SampleGroup.SelectedValue = SampleGroupNo;
            sub_Update_Sample();
        }
        if (ddl_FunctionType.Items.FindByValue(FunctionTypeNo) != null)
        {
            ddl_FunctionType.SelectedValue = FunctionTypeNo;
            sub_Update_Sample();
        }
        if (ddl_Sample.Items.FindByValue(SampleNo) != null)
        {
            ddl_Sample.SelectedValue = SampleNo;
        }
    }
}
