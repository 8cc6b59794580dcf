<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvocateSchedule" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Advocate Schedule</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_ServiceWorkOrder_Detail" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:HiddenField ID="hf_StartDate" runat="server" />
        <asp:HiddenField ID="hf_StopDate" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" />
        <asp:HiddenField ID="hf_AuditorNo" runat="server" />
        <asp:HiddenField ID="hf_FoundCalls" runat="server" />
        <asp:Label ID="lbl_ScheduleDate" runat="server" />
        Week of:
        <asp:TextBox ID="txt_StartDate" runat="server" AutoPostBack="True" OnTextChanged="txt_StartDate_TextChanged" />
        <asp:ImageButton ID="ibt_StartDate" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" />
        <asp:CalendarExtender ID="cal_StartDate" runat="server" TargetControlID="txt_StartDate" PopupButtonID="ibt_StartDate" />
        <br />
        Sample to schedule:
        <asp:DropDownList ID="ddl_SampleList" runat="server" AutoPostBack="True"
            OnSelectedIndexChanged="ddl_SampleList_SelectedIndexChanged" OnDataBound="ddl_SampleList_DataBound" />
        Scheduled samples:
        <asp:DropDownList ID="ddl_SampleReady" runat="server" AutoPostBack="True" DataSourceID="sql_SampleReady"
            DataTextField="LookupTitle" DataValueField="LookupNo"
            OnSelectedIndexChanged="ddl_SampleReady_SelectedIndexChanged" OnDataBound="ddl_SampleReady_DataBound" />
        <asp:Button ID="btn_ReDo" runat="server" Text="Redo" Enabled="False" OnClick="btn_ReDo_Click" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" Enabled="False" OnClick="btn_Save_Click" />
        <br />
        <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
        <asp:Table ID="tbl_Schedule" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:GridView ID="dgv_StagingTable" runat="server" AutoGenerateColumns="False" ShowFooter="True" Visible="False"
                        OnDataBound="dgv_StagingTable_DataBound" OnRowDataBound="dgv_StagingTable_RowDataBound">
                        <Columns>
                            <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                            <asp:BoundField DataField="SessionDate" HeaderText="Date" DataFormatString="{0:d}" />
                            <asp:BoundField DataField="SessionTime" HeaderText="Time" />
                            <asp:BoundField DataField="Completed" HeaderText="Completed" />
                            <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    <asp:GridView ID="dgv_SessionMissing" runat="server" AutoGenerateColumns="False" ShowFooter="True" DataKeyNames="AdvocateNo"
                        OnDataBound="dgv_SessionMissing_DataBound" OnSelectedIndexChanged="dgv_SessionMissing_SelectedIndexChanged">
                        <Columns>
                            <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                            <asp:BoundField DataField="Missing" HeaderText="Missing Sessions" />
                            <asp:CommandField ShowSelectButton="True" SelectText="Week Table" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="btn_MyOpenHour" runat="server" Text="Show Mine" Visible="False" OnClick="btn_MyOpenHour_Click" />
                    <asp:GridView ID="dgv_AdvocateSchedule" runat="server" AutoGenerateColumns="False" DataKeyNames="TimeZone"
                        OnRowCreated="dgv_AdvocateSchedule_RowCreated" OnDataBound="dgv_AdvocateSchedule_DataBound">
                        <Columns>
                            <asp:BoundField DataField="Time" HeaderText="Time" />
                            <asp:BoundField DataField="Mon" HeaderText="Mon" />
                            <asp:BoundField DataField="Tue" HeaderText="Tue" />
                            <asp:BoundField DataField="Wed" HeaderText="Wed" />
                            <asp:BoundField DataField="Thu" HeaderText="Thu" />
                            <asp:BoundField DataField="Fri" HeaderText="Fri" />
                            <asp:BoundField DataField="Sat" HeaderText="Sat" />
                            <asp:BoundField DataField="Sun" HeaderText="Sun" />
                        </Columns>
                    </asp:GridView>
                    <asp:GridView ID="dgv_AuditorSchedule" runat="server" AutoGenerateColumns="False" DataKeyNames="TimeZone" Visible="False"
                        OnRowCreated="dgv_AuditorSchedule_RowCreated" OnDataBound="dgv_AuditorSchedule_DataBound">
                        <Columns>
                            <asp:BoundField DataField="Time" HeaderText="Time" />
                            <asp:BoundField DataField="Mon" HeaderText="Mon" />
                            <asp:BoundField DataField="Tue" HeaderText="Tue" />
                            <asp:BoundField DataField="Wed" HeaderText="Wed" />
                            <asp:BoundField DataField="Thu" HeaderText="Thu" />
                            <asp:BoundField DataField="Fri" HeaderText="Fri" />
                            <asp:BoundField DataField="Sat" HeaderText="Sat" />
                            <asp:BoundField DataField="Sun" HeaderText="Sun" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:PhoenixSqlDataSource ID="sql_SampleReady" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam10_List_MySample">
            <SelectParameters>
                <asp:ControlParameter Name="AuditorNo" ControlID="hf_AuditorNo" PropertyName="Value" />
                <asp:Parameter Name="OptionNo" DefaultValue="2" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
