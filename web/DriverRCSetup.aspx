<%@ Page Language="C#" AutoEventWireup="true" Inherits="DriverRCSetup" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Driver / Root Cause Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        <p>
            Category <asp:DropDownList ID="ddl_AttributeCategory" runat="server" AutoPostBack="true" DataSourceID="sql_ddlCategory"
                DataTextField="AttributeName" DataValueField="UniqueAttributeNo" OnSelectedIndexChanged="ddl_AttributeCategory_SelectedIndexChanged" />
            Driver <asp:DropDownList ID="ddl_Driver" runat="server" AutoPostBack="true" Enabled="false" DataSourceID="sql_ddlDriver"
                DataTextField="AttributeName" DataValueField="UniqueAttributeNo" />
            Type <asp:CodeListDropDown ID="cldd_AttributeType" runat="server" AutoPostBack="true" Enabled="false" AppendDataBoundItems="true"
                CategoryValue="AttributeType" DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="and Deleted = 0">
                <asp:ListItem Value="-1" Text="-- All Types --" />
                <asp:ListItem Value="5" Text="Category" />
                <asp:ListItem Value="4" Text="Driver" />
            </asp:CodeListDropDown>
            <asp:LinkButton ID="lbt_AddNewAttribute" runat="server" Text="Add New Attribute" OnClick="lbtAddNewAttribute_OnClick" />
        </p>
        <standin:GridView ID="gv_CodeList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvCodeList"
            DataKeyNames="UniqueAttributeNo,AttributeTypeNo" OnSelectedIndexChanged="gvCodeList_OnSelectedIndexChanged" OnDataBound="gvCodeList_OnDataBound">
            <Columns>
                <asp:CommandField ShowSelectButton="true" />
                <asp:BoundField DataField="AttributeName" HeaderText="Attribute" />
                <asp:BoundField DataField="AttributeType" HeaderText="Type" />
                <asp:BoundField DataField="AttributeCategory" HeaderText="Category" />
                <asp:BoundField DataField="Driver" HeaderText="Driver" />
            </Columns>
        </standin:GridView>
        <asp:FormView ID="fv_CodeList" runat="server" DataSourceID="sql_dvCodeList">
            <ItemTemplate><asp:Button ID="bt_CodeList" runat="server" Text="Edit" OnClick="bt_Click" /></ItemTemplate>
        </asp:FormView>
        <asp:DetailsView ID="dv_CodeList" runat="server" AutoGenerateRows="false" DataSourceID="sql_dvCodeList" DataKeyNames="UniqueAttributeNo"
            OnItemUpdating="dv_CodeList_ItemUpdating" OnItemUpdated="dvCodeList_OnItemUpdated" OnDataBound="dvCodeList_OnDataBound">
            <Fields>
                <asp:BoundField DataField="UniqueAttributeNo" HeaderText="No" ReadOnly="true" InsertVisible="false" />
                <asp:TemplateField HeaderText="Type">
                    <ItemTemplate><asp:Label ID="lbl_Type" runat="server" Text='<%# Eval("AttributeType") %>' /></ItemTemplate>
                    <EditItemTemplate>
                        <asp:CodeListDropDown ID="cldd_Attributes" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="cldd_Attributes_SelectedIndexChanged"
                            CategoryValue="AttributeType" DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="and Deleted = 0"
                            SelectedValue='<%# Bind("AttributeTypeNo") %>'>
                            <asp:ListItem Value="5" Text="Category" />
                            <asp:ListItem Value="4" Text="Driver" />
                        </asp:CodeListDropDown>
                    </EditItemTemplate>
                    <InsertItemTemplate>
                        <asp:CodeListDropDown ID="cldd_Attributes" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="cldd_Attributes_SelectedIndexChanged"
                            CategoryValue="AttributeType" DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="and Deleted = 0">
                            <asp:ListItem Value="5" Text="Category" />
                            <asp:ListItem Value="4" Text="Driver" />
                        </asp:CodeListDropDown>
                    </InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Category">
                    <ItemTemplate><asp:Label ID="lbl_Category" runat="server" Text='<%# Eval("AttributeCategory") %>' /></ItemTemplate>
                    <EditItemTemplate>
                        <asp:DataDropDownList ID="gv_ddl_AttributeCategory" runat="server" DataTable="smart.sam_DriverRCAttribute" HeaderText="-- Select Category --"
                            DataTextField="AttributeName" DataValueField="UniqueAttributeNo" ExtraCondition="where AttributeTypeNo = 5" SelectedValue='<%# Bind("AttributeCategoryNo") %>' />
                    </EditItemTemplate>
                    <InsertItemTemplate>
                        <asp:DataDropDownList ID="gv_ddl_AttributeCategory" runat="server" DataTable="smart.sam_DriverRCAttribute" HeaderText="-- Select Category --"
                            DataTextField="AttributeName" DataValueField="UniqueAttributeNo" ExtraCondition="where AttributeTypeNo = 5" Enabled="false" />
                    </InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Driver">
                    <ItemTemplate><asp:Label ID="lbl_Driver" runat="server" Text='<%# Eval("Driver") %>' /></ItemTemplate>
                    <EditItemTemplate>
                        <asp:DropDownList ID="gv_ddl_Driver" runat="server" DataSourceID="sql_ddlDriverAll" DataTextField="AttributeName" DataValueField="UniqueAttributeNo"
                            SelectedValue='<%# Bind("DriverNo") %>' />
                    </EditItemTemplate>
                    <InsertItemTemplate>
                        <asp:DropDownList ID="gv_ddl_Driver" runat="server" DataSourceID="sql_ddlDriverAll" DataTextField="AttributeName" DataValueField="UniqueAttributeNo" Enabled="false" />
                    </InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Title">
                    <ItemTemplate><asp:Label ID="lbl_Title" runat="server" Text='<%# Eval("AttributeName") %>' /></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="tb_Title" runat="server" Text='<%# Bind("AttributeName") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:TextBox ID="tb_Title" runat="server" /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Sample Groups">
                    <ItemTemplate>
                        <asp:CodeListCheckBoxList ID="clcb_SampleGroup" runat="server" Enabled="false" CategoryValue="SampleGroup" DataTextField="LookupTitle" DataValueField="LookUpNo"
                            OnDataBound="clcb_SampleGroup_DataBound" />
                    </ItemTemplate>
                    <EditItemTemplate>
                        <asp:CodeListCheckBoxList ID="clcb_SampleGroup" runat="server" CategoryValue="SampleGroup" DataTextField="LookupTitle" DataValueField="LookUpNo"
                            OnDataBound="clcb_SampleGroup_DataBound" />
                        <asp:CodeListCheckBoxList ID="clcb_SampleGroup_BackUp" runat="server" style="display:none" CategoryValue="SampleGroup" DataTextField="LookupTitle" DataValueField="LookUpNo"
                            OnDataBound="clcb_SampleGroup_DataBound" />
                        <asp:CustomValidator ID="cv_cbl_SampleGroup" runat="server" ErrorMessage="Tick at least one sample group." OnServerValidate="cvcblSampleGroup_OnServerValidate" />
                    </EditItemTemplate>
                    <InsertItemTemplate>
                        <asp:CodeListCheckBoxList ID="clcb_SampleGroup" runat="server" CategoryValue="SampleGroup" DataTextField="LookupTitle" DataValueField="LookUpNo" />
                        <asp:CustomValidator ID="cv_cbl_SampleGroup" runat="server" ErrorMessage="Tick at least one sample group." OnServerValidate="cvcblSampleGroup_OnServerValidate" />
                    </InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <EditItemTemplate>
                        <asp:Button ID="bt_Update" runat="server" Text="Update" CommandName="Update" />
                        <asp:Button ID="bt_UpdateCancel" runat="server" Text="Cancel" CommandName="Update_Cancel" CausesValidation="false" OnCommand="bt_dvCommand" />
                    </EditItemTemplate>
                </asp:TemplateField>
            </Fields>
        </asp:DetailsView>
        <asp:Panel ID="pn_Insert" runat="server" Visible="false">
            <asp:Button ID="bt_Insert" runat="server" Text="Insert" CommandName="Insert" OnCommand="bt_dvCommand" />
            <asp:Button ID="bt_InsertCancel" runat="server" Text="Cancel" CommandName="Insert_Cancel" CausesValidation="false" OnCommand="bt_dvCommand" />
        </asp:Panel>

        <asp:PhoenixSqlDataSource ID="sql_ddlCategory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="C" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_ddlDriver" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="D" />
                <asp:ControlParameter Name="AttributeCategoryNo" ControlID="ddl_AttributeCategory" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_ddlDriverAll" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute">
            <SelectParameters><asp:Parameter Name="Option" DefaultValue="D" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_gvCodeList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute" CancelSelectOnNullParameter="false">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="L" />
                <asp:ControlParameter Name="AttributeCategoryNo" ControlID="ddl_AttributeCategory" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="DriverNo" ControlID="ddl_Driver" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="AttributeTypeNo" ControlID="cldd_AttributeType" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_dvCodeList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute"
            InsertCommandType="StoredProcedure" InsertCommand="[smart].sam5_DriverRCAttribute"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam5_DriverRCAttribute" OnInserted="sql_dvCodeList_Inserted">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
                <asp:ControlParameter Name="UniqueAttributeNo" ControlID="gv_CodeList" PropertyName="SelectedValue" />
            </SelectParameters>
            <InsertParameters>
                <asp:Parameter Name="Option" DefaultValue="I" />
                <asp:Parameter Name="AttributeCategoryNo" />
                <asp:Parameter Name="DriverNo" />
                <asp:Parameter Name="AttributeTypeNo" />
                <asp:Parameter Name="AttributeName" />
                <asp:Parameter Name="ReturnAttributeTypeNo" Type="Int32" Direction="Output" Size="10" />
                <asp:Parameter Name="ReturnMessage" Direction="Output" Size="100" />
            </InsertParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="U" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_dvCodeList_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCSampleGroup"
            InsertCommandType="StoredProcedure" InsertCommand="[smart].sam5_DriverRCSampleGroup"
            DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam5_DriverRCSampleGroup">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
                <asp:ControlParameter Name="UniqueAttributeNo" ControlID="gv_CodeList" PropertyName="SelectedValue" />
            </SelectParameters>
            <InsertParameters>
                <asp:Parameter Name="Option" DefaultValue="I" />
                <asp:Parameter Name="UniqueAttributeNo" />
                <asp:Parameter Name="SampleGroupNo" />
            </InsertParameters>
            <DeleteParameters>
                <asp:Parameter Name="Option" DefaultValue="X" />
                <asp:Parameter Name="UniqueAttributeNo" />
                <asp:Parameter Name="SampleGroupNo" />
            </DeleteParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
