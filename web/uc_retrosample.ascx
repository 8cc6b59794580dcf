<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_RetroSample" %>
<asp:HiddenField ID="hf_StartDate" runat="server" />
<asp:Table ID="tbl_Top" runat="server">
    <asp:TableRow>
        <asp:TableCell>
            <asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged">
                <asp:ListItem Value="0" Selected="True">My sessions</asp:ListItem>
                <asp:ListItem Value="1">My team mates' sessions</asp:ListItem>
            </asp:RadioButtonList>
        </asp:TableCell>
    </asp:TableRow>
</asp:Table>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" DataKeyNames="SessionNo,SessionDate" ShowFooter="True"
    OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound">
    <Columns>
        <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:MM/dd/yyyy}" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" />
        <asp:BoundField DataField="AuditorName" HeaderText="Auditor" />
        <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
        <asp:ButtonField ButtonType="Button" CommandName="RealTime" Text="Evaluate" />
        <asp:ButtonField ButtonType="Button" CommandName="DeleteSession" Text="Delete" />
    </Columns>
    <EmptyDataTemplate>No retro sessions</EmptyDataTemplate>
</asp:GridView>
