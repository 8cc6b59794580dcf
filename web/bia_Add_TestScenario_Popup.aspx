<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="bia_Add_TestScenario_Popup" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hf_LocationList" runat="server" />
    <asp:HiddenField ID="hf_Mode" runat="server" />
    <asp:HiddenField ID="hf_PlatformNo" runat="server" />
    <asp:HiddenField ID="hf_SampleSelection" runat="server" />
    <asp:HiddenField ID="hf_ScenarioTypeNo" runat="server" />
    <asp:HiddenField ID="hf_Status" runat="server" />
    <asp:HiddenField ID="hf_UniqueAuditTestScenarioNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
    <asp:HiddenField ID="hf_UniqueTestScenarioNo" runat="server" />
    <h3>Add Test Scenarios</h3>
    <asp:Button ID="btn_Close" runat="server" Text="Close" CausesValidation="false" OnClick="btn_Close_Click" />
    Platform <asp:DropDownList ID="dd_Platform" runat="server" Enabled="false" DataSourceID="sql_Platform" DataTextField="LookupTitle" DataValueField="LookupNo" AppendDataBoundItems="true" OnDataBound="dd_Platform_DataBound" />
    Benefit Option <asp:RadioButtonList ID="rbt_BenefitOptions" runat="server" DataSourceID="sql_BenefitOptions" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" />
    <asp:Menu ID="m_TestScenarioType" runat="server" Orientation="Horizontal" OnMenuItemClick="m_TestScenarioType_MenuItemClick">
        <Items>
            <asp:MenuItem Text="Existing Scenarios" Value="0" Selected="true" />
            <asp:MenuItem Text="Ad Hoc Scenario" Value="1" />
        </Items>
    </asp:Menu>
    <asp:MultiView ID="mv_AddTestScenario" runat="server" ActiveViewIndex="0">
        <asp:View ID="mvv_AddExisting" runat="server">
            <asp:RadioButtonList ID="rbt_ScenarioType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_ScenarioType_SelectedIndexChanged">
                <asp:ListItem Value="1" Selected="True">Standard</asp:ListItem>
                <asp:ListItem Value="2">Non-Standard</asp:ListItem>
            </asp:RadioButtonList>
            <asp:Button ID="btn_AddAll" runat="server" Text="Add All" CausesValidation="false" Visible="false" OnClick="btn_AddRemoveAll_Click" />
            <asp:Button ID="btn_RemoveAll" runat="server" Text="Remove All" CausesValidation="false" Visible="false" OnClick="btn_AddRemoveAll_Click" />
            <asp:GridView ID="gv_SearchExisting" runat="server" DataSourceID="sql_SearchExisting" AutoGenerateColumns="false"
                DataKeyNames="UniqueTestScenarioNo,UniqueAuditTestScenarioNo,SampleSelection" OnRowCommand="gv_SearchExisting_RowCommand" OnDataBound="gv_SearchExisting_DataBound" EmptyDataText="No test scenarios.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btn_Edit" runat="server" Text='<%# Eval("Action") %>' CommandName='<%# Eval("Action") %>' CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="ScenarioNumber" HeaderText="Scenario No" />
                    <asp:BoundField DataField="ScenarioDescription" HeaderText="Description" />
                    <asp:BoundField DataField="LocationList" HeaderText="Location" />
                    <asp:BoundField DataField="CPTCodes" HeaderText="CPT Codes" />
                    <asp:BoundField DataField="DiagnosisCodes" HeaderText="Diagnosis Codes" />
                    <asp:BoundField DataField="DocNumber" HeaderText="Doc No" />
                </Columns>
            </asp:GridView>
        </asp:View>
        <asp:View ID="mvv_AddAdHoc" runat="server">
            <asp:DetailsView ID="ddv_AddAdHoc" runat="server" DataSourceID="sql_AddAdHoc" DefaultMode="Insert" AutoGenerateRows="false"
                OnItemInserted="ddv_AddAdHoc_ItemInserted" OnDataBound="ddv_AddAdHoc_DataBound">
                <Fields>
                    <asp:TemplateField HeaderText="Scenario Type">
                        <InsertItemTemplate>
                            <asp:RadioButtonList ID="rbt_ScenarioType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# Bind("ScenarioTypeNo") %>'>
                                <asp:ListItem Value="1" Selected="True">Standard</asp:ListItem>
                                <asp:ListItem Value="2">Non-Standard</asp:ListItem>
                            </asp:RadioButtonList>
                            <asp:RequiredFieldValidator ID="rfv_rbt_ScenarioType" runat="server" ControlToValidate="rbt_ScenarioType" Text="*" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Scenario No">
                        <InsertItemTemplate>
                            <asp:TextBox ID="txt_ScenarioNumber" runat="server" Text='<%# Bind("ScenarioNumber") %>' />
                            <asp:CustomValidator ID="cv_ScenarioNumber" runat="server" Text="* numbers only, not used yet" OnServerValidate="cv_ScenarioNumber_ServerValidate" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Description">
                        <InsertItemTemplate>
                            <asp:TextBox ID="txt_ScenarioDescription" runat="server" Text='<%# Bind("ScenarioDescription") %>' />
                            <asp:CustomValidator ID="cv_ScenarioDescription" runat="server" Text="* 1-200 characters" OnServerValidate="cv_ScenarioDescription_ServerValidate" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Location">
                        <InsertItemTemplate>
                            <asp:CheckBoxList ID="cbl_Location" runat="server" DataSourceID="sql_Location" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow"
                                AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="cbl_Location_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cv_Location" runat="server" Text="*" OnServerValidate="cv_Location_ServerValidate" />
                            <asp:PhoenixSqlDataSource ID="sql_Location" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Location" /></SelectParameters></asp:PhoenixSqlDataSource>
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Diagnosis Codes">
                        <InsertItemTemplate>
                            <asp:TextBox ID="txt_DiagnosisCodes" runat="server" Text='<%# Bind("DiagnosisCodes") %>' />
                            <asp:CustomValidator ID="cv_DiagnosisCodes" runat="server" Text="* up to 8 characters each" OnServerValidate="cv_DiagnosisCodes_ServerValidate" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="CPT Codes">
                        <InsertItemTemplate>
                            <asp:TextBox ID="txt_CPTCodes" runat="server" Text='<%# Bind("CPTCodes") %>' />
                            <asp:CustomValidator ID="cv_CPTCodes" runat="server" Text="* up to 8 characters each" OnServerValidate="cv_CPTCodes_ServerValidate" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Doc No">
                        <InsertItemTemplate>
                            <asp:TextBox ID="txt_DocNumber" runat="server" Text='<%# Bind("DocNumber") %>' />
                            <asp:CustomValidator ID="cv_DocNumber" runat="server" Text="* 1-20 letters or digits" OnServerValidate="cv_DocNumber_ServerValidate" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <InsertItemTemplate>
                            <asp:Button ID="btn_AddAdHoc" runat="server" Text="Add" CommandName="Insert" OnClick="btn_AddAdHoc_Click" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
        </asp:View>
    </asp:MultiView>
    <asp:PhoenixSqlDataSource ID="sql_Platform" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Platform" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_BenefitOptions" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="GetBenefitOptions" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_SearchExisting" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_TestScenario" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Mode" DefaultValue="SearchExisting" />
            <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
            <asp:ControlParameter Name="PlatformNo" ControlID="hf_PlatformNo" PropertyName="Value" />
            <asp:ControlParameter Name="ScenarioTypeNo" ControlID="hf_ScenarioTypeNo" PropertyName="Value" />
            <asp:ControlParameter Name="BenefitOption" ControlID="rbt_BenefitOptions" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_AddAdHoc" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_TestScenario"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].bia_TestScenario" CancelSelectOnNullParameter="false">
        <SelectParameters><asp:Parameter Name="Mode" DefaultValue="None" /></SelectParameters>
        <InsertParameters>
            <asp:Parameter Name="Mode" DefaultValue="AddAdHoc" />
            <asp:ControlParameter Name="LocationList" ControlID="hf_LocationList" PropertyName="Value" />
            <asp:ControlParameter Name="PlatformNo" ControlID="hf_PlatformNo" PropertyName="Value" />
            <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
            <asp:ControlParameter Name="SampleSelection" ControlID="hf_SampleSelection" PropertyName="Value" />
            <asp:ControlParameter Name="BenefitOption" ControlID="rbt_BenefitOptions" PropertyName="SelectedValue" />
        </InsertParameters>
    </asp:PhoenixSqlDataSource>
</asp:Content>
