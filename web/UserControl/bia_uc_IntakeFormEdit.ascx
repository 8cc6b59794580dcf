<%@ Control Language="C#" AutoEventWireup="true" Inherits="bia_uc_IntakeFormEdit" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<asp:HiddenField ID="hf_Released" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_ViewMode" runat="server" />
<asp:HiddenField ID="hf_ViewType" runat="server" />
<standin:DetailsView ID="ddv_IntakeForm" runat="server" DataSourceID="sql_IntakeForm" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo,BenefitLevelList,ProductList"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging" OnItemUpdating="ddv_IntakeForm_ItemUpdating">
    <Fields>
        <asp:TemplateField HeaderText="CSE Team">
            <ItemTemplate><%# Eval("CSETeam") %> / <%# Eval("CSE") %> / <%# Eval("BackupCSE") %></ItemTemplate>
            <EditItemTemplate><asp:DropDownList ID="ddl_CSETeam" runat="server" DataSourceID="sql_CSETeam" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("CSETeamNo") %>' AutoPostBack="true" OnSelectedIndexChanged="ddl_CSETeam_SelectedIndexChanged" />
                <asp:CustomValidator ID="cv_CSETeam" runat="server" Text="*" OnServerValidate="cv_CSETeam_ServerValidate" />
                CSE <asp:DropDownList ID="ddl_CSETeamMember" runat="server" DataSourceID="sql_CSETeamMember" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("CSENo") %>' AppendDataBoundItems="false" AutoPostBack="true" OnSelectedIndexChanged="ddl_CSETeamMember_SelectedIndexChanged" />
                <asp:CustomValidator ID="cv_CSETeamMember" runat="server" Text="*" Enabled="false" OnServerValidate="cv_CSETeamMember_ServerValidate" />
                Backup <asp:DropDownList ID="ddl_BackupCSE" runat="server" DataSourceID="sql_BackupCSE" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("BackupCSENo") %>' />
                <asp:CustomValidator ID="cv_BackupCSE" runat="server" Text="* not the CSE" Enabled="false" OnServerValidate="cv_BackupCSE_ServerValidate" />
                <asp:PhoenixSqlDataSource ID="sql_CSETeam" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetCSETeams" /></SelectParameters></asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_CSETeamMember" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetMembers" /><asp:Parameter Name="Member" DefaultValue="CSE" /><asp:Parameter Name="TeamNo" /></SelectParameters></asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_BackupCSE" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode" CancelSelectOnNullParameter="false"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetMembers" /><asp:Parameter Name="Member" DefaultValue="CSE" /><asp:Parameter Name="TeamNo" /></SelectParameters></asp:PhoenixSqlDataSource></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Platform">
            <ItemTemplate><%# Eval("Platform") %></ItemTemplate>
            <EditItemTemplate><asp:RadioButtonList ID="rbt_Platform" runat="server" DataSourceID="sql_Platform" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("PlatformNo") %>' RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_Platform_SelectedIndexChanged" />
                <asp:PhoenixSqlDataSource ID="sql_Platform" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Platform" /></SelectParameters></asp:PhoenixSqlDataSource></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Total Product Enrolled Count">
            <ItemTemplate><%# Eval("ClassCount") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_BenefitsCount" runat="server" Text='<%# Bind("ClassCount") %>' />
                <asp:CustomValidator ID="cv_BenefitsCount" runat="server" Text="*" OnServerValidate="cv_BenefitsCount_ServerValidate" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Total Benefit Number Count">
            <ItemTemplate><%# Eval("InspectionData") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_InspectionData" runat="server" Text='<%# Bind("InspectionData") %>' />
                <asp:CustomValidator ID="cv_InspectionData" runat="server" Text="*" OnServerValidate="cv_InspectionData_ServerValidate" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Products">
            <ItemTemplate><%# Eval("ProductList") %></ItemTemplate>
            <EditItemTemplate><asp:CheckBoxList ID="cbx_Product" runat="server" DataSourceID="sql_Product" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:CustomValidator ID="cv_Product" runat="server" Text="*" OnServerValidate="cv_Product_ServerValidate" />
                <asp:PhoenixSqlDataSource ID="sql_Product" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Product" /></SelectParameters></asp:PhoenixSqlDataSource></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Benefit Levels">
            <ItemTemplate><%# Eval("BenefitLevelList") %></ItemTemplate>
            <EditItemTemplate><asp:CheckBoxList ID="cbx_BenefitLevel" runat="server" DataSourceID="sql_BenefitLevel" DataTextField="LookupTitle" DataValueField="LookupNo" RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:CustomValidator ID="cv_BenefitLevel" runat="server" Text="*" OnServerValidate="cv_BenefitLevel_ServerValidate" />
                <asp:PhoenixSqlDataSource ID="sql_BenefitLevel" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="BenefitLevel" /></SelectParameters></asp:PhoenixSqlDataSource></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Benefit Options">
            <ItemTemplate><%# Eval("BenefitOptions") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_BenefitOptions" runat="server" Text='<%# Bind("BenefitOptions") %>' />
                <asp:CustomValidator ID="cv_BenefitOptions" runat="server" Text="*" OnServerValidate="cv_BenefitOptions_ServerValidate" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Funding Type">
            <ItemTemplate><%# Eval("FundingType") %></ItemTemplate>
            <EditItemTemplate><asp:RadioButtonList ID="rbt_FundingType" runat="server" DataSourceID="sql_FundingType" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("FundingTypeNo") %>' RepeatDirection="Horizontal" RepeatLayout="Flow" />
                <asp:PhoenixSqlDataSource ID="sql_FundingType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="FundingType" /></SelectParameters></asp:PhoenixSqlDataSource></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Live / Test SOC">
            <ItemTemplate><%# Eval("LiveSoc") %> / <%# Eval("TestSoc") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_LiveSoc" runat="server" Text='<%# Bind("LiveSoc") %>' /> <asp:TextBox ID="txt_TestSoc" runat="server" Text='<%# Bind("TestSoc") %>' />
                <asp:CustomValidator ID="cv_SocInformation" runat="server" Text="*" OnServerValidate="cv_SocInformation_ServerValidate" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Client Review Date">
            <ItemTemplate><%# Eval("ClientReviewDate", "{0:MM/dd/yyyy}") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ClientReviewDate" runat="server" Text='<%# Bind("ClientReviewDate", "{0:MM/dd/yyyy}") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                <asp:Button ID="btn_UpdateWithWarning" runat="server" Text="Update (removes the test scenarios)" CommandName="Update" Visible="false" OnClientClick="return confirm('Changing the platform removes the test scenarios. Continue?');" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</standin:DetailsView>
<asp:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_Update_IntakeForm" OnUpdated="sql_IntakeForm_Updated">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="IntakeForm" /><asp:Parameter Name="UniqueInstanceNo" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="Mode" DefaultValue="IntakeForm" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /><asp:Parameter Name="ProductListUpdated" /><asp:Parameter Name="BenefitLevelListUpdated" /><asp:Parameter Name="BenefitOptionsUpdated" /></UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:DetailsView ID="ddv_Account" runat="server" DataSourceID="sql_Account" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging">
    <Fields>
        <asp:TemplateField HeaderText="Account Name">
            <ItemTemplate><%# Eval("AccountName") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_AccountName" runat="server" Text='<%# Bind("AccountName") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Account No">
            <ItemTemplate><%# Eval("AccountNo") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_AccountNo" runat="server" Text='<%# Bind("AccountNo") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Transaction No">
            <ItemTemplate><%# Eval("TransactionNo") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_TransactionNo" runat="server" Text='<%# Bind("TransactionNo") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Client ID">
            <ItemTemplate><%# Eval("ClientID") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ClientID" runat="server" Text='<%# Bind("ClientID") %>' />
                <asp:CustomValidator ID="cv_ClientID" runat="server" Text="*" OnServerValidate="cv_ClientID_ServerValidate" /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Market Segment">
            <ItemTemplate><%# Eval("MarketSegment") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_MarketSegment" runat="server" Text='<%# Bind("MarketSegment") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Sales Market">
            <ItemTemplate><%# Eval("SalesMarket") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_SalesMarket" runat="server" Text='<%# Bind("SalesMarket") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Buyer Group">
            <ItemTemplate><%# Eval("BuyerGroup") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_BuyerGroup" runat="server" Text='<%# Bind("BuyerGroup") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<asp:PhoenixSqlDataSource ID="sql_Account" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_Update_IntakeForm" OnUpdated="sql_IntakeForm_Updated">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Account" /><asp:Parameter Name="UniqueInstanceNo" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="Mode" DefaultValue="Account" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:DetailsView ID="ddv_Contact" runat="server" DataSourceID="sql_Contact" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging">
    <Fields>
        <asp:TemplateField HeaderText="Contact">
            <ItemTemplate><%# Eval("ContactName") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ContactName" runat="server" Text='<%# Bind("ContactName") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Phone">
            <ItemTemplate><%# Eval("ContactPhone") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ContactPhone" runat="server" Text='<%# Bind("ContactPhone") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Email">
            <ItemTemplate><%# Eval("ContactEmail") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ContactEmail" runat="server" Text='<%# Bind("ContactEmail") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Implementation Manager">
            <ItemTemplate><%# Eval("ImplementationManager") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ImplementationManager" runat="server" Text='<%# Bind("ImplementationManager") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Service Coordinator">
            <ItemTemplate><%# Eval("ServiceCoordinator") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_ServiceCoordinator" runat="server" Text='<%# Bind("ServiceCoordinator") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="CSE/CSP">
            <ItemTemplate><%# Eval("CSE_CSP") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_CSE_CSP" runat="server" Text='<%# Bind("CSE_CSP") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<asp:PhoenixSqlDataSource ID="sql_Contact" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_Update_IntakeForm" OnUpdated="sql_IntakeForm_Updated">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Contact" /><asp:Parameter Name="UniqueInstanceNo" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="Mode" DefaultValue="Contact" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
</asp:PhoenixSqlDataSource>
<asp:DetailsView ID="ddv_Comments" runat="server" DataSourceID="sql_Comments" AutoGenerateRows="false" DataKeyNames="UniqueInstanceNo"
    OnDataBound="ddv_DataBound" OnModeChanging="ddv_ModeChanging">
    <Fields>
        <asp:TemplateField HeaderText="Comments">
            <ItemTemplate><%# Eval("Comments") %></ItemTemplate>
            <EditItemTemplate><asp:TextBox ID="txt_Comments" runat="server" TextMode="MultiLine" Text='<%# Bind("Comments") %>' /></EditItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />
                <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Fields>
</asp:DetailsView>
<asp:PhoenixSqlDataSource ID="sql_Comments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].bia_Update_IntakeForm" OnUpdated="sql_IntakeForm_Updated">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Comments" /><asp:Parameter Name="UniqueInstanceNo" /></SelectParameters>
    <UpdateParameters><asp:Parameter Name="Mode" DefaultValue="Comments" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
</asp:PhoenixSqlDataSource>
