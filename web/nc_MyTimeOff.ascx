<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_MyTimeOff" %>
<asp:Label ID="lbl_ViewExcel" runat="server" Text="Export to Excel" />
<asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="btn_Excel_Click" />
<asp:GridView ID="dgv_TimeOffHours" runat="server" AutoGenerateColumns="False" DataSourceID="sql_Secondary" DataKeyNames="PTONo"
    ShowFooter="True" OnDataBound="dgv_TimeOffHours_DataBound" EmptyDataText="No time off booked.">
    <Columns>
        <asp:BoundField DataField="PTODate" HeaderText="Date" DataFormatString="{0:d}" ReadOnly="True" />
        <asp:BoundField DataField="WeekDay" HeaderText="Day" ReadOnly="True" />
        <asp:BoundField DataField="StartTime" HeaderText="Start" ReadOnly="True" />
        <asp:BoundField DataField="StopTime" HeaderText="Stop" ReadOnly="True" />
        <asp:BoundField DataField="Hours" HeaderText="Hours" ReadOnly="True" />
        <asp:BoundField DataField="Notes" HeaderText="Notes" />
        <asp:BoundField DataField="Editable" HeaderText="Editable" ReadOnly="True" />
        <asp:TemplateField>
            <ItemTemplate>
                <asp:Button ID="btn_Edit" runat="server" CommandName="Edit" Text="Edit" />
                <asp:LinkButton ID="lbt_Delete" runat="server" CommandName="Delete" Text="Delete" />
            </ItemTemplate>
            <EditItemTemplate>
                <asp:LinkButton ID="lbt_Update" runat="server" CommandName="Update" Text="Update" />
                <asp:LinkButton ID="lbt_Cancel" runat="server" CommandName="Cancel" Text="Cancel" />
            </EditItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Panel ID="pnl_save" runat="server">
    <asp:Label ID="lbl_Break" runat="server" Text="Book time off on:" />
    <asp:TextBox ID="txt_BreakDate" runat="server" AutoPostBack="True" OnTextChanged="txt_BreakDate_TextChanged" />
    <asp:ImageButton ID="ibt_BreakDate" runat="server" ImageUrl="~/images/calendar.gif" AlternateText="Calendar" />
    <asp:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txt_BreakDate" PopupButtonID="ibt_BreakDate" />
    <asp:Label ID="lbl_StartTime" runat="server" Text="From" />
    <asp:DropDownList ID="ddl_BreakStartTime" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_BreakStartTime_SelectedIndexChanged" />
    <asp:Label ID="lbl_StopTime" runat="server" Text="To" />
    <asp:DropDownList ID="ddl_BreakStopTime" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_BreakStopTime_SelectedIndexChanged" />
    <asp:TextBox ID="txt_Notes" runat="server" />
    <asp:Button ID="btn_AddBreak" runat="server" Text="Add" OnClick="btn_AddBreak_Click" />
</asp:Panel>
<asp:PhoenixSqlDataSource ID="sql_Secondary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam2_Get_PTOTable"
    UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam2_Get_PTOTable"
    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam2_Get_PTOTable">
    <SelectParameters>
        <asp:SessionParameter Name="UserNo" SessionField="UserNo" />
        <asp:Parameter Name="OptionNo" DefaultValue="7" />
    </SelectParameters>
    <UpdateParameters>
        <asp:Parameter Name="OptionNo" DefaultValue="10" />
    </UpdateParameters>
    <DeleteParameters>
        <asp:Parameter Name="OptionNo" DefaultValue="9" />
    </DeleteParameters>
</asp:PhoenixSqlDataSource>
