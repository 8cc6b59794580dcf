<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_AuditorSchedule" %>
<asp:RadioButtonList ID="rbt_ShowBuddy" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"
    OnSelectedIndexChanged="rbt_ShowBuddy_SelectedIndexChanged">
    <asp:ListItem Value="0" Selected="True">Mine</asp:ListItem>
    <asp:ListItem Value="1">Buddies'</asp:ListItem>
</asp:RadioButtonList>
<asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" ShowFooter="True" DataKeyNames="SessionNo,SessionDate"
    OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound">
    <Columns>
        <asp:BoundField DataField="SessionNo" HeaderText="Session" />
        <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:d}" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" />
        <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
        <asp:BoundField DataField="AuditorName" HeaderText="Auditor" />
        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
        <asp:ButtonField CommandName="RealTime" Text="Real Time" />
        <asp:ButtonField CommandName="Retro" Text="Retro" />
        <asp:ButtonField CommandName="DeleteSession" Text="Delete" />
    </Columns>
</asp:GridView>
