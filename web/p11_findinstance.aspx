<%@ Page Title="" Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_FindInstance" EnableEventValidation="true"%>
<%@ MasterType VirtualPath="~/Site.master" %>
<%@ Register src="UserControl/p11_uc_SampleDropDown.ascx" tagname="p11_uc_SampleDropDown" tagprefix="uc1" %>
<%@ Register src="UserControl/p11_uc_CaseHeader.ascx" tagname="p11_uc_CaseHeader" tagprefix="uc1" %>
<%@ Register src="UserControl/p11_uc_IntakeFormEdit.ascx" tagName="p11_uc_IntakeFormEdit" tagPrefix="uc1" %>
<%@ Register src="UserControl/p11_uc_Checklist_ShowAll.ascx" tagname="p11_uc_Checklist_ShowAll" tagprefix="uc1" %>

<asp:Content ID="Content1" runat="server" contentplaceholderid="MainContent">
<asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" EnablePartialRendering="true"></asp:ScriptManager><br />

<asp:Menu ID="MenuMain" runat="server" OnMenuItemClick="MenuMain_MenuItemClick" Orientation="Horizontal" Font-Bold="False" RenderingMode="Table">
    <StaticMenuStyle HorizontalPadding="20px" VerticalPadding="10px" CssClass="Space_Around_2px" />
    <StaticMenuItemStyle Font-Bold="False" Font-Size="12px" Font-Names="Verdana" HorizontalPadding="15px" VerticalPadding="3px" />
    <StaticSelectedStyle Font-Bold="True" Font-Size="15px" ForeColor="#FF6600" />
    <DynamicHoverStyle Font-Bold="True" Font-Size="14px" ForeColor="#FF3300" />
    <DynamicMenuItemStyle Font-Size="11px" />
    <DynamicSelectedStyle  Font-Bold="True" Font-Size="12px" ForeColor="#FF6600" />
    <Items>
        <asp:MenuItem Text="Search Instances" Value="0" Selected="True" />
        <asp:MenuItem Text="Case Review" Value="1" Enabled="False" />
        <asp:MenuItem Text="# of Title's & BNeNMs" Value="2" Enabled="False" />
        <asp:MenuItem Text="Checklist Sections" Value="3" Enabled="False" />
    </Items>
</asp:Menu>

<asp:Panel ID="One" runat="server" CssClass="Space_Around_10px" HorizontalAlign="Left">

<%-- Sample No --%>

    <uc1:p11_uc_SampleDropDown ID="uc_SampleDropDown" runat="server" />
    <%--From Date --%>

    <table class="Space_Around_5px_TD" style="text-align: left;table-layout: fixed;">
        <tr style="vertical-align:middle;">
            <td style="width: 175px"><asp:Label ID="Label1" Text="From Date" runat="server" /></td>
            <td style="width: 175px">
                <asp:TextBox ID="txt_FromDate" runat="server" Width="100px" />
                <asp:RequiredFieldValidator ID="rfv_FromDate" runat="server" ErrorMessage="*" ControlToValidate="txt_FromDate" ValidationGroup="User_Edit" />
                <asp:ImageButton ID="ibt_FromDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="False" />
                <asp:CalendarExtender ID="cal_FromDate" runat="server" Format="dd/MM/yyyy" PopupButtonID="ibt_FromDate" PopupPosition="Right" TargetControlID="txt_FromDate" />
            </td>
            <td style="width: 100px; padding: 10px" />
            <td />
            <td  style="width: 199px" />
            <td  style="width: 199px" />
            <td  style="width: 199px" />
        </tr>

        <tr style="vertical-align:middle;">
            <td style="width: 175px"><asp:Label ID="Label4" Text="To Date" runat="server" /></td>
            <td style="width: 175px">
                <asp:TextBox ID="txt_ToDate" runat="server" Width="100px" />
                <asp:RequiredFieldValidator ID="rfv_ToDate" runat="server" ErrorMessage="*" ControlToValidate="txt_ToDate" ValidationGroup="User_Edit" />
                <asp:ImageButton ID="ibt_ToDate" runat="server" ImageUrl="images/calendar.png" CausesValidation="False" />
                <asp:CalendarExtender ID="Cal_ToDate" runat="server" Format="dd/MM/yyyy" PopupButtonID="ibt_ToDate" PopupPosition="Right" TargetControlID="txt_ToDate" />
            </td>
            <td style="width: 100px; padding: 10px" />
            <td />
            <td  style="width: 199px" />
            <td  style="width: 199px" />
            <td  style="width: 199px" />
        </tr>
    </table>
    <br />
    <aside style ="float: left; text-align: left; width: 1000px;">
        Enter either the Id or Account Number or Account Name or Transaction Number to view the Audit Checklist
    </aside>
    <aside style ="float: left; text-align: left; width: 300px;">
        Hint: Enter a key parameter like a Transaction number and hit enter or click on Search to find the matching checklist 
    </aside>

<asp:Label ID="lbl" Text="-----------------------------------------------------------------------------------------------------------------" runat="server" />   
<%--Unique Instance No --%>

<table class="Space_Around_5px_TD" style="text-align: left;table-layout: fixed;">
    <tr style="vertical-align:middle;">
        <td style="width: 100px"><asp:Label ID="lbl_UniqueInstanceNo" Text="Id" runat="server" /></td>
        <td style="width: 100px; padding: 2px">
            <asp:TextBox ID="txt_UniqueInstanceNo" runat="server" Width="100px" />
        </td>
        <td style="width: 100px; padding-left: 10px">
            <telririx:PhoenixButton ID="btn_UniqueInstanceNo" runat="server" Text="Search" Width="120px"
            onclick="btn_UniqueInstanceNo_Click" CommandName="MyButton" 
            ValidationGroup="User_Edit" CommandArgument="List" />
        </td>
        <td style="width: 20px; padding-left: 2px">
            <asp:Panel ID="pnl_UniqueInstanceNo" runat="server"></asp:Panel>
        </td>
        <td style="width: 150px; padding-left: 20px">
            <asp:label ID="lbl_AccountNo" runat="server" Text="Account Number"/>
        </td>
        <td style="width: 150px">
            <asp:textbox ID="txt_AccountNo" runat="server" Width="100px" />
        </td>
        <td style="width: 150px">
            <telririx:phoenixbutton ID="btn_AccountNo" runat="server" Text="Search" Width="120px" 
            onclick="btn_AccountNo_Click" CommandName="MyButton" 
            ValidationGroup="User_Edit" CommandArgument="List" />
        </td>
        <td style="width: 150px">
            <asp:Panel ID="pnl_AccountNo" runat="server" Width="20px" />
        </td>
        <td style="width: 150px; padding-left: 20px">
            <asp:label ID="lbl_AccountName" runat="server" Text="Account Name"/>
        </td>
        <td style="width: 150px">
            <asp:textbox ID="txt_AccountName" runat="server" Width="100px" />
        </td>
        <td style="width: 150px">
            <telririx:phoenixbutton ID="btn_AccountName" runat="server" Text="Search" Width="120px" 
            onclick="btn_AccountName_Click" CommandName="MyButton" 
            ValidationGroup="User_Edit" CommandArgument="List" />
        </td>
        <td style="width: 150px">
            <asp:Panel ID="pnl_AccountName" runat="server" Width="20px" />
        </td>
        <td style="width: 150px; padding-left: 20px">
            <asp:label ID="lbl_TransactionNo" runat="server" Text="Transaction Number"/>
        </td>
        <td style="width: 150px">
            <asp:textbox ID="txt_TransactionNo" runat="server" Width="100px" />
        </td>
        <td style="width: 150px">
            <telririx:phoenixbutton ID="btn_TransactionNo" runat="server" Text="Search" Width="120px" 
            onclick="btn_TransactionNo_Click" CommandName="MyButton" 
            ValidationGroup="User_Edit" CommandArgument="List" />
        </td>
        <td style="width: 150px">
            <asp:Panel ID="pnl_TransactionNo" runat="server" Width="20px" />
        </td>
    </tr>

</table><br />
</asp:Panel>

<asp:Table ID="tbl_top" runat="server" CssClass="Background_Table_Center">
    <asp:TableRow>
        <asp:TableCell ColumnSpan="17">
    <telririx:PhoenixGridView ID="dgv_Search" runat="server" CssClass="Space_Around_10px"
    AllowSorting="True" AutoGenerateColumns="False"  DataSourceID="sql_Search" 
            DataKeyNames="UniqueInstanceNo"   AllowPaging="True"
    OnSelectedIndexChanged="dgv_Search_SelectedIndexChanged">
<Columns>
    <asp:CommandField ShowSelectButton="True" ButtonType="Button">
        <ControlStyle BackColor="#FF9933" Width="80px" />
    </asp:CommandField>
    <asp:BoundField DataField="UniqueInstanceNo" HeaderText="Id" 
        SortExpression="UniqueInstanceNo">
    <ItemStyle HorizontalAlign="Right" />
    </asp:BoundField>
    <asp:BoundField DataField="SampleGroupName" HeaderText="SG" 
        SortExpression="SampleGroupName">
    <ItemStyle HorizontalAlign="Center" Width="20px" />
    </asp:BoundField>
    <asp:BoundField DataField="AccountNo" HeaderText="ACNo" 
        SortExpression="AccountNo">
    <ItemStyle HorizontalAlign="Right" />
    </asp:BoundField>
    <asp:BoundField DataField="AccountName" HeaderText="AC Name" 
        SortExpression="AccountName">
    <ItemStyle HorizontalAlign="Left" />
    </asp:BoundField>
    <asp:BoundField DataField="TransactionNo" HeaderText="TxNo" 
        SortExpression="TransactionNo">
    <ItemStyle HorizontalAlign="Right" />
    </asp:BoundField>
    <asp:BoundField DataField="FunctionTypeName" HeaderText="FnType" 
        SortExpression="FunctionTypeName" NullDisplayText="wait for review">
    <ItemStyle HorizontalAlign="Center" />
    </asp:BoundField>
    <asp:BoundField DataField="DecisionNo" HeaderText="Decision" 
        SortExpression="DecisionNo">
    <ItemStyle HorizontalAlign="Center" Width="20px" />
    </asp:BoundField>
        <asp:BoundField DataField="AssignedDate" 
        DataFormatString="{0:dd/MMM/yyyy}" HeaderText="AssignedDate" 
        SortExpression="AssignedDate">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
        <asp:BoundField DataField="AssignedToBOTeam" HeaderText="BOTeam" 
        SortExpression="AssignedToBOTeam">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
        <asp:BoundField DataField="RecommendedAction" HeaderText="Recommendation" 
        SortExpression="RecommendedAction">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
        <asp:BoundField DataField="SampleNo" HeaderText="SampleNo" 
        SortExpression="SampleNo">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
        <asp:BoundField DataField="ReviewerBONo" HeaderText="BONo" 
        SortExpression="ReviewerBONo">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
        <asp:BoundField DataField="IBReceivedDate" 
        DataFormatString="{0:dd/MMM/yyyy}" HeaderText="IBReceivedDate" 
        SortExpression="IBReceivedDate">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
        <asp:BoundField DataField="ReviewCompleteDate" 
        DataFormatString="{0:dd/MMM/yyyy}" HeaderText="ReviewCompleteDate" 
        SortExpression="ReviewCompleteDate">
        <ItemStyle Wrap="False" HorizontalAlign="Center" />
        </asp:BoundField>
</Columns>
    <RowStyle Wrap="False" />
    <PagerStyle CssClass="GridViewPager_Active" />
    <HeaderStyle Wrap="False" HorizontalAlign="Center" />
    </telririx:PhoenixGridView>
    </asp:TableCell>
        <asp:TableCell VerticalAlign="Top">
    <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
        <asp:View ID="View0" runat="server">
        </asp:View>
                
        <asp:View ID="View1" runat="server">
        <telririx:PhoenixButton ID="btn_Return2" runat="server" Text="Return" Width="120px" OnClick="btn_Return_Click" />
        <uc1:p11_uc_CaseHeader ID="uc_CaseHeader" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="# of Titles & BNeNMs" Font-Bold="true"/>
        <asp:Panel ID="pnl_Summary" runat="server">
            <asp:GridView ID="dgv_Summary" runat="server" CssClass="Space_Around_2px"
                                AutoGenerateColumns="False" DataSourceID="sql_Summary" 
                                OnRowCreated="dgv_Summary_RowCreated" 
                                OnDataBound="dgv_Summary_DataBound">
                                <Columns>
                                    <asp:BoundField DataField="ChecklistTitle" HeaderText="Checklist" SortExpression="ChecklistTitle">
                                    <ItemStyle HorizontalAlign="Center"  ForeColor="Black"/>
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="BOTeamName" 
                                        HeaderText="Team" 
                                        SortExpression="BOTeamName">
                                    <ItemStyle HorizontalAlign="Center"  ForeColor="Black"/>
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                        <asp:BoundField DataField="BONo" 
                                        HeaderText="BO No" 
                                        SortExpression="BONo">
                                    <ItemStyle HorizontalAlign="Center"  ForeColor="Black"/>
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="SectionName" 
                                        HeaderText="Section Name" 
                                        SortExpression="SectionName">
                                    <ItemStyle  Width="225px" HorizontalAlign="Left" ForeColor="Black" />
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="SubSectionName" 
                                        HeaderText="Sub Section" SortExpression="SubSectionName">
                                    <ItemStyle Width="225px" HorizontalAlign="Left" ForeColor="Black" />
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="FieldDesc" 
                                        HeaderText="Field" 
                                        SortExpression="FieldDesc">
                                    <ItemStyle  Width="225px" HorizontalAlign="Left" ForeColor="Black" />
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="FieldTypeDesc" 
                                        HeaderText="Field Type" 
                                        SortExpression="FieldTypeDesc">
                                    <ItemStyle Width="65px" HorizontalAlign="Center" ForeColor="Black" />
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="UniverseCount" 
                                        DataFormatString="{0:#,##0}" 
                                        HeaderText="Neg's" 
                                        SortExpression="UniverseCount">
                                    <ItemStyle Width="65px" HorizontalAlign="Right" ForeColor="Black" />
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="SampleCount" 
                                        DataFormatString="{0:#,##0}" 
                                        HeaderText="Size" 
                                        SortExpression="SampleCount">
                                    <ItemStyle  Width="65px" HorizontalAlign="Right" ForeColor="Black" />
                                    <HeaderStyle Font-Bold="True" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="MNegErr" 
                                        DataFormatString="{0:#,##0}" HeaderText="Err" 
                                        SortExpression="MNegErr">
                                    <ItemStyle Width="65px" HorizontalAlign="Right" ForeColor="Red" />
                                    <HeaderStyle Font-Bold="False" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="ErrorType" 
                                        HeaderText="Error Type" 
                                        SortExpression="ErrorType">
                                    <ItemStyle HorizontalAlign="Center" ForeColor="Red" />
                                    <HeaderStyle Font-Bold="False" />
                                    </asp:BoundField>

                                </Columns>
                                <FooterStyle HorizontalAlign="Right" CssClass="GridViewFooter_Active"/>
                            </asp:GridView>
        </asp:Panel>

            <br />
        <asp:Label ID="Label3" runat="server" Text="Error's Charged" Font-Bold="true"/>
        <asp:Panel ID="Panel1" runat="server" ScrollBars="Auto" Width="1250px">
            <asp:GridView ID="dgv_ErrorCharged" runat="server" CssClass="Space_Around_2px"
                                AutoGenerateColumns="False" DataSourceID="sql_ErrorCharged" 
                                DataKeyNames="UniqueAuditFieldNo,BOTeamName,BOTeamNo,BONo" 
                                OnRowCreated="dgv_ErrorCharged_RowCreated" OnRowCommand="dgv_ErrorCharged_RowCommand" OnDataBound="dgv_ErrorCharged_DataBound">
                    <Columns>
                        <asp:ButtonField ButtonType="Image" CommandName="MyCommand" 
                        ImageUrl="images\edit.jpg">
                        <ControlStyle BackColor="#FF9933" Width="80px" />
                        <ItemStyle HorizontalAlign="Center" />
                        </asp:ButtonField>

                        <asp:BoundField DataField="ChecklistTitle" 
                        HeaderText="Checklist" SortExpression="ChecklistTitle">
                        <ItemStyle HorizontalAlign="Center"  ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="BOTeamName" 
                        HeaderText="BOTeam" 
                        SortExpression="BOTeamName">
                        <ItemStyle HorizontalAlign="Center"  ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                            <asp:BoundField DataField="ReviewerBONo" 
                        HeaderText="ReviewerBONo" 
                        SortExpression="ReviewerBONo">
                        <ItemStyle HorizontalAlign="Center"  ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="UniverseGroupName" 
                        HeaderText="Population" 
                        SortExpression="UniverseGroupName">
                        <ItemStyle  HorizontalAlign="Left" ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="UninAttributeName" 
                        HeaderText="Attribute" 
                        SortExpression="UninAttributeName">
                        <ItemStyle  Width="65px" HorizontalAlign="Center" ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="FeedbackTypeName" 
                        HeaderText="Feedback Type" 
                        SortExpression="FeedbackTypeName">
                        <ItemStyle Width="65px" HorizontalAlign="Center"  ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="FeedbackDesc" 
                        HeaderText="Correction Required" 
                        SortExpression="FeedbackDesc">
                        <ItemStyle  Width="350px" Wrap="False" 
                        HorizontalAlign="Left" ForeColor="Black"/>
                        <HeaderStyle Font-Bold="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="ErrorAcceptType" 
                        HeaderText="Title Response" 
                        SortExpression="ErrorAcceptType">
                        <ItemStyle  Wrap="True" HorizontalAlign="Left" ForeColor="Blue" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                        <asp:BoundField DataField="ChecklistGuid" 
                        HeaderText="R1" 
                        SortExpression="ChecklistGuid">
                        <ItemStyle HorizontalAlign="Left" ForeColor="Red" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                        <asp:BoundField DataField="BONoErrorAcceptType" 
                        HeaderText="BNeNM Response" 
                        SortExpression="BONoErrorAcceptType">
                        <ItemStyle  Width="350px" Wrap="True" HorizontalAlign="Left" 
                        ForeColor="Blue" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                        <asp:BoundField DataField="BONoiPPAErrorType" 
                        HeaderText="BNeNM Status from iPPA" 
                        SortExpression="BONoiPPAErrorType" DataFormatString="{0:#,##0}">
                        <ItemStyle Width="65px" HorizontalAlign="Center" 
                        ForeColor="Red" Font-Bold="True" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                        <asp:BoundField DataField="ChecklistGuid" 
                        HeaderText="R2" 
                        SortExpression="ChecklistGuid">
                        <ItemStyle HorizontalAlign="Left" ForeColor="Red" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                        <asp:BoundField DataField="StatusCorrectionType" 
                        HeaderText="No Correction" 
                        SortExpression="StatusCorrectionType">
                        <ItemStyle  Width="150px" Wrap="True" HorizontalAlign="Left" 
                        ForeColor="Blue" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                        <asp:BoundField DataField="StatusCorrectionReason" 
                        HeaderText="No Correction Reason" 
                        SortExpression="StatusCorrectionReason">
                        <ItemStyle  Width="150px" Wrap="True" HorizontalAlign="Left" 
                        ForeColor="Blue" />
                        <HeaderStyle Font-Bold="False" />
                        </asp:BoundField>

                                </Columns>
                    <RowStyle Wrap="False" />
            <PagerStyle CssClass="GridViewPager_Active" />
            <FooterStyle HorizontalAlign="Right" CssClass="GridViewFooter_Active" />
            <HeaderStyle Wrap="False" HorizontalAlign="Center" />
            </asp:GridView>

            </asp:Panel>
        </asp:View>
        <asp:View ID="View2" runat="server">
        <telririx:PhoenixButton ID="btn_Return" runat="server" Text="Return" Width="120px" OnClick="btn_Return_Click" />
        <uc1:p11_uc_IntakeFormEdit ID="uc_IntakeformEdit" runat="server" />
    
        </asp:View>
        <asp:View ID="View3" runat="server">
        <telririx:PhoenixButton ID="btn_Checklist" runat="server" Text="Return" Width="120px" OnClick="btn_Checklist_Click" />
        <uc1:p11_uc_Checklist_ShowAll ID="uc_Checklist" runat="server" />
        </asp:View>
    </asp:MultiView>
    </asp:TableCell>
    </asp:TableRow>
</asp:Table>

<telririx:PhoenixSqlDataSource id="sql_Search" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommand="[smart].p11_Read_Search" SelectCommandType="StoredProcedure" CancelSelectOnNullParameter="False">
    <SelectParameters>
        <asp:Parameter Name="Option" Type="String" DefaultValue="Search" />
        <asp:SessionParameter Name="CompanyNo" SessionField="CompanyNo" Type="Int32" DefaultValue="0" />
        <asp:ControlParameter ControlID="hf_SampleNo"
        DefaultValue="0" Name="SampleNo" PropertyName="Value" Type="String" />
        <asp:ControlParameter ControlID="txt_FromDate" DefaultValue="0" 
            Name="FromDate" PropertyName="Text"  Type="DateTime" />
        <asp:ControlParameter ControlID="txt_ToDate" DefaultValue="0" 
            Name="ToDate" PropertyName="Text"  Type="DateTime" />
        <asp:Parameter Name="TransactionNo" Type="String" />
        <asp:Parameter Name="AccountNo" Type="String"/>
        <asp:Parameter Name="AccountName" Type="String"/>
        <asp:Parameter Name="UniqueInstanceNo" Type="String"/>
    </SelectParameters>
</telririx:PhoenixSqlDataSource>

<telririx:PhoenixSqlDataSource id="sql_Summary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommand="[smart].p11_Read_CheckList" SelectCommandType="StoredProcedure" CancelSelectOnNullParameter="False">
    <SelectParameters>
        <asp:Parameter DefaultValue="TitleStatus" Name="Option" Type="String" />
        <asp:SessionParameter DefaultValue="4" Name="UserClassesNo" 
            SessionField="UserClassesNo" Type="Int32" />
        <asp:SessionParameter DefaultValue="0" Name="UserSecurityGroupNo" 
            SessionField="UserSecurityGroupNo" Type="Int32" />
        <asp:SessionParameter Name="UserNo" SessionField="UserNo" Type="Int32" />
        <asp:ControlParameter ControlID="hf_UniqueInstanceNo" 
            DefaultValue="0" Name="UniqueInstanceNo" PropertyName="Value" 
            Type="Int32" />
        <asp:Parameter DefaultValue="Yes" Name="SummarizeYN" Type="String" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>

<telririx:PhoenixSqlDataSource id="sql_ErrorCharged" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommand="[smart].p11_Read_CheckList" SelectCommandType="StoredProcedure" CancelSelectOnNullParameter="False">
    <SelectParameters>
        <asp:ControlParameter ControlID="hf_UniqueInstanceNo" 
            DefaultValue="0" Name="UniqueInstanceNo" PropertyName="Value" 
            Type="Int32" />
        <asp:Parameter DefaultValue="TitleErrors" Name="Option" Type="String" />
        <asp:SessionParameter DefaultValue="4" Name="UserClassesNo" 
            SessionField="UserClassesNo" Type="Int32" />
        <asp:SessionParameter DefaultValue="0" Name="UserSecurityGroupNo" 
            SessionField="UserSecurityGroupNo" Type="Int32" />
        <asp:SessionParameter Name="UserNo" SessionField="UserNo" Type="Int32" />
    </SelectParameters>
</telririx:PhoenixSqlDataSource>

<asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_FunctionTypeNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_StageNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />

<asp:Button ID="btn_ClosePopUp" runat="server" Text="Close Pop Up" 
        onclick="btn_ClosePopUp_Click" class="hidden" />
        <asp:Panel ID="pnl_iframeView" runat="server" CssClass="modalPopup_9" 
        BorderColor="#FF9933" BorderStyle="Solid" BorderWidth="1px">
        <asp:LinkButton ID="lb_iFramePage" runat="server"></asp:LinkButton>
            <asp:modalpopupextender id="mpe_iFramePage" runat="server"
            PopupControlID="pnl_iFramePage" TargetControlID="lb_iFramePage"
            BackgroundCssClass="modalBackground" OkControlID="btn_ClosePopUp">
        </asp:modalpopupextender>
          <iframe id="ifm_Child" runat="server" src="asp_do_nothing.asp" width="1200px">
          </iframe>
        </asp:Panel>
        <asp:Panel ID="pnl_iFramePage" runat="server" CssClass="modalPopup" Width="920px" 
            BorderColor="#FF9933" BorderStyle="Solid" BorderWidth="1px">
        <iframe id="iFramePage" runat="server" src="asp_do_nothing.asp" width="910px">
        </iframe>
        </asp:Panel>

        <asp:LinkButton ID="lb_Notes" runat="server" CssClass="visible"></asp:LinkButton>
        <asp:modalpopupextender id="mpe_Notes" runat="server" 
            PopupControlID="pnl_Notes" TargetControlID="lb_Notes" 
            BackgroundCssClass="modalBackground">
        </asp:modalpopupextender>
        <asp:Panel ID="pnl_Notes" runat="server" CssClass="modalPopup" Width="1150px">
        <iframe id="ifm_Notes" runat="server" src="asp_do_nothing.asp" width="950px">
        </iframe>
        </asp:Panel>
</asp:Content>
