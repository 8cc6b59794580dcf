<%@ Page Language="C#" AutoEventWireup="true" Inherits="FindAClaim" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Find A Claim</title>
    <script type="text/javascript">
        function ShowClaimAuditInfo(uniqueCallNo) {
            window.open('CallAuditDetail.aspx?UniqueCallNo=' + uniqueCallNo + '&Mode=1', 'CallAuditDetail', 'width=900,height=700,scrollbars=yes');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        <div>
            Sample group
            <asp:CodeListDropDown ID="cldd_SampleGroup" runat="server" CategoryValue="SampleGroup"
                DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder, LookUpNo" />
            Report month
            <asp:DropDownList ID="dd_Month" runat="server" DataSourceID="sql_ddMonth" DataTextField="LookupTitle" DataValueField="LookupNo" />
            <asp:PhoenixSqlDataSource ID="sql_ddMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_FindAClaim">
                <SelectParameters>
                    <asp:Parameter Name="Transaction" DefaultValue="M" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="gvSearched_Reset" />
            <asp:Label ID="lbl_MoreThan100" runat="server" ForeColor="Red" />
        </div>
        <asp:MultiView ID="mv_UpdateClaims" runat="server" ActiveViewIndex="0">
            <asp:View ID="vw_ClaimList" runat="server">
                <asp:GridView ID="gv_ClaimList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvClaimList"
                    DataKeyNames="UniqueCallNo,SampleGroupNo" AllowPaging="true" PageSize="20" EmptyDataText="No claim found."
                    OnSelectedIndexChanged="gvClaimList_OnSelectedIndexChanged" OnDataBound="gv_ClaimList_DataBound">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" SelectText="Open" />
                        <asp:TemplateField HeaderText="Call Transaction ID">
                            <ItemTemplate>
                                <asp:LinkButton ID="lbt_ClaimID" runat="server" Text='<%# Eval("CallTransactionID") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                        <asp:BoundField DataField="Auditor" HeaderText="Auditor" />
                        <asp:BoundField DataField="ReportMonth" HeaderText="Report Month" />
                        <asp:BoundField DataField="AuditStageNo" HeaderText="Stage" />
                        <asp:BoundField DataField="Score" HeaderText="Score" />
                    </Columns>
                </asp:GridView>
                <asp:PhoenixSqlDataSource ID="sql_gvClaimList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_FindAClaim" CancelSelectOnNullParameter="false"
                    OnSelected="sqlgvClaimList_OnSelected">
                    <SelectParameters>
                        <asp:Parameter Name="Transaction" DefaultValue="F" />
                        <asp:ControlParameter Name="SampleGroupNo" ControlID="cldd_SampleGroup" PropertyName="SelectedValue" />
                        <asp:ControlParameter Name="ReportMonth" ControlID="dd_Month" PropertyName="SelectedValue" />
                        <asp:Parameter Name="ReturnMessage" Direction="Output" Size="100" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
            </asp:View>
            <asp:View ID="vw_Claim" runat="server">
                <asp:FormView ID="fv_SingleClaim_Inventory" runat="server" DataSourceID="sql_fvSingleClaim">
                    <ItemTemplate>
                        <table>
                            <tr><td>Call transaction ID</td><td><%# Eval("CallTransactionID") %></td></tr>
                            <tr><td>Sample group</td><td><%# Eval("SampleGroup") %></td></tr>
                            <tr><td>Report month</td><td><%# Eval("ReportMonth") %></td></tr>
                            <tr><td>Advocate</td><td><%# Eval("Advocate") %></td></tr>
                            <tr><td>Auditor</td><td><%# Eval("Auditor") %></td></tr>
                            <tr><td>Score</td><td><%# Eval("Score") %></td></tr>
                        </table>
                    </ItemTemplate>
                </asp:FormView>
                <asp:PhoenixSqlDataSource ID="sql_fvSingleClaim" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_FindAClaim">
                    <SelectParameters>
                        <asp:Parameter Name="Transaction" DefaultValue="C" />
                        <asp:SessionParameter Name="UniqueCallNo" SessionField="UniqueCallNo" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:GridView ID="gv_ErrorList" runat="server" AutoGenerateColumns="true" DataSourceID="sql_gvErrorList"
                    OnRowCommand="gvErrorList_OnRowCommand" EmptyDataText="No error recorded." />
                <asp:PhoenixSqlDataSource ID="sql_gvErrorList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_AuditDetail">
                    <SelectParameters>
                        <asp:Parameter Name="OptionNo" DefaultValue="2" />
                        <asp:SessionParameter Name="UniqueCallNo" SessionField="UniqueCallNo" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:DetailsView ID="dv_Reopen" runat="server" AutoGenerateRows="false" DataSourceID="sql_dvReopen" DataKeyNames="UniqueCallNo"
                    OnDataBound="dv_Reopen_OnDataBound">
                    <Fields>
                        <asp:TemplateField HeaderText="Audit stage">
                            <ItemTemplate>
                                <asp:Label ID="lbl_AuditStageNo" runat="server" Text='<%# Eval("AuditStageNo") %>' />
                                <%# Eval("AuditStage") %>
                            </ItemTemplate>
                            <EditItemTemplate>
                                <asp:Label ID="lbl_AuditStageNo" runat="server" Text='<%# Eval("AuditStageNo") %>' />
                                <asp:DropDownList ID="cldd_AuditStage" runat="server" DataSourceID="sql_AuditStage" DataTextField="LookupTitle"
                                    DataValueField="LookupValue" />
                                <asp:PhoenixSqlDataSource ID="sql_AuditStage" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
                                    <SelectParameters>
                                        <asp:Parameter Name="LookupCategory" DefaultValue="AuditStage" />
                                    </SelectParameters>
                                </asp:PhoenixSqlDataSource>
                            </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Claim type">
                            <ItemTemplate><%# Eval("ClaimType") %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CodeListDropDown ID="cldd_ClaimType" runat="server" CategoryValue="ClaimType"
                                    DataTextField="LookupTitle" DataValueField="LookUpNo" OnInit="clrbl_ClaimType_OnInit"
                                    ExtraCondition="" />
                            </EditItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="DateClosed" HeaderText="Closed" ReadOnly="true" />
                    </Fields>
                </asp:DetailsView>
                <asp:PhoenixSqlDataSource ID="sql_dvReopen" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_FindAClaim"
                    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_FindAClaim"
                    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam6_FindAClaim">
                    <SelectParameters>
                        <asp:Parameter Name="Transaction" DefaultValue="C" />
                        <asp:SessionParameter Name="UniqueCallNo" SessionField="UniqueCallNo" />
                    </SelectParameters>
                    <UpdateParameters>
                        <asp:ControlParameter Name="Transaction" ControlID="tb_Transaction" PropertyName="Text" />
                        <asp:SessionParameter Name="UniqueCallNo" SessionField="UniqueCallNo" />
                        <asp:Parameter Name="AuditStageNo" />
                        <asp:ControlParameter Name="Comments" ControlID="tb_Comment" PropertyName="Text" />
                        <asp:SessionParameter Name="UserNo" SessionField="UserNo" />
                    </UpdateParameters>
                    <DeleteParameters>
                        <asp:Parameter Name="Transaction" DefaultValue="D" />
                        <asp:SessionParameter Name="UniqueCallNo" SessionField="UniqueCallNo" />
                        <asp:SessionParameter Name="UserNo" SessionField="UserNo" />
                    </DeleteParameters>
                </asp:PhoenixSqlDataSource>
                <asp:Panel ID="pn_Reopen" runat="server">
                    <asp:Button ID="bt_Reopen" runat="server" Text="Reopen" CommandName="Reopen" OnCommand="bt_OnCommand" />
                    <asp:Button ID="bt_Delete" runat="server" Text="Delete" CommandName="Delete" OnCommand="bt_OnCommand"
                        OnClientClick="return confirm('Delete this claim?');" />
                </asp:Panel>
                <asp:Panel ID="pn_Update" runat="server" Visible="false">
                    <asp:TextBox ID="tb_Transaction" runat="server" ReadOnly="true" style="display:none" />
                    Comment <asp:TextBox ID="tb_Comment" runat="server" TextMode="MultiLine" />
                    <asp:Button ID="bt_Update" runat="server" Text="Update" CommandName="Update" OnCommand="bt_OnCommand" />
                    <asp:Button ID="bt_Cancel" runat="server" Text="Cancel" CommandName="Cancel" OnCommand="bt_OnCommand" />
                </asp:Panel>
                <asp:Panel ID="pn_DeleteClaim" runat="server" Visible="false">
                    The claim is deleted.
                </asp:Panel>
            </asp:View>
        </asp:MultiView>
    </form>
</body>
</html>
