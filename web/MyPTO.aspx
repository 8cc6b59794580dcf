<%@ Page Language="C#" AutoEventWireup="true" Inherits="MyPTO" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My PTO</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        <asp:Table ID="tbl_Top" runat="server">
            <asp:TableRow>
                <asp:TableCell>
                    <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" AutoPostBack="True" RepeatDirection="Horizontal">
                        <asp:ListItem Value="0" Selected="True">My sessions</asp:ListItem>
                        <asp:ListItem Value="1">With my team mates' sessions</asp:ListItem>
                    </asp:RadioButtonList>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_dgv_Primary" DataKeyNames="AssignmentNo" AutoGenerateColumns="False"
            ShowFooter="True" OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound">
            <Columns>
                <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:MM/dd/yyyy}" />
                <asp:BoundField DataField="StartTime" HeaderText="Start" />
                <asp:BoundField DataField="AuditorName" HeaderText="Auditor" />
                <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:ButtonField ButtonType="Button" CommandName="RealTime" Text="Real Time" />
                <asp:ButtonField ButtonType="Button" CommandName="Retro" Text="Retrospective" />
            </Columns>
            <EmptyDataTemplate>No scheduled sessions</EmptyDataTemplate>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_dgv_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam2_Get_Schedule">
            <SelectParameters>
                <asp:SessionParameter Name="AuditorNo" SessionField="UserNo" />
                <asp:Parameter Name="OptionNo" DefaultValue="1" />
                <asp:ControlParameter Name="ShowBuddy" ControlID="rbt_ShowBuddy" PropertyName="SelectedValue" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
