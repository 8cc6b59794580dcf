<%@ Page Language="C#" AutoEventWireup="true" Inherits="Audit_Dashboard" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<%@ Register TagPrefix="uc" TagName="UserComment" Src="~/uc_usercomment.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Audit Dashboard</title>
</head>
<body>
    <form id="AuditDashboard" runat="server">
        <asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:Label ID="lbl_UserName" runat="server" />
        <asp:HiddenField ID="hf_SessionNo" runat="server" />
        <asp:HiddenField ID="hf_UniqueErrorNo" runat="server" />
        <asp:HiddenField ID="hf_IsReady" runat="server" />
        <asp:HiddenField ID="hf_OptionGroupNo" runat="server" />
        <asp:HiddenField ID="hf_UniqueCallNo" runat="server" />
        <asp:HiddenField ID="hf_QuestionNo" runat="server" />
        <asp:HiddenField ID="hf_RowIndex" runat="server" />
        <asp:HiddenField ID="hf_UserRole" runat="server" />
        <asp:HiddenField ID="hf_UserNo" runat="server" />
        <asp:HiddenField ID="hf_Response" runat="server" />
        <asp:HiddenField ID="hf_UserName" runat="server" />
        <asp:HiddenField ID="hf_UniqueNo" runat="server" />
        <asp:HiddenField ID="hf_StageNo" runat="server" />
        <asp:HiddenField ID="hf_AdvocateNo" runat="server" />
        <asp:HiddenField ID="hf_EvaluationNo" runat="server" />
        <asp:HiddenField ID="hf_FormNo" runat="server" />
        <asp:HiddenField ID="hf_Mode" runat="server" />
        <asp:HiddenField ID="hf_JobTypeNo" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" />
        <asp:HiddenField ID="hf_EmployeeID" runat="server" />
        <asp:HiddenField ID="hf_Advocate" runat="server" />
        <div style="display:none">
            <asp:Button ID="btn_CloseQuestion" runat="server" Text="Close" OnClick="btn_CloseQuestion_Click" CausesValidation="false" />
            <asp:Button ID="btn_SaveQuestion" runat="server" Text="Save" OnClick="btn_SaveQuestion_Click" CausesValidation="false" />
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
            <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" RepeatDirection="Horizontal" DataSourceID="sql_rbt_showBuddy" DataTextField="LookupTitle"
                DataValueField="LookupValue" AutoPostBack="true" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged" OnDataBound="rbt_ShowBuddy_DataBound" />
            <asp:PhoenixSqlDataSource ID="sql_rbt_showBuddy" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="LookupCategory" DefaultValue="ShowBuddy" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:Button ID="btn_ManualEntry" runat="server" Text="Manual Entry" Visible="false" OnClick="btn_ManualEntry_Click" CausesValidation="false" />
        </div>
        <asp:MultiView ID="mv_Inventory" runat="server" ActiveViewIndex="0">
            <asp:View ID="mvv_Inventory" runat="server">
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
                <asp:FormView ID="fv_SingleClaim_Inventory" runat="server" DataSourceID="sql_fvSingleClaim" Visible="false">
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
                <asp:Table ID="tbl_3" runat="server">
                    <asp:TableRow><asp:TableCell>
                        <asp:Button ID="btn_EvaluationForm" runat="server" Text="Evaluation Form" Visible="false" OnClick="btn_EvaluationForm_Click" CausesValidation="false" />
                        <asp:LinkButton ID="btn_CheckList2" runat="server" Text="Checklist" OnClick="btn_CheckList_Click" CausesValidation="false" />
                    </asp:TableCell></asp:TableRow>
                </asp:Table>
                <asp:Panel ID="pnl_right" runat="server" Visible="false">
                    <asp:Table ID="Table1" runat="server">
                        <asp:TableRow><asp:TableCell VerticalAlign="Top">
                            <asp:GridView ID="dgv_Question" runat="server" AutoGenerateColumns="false" DataKeyNames="QuestionNo" OnRowCommand="dgv_Question_RowCommand">
                                <Columns>
                                    <asp:ButtonField Text="Errors" CommandName="ShowError" />
                                    <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                                    <asp:BoundField DataField="Errors" HeaderText="Errors" />
                                </Columns>
                            </asp:GridView>
                        </asp:TableCell><asp:TableCell VerticalAlign="Top">
                            <asp:GridView ID="dgv_ErrorCode" runat="server" AutoGenerateColumns="false" DataKeyNames="Response,UniqueErrorNo,ErrorCode"
                                OnRowCommand="dgv_ErrorCode_RowCommand">
                                <Columns>
                                    <asp:ButtonField Text="Answer" CommandName="Answer" />
                                    <asp:BoundField DataField="ErrorCode" HeaderText="Error Code" />
                                    <asp:BoundField DataField="ErrorDetail" HeaderText="Error" />
                                    <asp:BoundField DataField="Response" HeaderText="Response" />
                                </Columns>
                            </asp:GridView>
                            <asp:Panel ID="pnl_ErrorDetail" runat="server" Visible="false">
                                <asp:LinkButton ID="lbt_Detail" runat="server" Text="Show Code Detail" OnClick="lbt_Detail_Click" CausesValidation="false" />
                                <asp:DetailsView ID="ddv_ErrorDetail" runat="server" AutoGenerateRows="false" DataKeyNames="Response,Comments,OptionGroupNo,RemovalReasonNo">
                                    <Fields>
                                        <asp:BoundField DataField="ErrorCode" HeaderText="Error code" />
                                        <asp:BoundField DataField="ErrorDetail" HeaderText="Error" />
                                        <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                                        <asp:BoundField DataField="DeductPoint" HeaderText="Points" />
                                        <asp:BoundField DataField="AuditorComments" HeaderText="Auditor's comments" />
                                        <asp:BoundField DataField="SOPTitle" HeaderText="SOP" />
                                        <asp:BoundField DataField="SOPStep" HeaderText="SOP step" />
                                    </Fields>
                                </asp:DetailsView>
                            </asp:Panel>
                            <asp:Table ID="tbl_Response" runat="server">
                                <asp:TableRow><asp:TableCell>
                                    <asp:Label ID="lbl_ResponseTo" runat="server" />
                                    <asp:RadioButtonList ID="rbt_Response" runat="server" RepeatDirection="Horizontal" AutoPostBack="true"
                                        OnSelectedIndexChanged="rbt_Response_SelectedIndexChanged">
                                        <asp:ListItem Value="A" Text="Agree" />
                                        <asp:ListItem Value="D" Text="Disagree" />
                                        <asp:ListItem Value="H" Text="Hold" />
                                    </asp:RadioButtonList>
                                    <asp:Panel ID="pn_RemovalReason" runat="server" Visible="false">
                                        <asp:Label ID="lbl_RemovalReason" runat="server" Text="Removal reason" />
                                        <asp:DropDownList ID="cldd_RemovalReason" runat="server" DataSourceID="sql_ddl_RemovalReason" DataTextField="LookupTitle" DataValueField="LookupNo" />
                        <asp:PhoenixSqlDataSource ID="sql_ddl_RemovalReason" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="LookupCategory" DefaultValue="RemovalReason" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
                                    </asp:Panel>
                                    <asp:TextBox ID="txt_Comments" runat="server" Width="400" />
                                    <asp:Label ID="lbl_Warning" runat="server" Text="Enter a comment." ForeColor="Red" Visible="false" />
                                    <asp:Panel ID="pnl_buttons" runat="server">
                                        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" CausesValidation="false" />
                                        <asp:Button ID="btn_Cancel" runat="server" Text="Close" OnClick="btn_Cancel_Click" CausesValidation="false" />
                                    </asp:Panel>
                                </asp:TableCell></asp:TableRow>
                            </asp:Table>
                            <uc:UserComment ID="uc_UserComment" runat="server" />
                        </asp:TableCell></asp:TableRow>
                    </asp:Table>
                </asp:Panel>
            </asp:View>
            <asp:View ID="mvv_Evaluation" runat="server">
                <asp:Table ID="tb_EvaluationSettings" runat="server">
                    <asp:TableRow><asp:TableCell>
                        Caller type <asp:DropDownList ID="ddl_Caller" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Caller_SelectedIndexChanged" />
                        <asp:Button ID="btn_Skip" runat="server" Text="Skip" CausesValidation="false" />
                        <asp:Button ID="Button2" runat="server" Text="Hold" OnClick="btn_Hold_ef_Click" CausesValidation="false" />
                        <asp:Button ID="btn_CheckList" runat="server" Text="Checklist" OnClick="btn_CheckList_Click" CausesValidation="false" />
                        <asp:Button ID="btn_ef_Submit" runat="server" Text="Submit" OnClick="btn_Submit_ef_Click" CausesValidation="false" />
                        <asp:LinkButton ID="lb_BackToInventory" runat="server" Text="Back" OnClick="btn_Back_ef_Click" CausesValidation="false" />
                    </asp:TableCell></asp:TableRow>
                </asp:Table>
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
                        <asp:TextBox ID="htb_CallDateTime" runat="server" Text='<%# Eval("CallTimeStamp", "{0:MM/dd/yyyy HH:mm}") %>' />
                        <asp:CustomValidator ID="cv_CallDateTime" runat="server" ErrorMessage="Enter a past date and time." OnServerValidate="cv_CallDateTime_ServerValidate" />
                        <asp:TextBox ID="tb_CallDuration" runat="server" Text='<%# Eval("CallDuration") %>' />
                        <asp:RegularExpressionValidator ID="rev_CallDuration" runat="server" ControlToValidate="tb_CallDuration" ValidationExpression="\d{1,5}" ErrorMessage="Seconds, digits only." />
                    </ItemTemplate>
                </asp:FormView>
                <asp:GridView ID="dgv_Evaluatioin_Question" runat="server" AutoGenerateColumns="false" ShowFooter="true"
                    DataKeyNames="UniqueNo,QuestionNo,OptionGroupNo,Weight,QuestionName,Checklist,TotalScore" OnRowCommand="dgv_Evaluatioin_Question_RowCommand">
                    <Columns>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:Button ID="btn_iframe" runat="server" Text="Score" CommandName="iframe" CommandArgument='<%# Container.DataItemIndex %>' CausesValidation="false" />
                                <asp:Button ID="btn_Reset" runat="server" Text="Reset" CommandName="Reset" CommandArgument='<%# Container.DataItemIndex %>'
                                    OnPreRender="sub_SetResetVisible" CausesValidation="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                        <asp:BoundField DataField="Weight" HeaderText="Weight" />
                        <asp:TemplateField HeaderText="Deduct" />
                        <asp:TemplateField HeaderText="Score">
                            <ItemTemplate>
                                <asp:Label ID="lbl_Score" runat="server" /><asp:Label ID="lbl_OptionNo" runat="server" Visible="false" />
                                <asp:Label ID="lbl_Answer" runat="server" /><asp:Label ID="lbl_Transaction" runat="server" Visible="false" />
                                <asp:Label ID="lbl_UniqueErrorNo" runat="server" Visible="false" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Errors">
                            <ItemTemplate>
                                <asp:GridView ID="gvErrors" runat="server" AutoGenerateColumns="false" ShowHeader="false">
                                    <Columns>
                                        <asp:BoundField DataField="ErrorCode" /><asp:BoundField DataField="Comments" /><asp:BoundField DataField="BusinessOwnerNo" Visible="false" />
                                        <asp:BoundField DataField="ErrorCategoryNo" Visible="false" /><asp:BoundField DataField="SOPNo" Visible="false" /><asp:BoundField DataField="SOPStep" />
                                    </Columns>
                                </asp:GridView>
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="GroupNo" HeaderText="Group" />
                        <asp:BoundField DataField="QuestionNo" HeaderText="Question No" />
                        <asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField /><asp:TemplateField />
                    </Columns>
                </asp:GridView>
                <div style="display:none">
                    <asp:GridView ID="GridView1" runat="server" />
                    <asp:GridView ID="GridView2" runat="server" />
                </div>
            </asp:View>
            <asp:View ID="mvv_Manual" runat="server">
                <asp:Panel ID="pnl_Manual" runat="server">
                    Sample <asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" />
                    <asp:Label ID="lbl_ManuelEntryWarning" runat="server" ForeColor="Red" Visible="false" />
                    <asp:Panel ID="pnl_Search" runat="server">
                        <asp:Label ID="lbl_EmployeeID" runat="server" Text="Advocate" />
                        <asp:TextBox ID="txt_Search" runat="server" AutoPostBack="true" OnTextChanged="txt_Search_TextChanged" />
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
                                    <ItemTemplate><asp:TextBox ID="txt_CallTransactionID" runat="server" /></ItemTemplate>
                                    <InsertItemTemplate><asp:TextBox ID="txt_CallTransactionID" runat="server" Text='<%# Bind("CallTransactionID") %>' /></InsertItemTemplate>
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
                </asp:Panel>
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
        <asp:Panel ID="pn_Skip" runat="server" Visible="false">
            <asp:Label ID="lbl_SkipReason" runat="server" Text="Skip reason" />
            <asp:RadioButtonList ID="clrbl_SkipReason" runat="server" DataSourceID="sql_ddl_SkipReason" DataTextField="LookupTitle" DataValueField="LookupNo" />
            <asp:RequiredFieldValidator ID="rfv_Reason" runat="server" ControlToValidate="clrbl_SkipReason" ErrorMessage="Pick a reason." ValidationGroup="Skip" />
            <asp:PhoenixSqlDataSource ID="sql_ddl_SkipReason" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList" CancelSelectOnNullParameter="false">
                <SelectParameters>
                    <asp:Parameter Name="LookupCategory" DefaultValue="SkipReason" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:Button ID="bt_SaveSkipReason" runat="server" Text="Skip" CommandName="Skip" OnCommand="bt_SaveSkipReason_Command" ValidationGroup="Skip" />
            <asp:Button ID="bt_CloseSkipReason" runat="server" Text="Close" CausesValidation="false" />
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_SkipReason" runat="server" TargetControlID="btn_Skip" PopupControlID="pn_Skip" CancelControlID="bt_CloseSkipReason" />
        <asp:LinkButton ID="btn_CheckList3" runat="server" />
        <asp:Panel ID="pn_CheckList" runat="server" Visible="false">
            <asp:GridView ID="dgv_Evaluation_SessionCheckList" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="CheckListNo" HeaderText="No" />
                    <asp:BoundField DataField="CheckList" HeaderText="Checklist" />
                    <asp:TemplateField HeaderText="Yes"><ItemTemplate><asp:CheckBox ID="cbx_Yes" runat="server" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            Comments <asp:TextBox ID="tb_CheckListComments" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator" runat="server" ControlToValidate="tb_CheckListComments" ErrorMessage="Enter a comment." ValidationGroup="CheckList" Enabled="false" />
            <asp:Button ID="bt_SaveCheckList" runat="server" Text="Save Checklist" CommandName="SaveCheckList" OnCommand="bt_SaveCheckList_Command" CausesValidation="false" />
            <asp:Button ID="bt_CloseCheckList" runat="server" Text="Close" CausesValidation="false" />
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_CheckList2" runat="server" TargetControlID="btn_CheckList3" PopupControlID="pn_CheckList" CancelControlID="bt_CloseCheckList" />
    </form>
</body>
</html>
