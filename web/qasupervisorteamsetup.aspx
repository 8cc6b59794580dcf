<%@ Page Language="C#" AutoEventWireup="true" Inherits="QASupervisorTeamSetup" %>
<%@ Register Src="~/uc_ProfileUser.ascx" TagName="uc_ProfileUser" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>QA Supervisor Team Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:HiddenField ID="hf_BuddyGroupNo" runat="server" />
        <asp:LinkButton ID="lbt_Add" runat="server" Text="Add team" OnClick="lbt_Add_Click" />
        <asp:GridView ID="dgv_Team" runat="server" AutoGenerateColumns="false" DataSourceID="sql_Team" DataKeyNames="LookUpNo,LookUpTitle"
            OnRowCommand="dgv_Team_RowCommand">
            <Columns>
                <asp:BoundField DataField="LookUpNo" HeaderText="No" />
                <asp:BoundField DataField="LookUpTitle" HeaderText="Team" />
                <asp:BoundField DataField="Members" HeaderText="Auditors" />
                <asp:ButtonField CommandName="Member" Text="Members" />
                <asp:ButtonField CommandName="Profile" Text="Profile" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Team" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_QATeam_Transaction">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="1" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Panel ID="pnl_Profile" runat="server" Visible="false">
            <asp:DetailsView ID="ddv_TeamDetail" runat="server" AutoGenerateRows="false" DataSourceID="SqlDataSource1"
                HeaderText="Team profile">
                <Fields>
                    <asp:BoundField DataField="LookUpNo" HeaderText="No" ReadOnly="true" InsertVisible="false" />
                    <asp:BoundField DataField="LookUpTitle" HeaderText="Team" />
                    <asp:BoundField DataField="Description" HeaderText="Description" />
                    <asp:CheckBoxField DataField="Status" HeaderText="Active" />
                    <asp:CommandField ShowEditButton="true" ShowInsertButton="true" />
                </Fields>
            </asp:DetailsView>
            <asp:PhoenixSqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_QATeam_Transaction"
                UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_QATeam_Transaction"
                InsertCommandType="StoredProcedure" InsertCommand="[smart].sam7_QATeam_Transaction" OnUpdated="SqlDataSource1_OnUpdated">
                <SelectParameters>
                    <asp:ControlParameter Name="TeamNo" ControlID="hf_BuddyGroupNo" PropertyName="Value" />
                    <asp:Parameter Name="Option" DefaultValue="2" />
                </SelectParameters>
                <UpdateParameters>
                    <asp:ControlParameter Name="TeamNo" ControlID="hf_BuddyGroupNo" PropertyName="Value" />
                    <asp:Parameter Name="Option" DefaultValue="3" />
                    <asp:SessionParameter Name="AdminNo" SessionField="UserNo" />
                </UpdateParameters>
                <InsertParameters>
                    <asp:Parameter Name="Option" DefaultValue="5" />
                    <asp:SessionParameter Name="AdminNo" SessionField="UserNo" />
                </InsertParameters>
            </asp:PhoenixSqlDataSource>
        </asp:Panel>
        <asp:Panel ID="pnl_Member" runat="server" Visible="false">
            <h3><asp:Label ID="lbl_SampleTitle" runat="server" /></h3>
            <asp:LinkButton ID="lbt_BackToList" runat="server" Text="Back to list" OnClick="lbt_BackToList_Click" />
            <asp:GridView ID="dgv_BuddyGroupMember" runat="server" AutoGenerateColumns="false" DataKeyNames="UserNo" ShowFooter="true"
                OnRowCommand="dgv_BuddyGroupMember_RowCommand" EmptyDataText="No auditors in this team.">
                <Columns>
                    <asp:BoundField DataField="UserName" HeaderText="Auditor" />
                    <asp:BoundField DataField="NTID" HeaderText="NTID" />
                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbt_Remove" runat="server" Text="Remove" CommandName="Remove" CommandArgument='<%# Container.DataItemIndex %>' OnClientClick="return confirm('Do you really want to remove this user?');" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Panel ID="pnl_Search" runat="server">
                Auditor: <asp:TextBox ID="txt_SearchString" runat="server" />
                <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
                <asp:GridView ID="dgv_Auditor" runat="server" AutoGenerateColumns="false" DataKeyNames="UserNo" OnRowCommand="dgv_Auditor_RowCommand">
                    <Columns>
                        <asp:BoundField DataField="UserName" HeaderText="Name" />
                        <asp:BoundField DataField="NTID" HeaderText="NTID" />
                        <asp:ButtonField CommandName="Add" Text="Add" />
                        <asp:ButtonField CommandName="Profile" Text="Profile" />
                    </Columns>
                </asp:GridView>
                <asp:GridView ID="dgv_BuddyGroup" runat="server" />
            </asp:Panel>
        </asp:Panel>
        <uc1:uc_ProfileUser ID="uc_ProfileUser" runat="server" />
    </form>
</body>
</html>
