<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" EnableEventValidation="false"
    Inherits="p11_Setup_SampleIndicator" Title="MarDoc Sample Indicator Setup" %>

<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">

    <script language="javascript" type="text/javascript">
	
    function sub_SelectSample(ddl_Sample, ddl_Revision) {
        var selindex = ddl_Sample.value;
        var selindex_rev = ddl_Revision.value;
        var selvalue = ddl_Sample.options[ddl_Sample.options.selectedIndex].text;
        var samVal_Id = document.getElementById('<%= hf_SampleNo.ClientID %>');
        var smptitle = document.getElementById('<%= hf_SampleTitle.ClientID %>');
        var arr_ddlwd = selvalue.split(' ');
        samVal_Id.value = selindex;
        smptitle.value = arr_ddlwd[0] + ' ' + selindex_rev;
        document.getElementById('ctl00_MainContent_btn_Add_Title').disabled = true;
        document.getElementById('ctl00_MainContent_btn_Go').disabled = true;
        if (selindex != '') {
	 document.getElementById('ctl00_MainContent_btn_Add_Title').disabled = false;
            document.getElementById('ctl00_MainContent_btn_Go').disabled = false;
	}
        return false;
    }
    
</script>

    <table class ="DataView_IndicatorSetup">
        <tr>
            <uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" />
        </tr>
    </table>
    <table width="100%">
        <tr>
        <td align="center">
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow>
                <asp:TableCell CssClass="customLabel">
                    Indicator Category
                </asp:TableCell>
                <asp:TableCell CssClass="dropdownInput">
                    <asp:DropDownList ID="ddl_LookupCategory" runat="server" 
                        SkinID="ddl_150"
                        AutoPostBack="true" onselectedindexchanged="ddl_LookupCategory_SelectedIndexChanged" />
                </asp:TableCell>
                <asp:TableCell>
                    <telririx:PhoenixButton ID="btn_Go" runat="server" Text="Go" CausesValidation="False" 
                        Enabled="false" onclick="btn_Go_Click" />
                </asp:TableCell>
                <asp:TableCell>
                <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal"
                    AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged">
                    <asp:ListItem Text="All" Value="All" Selected="true" />
                    <asp:ListItem Text="Approved Only" Value="CurrentOnly" />
                    </asp:RadioButtonList>
                </asp:TableCell>
                <asp:TableCell>
                    <telririx:PhoenixButton ID="btn_Add_Title" runat="server" Text="Add Indicator" CausesValidation="False"
                        Enabled="false" onclick="btn_Add_Title_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Table ID="Table2" runat="server">
                <asp:TableHeaderRow>
                    <asp:TableHeaderCell HorizontalAlign="Center">
                        <asp:Label ForeColor="Blue" ID="lbl_Sample" Text="Edit/Add Indicator" Visible="false"
                            runat="server"></asp:Label>
                    </asp:TableHeaderCell>
                </asp:TableHeaderRow>
                <asp:TableHeaderRow>
                    <asp:TableHeaderCell Width="100%" HorizontalAlign="Center">
                        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" DataSourceID="sql_Primary"
                            CssClass="Grid" AllowPaging="True" PageSize="15" Visible="false">
                            <PagerStyle CssClass="Grid_Pager_Group" />
                            <Columns>
                                <asp:BoundField DataField="SAMLOOKUPNO" HeaderText="dataGrid" SortExpression="SAMLOOKUPNO"
                                    Visible="False">
                                    <HeaderStyle ForeColor="White" CssClass="th_hide" />
                                    <ItemStyle CssClass="hide" />
                                </asp:BoundField>
                                <asp:BoundField DataField="SAMLOOKUPTITLE" HeaderText="Indicator" SortExpression="SAMLOOKUPTITLE"
                                    Visible="True" FooterStyle-Wrap="False">
                                    <itemstyle horizontalalign="Left" wrap="false" />
                                </asp:BoundField>
                                <asp:BoundField DataField="SAMINDICATORCATEGORY" HeaderText="Category" SortExpression="SAMINDICATORCATEGORY"
                                    Visible="True" FooterStyle-Wrap="False">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                                <asp:BoundField DataField="LOOKCATORDER" HeaderText="Category Order" SortExpression="LOOKCATORDER"
                                    Visible="True" FooterStyle-Wrap="False">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                                <asp:BoundField DataField="SAMORDER" HeaderText="Order" SortExpression="SAMORDER"
                                    ItemStyle-HorizontalAlign="Center" Visible="True" FooterStyle-Wrap="False">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                                <asp:BoundField DataField="LOOKREVISIONNO" HeaderText="Revision" SortExpression="LOOKREVISIONNO"
                                    ItemStyle-HorizontalAlign="Center" Visible="true" ApplyFormatInEditMode="True">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                                <asp:BoundField DataField="BOOwned" HeaderText="Ship Owned" ItemStyle-HorizontalAlign="Center"
                                    Visible="True">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                                <asp:BoundField DataField="SAMLOOKUPSTATUS" HeaderText="Active" SortExpression="SAMLOOKUPSTATUS"
                                    ItemStyle-HorizontalAlign="Center" Visible="True">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                                <asp:BoundField DataField="ACTIVE" HeaderText="DB Status" SortExpression="ACTIVE"
                                    ItemStyle-HorizontalAlign="Center" Visible="True">
                                    <headerstyle wrap="False" />
                                    <itemstyle wrap="False" />
                                </asp:BoundField>
                            </Columns>
                            <SelectedRowStyle BackColor="#FFFFCC" />
                        </asp:GridView>
                    </asp:TableHeaderCell>
                </asp:TableHeaderRow>
                <asp:TableHeaderRow>
                    <asp:TableHeaderCell HorizontalAlign="Center">
                        <standin:DetailsView ID="ddv_Primary" runat="server" AutoGenerateRows="False" BackColor="White"
                            BorderColor="#DEDFDE" BorderStyle="None" BorderWidth="16px" CellPadding="4" GridLines="Vertical"
                            DataSourceID="sql_PrimaryDV" DataKeyNames="SAMLOOKUPNO" ForeColor="Black" Width="100%"
                            OnDataBound="ddv_Primary_DataBound" OnItemCommand="ddv_Primary_ItemCommand" Visible="False">
                            <FieldHeaderStyle HorizontalAlign="Left" />
                            <RowStyle BackColor="#F7F7DE" />
                            <Fields>
                                <asp:TemplateField HeaderText="Indicator Category" SortExpression="LOOKUPCATEGORY">
                                    <EditItemTemplate>
                                        <asp:Label ID="lbl_LookupCategory" runat="server" Text='<%# Bind("LOOKUPCATEGORY") %>'></asp:Label>
                                    </EditItemTemplate>
                                    <InsertItemTemplate>
                                        <asp:TextBox ID="txt_LookupCategory" runat="server" Text='<%# Bind("LOOKUPCATEGORY") %>'/>
                                    </InsertItemTemplate>
                                    <ItemTemplate>
                                        <asp:Label ID="lbl_LookupCategory" runat="server" Text='<%# Bind("LOOKUPCATEGORY") %>'></asp:Label>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="SAMLOOKUPNO" SortExpression="SAMLOOKUPNO" Visible="False" />
                                <asp:TemplateField HeaderText="Indicator" SortExpression="SAMLOOKUPTITLE">
                                    <EditItemTemplate>
                                        <asp:TextBox ID="txt_LookupTitle" runat="server" MaxLength="256" Text='<%# Bind("SAMLOOKUPTITLE") %>' /></EditItemTemplate>
                                    <InsertItemTemplate>
                                        <asp:TextBox ID="txt_LookupTitle" runat="server" MaxLength="256" Text='<%# Bind("SAMLOOKUPTITLE") %>' /></InsertItemTemplate>
                                    <ItemTemplate>
                                        <asp:Label ID="lbl_LookupTitle" runat="server" Text='<%# Bind("SAMLOOKUPTITLE") %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Ship Owned" SortExpression="BOOwned">
                                    <EditItemTemplate>
                                        <telririx:p11_RadioButton ID="rbt_BOOwned" runat="server" DataTable="smart.p11_Codelist" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" 
                                            RepeatDirection="Horizontal" AutoPostBack="true" SelectedValue='<%# Bind("BOOWNED") %>'>
                                            <asp:ListItem Text="Yes" Value="1" Selected="True" />
                                            <asp:ListItem Text="No" Value="0" />
                                        </telririx:p11_RadioButton>
                                    </EditItemTemplate>
                                    <InsertItemTemplate>
                                        <telririx:p11_RadioButton ID="rbt_BOOwned" runat="server" DataTable="smart.p11_Codelist" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" 
                                            RepeatDirection="Horizontal" AutoPostBack="false">
                                            <asp:ListItem Text="Yes" Value="1" Selected="True" />
                                            <asp:ListItem Text="No" Value="0" />
                                        </telririx:p11_RadioButton>
                                         <div style="display:inline">
                                        <asp:RequiredFieldValidator ID="rfv_BOOwned" runat="server" Display="Dynamic" 
                                        ControlToValidate="rbt_BOOwned" ErrorMessage="Select Ship Owned" />
                                        </div>
                                    </InsertItemTemplate>
                                    <ItemTemplate>
                                        <asp:Label ID="lbl_BOOwned" runat="server" Text='<%# Bind("BOOWNED") %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Indicator Order" SortExpression="SAMORDER">
                                    <EditItemTemplate>
                                    <asp:TextBox ID="txt_LookupNo" runat="server" MaxLength="3" Text='<%# Bind("SAMORDER") %>' Width="60px"/>
                                    </EditItemTemplate>
                                    <InsertItemTemplate>
                                    <asp:TextBox ID="txt_LookupNo" runat="server" MaxLength="3" Text='<%# Bind("SAMORDER") %>' Width="60px"/>
                                    </InsertItemTemplate>
                                    <ItemTemplate>
                                        <asp:Label ID="lbl_LookupNo" runat="server" Text='<%# Bind("SAMORDER") %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="LOOKREVISIONNO" HeaderText="Revision" SortExpression="LOOKREVISIONNO"
                                    ReadOnly="True">
                                    <ItemStyle ForeColor="Gray" />
                                </asp:BoundField>
                                <asp:TemplateField HeaderText="Active" SortExpression="Active">
                                    <EditItemTemplate>
                                        <telririx:p11_RadioButton ID="rbt_Active" runat="server" DataTable="smart.p11_Codelist" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" RepeatDirection="Horizontal"
                                            SelectedValue='<%# Bind("SAMLOOKUPSTATUS") %>'>
                                            <asp:ListItem Text="Yes" Value="1" Selected="True" />
                                            <asp:ListItem Text="No" Value="0" />
                                        </telririx:p11_RadioButton>
                                    </EditItemTemplate>
                                    <InsertItemTemplate>
                                        <telririx:p11_RadioButton ID="rbt_Active" runat="server" DataTable="smart.p11_Codelist" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" RepeatDirection="Horizontal">
                                            <asp:ListItem Text="Yes" Value="1" Selected="True" />
                                            <asp:ListItem Text="No" Value="0" />
                                        </telririx:p11_RadioButton>
                                    </InsertItemTemplate>
                                    <ItemTemplate>
                                        <asp:Label ID="lbl_Active" runat="server" Text='<%# (Convert.ToInt32(Eval("SAMLOOKUPSTATUS"))==1)?Resources.lcMaintenance.lcYes:Resources.lcMaintenance.lcNo %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="DB Active" SortExpression="ACTIVE">
                                    <EditItemTemplate>
                                        <telririx:p11_RadioButton ID="rbt_DBActive" runat="server" DataTable="smart.p11_Codelist" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" RepeatDirection="Horizontal"
                                            SelectedValue='<%# Bind("ACTIVE") %>'>
                                            <asp:ListItem Text="Yes" Value="1" Selected="True" />
                                            <asp:ListItem Text="No" Value="0" />
                                        </telririx:p11_RadioButton>
                                    </EditItemTemplate>
                                    <InsertItemTemplate>
                                        <telririx:p11_RadioButton ID="rbt_DBActive" runat="server" DataTable="smart.p11_Codelist" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" RepeatDirection="Horizontal">
                                            <asp:ListItem Text="Yes" Value="1" Selected="True" />
                                            <asp:ListItem Text="No" Value="0" />
                                        </telririx:p11_RadioButton>
                                    </InsertItemTemplate>
                                    <ItemTemplate>
                                        <asp:Label ID="lbl_DBActive" runat="server" Text='<%# (Convert.ToInt32(Eval("ACTIVE"))==1)?Resources.lcMaintenance.lcYes:Resources.lcMaintenance.lcNo %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:CommandField ButtonType="Button" ShowEditButton="True" ShowDeleteButton="True"
                                    ShowInsertButton="True" />
                            </Fields>
                            <FooterStyle BackColor="#CCCC99" />
                            <PagerStyle BackColor="#F7F7DE" ForeColor="Black" HorizontalAlign="Right" />
                            <HeaderStyle BackColor="#A3B1BE" ForeColor="Black" />
                            <CommandRowStyle BackColor="#BDC3C7" />
                            <AlternatingRowStyle BackColor="White" />
                        </standin:DetailsView>
                    </asp:TableHeaderCell>
                </asp:TableHeaderRow>
        </asp:Table>
        </td>
        </tr>
    </table>
   <table align="center">
        <tr>
            <td>
                <table border="1" cellspacing="1" class="dgv_Data" cellpadding="1">
                    <tr>
                        <th colspan="12" align="center">
                            <b style="color: Black">Legend</b>
                            <p>
                        </th>
                    </tr>
                    <tr>
                        <td colspan="4" align="center">
                            New
                        </td>
                        <td  colspan="4" align="center">
                            Unchanged
                        </td>
                        <td colspan="4" align="center">
                            Updated
                        </td>
                    </tr>
                    <tr bgcolor="#FFFFFF">
                        <td colspan="4" align="center">
                            <img src="../Styles/Images/first_new.png" alt="New" />
                        </td>
                        <td colspan="4" align="center">
                            <img src="../Styles/Images/first_yel.png" alt="Unchanged" />
                        </td>
                        <td align="center">
                            <img src="../Styles/Images/first_mar.png" alt="Update" />
                        </td>
                    </tr>
                </table>
            </td>
            <td>
                    
            </td>
        </tr>
    </table>
    <telririx:PhoenixSqlDataSource ID="sql_PrimaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" OnInserted="sql_PrimaryDV_Inserted"
        OnUpdated="sql_PrimaryDV_Updated" InsertCommand="Select_SamLookup" InsertCommandType="StoredProcedure"
        UpdateCommand="Select_SamLookup" UpdateCommandType="StoredProcedure" ProviderName=""
        SelectCommand="SELECT [SAMLOOKUPNO], [LOOKUPCATEGORY], [SAMLOOKUPTITLE], [BOOWNED], [SAMORDER], [LOOKREVISIONNO], [SAMLOOKUPSTATUS], [ACTIVE] FROM [SAMLOOKUP]"
        ConflictDetection="CompareAllValues" OldValuesParameterFormatString="original_{0}">
        <InsertParameters>
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value"
                Type="Int32" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Direction="InputOutput" Size="10" Name="SamLookUpNo" ControlID="hf_LookUpNo"
                PropertyName="Value" Type="Int32" ConvertEmptyStringToNull="true" />
            <asp:ControlParameter Name="SamLookupCategory" ControlID="hf_LookupCategory" PropertyName="Value"
                Type="String" />
            <asp:ControlParameter Name="SampleLookupTitle" ControlID="ddv_Primary$txt_LookupTitle"
                PropertyName="Text" Type="String" ConvertEmptyStringToNull="true" />
            <asp:ControlParameter ControlID="ddv_Primary$rbt_BOOwned" Name="BoOwned" PropertyName="SelectedValue"
                Type="Int32" ConvertEmptyStringToNull="true" />
            <asp:ControlParameter Name="SamOrder" ControlID="ddv_Primary$txt_LookupNo" PropertyName="Text"
                Type="Double" ConvertEmptyStringToNull="false" DefaultValue="1.0" />
            <asp:ControlParameter ControlID="ddv_Primary$rbt_Active" Name="Active" PropertyName="SelectedValue"
                Type="Int32" ConvertEmptyStringToNull="true" />
            <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value"
                Type="Int32" ConvertEmptyStringToNull="false" />
        </InsertParameters>
        <UpdateParameters>
            <asp:ControlParameter Name="SamLookUpNo" ControlID="hf_LookUpNo" PropertyName="Value"
                Type="Int32" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter ControlID="ddv_Primary$txt_LookupTitle" Name="SampleLookupTitle"
                PropertyName="Text" Type="String" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter ControlID="ddv_Primary$rbt_BOOwned" Name="BoOwned" PropertyName="SelectedValue"
                Type="Int32" ConvertEmptyStringToNull="true" />
            <asp:ControlParameter Name="SamOrder" ControlID="ddv_Primary$txt_LookupNo" PropertyName="Text"
                Type="Double" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter ControlID="ddv_Primary$rbt_Active" Name="Active" PropertyName="SelectedValue"
                Type="Int32" ConvertEmptyStringToNull="true" />
            <asp:ControlParameter ControlID="ddv_Primary$rbt_DBActive" Name="ActiveStatus" PropertyName="SelectedValue"
                Type="Int32" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter ControlID="ddv_Primary$txt_LookupNo" Name="LookupRevisionNo"
                PropertyName="Text" Type="Int32" ConvertEmptyStringToNull="false" />
            <asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value"
                Type="Int32" ConvertEmptyStringToNull="false" />
        </UpdateParameters>
    </telririx:PhoenixSqlDataSource>
    <telririx:PhoenixSqlDataSource ID="sql_LookUpCategory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" ProviderName="" 
        SelectCommand="p11_List_LookupCode" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:Parameter Name="Option" Type="String" DefaultValue="ListSpecify" />
        </SelectParameters>
    </telririx:PhoenixSqlDataSource>
    <telririx:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" ProviderName="" 
        SelectCommand="Select_SamLookup" SelectCommandType="StoredProcedure">
        <SelectParameters>
            <asp:Parameter Name="Option" Type="String" />
            <asp:ControlParameter ControlID="hf_SampleNo" Name="SampleNo" PropertyName="Value"
                Type="Int32" ConvertEmptyStringToNull="false" DefaultValue="0" />
            <asp:ControlParameter ControlID="ddl_LookupCategory" Name="LookUpCategory" PropertyName="SelectedValue"
                Type="String" />
            <asp:ControlParameter ControlID="hf_SampleTitle" DefaultValue="0" Name="SampleTitle"
                PropertyName="Value" Type="String" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </telririx:PhoenixSqlDataSource>
    <asp:HiddenField ID="hf_SamUserNo" runat="server" EnableViewState="true" />
    <asp:HiddenField ID="hf_SampleTitle" runat="server" EnableViewState="true" />
    <asp:HiddenField ID="hf_SampleNo" runat="server" EnableViewState="true" />
    <asp:HiddenField ID="hf_LookUpNo" runat="server" EnableViewState="true" />
    <asp:HiddenField ID="hf_LookupCategory" runat="server" EnableViewState="true" />
</asp:Content>
