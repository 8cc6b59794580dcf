<%@ Control Language="C#" AutoEventWireup="true" Inherits="bia_uc_CaseDetails" %>
<asp:HiddenField ID="hf_ViewMode" runat="server" />
<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
<asp:HiddenField ID="hf_SamUserNo" runat="server" />
<asp:HiddenField ID="hf_Released" runat="server" />
<asp:HiddenField ID="hf_BusinessTypeNo" runat="server" />
<h3>
    <asp:ImageButton ID="ibt_Plus" runat="server" ImageUrl="~/images/minus.gif" AlternateText="Collapse" CausesValidation="false" OnClick="ibt_Plus_Click" />
    <asp:ImageButton ID="ibt_Minus" runat="server" ImageUrl="~/images/plus.gif" AlternateText="Expand" CausesValidation="false" Visible="false" OnClick="ibt_Minus_Click" />
    <asp:Label ID="lbl_CaseDetails" runat="server" Text="Case Details" />
</h3>
<asp:Button ID="btn_Return" runat="server" Text="Refresh" CausesValidation="false" OnClick="btn_Return_Click" />
<asp:Panel ID="pnl_Main" runat="server">
    <asp:Panel ID="pnl_Intake" runat="server">
        <asp:Label ID="lbl_IntakeForm" runat="server" Text="Intake Form" Font-Bold="true" />
        <asp:LinkButton ID="btn_EditIntake" runat="server" Text="Edit" CausesValidation="false" OnClick="btn_EditIntakeClick" />
        <asp:FormView ID="ddv_IntakeForm" runat="server" DataSourceID="sql_IntakeForm" DataKeyNames="UniqueInstanceNo">
            <ItemTemplate>
                <table>
                    <tr><td>Instance No</td><td><%# Eval("UniqueInstanceNo") %></td><td>Stage</td><td><%# Eval("AuditStage") %></td></tr>
                    <tr><td>CSE Team</td><td><%# Eval("CSETeam") %></td><td>CSE / Backup</td><td><%# Eval("CSE") %> / <%# Eval("BackupCSE") %></td></tr>
                    <tr><td>Platform</td><td><%# Eval("Platform") %></td><td>Audit Firm</td><td><%# Eval("AuditFirm") %></td></tr>
                    <tr><td>Business Type</td><td><%# Eval("BusinessType") %></td><td>Funding Type</td><td><%# Eval("FundingType") %></td></tr>
                    <tr><td>Document Type</td><td><%# Eval("DocumentType") %></td><td>MTCSN</td><td><%# Eval("MTCSNTitle") %></td></tr>
                    <tr><td>Products</td><td><%# Eval("ProductList") %></td><td>Benefit Levels</td><td><%# Eval("BenefitLevelList") %></td></tr>
                    <tr><td>Benefit Options</td><td><%# Eval("BenefitOptions") %></td><td>Benefit Count</td><td><%# Eval("ClassCount") %></td></tr>
                    <tr><td>Live SOC</td><td><%# Eval("LiveSoc") %></td><td>Test SOC</td><td><%# Eval("TestSoc") %></td></tr>
                    <tr><td>Effective Date</td><td><%# Eval("EffectiveDate", "{0:MM/dd/yyyy}") %></td><td>Client Review Date</td><td><%# Eval("ClientReviewDate", "{0:MM/dd/yyyy}") %></td></tr>
                    <tr><td>Inspection Data</td><td><%# Eval("InspectionData") %></td><td>QR</td><td><%# Eval("QR") %></td></tr>
                </table>
            </ItemTemplate>
        </asp:FormView>
    </asp:Panel>
    <asp:Panel ID="pnl_Comments" runat="server">
        <asp:Label ID="lbl_IntakeFormComments" runat="server" Text="Comments" Font-Bold="true" />
        <asp:LinkButton ID="btn_EditComments" runat="server" Text="Edit" CausesValidation="false" OnClick="btn_EditCommentsClick" />
        <asp:FormView ID="ddv_Comments" runat="server" DataSourceID="sql_Comments" DataKeyNames="UniqueInstanceNo">
            <ItemTemplate><%# Eval("Comments") %></ItemTemplate>
        </asp:FormView>
    </asp:Panel>
    <asp:Panel ID="pnl_Contact" runat="server">
        <asp:Label ID="lbl_Contact" runat="server" Text="Contact" Font-Bold="true" />
        <asp:LinkButton ID="btn_EditContact" runat="server" Text="Edit" CausesValidation="false" OnClick="btn_EditContactClick" />
        <asp:FormView ID="ddv_Contact" runat="server" DataSourceID="sql_Contact" DataKeyNames="UniqueInstanceNo">
            <ItemTemplate>
                <table>
                    <tr><td>Contact</td><td><%# Eval("ContactName") %></td><td>Phone</td><td><%# Eval("ContactPhone") %></td><td>Email</td><td><%# Eval("ContactEmail") %></td></tr>
                    <tr><td>Implementation Manager</td><td><%# Eval("ImplementationManager") %></td><td>Service Coordinator</td><td><%# Eval("ServiceCoordinator") %></td><td>CSE/CSP</td><td><%# Eval("CSE_CSP") %></td></tr>
                </table>
            </ItemTemplate>
        </asp:FormView>
    </asp:Panel>
    <asp:Panel ID="pnl_Account" runat="server">
        <asp:Label ID="lbl_Account" runat="server" Text="Account" Font-Bold="true" />
        <asp:LinkButton ID="btn_EditAccount" runat="server" Text="Edit" CausesValidation="false" OnClick="btn_EditAccountClick" />
        <asp:FormView ID="ddv_Account" runat="server" DataSourceID="sql_Account" DataKeyNames="UniqueInstanceNo">
            <ItemTemplate>
                <table>
                    <tr><td>Account Name</td><td><%# Eval("AccountName") %></td><td>Account No</td><td><%# Eval("AccountNo") %></td></tr>
                    <tr><td>Transaction No</td><td><%# Eval("TransactionNo") %></td><td>Client ID</td><td><%# Eval("ClientID") %></td></tr>
                    <tr><td>Market Segment</td><td><%# Eval("MarketSegment") %></td><td>Sales Market</td><td><%# Eval("SalesMarket") %></td></tr>
                    <tr><td>Buyer Group</td><td><%# Eval("BuyerGroup") %></td><td>GSO</td><td><%# Eval("GSO_Name") %></td></tr>
                </table>
            </ItemTemplate>
        </asp:FormView>
    </asp:Panel>
</asp:Panel>
<asp:PhoenixSqlDataSource ID="sql_IntakeForm" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false" OnUpdated="sql_IntakeForm_Updated">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="IntakeForm" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Comments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Comments" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Contact" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Contact" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Account" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_Read_IntakeForm" CancelSelectOnNullParameter="false">
    <SelectParameters><asp:Parameter Name="Mode" DefaultValue="Account" /><asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" /></SelectParameters>
</asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Indicator" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Indicator" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_WorkType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="WorkType" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_BusinessType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="BusinessType" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_FundingType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="FundingType" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Platform" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Platform" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Product" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Product" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_Specialty" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="Specialty" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_DocumentType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="DocumentType" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_AuditedOffShore" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="AuditedOffShore" /></SelectParameters></asp:PhoenixSqlDataSource>
<asp:PhoenixSqlDataSource ID="sql_BankEnrollment" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].bia_List_LookupCode"><SelectParameters><asp:Parameter Name="Option" DefaultValue="GetOptions" /><asp:Parameter Name="Category" DefaultValue="BankEnrollment" /></SelectParameters></asp:PhoenixSqlDataSource>
