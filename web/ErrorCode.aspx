<%@ Page Language="C#" AutoEventWireup="true" Inherits="ErrorCode" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Error Codes</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        <asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
            <Items>
                <asp:MenuItem Text="Error Codes" Value="0" Selected="true" />
                <asp:MenuItem Text="Detail" Value="1" />
                <asp:MenuItem Text="Removed Codes" Value="2" />
                <asp:MenuItem Text="Attributes" Value="3" />
            </Items>
        </asp:Menu>
        <asp:HiddenField ID="hf_ErrorCode" runat="server" />
        <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
            <asp:View ID="vw_List" runat="server">
                <p>
                    Category <asp:DropDownList ID="cbb_ErrorCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_ErrorCategory_SelectedIndexChanged" />
                    tNPS <asp:DropDownList ID="cbb_TNPS" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_TNPS_SelectedIndexChanged" />
                    Grouping <asp:DropDownList ID="cbb_CategoryGrouping" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_CategoryGrouping_SelectedIndexChanged" />
                    <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
                    <asp:Button ID="btn_Go" runat="server" Text="Category List" OnClick="btn_Go_Click" />
                </p>
                <p>
                    Business Owner <asp:DropDownList ID="cbb_BusinessOwnerSearch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_BusinessOwnerSearch_SelectedIndexChanged" />
                    tNPS <asp:DropDownList ID="cbb_TNPSSearch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_TNPSSearch_SelectedIndexChanged" />
                    Grouping <asp:DropDownList ID="cbb_CategoryGroupingSearch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_CategoryGroupingSearch_SelectedIndexChanged" />
                </p>
                <p>
                    Search <asp:TextBox ID="txt_Search" runat="server" />
                    <asp:Button ID="btn_Find" runat="server" Text="Find" OnClick="btn_Find_Click" />
                    <asp:Button ID="btn_Reset" runat="server" Text="Reset" OnClick="btn_Reset_Click" />
                    <asp:Button ID="brn_Reload" runat="server" Text="Reload" OnClick="brn_Reload_Click" />
                </p>
                <asp:GridView ID="dgv_ErrorCode" runat="server" AutoGenerateColumns="false" DataKeyNames="ErrorCode" ShowFooter="true"
                    OnSelectedIndexChanged="dgv_ErrorCode_SelectedIndexChanged" OnDataBound="dgv_ErrorCode_DataBound">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" />
                        <asp:BoundField DataField="ErrorCode" HeaderText="Code" />
                        <asp:BoundField DataField="ErrorCategory" HeaderText="Category" />
                        <asp:BoundField DataField="tNPS" HeaderText="tNPS" />
                        <asp:BoundField DataField="CategoryGrouping" HeaderText="Grouping" />
                        <asp:BoundField DataField="BusinessOwner" HeaderText="Business Owner" />
                        <asp:BoundField DataField="ErrorDetail" HeaderText="Detail" HtmlEncode="false" />
                    </Columns>
                </asp:GridView>
            </asp:View>
            <asp:View ID="vw_Detail" runat="server">
                <asp:DetailsView ID="ddv_ErrorCode" runat="server" AutoGenerateRows="false" DataKeyNames="ErrorCode" DataSourceID="sql_ErrorCodeRecord"
                    OnItemInserting="ddv_ErrorCode_ItemInserting" OnItemInserted="ddv_ErrorCode_ItemInserted"
                    OnItemUpdating="ddv_ErrorCode_ItemUpdating" OnItemUpdated="ddv_ErrorCode_ItemUpdated" OnItemDeleted="ddv_ErrorCode_ItemDeleted">
                    <Fields>
                        <asp:BoundField DataField="ErrorCode" HeaderText="Code" ReadOnly="true" InsertVisible="false" />
                        <asp:TemplateField HeaderText="Detail">
                            <ItemTemplate><asp:Label ID="lbl_Detail" runat="server" Text='<%# Eval("ErrorDetail") %>' /></ItemTemplate>
                            <EditItemTemplate><asp:TextBox ID="txt_Detail" runat="server" Text='<%# Bind("ErrorDetail") %>' /></EditItemTemplate>
                            <InsertItemTemplate><asp:TextBox ID="txt_Detail" runat="server" Text='<%# Bind("ErrorDetail") %>' /></InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Category">
                            <ItemTemplate><asp:Label ID="lbl_Category" runat="server" Text='<%# Eval("ErrorCategory") %>' /></ItemTemplate>
                            <EditItemTemplate><asp:DropDownList ID="ddl_Category" runat="server" DataSourceID="sql_ErrorCategoryList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("ErrorCategoryNo") %>' /></EditItemTemplate>
                            <InsertItemTemplate><asp:DropDownList ID="ddl_Category" runat="server" DataSourceID="sql_ErrorCategoryList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("ErrorCategoryNo") %>' /></InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="tNPS">
                            <ItemTemplate><asp:Label ID="lbl_tNPS" runat="server" Text='<%# Eval("tNPS") %>' /></ItemTemplate>
                            <EditItemTemplate><asp:DropDownList ID="ddl_tNPS" runat="server" DataSourceID="sql_tNPSList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("tNPSNo") %>' /></EditItemTemplate>
                            <InsertItemTemplate><asp:DropDownList ID="ddl_tNPS" runat="server" DataSourceID="sql_tNPSList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("tNPSNo") %>' /></InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Grouping">
                            <ItemTemplate><asp:Label ID="lbl_Grouping" runat="server" Text='<%# Eval("CategoryGrouping") %>' /></ItemTemplate>
                            <EditItemTemplate><asp:DropDownList ID="ddl_Grouping" runat="server" DataSourceID="sql_GroupingList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("CategoryGroupNo") %>' /></EditItemTemplate>
                            <InsertItemTemplate><asp:DropDownList ID="ddl_Grouping" runat="server" DataSourceID="sql_GroupingList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("CategoryGroupNo") %>' /></InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Business Owner">
                            <ItemTemplate><asp:Label ID="lbl_BusinessOwner" runat="server" Text='<%# Eval("BusinessOwner") %>' /></ItemTemplate>
                            <EditItemTemplate><asp:DropDownList ID="ddl_BusinessOwner" runat="server" DataSourceID="sql_BusinessOwnerList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("BusinessOwnerNo") %>' /></EditItemTemplate>
                            <InsertItemTemplate><asp:DropDownList ID="ddl_BusinessOwner" runat="server" DataSourceID="sql_BusinessOwnerList" DataTextField="LookupTitle" DataValueField="LookUpNo" SelectedValue='<%# Bind("BusinessOwnerNo") %>' /></InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate><asp:Button ID="btn_Remove" runat="server" Text="Remove" CommandName="Delete" /></ItemTemplate>
                            <EditItemTemplate><asp:Button ID="btn_Update" runat="server" Text="Save" CommandName="Update" /></EditItemTemplate>
                            <InsertItemTemplate><asp:Button ID="btn_Insert" runat="server" Text="Save" CommandName="Insert" /></InsertItemTemplate>
                        </asp:TemplateField>
                    </Fields>
                </asp:DetailsView>
                <asp:Button ID="btn_dvEdit" runat="server" Text="Edit" CommandName="Edit" OnCommand="bt_dvCommand" />
                <asp:Button ID="btn_dvNew" runat="server" Text="New" CommandName="Insert" OnCommand="bt_dvCommand" />
                <asp:Button ID="btn_dvCancel" runat="server" Text="Cancel" CommandName="Cancel" OnCommand="bt_dvCommand" />
                <asp:Button ID="btn_dvReturn" runat="server" Text="Return" CommandName="Return" OnCommand="bt_dvCommand" />
                <asp:PhoenixSqlDataSource ID="sql_ErrorCodeRecord" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_ErrorCodeRecord"
                    InsertCommandType="StoredProcedure" InsertCommand="[smart].sam5_ErrorCodeRecord"
                    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam5_ErrorCodeRecord"
                    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam5_ErrorCodeRecord"
                    OnInserted="sql_ErrorCodeRecord_Inserted" OnUpdated="sql_ErrorCodeRecord_Updated">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="S" />
                        <asp:ControlParameter Name="ErrorCode" ControlID="hf_ErrorCode" PropertyName="Value" />
                    </SelectParameters>
                    <InsertParameters>
                        <asp:Parameter Name="Option" DefaultValue="I" />
                        <asp:Parameter Name="NewErrorCode" Type="Int32" Direction="Output" Size="10" />
                    </InsertParameters>
                    <UpdateParameters>
                        <asp:Parameter Name="Option" DefaultValue="U" />
                    </UpdateParameters>
                    <DeleteParameters>
                        <asp:Parameter Name="Option" DefaultValue="X" />
                    </DeleteParameters>
                </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_ErrorCategoryList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_AttributeDropDown">
                    <SelectParameters><asp:Parameter Name="Attribute" DefaultValue="ErrorCategory" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_tNPSList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_AttributeDropDown">
                    <SelectParameters><asp:Parameter Name="Attribute" DefaultValue="tNPS" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_GroupingList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_AttributeDropDown">
                    <SelectParameters><asp:Parameter Name="Attribute" DefaultValue="CategoryGrouping" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_BusinessOwnerList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_AttributeDropDown">
                    <SelectParameters><asp:Parameter Name="Attribute" DefaultValue="BusinessOwner" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
            </asp:View>
            <asp:View ID="vw_Removed" runat="server">
                <p>Select a removed code to restore it.</p>
                <asp:GridView ID="dgv_Removed" runat="server" AutoGenerateColumns="false" DataKeyNames="ErrorCode" ShowFooter="true"
                    OnSelectedIndexChanged="dgv_Removed_SelectedIndexChanged">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" SelectText="Restore" />
                        <asp:BoundField DataField="ErrorCode" HeaderText="Code" />
                        <asp:BoundField DataField="ErrorCategory" HeaderText="Category" />
                        <asp:BoundField DataField="ErrorDetail" HeaderText="Detail" HtmlEncode="false" />
                    </Columns>
                </asp:GridView>
            </asp:View>
            <asp:View ID="vw_Attribute" runat="server">
                <p>
                    Attribute <asp:DropDownList ID="cbb_Attribute" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbb_Attribute_SelectedIndexChanged" />
                    <asp:Button ID="btn_GetAttribute" runat="server" Text="Show" OnClick="btn_GetAttribute_Click" />
                    <asp:CheckBox ID="cbx_Activation" runat="server" Text="Active" Checked="true" AutoPostBack="true" OnCheckedChanged="cbx_Activation_CheckedChanged" />
                    <asp:Button ID="btn_Activation" runat="server" Text="Refresh" OnClick="btn_Activation_Click" />
                    <asp:LinkButton ID="lbt_AddNew" runat="server" Text="Add New" Visible="false" OnClick="lbt_AddNew_Click" />
                </p>
                <asp:GridView ID="dgv_Attribute" runat="server" AutoGenerateColumns="false" DataKeyNames="UniqueNo" ShowFooter="true"
                    OnSelectedIndexChanged="dgv_Attribute_SelectedIndexChanged" OnDataBound="dgv_Attribute_DataBound">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" />
                        <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                        <asp:BoundField DataField="LookupTitle" HeaderText="Title" />
                        <asp:BoundField DataField="Option1" HeaderText="Option 1" />
                        <asp:BoundField DataField="Option5" HeaderText="Option 5" />
                        <asp:BoundField DataField="Status" HeaderText="Status" />
                    </Columns>
                </asp:GridView>
                <asp:Panel ID="pn_AttributeDetailsView" runat="server">
                    <standin:DetailsView ID="ddv_Attribute" runat="server" AutoGenerateRows="false" DataKeyNames="UniqueNo" DataSourceID="sql_Attribute">
                        <Fields>
                            <asp:BoundField DataField="UniqueNo" HeaderText="No" ReadOnly="true" />
                            <asp:TemplateField HeaderText="Title">
                                <ItemTemplate><asp:Label ID="lbl_LookupTitle" runat="server" Text='<%# Eval("LookupTitle") %>' /></ItemTemplate>
                                <EditItemTemplate><asp:TextBox ID="txt_LookupTitle" runat="server" Text='<%# Eval("LookupTitle") %>' /></EditItemTemplate>
                                <InsertItemTemplate><asp:TextBox ID="txt_LookupTitle" runat="server" /></InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Option 1">
                                <ItemTemplate><asp:Label ID="lbl_Option1" runat="server" Text='<%# Eval("Option1") %>' /></ItemTemplate>
                                <EditItemTemplate><asp:TextBox ID="txt_Option1" runat="server" Text='<%# Eval("Option1") %>' /></EditItemTemplate>
                                <InsertItemTemplate><asp:TextBox ID="txt_Option1" runat="server" /></InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Option 5">
                                <ItemTemplate><asp:Label ID="lbl_Option5" runat="server" Text='<%# Eval("Option5") %>' /></ItemTemplate>
                                <EditItemTemplate><asp:TextBox ID="txt_Option5" runat="server" Text='<%# Eval("Option5") %>' /></EditItemTemplate>
                                <InsertItemTemplate><asp:TextBox ID="txt_Option5" runat="server" /></InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Status">
                                <ItemTemplate><asp:Label ID="lbl_Status" runat="server" Text='<%# Eval("Status").ToString() == "1" ? "Active" : "Inactive" %>' /></ItemTemplate>
                                <EditItemTemplate>
                                    <asp:RadioButtonList ID="rbl_Activation" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Eval("Status") %>'>
                                        <asp:ListItem Text="Active" Value="1" />
                                        <asp:ListItem Text="Inactive" Value="0" />
                                    </asp:RadioButtonList>
                                </EditItemTemplate>
                                <InsertItemTemplate>
                                    <asp:RadioButtonList ID="rbl_Activation" runat="server" RepeatDirection="Horizontal">
                                        <asp:ListItem Text="Active" Value="1" />
                                        <asp:ListItem Text="Inactive" Value="0" />
                                    </asp:RadioButtonList>
                                </InsertItemTemplate>
                            </asp:TemplateField>
                        </Fields>
                    </standin:DetailsView>
                    <asp:Button ID="btn_Edit2" runat="server" Text="Edit" CommandName="Edit2" OnCommand="bt_dvCommand2" />
                    <asp:Button ID="btn_Save2" runat="server" Text="Save" CommandName="Save2" Enabled="false" OnCommand="bt_dvCommand2" />
                    <asp:Button ID="btn_AddSave" runat="server" Text="Save New" CommandName="NewSave2" Visible="false" OnCommand="bt_dvCommand2" />
                    <asp:Button ID="btn_Cancel2" runat="server" Text="Cancel" CommandName="Cancel2" OnCommand="bt_dvCommand2" />
                    <asp:Button ID="btn_Return2" runat="server" Text="Close" CommandName="Return2" OnCommand="bt_dvCommand2" />
                </asp:Panel>
                <asp:PhoenixSqlDataSource ID="sql_Attribute" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_AttributeRecord"
                    InsertCommandType="StoredProcedure" InsertCommand="[smart].sam5_AttributeSave">
                    <SelectParameters>
                        <asp:ControlParameter Name="UniqueNo" ControlID="dgv_Attribute" PropertyName="SelectedValue" />
                    </SelectParameters>
                    <InsertParameters>
                        <asp:Parameter Name="LookupTitle" />
                        <asp:Parameter Name="LookupCategory" />
                        <asp:Parameter Name="Status" />
                        <asp:Parameter Name="Option1" />
                        <asp:Parameter Name="Option5" />
                        <asp:Parameter Name="Transaction" DefaultValue="New" />
                    </InsertParameters>
                </asp:PhoenixSqlDataSource>
            </asp:View>
        </asp:MultiView>
    </form>
</body>
</html>
