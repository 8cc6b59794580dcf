<%@ Page Language="C#" AutoEventWireup="true" Inherits="TeamSetup" %>
<%@ Register Src="~/uc_ProfileUser.ascx" TagName="uc_ProfileUser" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Team Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Label ID="lbl_Message" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" />
        <asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
        <asp:HiddenField ID="hf_TeamTypeNo" runat="server" Value="3" />
        <asp:HiddenField ID="hf_BuddyGroupNo" runat="server" />
        <asp:HiddenField ID="hf_LoginID" runat="server" />
        <asp:Table ID="tbl_Search" runat="server">
            <asp:TableRow>
                <asp:TableCell>Team type <asp:DropDownList ID="ddl_TeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_TeamType_SelectedIndexChanged" /></asp:TableCell>
                <asp:TableCell>Sample group <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></asp:TableCell>
                <asp:TableCell>Office <asp:DropDownList ID="ddl_Office" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Office_SelectedIndexChanged" /></asp:TableCell>
                <asp:TableCell><asp:LinkButton ID="lbt_Add" runat="server" Text="Add team" OnClick="lbt_Add_Click" /></asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:GridView ID="dgv_Team" runat="server" AutoGenerateColumns="false" DataKeyNames="LookUpNo,LookUpTitle" OnRowCommand="dgv_Team_RowCommand"
            EmptyDataText="No teams in this sample group.">
            <Columns>
                <asp:BoundField DataField="LookUpNo" HeaderText="No" />
                <asp:BoundField DataField="LookUpTitle" HeaderText="Team" />
                <asp:BoundField DataField="Office" HeaderText="Office" />
                <asp:BoundField DataField="Members" HeaderText="Auditors" />
                <asp:ButtonField CommandName="Member" Text="Members" />
                <asp:ButtonField CommandName="Sample" Text="Samples" />
                <asp:ButtonField CommandName="Profile" Text="Profile" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="pnl_Profile" runat="server" Visible="false">
            <asp:DetailsView ID="ddv_TeamDetail" runat="server" AutoGenerateRows="false" DataSourceID="SqlDataSource1" HeaderText="Team profile">
                <Fields>
                    <asp:BoundField DataField="LookUpNo" HeaderText="No" ReadOnly="true" InsertVisible="false" />
                    <asp:BoundField DataField="LookUpTitle" HeaderText="Team" />
                    <asp:BoundField DataField="Office" HeaderText="Office" ReadOnly="true" InsertVisible="false" />
                    <asp:BoundField DataField="Description" HeaderText="Description" />
                    <asp:TemplateField HeaderText="Active">
                        <ItemTemplate><asp:CheckBox ID="cb_Status" runat="server" Checked='<%# Eval("Status") %>' Enabled="false" /></ItemTemplate>
                        <EditItemTemplate><asp:CheckBox ID="cb_Status" runat="server" Checked='<%# Bind("Status") %>' /></EditItemTemplate>
                        <InsertItemTemplate><asp:CheckBox ID="cb_Status" runat="server" Checked='<%# Bind("Status") %>' /></InsertItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField ShowEditButton="true" ShowInsertButton="true" />
                </Fields>
            </asp:DetailsView>
            <asp:PhoenixSqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_BuddyGroup"
                UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_BuddyGroup"
                InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_BuddyGroup" OnUpdated="SqlDataSource1_OnUpdated">
                <SelectParameters>
                    <asp:ControlParameter Name="TeamNo" ControlID="hf_BuddyGroupNo" PropertyName="Value" />
                    <asp:Parameter Name="Option" DefaultValue="2" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:ControlParameter Name="TeamNo" ControlID="hf_BuddyGroupNo" PropertyName="Value" />
                    <asp:Parameter Name="Option" DefaultValue="13" />
                </UpdateParameters>
                <InsertParameters>
                    <asp:Parameter Name="Option" DefaultValue="5" />
                    <asp:ControlParameter Name="TeamTypeNo" ControlID="hf_TeamTypeNo" PropertyName="Value" />
                    <asp:ControlParameter Name="OfficeNo" ControlID="ddl_Office" PropertyName="SelectedValue" />
                    <asp:ControlParameter Name="SampleGroupNo" ControlID="hf_SampleGroupNo" PropertyName="Value" />
                </InsertParameters>
            </asp:PhoenixSqlDataSource>
        </asp:Panel>
        <asp:Panel ID="pnl_Member" runat="server" Visible="false">
            <asp:Table ID="Table1" runat="server">
                <asp:TableRow><asp:TableCell>
                    <asp:Table ID="tbl_001" runat="server">
                        <asp:TableRow>
                            <asp:TableCell><asp:Label ID="lbl_SampleTitle" runat="server" Font-Bold="true" /></asp:TableCell>
                            <asp:TableCell><asp:LinkButton ID="lbt_BackToList" runat="server" Text="Back to list" OnClick="lbt_BackToList_Click" /></asp:TableCell>
                            <asp:TableCell>
                                <asp:RadioButtonList ID="rbt_SelectStatus" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rbt_SelectStatus_SelectedIndexChanged">
                                    <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
                                    <asp:ListItem Value="0">Inactive</asp:ListItem>
                                    <asp:ListItem Value="2">All</asp:ListItem>
                                </asp:RadioButtonList>
                            </asp:TableCell>
                        </asp:TableRow>
                    </asp:Table>
                    <asp:Table ID="Table2" runat="server">
                        <asp:TableRow><asp:TableCell>
                            <asp:GridView ID="dgv_BuddyGroupMember" runat="server" AutoGenerateColumns="false" DataKeyNames="UserNo" ShowFooter="true"
                                OnRowCommand="dgv_BuddyGroupMember_RowCommand" EmptyDataText="No auditors.">
                                <Columns>
                                    <asp:BoundField DataField="UserName" HeaderText="Auditor" />
                                    <asp:BoundField DataField="NTID" HeaderText="NTID" />
                                    <asp:TemplateField HeaderText="Status">
                                        <ItemTemplate>
                                            <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Eval("CurrentStatus") %>'>
                                                <asp:ListItem Value="1">Active</asp:ListItem>
                                                <asp:ListItem Value="0">Inactive</asp:ListItem>
                                            </asp:RadioButtonList>
                                        </ItemTemplate>
                                    </asp:TemplateField>
                                    <asp:ButtonField CommandName="Save" Text="Save" />
                                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbt_Remove" runat="server" Text="Remove" CommandName="Remove" CommandArgument='<%# Container.DataItemIndex %>' OnClientClick="return confirm('Do you really want to remove this user?');" /></ItemTemplate></asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </asp:TableCell></asp:TableRow>
                    </asp:Table>
                    <asp:Panel ID="pnl_Search" runat="server">
                        <asp:Table ID="Table3" runat="server">
                            <asp:TableRow>
                                <asp:TableCell><asp:Label ID="lbl_Search" runat="server" Text="Auditor" /></asp:TableCell>
                                <asp:TableCell><asp:TextBox ID="txt_SearchString" runat="server" /></asp:TableCell>
                                <asp:TableCell><asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" /></asp:TableCell>
                            </asp:TableRow>
                        </asp:Table>
                        <asp:GridView ID="dgv_Auditor" runat="server" AutoGenerateColumns="false" DataKeyNames="UserNo" OnRowCommand="dgv_Auditor_RowCommand">
                            <Columns>
                                <asp:BoundField DataField="UserName" HeaderText="Name" />
                                <asp:BoundField DataField="NTID" HeaderText="NTID" />
                                <asp:ButtonField CommandName="Add" Text="Add" />
                                <asp:ButtonField CommandName="Profile" Text="Profile" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                    <asp:Panel ID="pnl_UserTeam" runat="server">
                        <asp:Table ID="Table4" runat="server">
                            <asp:TableRow><asp:TableCell><asp:GridView ID="dgv_BuddyGroup" runat="server" /></asp:TableCell></asp:TableRow>
                        </asp:Table>
                    </asp:Panel>
                </asp:TableCell></asp:TableRow>
            </asp:Table>
        </asp:Panel>
        <asp:Panel ID="pnl_Sample" runat="server" Visible="false">
            <asp:Table ID="Table5" runat="server">
                <asp:TableRow><asp:TableCell>
                    <asp:Label ID="lbl_SampleTitle2" runat="server" Font-Bold="true" />
                    <asp:LinkButton ID="lbt_BackToList2" runat="server" Text="Back to list" OnClick="lbt_BackToList_Click" />
                    <asp:RadioButtonList ID="rbt_SelectStatus2" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rbt_SelectStatus2_SelectedIndexChanged">
                        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
                        <asp:ListItem Value="0">Inactive</asp:ListItem>
                        <asp:ListItem Value="2">All</asp:ListItem>
                    </asp:RadioButtonList>
                    <asp:GridView ID="dgv_BuddyGroupSample" runat="server" AutoGenerateColumns="false" DataKeyNames="LookUpNo"
                        OnRowCommand="dgv_BuddyGroupSample_RowCommand" EmptyDataText="No samples.">
                        <Columns>
                            <asp:BoundField DataField="LookUpTitle" HeaderText="Sample" />
                            <asp:TemplateField HeaderText="Status">
                                <ItemTemplate>
                                    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Eval("CurrentStatus") %>'>
                                        <asp:ListItem Value="1">Active</asp:ListItem>
                                        <asp:ListItem Value="0">Inactive</asp:ListItem>
                                    </asp:RadioButtonList>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:ButtonField CommandName="Save" Text="Save" />
                            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbt_Remove" runat="server" Text="Remove" CommandName="Remove" CommandArgument='<%# Container.DataItemIndex %>' OnClientClick="return confirm('Do you really want to remove this sample?');" /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:Panel ID="pnl_Search2" runat="server">
                        <asp:Table ID="Table6" runat="server">
                            <asp:TableRow>
                                <asp:TableCell><asp:Label ID="lbl_Search2" runat="server" Text="Sample" /></asp:TableCell>
                                <asp:TableCell><asp:TextBox ID="txt_SampleSearch" runat="server" /></asp:TableCell>
                                <asp:TableCell><asp:Button ID="btn_SampleSearch" runat="server" Text="Search" OnClick="btn_SampleSearch_Click" /></asp:TableCell>
                            </asp:TableRow>
                        </asp:Table>
                        <asp:GridView ID="dgv_Sample" runat="server" AutoGenerateColumns="false" DataKeyNames="SampleNo" OnRowCommand="dgv_Sample_RowCommand">
                            <Columns>
                                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                                <asp:ButtonField CommandName="Add" Text="Add" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                    <asp:Panel ID="Panel2" runat="server">
                        <asp:Table ID="Table7" runat="server">
                            <asp:TableRow><asp:TableCell><asp:GridView ID="dgv_UserSample" runat="server" /></asp:TableCell></asp:TableRow>
                        </asp:Table>
                    </asp:Panel>
                </asp:TableCell></asp:TableRow>
            </asp:Table>
        </asp:Panel>
        <uc1:uc_ProfileUser ID="uc_ProfileUser" runat="server" />
        <asp:Table ID="tbl_Bottom" runat="server" />
    </form>
</body>
</html>
