<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvocateTeam_ForSup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My Team</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>My Team</h2>
        <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        <asp:HiddenField ID="hf_UserNo" runat="server" />
        <asp:HiddenField ID="hf_SupervisorGroupNo" runat="server" />
        <asp:DetailsView ID="dv_TeamDetail" runat="server" AutoGenerateRows="false" DataSourceID="sql_dvTeamDetail" HeaderText="Team detail"
            EmptyDataText="You supervise no team." OnItemCommand="dv_OnCommand" OnItemUpdated="dv_OnItemUpdated">
            <Fields>
                <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Team" ReadOnly="true" />
                <asp:TemplateField HeaderText="Supervisor">
                    <ItemTemplate><%# Eval("Supervisor") %></ItemTemplate>
                    <EditItemTemplate>
                        <asp:TextBox ID="tb_OriginSupervisorNo" runat="server" Text='<%# Eval("SupervisorNo") %>' style="display:none" />
                        <asp:TextBox ID="tb_OriginBackupSupervisorNo" runat="server" Text='<%# Eval("BackupSupervisorNo") %>' style="display:none" />
                        <asp:ListBox ID="lb_SupervisorList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" Enabled="false" OnDataBound="lbSupervisorList_OnDataBound" />
                    </EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Manager">
                    <ItemTemplate><%# Eval("Manager") %></ItemTemplate>
                    <EditItemTemplate>
                        <asp:TextBox ID="tb_OriginManagerNo" runat="server" Text='<%# Eval("ManagerNo") %>' style="display:none" />
                        <asp:TextBox ID="tb_OriginBackupManagerNo" runat="server" Text='<%# Eval("BackupManagerNo") %>' style="display:none" />
                        <asp:ListBox ID="lb_ManagerList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbManagerList_OnDataBound" />
                    </EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Director">
                    <ItemTemplate><%# Eval("Director") %></ItemTemplate>
                    <EditItemTemplate>
                        <asp:TextBox ID="tb_OriginDirectorNo" runat="server" Text='<%# Eval("DirectorNo") %>' style="display:none" />
                        <asp:TextBox ID="tb_OriginBackupDirectorNo" runat="server" Text='<%# Eval("BackupDirectorNo") %>' style="display:none" />
                        <asp:ListBox ID="lb_DirectorList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbDirectorList_OnDataBound" />
                    </EditItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="EffectiveDate" HeaderText="Effective" ReadOnly="true" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Button ID="bt_ChangeDetail" runat="server" Text="Change" CommandName="ChangeDetail" /></ItemTemplate>
                    <EditItemTemplate>
                        <asp:Button ID="bt_Update" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="bt_Cancel" runat="server" Text="Cancel" CommandName="Cancel" />
                    </EditItemTemplate>
                </asp:TemplateField>
            </Fields>
        </asp:DetailsView>
        <asp:PhoenixSqlDataSource ID="sql_dvTeamDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam13_GARBERO_Transaction" OnUpdating="sqldvTeamDetail_OnUpdating">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="TD" />
                <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="TU" />
                <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
                <asp:Parameter Name="SupervisorNo" />
                <asp:Parameter Name="ManagerNo" />
                <asp:Parameter Name="DirectorNo" />
                <asp:ControlParameter Name="AdminNo" ControlID="hf_UserNo" PropertyName="Value" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_lbUser" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="UL" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Panel ID="pn_Advocates" runat="server">
            <h4>Advocates</h4>
            <asp:GridView ID="gv_AdvocateList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvAdvocateList" DataKeyNames="SGAdvocateNo"
                OnRowCommand="gv_AdvocateList_RowCommand" EmptyDataText="No advocates.">
                <Columns>
                    <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                    <asp:BoundField DataField="NTID" HeaderText="NTID" />
                    <asp:BoundField DataField="EffectiveDate" HeaderText="Since" />
                    <asp:ButtonField CommandName="RemoveAdvocate" Text="Remove" />
                </Columns>
            </asp:GridView>
            <asp:PhoenixSqlDataSource ID="sql_gvAdvocateList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction"
                InsertCommandType="StoredProcedure" InsertCommand="[smart].sam13_GARBERO_Transaction"
                DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam13_GARBERO_Transaction">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="AL" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="Option" DefaultValue="AI" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
                    <asp:ControlParameter Name="AdvocateNo" ControlID="lb_AdvocateList" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="EffectiveDate" ControlID="txt_EffectiveDate" PropertyName="Text" />
                    <asp:ControlParameter Name="AdminNo" ControlID="hf_UserNo" PropertyName="Value" />
                </InsertParameters>
                <DeleteParameters>
                    <asp:Parameter Name="Option" DefaultValue="AR" />
                    <asp:ControlParameter Name="SGAdvocateNo" ControlID="gv_AdvocateList" PropertyName="SelectedValue" />
                </DeleteParameters>
            </asp:PhoenixSqlDataSource>
            <h4>Future advocates</h4>
            <asp:GridView ID="gv_FutureAdvocates" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvFutureAdvocate" DataKeyNames="SGAdvocateNo"
                OnRowCommand="gv_AdvocateList_RowCommand" EmptyDataText="No future advocates.">
                <Columns>
                    <asp:BoundField DataField="Advocate" HeaderText="Advocate" ReadOnly="true" />
                    <asp:BoundField DataField="NTID" HeaderText="NTID" ReadOnly="true" />
                    <asp:BoundField DataField="EffectiveDate" HeaderText="From" />
                    <asp:CommandField ShowEditButton="true" />
                    <asp:ButtonField CommandName="RemoveFutureAdvocate" Text="Remove" />
                </Columns>
            </asp:GridView>
            <asp:PhoenixSqlDataSource ID="sql_gvFutureAdvocate" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction"
                UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam13_GARBERO_Transaction"
                DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam13_GARBERO_Transaction" OnUpdated="sql_gvFutureAdvocate_Updated">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="FA" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="Option" DefaultValue="FU" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="Option" DefaultValue="FR" />
                    <asp:ControlParameter Name="SGAdvocateNo" ControlID="gv_FutureAdvocates" PropertyName="SelectedValue" />
                </DeleteParameters>
            </asp:PhoenixSqlDataSource>
            <asp:Menu ID="m_AdvocateType" runat="server" Orientation="Horizontal" OnMenuItemClick="m_AdvocateType_MenuItemClick">
                <Items>
                    <asp:MenuItem Text="Existing advocate" Value="0" />
                    <asp:MenuItem Text="New advocate" Value="1" />
                </Items>
            </asp:Menu>
            Effective date <asp:TextBox ID="txt_EffectiveDate" runat="server" />
            <asp:Panel ID="pn_AddExistingAdvocate" runat="server">
                Find <asp:TextBox ID="tb_AdvocateSearchText" runat="server" AutoPostBack="true" />
                <asp:ListBox ID="lb_AdvocateList" runat="server" DataSourceID="sql_lbAdvocateList" DataTextField="UserName" DataValueField="UserNo" Rows="6" />
                <asp:PhoenixSqlDataSource ID="sql_lbAdvocateList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    CancelSelectOnNullParameter="false" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="CL" />
                        <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
                        <asp:ControlParameter Name="Search" ControlID="tb_AdvocateSearchText" PropertyName="Text" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:Button ID="bt_AddAdvocate" runat="server" Text="Add advocate" OnClick="bt_AddAdvocate_Click" />
            </asp:Panel>
            <asp:Panel ID="pn_AddNewAdvocate" runat="server" Visible="false">
                <asp:DetailsView ID="dv_UserDetail" runat="server" AutoGenerateRows="false" DataSourceID="sql_dvUser" DefaultMode="Insert" HeaderText="New advocate">
                    <Fields>
                        <asp:BoundField DataField="UserName" HeaderText="Name" />
                        <asp:TemplateField HeaderText="NTID">
                            <InsertItemTemplate><asp:TextBox ID="tb_NTID" runat="server" Text='<%# Bind("NTID") %>' /></InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Employee ID">
                            <InsertItemTemplate>
                                <asp:TextBox ID="tb_EmployeeID" runat="server" Text='<%# Bind("EmployeeID") %>' />
                                <asp:CustomValidator ID="cvtbEmployeeID" runat="server" ControlToValidate="tb_EmployeeID"
                                    OnServerValidate="cvtbEmployeeID_OnServerValidate" ErrorMessage="This employee ID or NTID is already registered." />
                            </InsertItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Email" HeaderText="Email" />
                        <asp:CommandField ShowInsertButton="true" />
                    </Fields>
                </asp:DetailsView>
                <asp:PhoenixSqlDataSource ID="sql_dvUser" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    InsertCommandType="StoredProcedure" InsertCommand="[smart].sam13_GARBERO_Transaction" OnInserted="sql_dvUser_Inserted">
                    <InsertParameters>
                        <asp:Parameter Name="Option" DefaultValue="NU" />
                        <asp:ControlParameter Name="SupervisorGroupNo" ControlID="hf_SupervisorGroupNo" PropertyName="Value" />
                        <asp:ControlParameter Name="EffectiveDate" ControlID="txt_EffectiveDate" PropertyName="Text" />
                        <asp:ControlParameter Name="AdminNo" ControlID="hf_UserNo" PropertyName="Value" />
                    </InsertParameters>
                </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_CheckEmployeeID" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="CE" />
                        <asp:Parameter Name="EmployeeID" />
                        <asp:Parameter Name="NTID" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
            </asp:Panel>
        </asp:Panel>
    </form>
</body>
</html>
