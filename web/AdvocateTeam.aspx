<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvocateTeam" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Advocate Team</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        <asp:HiddenField ID="hf_UserNo" runat="server" />
        <asp:HiddenField ID="hf_isFuture" runat="server" />
        Director <asp:DropDownList ID="ddl_Director" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Director_SelectedIndexChanged" />
        Manager <asp:DropDownList ID="ddl_Manager" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lbx_Manager_SelectedIndexChanged" />
        Supervisor <asp:TextBox ID="txt_Name" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:Panel ID="pn_NewTeam" runat="server">
            <asp:Button ID="bt_New" runat="server" Text="New team" CommandName="NewTeam" OnCommand="bt_NewTeam" />
            <asp:Button ID="bt_Reset" runat="server" Text="Clear selection" OnClick="gvSearchedTeam_Reset" />
        </asp:Panel>
        <asp:Panel ID="pn_TeamList" runat="server">
            <asp:GridView ID="gv_TeamList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvTeamList" DataKeyNames="SupervisorGroupNo"
                AllowSorting="true" OnSelectedIndexChanged="gvTeamList_OnSelectedIndexChanged" OnDataBound="gv_TeamList_DataBound"
                EmptyDataText="No team found.">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" />
                    <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Team" SortExpression="SupervisorGroupNo" />
                    <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                    <asp:BoundField DataField="Manager" HeaderText="Manager" />
                    <asp:BoundField DataField="Director" HeaderText="Director" />
                    <asp:BoundField DataField="EffectiveDate" HeaderText="Effective" />
                    <asp:BoundField DataField="NoOfAdvocates" HeaderText="Advocates" />
                </Columns>
            </asp:GridView>
            <asp:PhoenixSqlDataSource ID="sql_gvTeamList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                CancelSelectOnNullParameter="false" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="TL" />
                    <asp:ControlParameter Name="DirectorNo" ControlID="ddl_Director" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="ManagerNo" ControlID="ddl_Manager" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="Name" ControlID="txt_Name" PropertyName="Text" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <h4>Future teams</h4>
            <asp:GridView ID="gv_FutureTeam" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvFutureTeam" DataKeyNames="SupervisorGroupNo"
                OnRowCommand="gv_AdvocateList_RowCommand" EmptyDataText="No future team.">
                <Columns>
                    <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Team" ReadOnly="true" />
                    <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" ReadOnly="true" />
                    <asp:BoundField DataField="EffectiveDate" HeaderText="Effective" />
                    <asp:CommandField ShowEditButton="true" />
                    <asp:ButtonField CommandName="RemoveFutureTeam" Text="Remove" />
                </Columns>
            </asp:GridView>
            <asp:PhoenixSqlDataSource ID="sql_gvFutureTeam" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction"
                UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam13_GARBERO_Transaction"
                DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam13_GARBERO_Transaction" OnUpdated="sql_gvFutureTeam_Updated">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="FT" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="Option" DefaultValue="FTU" />
                </UpdateParameters>
                <DeleteParameters>
                    <asp:Parameter Name="Option" DefaultValue="TX" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_FutureTeam" PropertyName="SelectedValue" />
                </DeleteParameters>
            </asp:PhoenixSqlDataSource>
        </asp:Panel>
        <asp:Panel ID="pn_TeamDetail" runat="server" Visible="false">
            <asp:DetailsView ID="dv_TeamDetail" runat="server" AutoGenerateRows="false" DataSourceID="sql_dvTeamDetail" HeaderText="Team detail"
                OnDataBound="dv_OnDataBound" OnItemCommand="dv_OnCommand" OnItemUpdated="dv_OnItemUpdated" OnItemInserted="dv_OnItemInserted">
                <Fields>
                    <asp:BoundField DataField="SupervisorGroupNo" HeaderText="Team" ReadOnly="true" InsertVisible="false" />
                    <asp:TemplateField HeaderText="Supervisor">
                        <ItemTemplate><%# Eval("Supervisor") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="tb_OriginSupervisorNo" runat="server" Text='<%# Eval("SupervisorNo") %>' style="display:none" />
                            <asp:TextBox ID="tb_OriginBackupSupervisorNo" runat="server" Text='<%# Eval("BackupSupervisorNo") %>' style="display:none" />
                            <asp:ListBox ID="lb_SupervisorList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbSupervisorList_OnDataBound" />
                        </EditItemTemplate>
                        <InsertItemTemplate>
                            <asp:TextBox ID="tb_OriginSupervisorNo" runat="server" style="display:none" />
                            <asp:TextBox ID="tb_OriginBackupSupervisorNo" runat="server" style="display:none" />
                            <asp:ListBox ID="lb_SupervisorList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbSupervisorList_OnDataBound" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Manager">
                        <ItemTemplate><%# Eval("Manager") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="tb_OriginManagerNo" runat="server" Text='<%# Eval("ManagerNo") %>' style="display:none" />
                            <asp:TextBox ID="tb_OriginBackupManagerNo" runat="server" Text='<%# Eval("BackupManagerNo") %>' style="display:none" />
                            <asp:ListBox ID="lb_ManagerList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbManagerList_OnDataBound" />
                        </EditItemTemplate>
                        <InsertItemTemplate>
                            <asp:TextBox ID="tb_OriginManagerNo" runat="server" style="display:none" />
                            <asp:TextBox ID="tb_OriginBackupManagerNo" runat="server" style="display:none" />
                            <asp:ListBox ID="lb_ManagerList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbManagerList_OnDataBound" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Director">
                        <ItemTemplate><%# Eval("Director") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="tb_OriginDirectorNo" runat="server" Text='<%# Eval("DirectorNo") %>' style="display:none" />
                            <asp:TextBox ID="tb_OriginBackupDirectorNo" runat="server" Text='<%# Eval("BackupDirectorNo") %>' style="display:none" />
                            <asp:ListBox ID="lb_DirectorList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbDirectorList_OnDataBound" />
                        </EditItemTemplate>
                        <InsertItemTemplate>
                            <asp:TextBox ID="tb_OriginDirectorNo" runat="server" style="display:none" />
                            <asp:TextBox ID="tb_OriginBackupDirectorNo" runat="server" style="display:none" />
                            <asp:ListBox ID="lb_DirectorList" runat="server" DataSourceID="sql_lbUser" DataTextField="UserName" DataValueField="UserNo" Rows="5" OnDataBound="lbDirectorList_OnDataBound" />
                        </InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Effective">
                        <ItemTemplate><%# Eval("EffectiveDate") %></ItemTemplate>
                        <EditItemTemplate><%# Eval("EffectiveDate") %></EditItemTemplate>
                        <InsertItemTemplate><asp:TextBox ID="txt_dvEffectiveDate" runat="server" Text='<%# Bind("EffectiveDate") %>' /></InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField ShowEditButton="true" ShowInsertButton="true" />
                </Fields>
            </asp:DetailsView>
            <asp:PhoenixSqlDataSource ID="sql_dvTeamDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction"
                UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam13_GARBERO_Transaction"
                InsertCommandType="StoredProcedure" InsertCommand="[smart].sam13_GARBERO_Transaction"
                DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam13_GARBERO_Transaction"
                OnUpdating="sqldvTeamDetail_OnUpdating" OnInserting="sqldvTeamDetail_OnInserting">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="TD" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:Parameter Name="Option" DefaultValue="TU" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
                    <asp:Parameter Name="SupervisorNo" />
                    <asp:Parameter Name="ManagerNo" />
                    <asp:Parameter Name="DirectorNo" />
                    <asp:ControlParameter Name="AdminNo" ControlID="hf_UserNo" PropertyName="Value" />
                </UpdateParameters>
                <InsertParameters>
                    <asp:Parameter Name="Option" DefaultValue="TI" />
                    <asp:Parameter Name="SupervisorNo" />
                    <asp:Parameter Name="ManagerNo" />
                    <asp:Parameter Name="DirectorNo" />
                    <asp:ControlParameter Name="AdminNo" ControlID="hf_UserNo" PropertyName="Value" />
                </InsertParameters>
                <DeleteParameters>
                    <asp:Parameter Name="Option" DefaultValue="TX" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
                </DeleteParameters>
            </asp:PhoenixSqlDataSource>
            <asp:PhoenixSqlDataSource ID="sql_lbUser" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam13_GARBERO_Transaction">
                <SelectParameters>
                    <asp:Parameter Name="Option" DefaultValue="UL" />
                </SelectParameters>
            </asp:PhoenixSqlDataSource>
            <asp:Button ID="bt_ChangeDetail" runat="server" Text="Change" CommandName="ChangeDetail" OnCommand="dv_OnCommand" />
            <asp:Button ID="bt_Delete" runat="server" Text="Delete team" OnClick="bt_Delete_Click" />
        </asp:Panel>
        <asp:Panel ID="pn_Advocates" runat="server" Visible="false">
            <h4>Advocates</h4>
            <asp:GridView ID="gv_AdvocateList" runat="server" AutoGenerateColumns="false" DataSourceID="sql_gvAdvocateList" DataKeyNames="SGAdvocateNo"
                OnRowCommand="gv_AdvocateList_RowCommand" OnDataBound="gv_AdvocateList_DataBound" EmptyDataText="No advocates.">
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
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
                </SelectParameters>
                <InsertParameters>
                    <asp:Parameter Name="Option" DefaultValue="AI" />
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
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
                    <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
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
                        <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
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
                        <asp:ControlParameter Name="SupervisorGroupNo" ControlID="gv_TeamList" PropertyName="SelectedValue" />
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
