<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReallocationAdjustment" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Reallocation Adjustment</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Reallocation Adjustment</h2>
        <asp:Menu ID="mn_Schedule" runat="server" Orientation="Horizontal" OnMenuItemClick="mn_Schedule_OnMenuItemClick">
            <Items>
                <asp:MenuItem Text="Schedule" Value="0" Selected="True" />
                <asp:MenuItem Text="History" Value="1" />
            </Items>
        </asp:Menu>
        <asp:MultiView ID="mv_ReallocationSchedule" runat="server" ActiveViewIndex="0">
            <asp:View ID="vw_Schedule" runat="server">
                <asp:Button ID="bt_New" runat="server" Text="New Reallocation" CommandName="Schedule" OnCommand="bt_OnCommand" />
                <asp:Button ID="bt_RetroFeed" runat="server" Text="New Retro Feed" CommandName="RetroFeed" OnCommand="bt_OnCommand" />
                <asp:Button ID="bt_AdjNew" runat="server" Text="New Adjusted Schedule" CommandName="AdjSchedule" OnCommand="bt_OnCommand" />
                <asp:Button ID="bt_Remove" runat="server" Text="Remove" CommandName="Remove" OnCommand="bt_OnCommand" />
                <asp:Button ID="bt_Cancel" runat="server" Text="Cancel" CommandName="Cancel" OnCommand="bt_OnCommand" Visible="False" />
                <asp:HiddenField ID="hf_ReallocatedActionNo" runat="server" />
                <asp:GridView ID="gv_ScheduleList" runat="server" DataSourceID="sql_ScheduleList" DataKeyNames="UniqueNo"
                    AutoGenerateColumns="False" OnDataBound="gvScheduleList_OnDataBound" EmptyDataText="No schedules.">
                    <Columns>
                        <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                        <asp:BoundField DataField="ReportMonth" HeaderText="Month" />
                        <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" />
                        <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                        <asp:BoundField DataField="ScheduleTime" HeaderText="Time" />
                        <asp:BoundField DataField="ActionTitle" HeaderText="Action" />
                        <asp:BoundField DataField="ReallocatedActionNo" HeaderText="Action No" />
                        <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                        <asp:BoundField DataField="CreatedDate" HeaderText="Created" />
                        <asp:TemplateField HeaderText="Detail">
                            <ItemTemplate>
                                <asp:Label ID="lb_ShowDetail" runat="server" Text='<%# Eval("ReallocatedActionNo") %>' Visible="False" />
                                <asp:ImageButton ID="ibt_Detail" runat="server" ImageUrl="~/images/detail.gif" AlternateText="Detail"
                                    CommandName="Select" Visible="False" />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Remove" Visible="False">
                            <ItemTemplate>
                                <asp:Button ID="bt_Delete" runat="server" Text="Delete" CommandName="Delete" OnCommand="bt_OnCommand" />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:PhoenixSqlDataSource ID="sql_ScheduleList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule"
                    InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_ReallocationSchedule"
                    DeleteCommandType="StoredProcedure" DeleteCommand="[smart].sam6_ReallocationSchedule"
                    OnInserting="sql_ScheduleList_OnInserting" OnDeleted="sql_ScheduleList_OnDeleted">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="List" />
                    </SelectParameters>
                    <InsertParameters>
                        <asp:Parameter Name="Option" DefaultValue="Insert" />
                        <asp:Parameter Name="ReallocatedActionNo" />
                        <asp:Parameter Name="SampleGroupNo" />
                        <asp:Parameter Name="ScheduleTime" />
                        <asp:Parameter Name="SampleNo" />
                        <asp:Parameter Name="ReportMonth" />
                    </InsertParameters>
                    <DeleteParameters>
                        <asp:Parameter Name="Option" DefaultValue="Delete" />
                    </DeleteParameters>
                </asp:PhoenixSqlDataSource>
                <asp:DetailsView ID="dv_AdjustedDetail" runat="server" DataSourceID="sql_AdjustedDetail" AutoGenerateRows="False">
                    <Fields>
                        <asp:BoundField DataField="UniqueNo" HeaderText="Adjusted schedule" />
                        <asp:BoundField DataField="ReportMonth" HeaderText="Month" />
                        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                        <asp:BoundField DataField="ScheduleTime" HeaderText="Time" />
                        <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                    </Fields>
                    <FooterTemplate>
                        <asp:Button ID="bt_CloseAdjustedDetail" runat="server" Text="Close" CommandName="Cancel_AdjustedDetail" OnCommand="bt_OnCommand" />
                    </FooterTemplate>
                </asp:DetailsView>
                <asp:PhoenixSqlDataSource ID="sql_AdjustedDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="Detail" />
                        <asp:ControlParameter Name="UniqueNo" ControlID="gv_ScheduleList" PropertyName="SelectedValue" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:PhoenixSqlDataSource ID="sql_SampleMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="CalendarMonths" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:Panel ID="pn_NewSchedule" runat="server" Visible="False">
                    <h3><asp:Label ID="lbl_Title" runat="server" /></h3>
                    <asp:DetailsView ID="dv_NewSchedule" runat="server" DataSourceID="sql_ScheduleList" DefaultMode="Insert" AutoGenerateRows="False">
                        <Fields>
                            <asp:TemplateField HeaderText="Sample group">
                                <InsertItemTemplate>
                                    <asp:CodeListDropDown ID="cldd_SampleGroup" runat="server" CategoryValue="SampleGroup"
                                        DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder" AutoPostBack="True" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Sample">
                                <InsertItemTemplate>
                                    <asp:DropDownList ID="dd_SampleList" runat="server" DataSourceID="sql_SampleList" DataTextField="SampleName" DataValueField="SampleNo" />
                                    <asp:PhoenixSqlDataSource ID="sql_SampleList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                                        <SelectParameters>
                                            <asp:Parameter Name="Option" DefaultValue="Samples" />
                                            <asp:ControlParameter Name="SampleGroupNo" ControlID="cldd_SampleGroup" PropertyName="SelectedValue" />
                                        </SelectParameters>
                                    </asp:PhoenixSqlDataSource>
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Schedule time">
                                <InsertItemTemplate>
                                    <asp:CodeListDropDown ID="cldd_ScheduleTime" runat="server" CategoryValue="ScheduleTime"
                                        DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report month">
                                <InsertItemTemplate>
                                    <asp:DropDownList ID="dd_ReportMonth" runat="server" DataSourceID="sql_SampleMonth" DataTextField="LookupTitle" DataValueField="LookupNo" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <InsertItemTemplate>
                                    <asp:Button ID="bt_Insert" runat="server" Text="Save" CommandName="Insert" OnCommand="bt_OnCommand" />
                                    <asp:Button ID="bt_CancelNewSchedule" runat="server" Text="Cancel" CommandName="Cancel_NewSchedule" OnCommand="bt_OnCommand" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                        </Fields>
                    </asp:DetailsView>
                </asp:Panel>
                <asp:Panel ID="pn_NewAdjSchedule" runat="server" Visible="False">
                    <h3>New Adjusted Schedule</h3>
                    <asp:DetailsView ID="dv_NewAdjSchedule" runat="server" DataSourceID="sql_AdjScheduleList" DefaultMode="Insert" AutoGenerateRows="False">
                        <Fields>
                            <asp:TemplateField HeaderText="Sample group">
                                <InsertItemTemplate>
                                    <asp:CodeListDropDown ID="cldd_SampleGroup" runat="server" CategoryValue="SampleGroup"
                                        DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder" AutoPostBack="True"
                                        OnSelectedIndexChanged="cldd_SampleGroup_OnSelectedIndexChanged" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Sample">
                                <InsertItemTemplate>
                                    <asp:DropDownList ID="dd_SampleList" runat="server" DataSourceID="sql_SampleList" DataTextField="SampleName" DataValueField="SampleNo"
                                        AutoPostBack="True" OnSelectedIndexChanged="dd_SampleList_OnSelectedIndexChanged" />
                                    <asp:PhoenixSqlDataSource ID="sql_SampleList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                                        <SelectParameters>
                                            <asp:Parameter Name="Option" DefaultValue="Samples" />
                                            <asp:ControlParameter Name="SampleGroupNo" ControlID="cldd_SampleGroup" PropertyName="SelectedValue" />
                                        </SelectParameters>
                                    </asp:PhoenixSqlDataSource>
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Schedule time">
                                <InsertItemTemplate>
                                    <asp:CodeListDropDown ID="cldd_ScheduleTime" runat="server" CategoryValue="ScheduleTime"
                                        DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Report month">
                                <InsertItemTemplate>
                                    <asp:DropDownList ID="dd_ReportMonth" runat="server" DataSourceID="sql_SampleMonth" DataTextField="LookupTitle" DataValueField="LookupNo" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Sample size">
                                <InsertItemTemplate>
                                    <asp:TextBox ID="tb_SampleSize" runat="server" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Sample size per strata">
                                <InsertItemTemplate>
                                    <asp:GridView ID="gv_Layers" runat="server" AutoGenerateColumns="False">
                                        <Columns>
                                            <asp:BoundField DataField="StrataNo" HeaderText="Strata" />
                                            <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:SqlDataSource ID="sql_gv_SampleSize" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                                        <SelectParameters>
                                            <asp:Parameter Name="Option" DefaultValue="Strata" />
                                            <asp:ControlParameter Name="SampleNo" ControlID="dd_SampleList" PropertyName="SelectedValue" />
                                        </SelectParameters>
                                    </asp:SqlDataSource>
                                </InsertItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField>
                                <InsertItemTemplate>
                                    <asp:Button ID="bt_InsertAdj" runat="server" Text="Save" CommandName="Insert" OnCommand="bt_OnCommand" />
                                    <asp:Button ID="bt_CancelNewAdjSchedule" runat="server" Text="Cancel" CommandName="Cancel_NewAdjSchedule" OnCommand="bt_OnCommand" />
                                </InsertItemTemplate>
                            </asp:TemplateField>
                        </Fields>
                    </asp:DetailsView>
                    <asp:PhoenixSqlDataSource ID="sql_AdjScheduleList" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule"
                        InsertCommandType="StoredProcedure" InsertCommand="[smart].sam6_ReallocationSchedule"
                        OnInserting="sql_AdjScheduleList_OnInserting" OnInserted="sql_AdjScheduleList_OnInserted">
                        <SelectParameters>
                            <asp:Parameter Name="Option" DefaultValue="Detail" />
                        </SelectParameters>
                        <InsertParameters>
                            <asp:Parameter Name="Option" DefaultValue="Insert" />
                            <asp:Parameter Name="ReallocatedActionNo" DefaultValue="2" />
                            <asp:Parameter Name="SampleGroupNo" />
                            <asp:Parameter Name="ScheduleTime" />
                            <asp:Parameter Name="SampleNo" />
                            <asp:Parameter Name="ReportMonth" />
                            <asp:Parameter Name="SampleSize" />
                        </InsertParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:Panel>
            </asp:View>
            <asp:View ID="vw_History" runat="server">
                Month: <asp:DropDownList ID="dd_ReportMonth_History" runat="server" DataSourceID="sql_ReportMonth_History" DataTextField="LookupTitle"
                    DataValueField="LookupNo" AutoPostBack="True" OnSelectedIndexChanged="dd_ReportMonth_History_OnSelectedIndexChanged" />
                <asp:PhoenixSqlDataSource ID="sql_ReportMonth_History" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="Months" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:GridView ID="gv_ScheduledList_History" runat="server" DataSourceID="sql_ScheduleList_History" DataKeyNames="UniqueNo"
                    AutoGenerateColumns="False" OnSelectedIndexChanged="gv_ScheduledList_History_OnSelectedIndexChanged" EmptyDataText="No schedules.">
                    <Columns>
                        <asp:CommandField ShowSelectButton="True" />
                        <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                        <asp:BoundField DataField="ReportMonth" HeaderText="Month" />
                        <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                        <asp:BoundField DataField="ActionTitle" HeaderText="Action" />
                    </Columns>
                </asp:GridView>
                <asp:PhoenixSqlDataSource ID="sql_ScheduleList_History" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                    <SelectParameters>
                        <asp:Parameter Name="Option" DefaultValue="History" />
                        <asp:ControlParameter Name="ReportMonth" ControlID="dd_ReportMonth_History" PropertyName="SelectedValue" />
                    </SelectParameters>
                </asp:PhoenixSqlDataSource>
                <asp:Panel ID="pn_ScheduleHistoryDetail" runat="server" Visible="False">
                    <asp:GridView ID="gv_ScheduleHistoryDetail" runat="server" DataSourceID="sql_ScheduleHistoryDetail" AutoGenerateColumns="False">
                        <Columns>
                            <asp:BoundField DataField="UniqueNo" HeaderText="No" />
                            <asp:BoundField DataField="ReportMonth" HeaderText="Month" />
                            <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" />
                            <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                            <asp:BoundField DataField="ScheduleTime" HeaderText="Time" />
                            <asp:BoundField DataField="ActionTitle" HeaderText="Action" />
                            <asp:BoundField DataField="SampleSize" HeaderText="Sample Size" />
                            <asp:BoundField DataField="CreatedDate" HeaderText="Created" />
                        </Columns>
                    </asp:GridView>
                    <asp:PhoenixSqlDataSource ID="sql_ScheduleHistoryDetail" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_ReallocationSchedule">
                        <SelectParameters>
                            <asp:Parameter Name="Option" DefaultValue="Detail" />
                            <asp:ControlParameter Name="UniqueNo" ControlID="gv_ScheduledList_History" PropertyName="SelectedValue" />
                        </SelectParameters>
                    </asp:PhoenixSqlDataSource>
                    <asp:Button ID="bt_CloseHistoryDetail" runat="server" Text="Close" CommandName="Close_HistoryDetail" OnCommand="bt_OnCommand" />
                </asp:Panel>
            </asp:View>
        </asp:MultiView>
    </form>
</body>
</html>
