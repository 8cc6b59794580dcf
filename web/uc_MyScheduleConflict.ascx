<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_MyScheduleConflict" %>
<asp:HiddenField ID="hf_StartDate" runat="server" />
<asp:Table ID="tbl_Top" runat="server">
    <asp:TableRow>
        <asp:TableCell VerticalAlign="Top">
            <asp:GridView ID="dgv_MyConflict" runat="server" AutoGenerateColumns="False" ShowFooter="True" DataKeyNames="SessionNo,SessionDate"
                OnRowCommand="dgv_MyConflict_RowCommand" EmptyDataText="No conflicting sessions.">
                <Columns>
                    <asp:CommandField ShowSelectButton="True" SelectText="Move" />
                    <asp:BoundField DataField="SessionNo" HeaderText="Session" />
                    <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:d}" />
                    <asp:BoundField DataField="StartTime" HeaderText="Start" />
                    <asp:BoundField DataField="StopTime" HeaderText="Stop" />
                    <asp:BoundField DataField="AuditorName" HeaderText="Auditor" />
                    <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                    <asp:ButtonField CommandName="Advocate" Text="Advocate Hours" />
                    <asp:ButtonField CommandName="Auditor" Text="Auditor Hours" />
                    <asp:ButtonField CommandName="Retro" Text="Retro" />
                    <asp:ButtonField CommandName="Purge" Text="Purge" />
                </Columns>
            </asp:GridView>
        </asp:TableCell>
        <asp:TableCell ID="tbc_Next" VerticalAlign="Top">
            <asp:Panel ID="pnl_Next" runat="server" Visible="False">
                <asp:Panel ID="pnl_calendar" runat="server">
                    <asp:Label ID="lbl_StartDate" runat="server" Text="Open blocks on:" />
                    <asp:TextBox ID="txt_StartDate" runat="server" AutoPostBack="True" OnTextChanged="txt_StartDate_TextChanged" />
                    <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" />
                    <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" />
                </asp:Panel>
                <asp:GridView ID="dgv_Available" runat="server" AutoGenerateColumns="False" ShowFooter="True" DataKeyNames="Date,StartTime,StopTime"
                    OnRowCommand="dgv_Available_RowCommand" EmptyDataText="No open blocks.">
                    <Columns>
                        <asp:CommandField ShowSelectButton="True" SelectText="Slots" />
                        <asp:BoundField DataField="Date" HeaderText="Date" DataFormatString="{0:d}" />
                        <asp:BoundField DataField="StartTime" HeaderText="From" />
                        <asp:BoundField DataField="StopTime" HeaderText="To" />
                    </Columns>
                </asp:GridView>
                <asp:GridView ID="dgv_Next3Day" runat="server" AutoGenerateColumns="False" ShowFooter="True" DataKeyNames="StartTime"
                    OnRowCommand="dgv_Next3Day_RowCommand">
                    <Columns>
                        <asp:CommandField ShowSelectButton="True" SelectText="Move here" />
                        <asp:BoundField DataField="StartTime" HeaderText="Start" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
            <asp:GridView ID="dgv_OpenHours" runat="server" AutoGenerateColumns="False" ShowFooter="True" Visible="False">
                <Columns>
                    <asp:BoundField DataField="UserType" HeaderText="Open hours of" />
                    <asp:BoundField DataField="Date" HeaderText="Date" DataFormatString="{0:d}" />
                    <asp:BoundField DataField="StartTime" HeaderText="From" />
                    <asp:BoundField DataField="StopTime" HeaderText="To" />
                </Columns>
            </asp:GridView>
        </asp:TableCell>
    </asp:TableRow>
</asp:Table>
<asp:Label ID="lbl_Purged" runat="server" Text="Purged sessions" Visible="False" />
<asp:GridView ID="dgv_Purged" runat="server" AutoGenerateColumns="False" ShowFooter="True" DataKeyNames="SessionNo"
    OnRowCommand="dgv_Purged_RowCommand" OnDataBound="dgv_Purged_DataBound">
    <Columns>
        <asp:BoundField DataField="SessionNo" HeaderText="Session" />
        <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:d}" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" />
        <asp:BoundField DataField="StopTime" HeaderText="Stop" />
        <asp:ButtonField CommandName="Restore" Text="Restore" />
    </Columns>
</asp:GridView>
