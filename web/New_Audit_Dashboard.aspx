<%@ Page Language="C#" AutoEventWireup="true" Inherits="New_Audit_Dashboard" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Call Audit Dashboard</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:Label ID="lbl_UserName" runat="server" />
        <asp:HiddenField ID="hf_UserNo" runat="server" />
        <asp:HiddenField ID="hf_UserName" runat="server" />
        <asp:HiddenField ID="hf_UserRole" runat="server" />
        <asp:HiddenField ID="hf_JobTypeNo" runat="server" />
        <asp:HiddenField ID="hf_StageNo" runat="server" />
        <asp:HiddenField ID="hf_Mode" runat="server" />
        <asp:HiddenField ID="hf_FormNo" runat="server" />
        <asp:HiddenField ID="hf_UniqueCallNo" runat="server" />
        <asp:HiddenField ID="hf_SessionNo" runat="server" />
        <asp:HiddenField ID="hf_IsReady" runat="server" />
        <asp:HiddenField ID="hf_RowIndex" runat="server" />
        <asp:HiddenField ID="hf_QuestionNo" runat="server" />
        <asp:HiddenField ID="hf_UniqueErrorNo" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" Value="0" />
        <asp:HiddenField ID="hf_Advocate" runat="server" />
        <asp:HiddenField ID="hf_EmployeeID" runat="server" />
        <div style="display:none">
            <asp:Button ID="btn_SaveQuestion_EF" runat="server" Text="Save" OnClick="btn_SaveQuestion_Click_EF" CausesValidation="false" />
            <asp:Button ID="btn_SaveQuestion_AF" runat="server" Text="Save" OnClick="btn_SaveQuestion_Click_AF" CausesValidation="false" />
            <asp:Button ID="btn_CloseQuestion" runat="server" Text="Close" OnClick="btn_CloseQuestion_Click" CausesValidation="false" />
            <asp:Button ID="bt_RespondError" runat="server" Text="Respond" CommandName="RespondError" OnCommand="bt_OnCommand" CausesValidation="false" />
        </div>
        <div>
            Sample group
            <asp:DropDownList ID="ddl_SampleGroup" runat="server" DataSourceID="sql_ddl_SampleGroup" DataTextField="LookupTitle" DataValueField="LookupNo"
                AutoPostBack="true" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged" />
            <asp:PhoenixSqlDataSource ID="sql_ddl_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="LookupCategory" DefaultValue="SampleGroup" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:CodeListDropDown ID="cldd_SampleType" runat="server" CategoryValue="SampleType" DataTextField="LookupTitle"
                DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder, LookUpNo" Visible="false" />
            <asp:CodeListDropDown ID="cldd_Product" runat="server" CategoryValue="Product" DataTextField="LookupTitle"
                DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder, LookUpNo" Visible="false" />
            <asp:CodeListDropDown ID="cldd_LOB" runat="server" CategoryValue="LOB" DataTextField="LookupTitle"
                DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder, LookUpNo" Visible="false" />
            <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" RepeatDirection="Horizontal" DataSourceID="sql_rbt_ShowBuddy" DataTextField="LookupTitle"
                DataValueField="LookupValue" AutoPostBack="true" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged" OnDataBound="rbt_ShowBuddy_DataBound" />
            <asp:PhoenixSqlDataSource ID="sql_rbt_ShowBuddy" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="LookupCategory" DefaultValue="ShowBuddy" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:Button ID="btn_ManualEntry" runat="server" Text="Manual Entry" Visible="false" OnClick="btn_ManualEntry_Click" CausesValidation="false" />
        </div>
        <asp:MultiView ID="mv_Inventory" runat="server" ActiveViewIndex="0">
            <asp:View ID="vw_Inventory" runat="server">
                <asp:GridView ID="dgv_Inventory" runat="server" AutoGenerateColumns="false" DataKeyNames="ReportMonth" ShowFooter="true"
                    OnRowCommand="dgv_Inventory_RowCommand" EmptyDataText="No audit in this sample group.">
                    <Columns>
                <asp:BoundField DataField="Month" HeaderText="Report Month" />
                <asp:TemplateField HeaderText="New"><ItemTemplate><asp:LinkButton ID="lbt_S0" runat="server" Text='<%# Eval("S0") %>' CommandName="0" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="In Process"><ItemTemplate><asp:LinkButton ID="lbt_S1" runat="server" Text='<%# Eval("S1") %>' CommandName="1" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Advocate Hold"><ItemTemplate><asp:LinkButton ID="lbt_S2" runat="server" Text='<%# Eval("S2") %>' CommandName="2" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Advocate"><ItemTemplate><asp:LinkButton ID="lbt_S3" runat="server" Text='<%# Eval("S3") %>' CommandName="3" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Auditor Hold"><ItemTemplate><asp:LinkButton ID="lbt_S4" runat="server" Text='<%# Eval("S4") %>' CommandName="4" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Auditor"><ItemTemplate><asp:LinkButton ID="lbt_S5" runat="server" Text='<%# Eval("S5") %>' CommandName="5" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="QA Sup. Hold"><ItemTemplate><asp:LinkButton ID="lbt_S6" runat="server" Text='<%# Eval("S6") %>' CommandName="6" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="QA Supervisor"><ItemTemplate><asp:LinkButton ID="lbt_S7" runat="server" Text='<%# Eval("S7") %>' CommandName="7" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Product Sup. Hold"><ItemTemplate><asp:LinkButton ID="lbt_S8" runat="server" Text='<%# Eval("S8") %>' CommandName="8" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Product Sup."><ItemTemplate><asp:LinkButton ID="lbt_S9" runat="server" Text='<%# Eval("S9") %>' CommandName="9" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Appeal Hold"><ItemTemplate><asp:LinkButton ID="lbt_S10" runat="server" Text='<%# Eval("S10") %>' CommandName="10" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Appeal Panel"><ItemTemplate><asp:LinkButton ID="lbt_S11" runat="server" Text='<%# Eval("S11") %>' CommandName="11" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Closed"><ItemTemplate><asp:LinkButton ID="lbt_S20" runat="server" Text='<%# Eval("S20") %>' CommandName="20" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Total" HeaderText="Total" />
                <asp:BoundField DataField="InProcess" HeaderText="In Process" />
                <asp:BoundField DataField="S99" HeaderText="Final" />
                    </Columns>
                </asp:GridView>
                <asp:Panel ID="pn_ClaimList" runat="server" Visible="false">
                    Supervisor <asp:DropDownList ID="ddl_Supervisor" runat="server" DataSourceID="sql_ddl_Supervisor" DataTextField="LookupTitle"
                        DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_SupAdv_SelectedIndexChanged" />
                    Advocate <asp:DropDownList ID="ddl_Advocate" runat="server" DataSourceID="sql_ddl_Advocate" DataTextField="LookupTitle"
                        DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_SupAdv_SelectedIndexChanged" />
                <asp:PhoenixSqlDataSource ID="sql_ddl_Supervisor" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_AuditDashboard" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="SV" />
                    <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="ReportMonth" ControlID="dgv_Inventory" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="StageNo" ControlID="hf_StageNo" PropertyName="Value" />
                    <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
                    <asp:ControlParameter Name="UserRole" ControlID="hf_UserRole" PropertyName="Value" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_ddl_Advocate" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_AuditDashboard" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="AV" />
                    <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="ReportMonth" ControlID="dgv_Inventory" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="StageNo" ControlID="hf_StageNo" PropertyName="Value" />
                    <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
                    <asp:ControlParameter Name="UserRole" ControlID="hf_UserRole" PropertyName="Value" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
                    <standin:DashboardGridView ID="dgv_Dashboard" runat="server" AutoGenerateColumns="false" DataSourceID="sql_dgv_Dashboard"
                        DataKeyNames="UniqueCallNo,SessionNo,IsReady,EvaluationFormNo" OnRowCommand="dgv_Dashboard_RowCommand" OnDataBound="dgv_Dashboard_DataBound"
                        EmptyDataText="No call at this stage.">
                        <Columns>
                            <asp:BoundField DataField="CallTransactionID" HeaderText="Call ID" />
                            <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                            <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                            <asp:BoundField DataField="CallTimeStamp" HeaderText="Call Timestamp" />
                            <asp:BoundField DataField="AuditStageNo" HeaderText="Stage" />
                            <asp:BoundField DataField="Score" HeaderText="Score" />
                            <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                            <asp:BoundField DataField="Errors" HeaderText="Errors" />
                            <asp:BoundField DataField="Answered" HeaderText="Answered" />
                            <asp:ButtonField Text="Open" CommandName="Open" />
                        </Columns>
                    </standin:DashboardGridView>
                <asp:PhoenixSqlDataSource ID="sql_dgv_Dashboard" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_AuditDashboard" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="L" />
                    <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroup" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="ReportMonth" ControlID="dgv_Inventory" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="StageNo" ControlID="hf_StageNo" PropertyName="Value" />
                    <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
                    <asp:ControlParameter Name="UserRole" ControlID="hf_UserRole" PropertyName="Value" />
                    <asp:ControlParameter Name="SupervisorNo" ControlID="ddl_Supervisor" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="AdvocateNo" ControlID="ddl_Advocate" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="ShowBuddy" ControlID="rbt_ShowBuddy" PropertyName="SelectedValue" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
                </asp:Panel>

            </asp:View>
            <asp:View ID="vw_Evaluation" runat="server">
                <asp:FormView ID="fv_SingleClaim" runat="server" DataSourceID="sql_fvSingleClaim">
                    <ItemTemplate>
                    <table>
                        <tr><td>Call ID</td><td><%# Eval("CallTransactionID") %></td><td>Sample</td><td><%# Eval("SampleName") %></td></tr>
                        <tr><td>Advocate</td><td><%# Eval("Advocate") %></td><td>Auditor</td><td><%# Eval("Auditor") %></td></tr>
                        <tr><td>Report month</td><td><%# Eval("ReportMonth") %></td><td>Score</td><td><%# Eval("Score") %></td></tr>
                    </table>
                    </ItemTemplate>
                </asp:FormView>
                <asp:FormView ID="fv_SC_SingleClaim" runat="server" DataSourceID="sql_fvSingleClaim" Visible="false">
                    <ItemTemplate>
                    <table>
                        <tr><td>Tracking number</td><td><%# Eval("CallTransactionID") %></td><td>Advocate</td><td><%# Eval("Advocate") %></td></tr>
                        <tr><td>Call date / time</td><td><asp:TextBox ID="htb_CallDateTime" runat="server" Text='<%# Eval("CallTimeStamp", "{0:MM/dd/yyyy HH:mm}") %>' />
                            <asp:CustomValidator ID="cv_CallDateTime" runat="server" ErrorMessage="Enter a past date and time." OnServerValidate="cv_CallDateTime_ServerValidate" /></td>
                            <td>Call duration</td><td><asp:TextBox ID="tb_CallDuration" runat="server" Text='<%# Eval("CallDuration") %>' />
                            <asp:RegularExpressionValidator ID="rev_CallDuration" runat="server" ControlToValidate="tb_CallDuration" ValidationExpression="\d{1,5}" ErrorMessage="Seconds, digits only." /></td></tr>
                    </table>
                    </ItemTemplate>
                </asp:FormView>
                Caller type <asp:DropDownList ID="ddl_Caller" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Caller_SelectedIndexChanged" />
                <asp:GridView ID="dgv_Evaluatioin_Question" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                    DataKeyNames="TotalScore,QuestionNo,QuestionName,GroupNo,Weight" OnRowCommand="dgv_Evaluatioin_Question_RowCommand">
                    <Columns>
                        <asp:TemplateField HeaderText="N/A">
                            <ItemTemplate>
                                <asp:CheckBox ID="cb_NAType" runat="server" AutoPostBack="true" OnCheckedChanged="cb_NAType_CheckedChanged" />
                                <asp:ImageButton ID="btn_iframe" runat="server" ImageUrl="~/images/add.gif" AlternateText="Add error" CommandName="New"
                                    CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                        <asp:BoundField DataField="Weight" HeaderText="Weight" />
                        <asp:BoundField DataField="Weight" HeaderText="Points" />
                        <asp:TemplateField HeaderText="Lost" />
                        <asp:TemplateField HeaderText="Score"><ItemTemplate><asp:Label ID="lbl_Score" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="GroupNo" HeaderText="Group" />
                        <asp:BoundField DataField="GroupNo" HeaderText="Group No" />
                        <asp:BoundField DataField="QuestionNo" HeaderText="Question No" />
                        <asp:TemplateField HeaderText="Errors">
                            <ItemTemplate>
                                <asp:GridView ID="gv_ErrorAttributes" runat="server" AutoGenerateColumns="false" OnRowCommand="gv_ErrorAttributes_RowCommand" ShowHeader="false">
                                    <Columns>
                                        <asp:BoundField DataField="AttributeCategory" />
                                        <asp:BoundField DataField="Driver" />
                                        <asp:BoundField DataField="Comments" />
                                        <asp:TemplateField>
                                            <ItemTemplate>
                                                <asp:LinkButton ID="lbt_Modify" runat="server" Text="Modify" CommandName="Modify" CommandArgument='<%# Eval("UniqueErrorNo") %>' CausesValidation="false" />
                                                <asp:LinkButton ID="lbt_Delete" runat="server" Text="Delete" CommandName="DeleteError" CommandArgument='<%# Eval("UniqueErrorNo") %>' CausesValidation="false" />
                                            </ItemTemplate>
                                        </asp:TemplateField>
                                    </Columns>
                                </asp:GridView>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:Label ID="lbl_Transaction" runat="server" />
                                <asp:Button ID="btn_Reset" runat="server" Text="Reset" OnPreRender="sub_SetResetVisible" CausesValidation="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField />
                    </Columns>
                </asp:GridView>
                <div style="display:none">
                    <asp:GridView ID="GridView1" runat="server" />
                    <asp:GridView ID="GridView2" runat="server" />
                </div>
                <asp:Button ID="btn_ef_Submit" runat="server" Text="Submit" OnClick="btn_Submit_ef_Click" CausesValidation="false" />
                <asp:Button ID="btn_Hold_ef" runat="server" Text="Hold" OnClick="btn_Hold_ef_Click" CausesValidation="false" />
                <asp:Button ID="btn_Back_ef" runat="server" Text="Back" OnClick="btn_Back_ef_Click" CausesValidation="false" />
                <asp:Button ID="btn_CheckList2" runat="server" Text="Checklist" OnClick="btn_CheckList_Click" CausesValidation="false" />
                <div>
                    Skip this call:
                    <asp:CodeListRadioButtonList ID="clrbl_SkipReason" runat="server" CategoryValue="SkipReason" DataTextField="LookupTitle" DataValueField="LookUpNo"
                        ExtraCondition="ORDER BY SortOrder, LookUpNo" RepeatDirection="Horizontal" />
                    <asp:Button ID="bt_SaveSkipReason" runat="server" Text="Skip" CommandName="Skip" OnCommand="bt_SaveSkipReason_Command" CausesValidation="false" />
                </div>
                <asp:LinkButton ID="lb_CheckList2" runat="server" />
                <asp:Panel ID="pn_CheckList2" runat="server" Visible="false">
                    <asp:GridView ID="dgv_Evaluation_SessionCheckList" runat="server" AutoGenerateColumns="false">
                        <Columns>
                            <asp:BoundField DataField="CheckListNo" HeaderText="No" />
                            <asp:BoundField DataField="CheckList" HeaderText="Checklist" />
                            <asp:TemplateField HeaderText="Yes"><ItemTemplate><asp:CheckBox ID="cbx_Yes" runat="server" /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    Comments <asp:TextBox ID="tb_CheckListComments" runat="server" />
                    <asp:Button ID="bt_SaveCheckList" runat="server" Text="Save Checklist" CommandName="SaveCheckList" OnCommand="bt_SaveCheckList_Command" CausesValidation="false" />
                </asp:Panel>
                <asp:ModalPopupExtender ID="mpe_CheckList2" runat="server" TargetControlID="lb_CheckList2" PopupControlID="pn_CheckList2" />
            </asp:View>
            <asp:View ID="vw_ManualEntry" runat="server">
                Sample <asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" />
                <asp:Label ID="lbl_ManuelEntryWarning" runat="server" ForeColor="Red" Visible="false" />
                <asp:Panel ID="pnl_Search" runat="server">
                    Advocate <asp:TextBox ID="txt_Search" runat="server" AutoPostBack="true" OnTextChanged="txt_Search_TextChanged" />
                    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" CausesValidation="false" />
                    <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" CausesValidation="false" />
                </asp:Panel>
                <asp:GridView ID="dgv_Advocate" runat="server" AutoGenerateColumns="false" DataKeyNames="EmployeeID,Advocate"
                    OnSelectedIndexChanged="dgv_Advocate_SelectedIndexChanged">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" />
                        <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                        <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" />
                    </Columns>
                </asp:GridView>
                <asp:Panel ID="pn_ddv_CallRecord" runat="server" Visible="false">
                    <asp:DetailsView ID="ddv_CallRecord" runat="server" AutoGenerateRows="false" DataSourceID="sql_CallRecord" DefaultMode="Insert"
                        OnDataBound="ddv_CallRecord_DataBound">
                        <Fields>
                            <asp:TemplateField HeaderText="Sample">
                                <ItemTemplate><asp:Label ID="lbl_SampleTitle" runat="server" /></ItemTemplate>
                                <InsertItemTemplate><asp:Label ID="lbl_SampleTitle" runat="server" /></InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Employee ID">
                                <ItemTemplate><asp:TextBox ID="txt_EmployeeID" runat="server" /></ItemTemplate>
                                <InsertItemTemplate><asp:TextBox ID="txt_EmployeeID" runat="server" Text='<%# Bind("EmployeeID") %>' /></InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Call ID">
                                <ItemTemplate>
                                    <asp:TextBox ID="txt_SOBIUniqueNo" runat="server" /><asp:Label ID="lbl_SOBIUniqueNo" runat="server" />
                                    <asp:RegularExpressionValidator ID="rev_SOBIUniqueNo" runat="server" ControlToValidate="txt_SOBIUniqueNo" ValidationExpression="\d{12,15}" ErrorMessage="12-15 digits" />
                                    <asp:RegularExpressionValidator ID="rev_SOBIUniqueNo2" runat="server" ControlToValidate="txt_SOBIUniqueNo" ValidationExpression="\d{5,15}" ErrorMessage="5-15 digits" />
                                </ItemTemplate>
                                <InsertItemTemplate>
                                    <asp:TextBox ID="txt_SOBIUniqueNo" runat="server" Text='<%# Bind("CallTransactionID") %>' /><asp:Label ID="lbl_SOBIUniqueNo" runat="server" />
                                    <asp:RegularExpressionValidator ID="rev_SOBIUniqueNo" runat="server" ControlToValidate="txt_SOBIUniqueNo" ValidationExpression="\d{12,15}" ErrorMessage="12-15 digits" />
                                    <asp:RegularExpressionValidator ID="rev_SOBIUniqueNo2" runat="server" ControlToValidate="txt_SOBIUniqueNo" ValidationExpression="\d{5,15}" ErrorMessage="5-15 digits" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Call date / time">
                                <ItemTemplate><asp:TextBox ID="txt_CallDateTime" runat="server" />
                                    <asp:CustomValidator ID="cv_me_CallDateTime" runat="server" ErrorMessage="Enter a past date and time." OnServerValidate="cv_me_CallDateTime_ServerValidate" /></ItemTemplate>
                                <InsertItemTemplate><asp:TextBox ID="txt_CallDateTime" runat="server" Text='<%# Bind("CallTimeStamp") %>' />
                                    <asp:CustomValidator ID="cv_me_CallDateTime" runat="server" ErrorMessage="Enter a past date and time." OnServerValidate="cv_me_CallDateTime_ServerValidate" /></InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:CommandField ShowInsertButton="true" ShowCancelButton="false" />
                        </Fields>
                    </asp:DetailsView>
                    <asp:PhoenixSqlDataSource ID="sql_CallRecord" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommand="SELECT NULL AS EmployeeID, NULL AS CallTransactionID, NULL AS CallTimeStamp FROM DUAL WHERE 1 = 0"
                        InsertCommandType="StoredProcedure" InsertCommand="[smart].sam7_CallRecord" OnInserted="sql_CallRecord_Inserted">
                        <InsertParameters>
                            <asp:Parameter Name="Option" DefaultValue="MI" />
                            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
                            <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
                            <asp:Parameter Name="UniqueNo" Direction="Output" Size="20" />
                            <asp:Parameter Name="FormNo" Direction="Output" Size="20" />
                        </InsertParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:Panel>
                <asp:Button ID="btn_Submit_ME" runat="server" Text="Submit" OnClick="btn_Submit_ME_Click" CausesValidation="false" />
            </asp:View>
            <asp:View ID="vw_Response" runat="server">
                <asp:FormView ID="fv_SingleClaim_Inventory" runat="server" DataSourceID="sql_fvSingleClaim">
                    <ItemTemplate>
                    <table>
                        <tr><td>Call ID</td><td><%# Eval("CallTransactionID") %></td><td>Sample</td><td><%# Eval("SampleName") %></td></tr>
                        <tr><td>Advocate</td><td><%# Eval("Advocate") %></td><td>Auditor</td><td><%# Eval("Auditor") %></td></tr>
                        <tr><td>Report month</td><td><%# Eval("ReportMonth") %></td><td>Score</td><td><%# Eval("Score") %></td></tr>
                    </table>
                    </ItemTemplate>
                </asp:FormView>
                <asp:FormView ID="fv_SingleClaim_SC_Inventory" runat="server" DataSourceID="sql_fvSingleClaim" Visible="false">
                    <ItemTemplate>
                    <table>
                        <tr><td>Call ID</td><td><%# Eval("CallTransactionID") %></td><td>Sample</td><td><%# Eval("SampleName") %></td></tr>
                        <tr><td>Advocate</td><td><%# Eval("Advocate") %></td><td>Auditor</td><td><%# Eval("Auditor") %></td></tr>
                        <tr><td>Report month</td><td><%# Eval("ReportMonth") %></td><td>Score</td><td><%# Eval("Score") %></td></tr>
                    </table>
                    </ItemTemplate>
                </asp:FormView>
                <asp:GridView ID="dgv_Question" runat="server" AutoGenerateColumns="false" DataKeyNames="QuestionNo" OnRowCommand="dgv_Question_RowCommand">
                    <Columns>
                        <asp:ButtonField Text="Errors" CommandName="ShowError" />
                        <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                        <asp:BoundField DataField="Errors" HeaderText="Errors" />
                    </Columns>
                </asp:GridView>
                <asp:Panel ID="pnl_right" runat="server" Visible="false">
                    <asp:GridView ID="dgv_ErrorAttributes" runat="server" AutoGenerateColumns="false" OnRowCommand="dgv_ErrorAttributes_RowCommand">
                        <Columns>
                            <asp:BoundField DataField="AttributeCategory" HeaderText="Category" />
                            <asp:BoundField DataField="Driver" HeaderText="Driver" />
                            <asp:BoundField DataField="RootCause1" HeaderText="Root cause" />
                            <asp:BoundField DataField="DeductPoint" HeaderText="Points" />
                            <asp:BoundField DataField="Comments" HeaderText="Comments" />
                            <asp:BoundField DataField="Response" HeaderText="Response" />
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:LinkButton ID="lbt_Response" runat="server" Text="Respond" CommandName="Response" CommandArgument='<%# Eval("UniqueErrorNo") %>' CausesValidation="false" />
                                    <asp:LinkButton ID="lbt_Modify" runat="server" Text="Modify" CommandName="Modify" CommandArgument='<%# Eval("UniqueErrorNo") %>' CausesValidation="false" />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:GridView ID="gv_ErrorSOP" runat="server" AutoGenerateColumns="true" />
                    <asp:GridView ID="gv_Comments" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvComments">
                        <Columns>
                            <asp:BoundField DataField="UserName" HeaderText="User" />
                            <asp:BoundField DataField="Comments" HeaderText="Comment" />
                            <asp:BoundField DataField="DateEntered" HeaderText="Date" />
                        </Columns>
                    </asp:GridView>
                <asp:PhoenixSqlDataSource ID="sql_gvComments" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_AuditComments" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:ControlParameter Name="UniqueCallNo" ControlID="hf_UniqueCallNo" PropertyName="Value" />
                    <asp:ControlParameter Name="QuestionNo" ControlID="hf_QuestionNo" PropertyName="Value" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
                    <asp:Button ID="btn_Cancel" runat="server" Text="Close" OnClick="btn_Cancel_Click" CausesValidation="false" />
                </asp:Panel>
                <asp:Panel ID="pn_Action" runat="server">
                    <asp:Button ID="bt_Submit" runat="server" Text="Submit" CommandName="SubmitClaim" OnCommand="bt_OnCommand" ValidationGroup="Submit" />
                    <asp:Button ID="bt_OnHold" runat="server" Text="Hold" CommandName="Hold" OnCommand="bt_OnCommand" CausesValidation="false" />
                    <asp:CustomValidator ID="cv_tb_CheckResponse" runat="server" ValidationGroup="Submit" ErrorMessage="Answer every error first."
                        OnServerValidate="cv_tb_CheckResponse_ServerValidate" />
                </asp:Panel>
                <asp:Button ID="btn_EvaluationForm" runat="server" Text="Evaluation Form" OnClick="btn_EvaluationForm_Click" ValidationGroup="Submit" />
                <asp:Button ID="bt_Back" runat="server" Text="Back" CommandName="BackToSearch" OnCommand="bt_OnCommand" CausesValidation="false" />
            </asp:View>
        </asp:MultiView>
        <asp:PhoenixSqlDataSource ID="sql_fvSingleClaim" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_AuditDetail" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="OptionNo" DefaultValue="1" />
            <asp:ControlParameter Name="UniqueCallNo" ControlID="hf_UniqueCallNo" PropertyName="Value" />
        </SelectParameters>
            </asp:PhoenixSqlDataSource>
        <asp:LinkButton ID="lb_iFramePage" runat="server" />
        <asp:Panel ID="pnl_iFramePage" runat="server">
            <asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
                <asp:HtmlIframe id="ifm_Child" runat="server" width="700" height="500" />
            </asp:Panel>
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
        <asp:LinkButton ID="lb_Response" runat="server" />
        <asp:Panel ID="pn_Response" runat="server" Visible="false">
            <asp:HtmlIframe id="iframe_New_Audit_Dashboard_Response" runat="server" width="500" />
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_pn_Response" runat="server" TargetControlID="lb_Response" PopupControlID="pn_Response" />
    </form>
</body>
</html>
