<%@ Page Language="C#" AutoEventWireup="true" Inherits="ScheduleConflict" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Schedule Conflicts</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:Label ID="lbl_Message" runat="server" />
        <asp:GridView ID="dgv_Conflict" runat="server" AutoGenerateColumns="False" DataKeyNames="UserNo,SessionDate,UserType"
            OnSelectedIndexChanged="dgv_Conflict_SelectedIndexChanged" EmptyDataText="No schedule conflicts.">
            <Columns>
                <asp:CommandField ShowSelectButton="True" SelectText="Sessions" />
                <asp:BoundField DataField="UserName" HeaderText="User" />
                <asp:BoundField DataField="UserType" HeaderText="As" />
                <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:d}" />
                <asp:BoundField DataField="Sessions" HeaderText="Sessions" />
            </Columns>
        </asp:GridView>
        <asp:GridView ID="dgv_Conflict_Detail" runat="server" AutoGenerateColumns="False" DataKeyNames="SessionNo"
            OnSelectedIndexChanged="dgv_Conflict_Detail_SelectedIndexChanged">
            <Columns>
                <asp:CommandField ShowSelectButton="True" SelectText="Move to next slot" />
                <asp:BoundField DataField="SessionNo" HeaderText="Session" />
                <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:d}" />
                <asp:BoundField DataField="StartTime" HeaderText="Start" />
                <asp:BoundField DataField="StopTime" HeaderText="Stop" />
                <asp:BoundField DataField="AuditorName" HeaderText="Auditor" />
                <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
