<%@ Page Language="C#" AutoEventWireup="true" Inherits="RTSampleSetup" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>RT Sample Setup</title></head>
<body>
<form id="form1" runat="server">
    <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
    <asp:HiddenField ID="hf_LoginID" runat="server" />
    <asp:HiddenField ID="hf_AdvocateSearch" runat="server" />
    Sample Type
    <asp:CodeListDropDown ID="ddl_SampleType" runat="server" CategoryValue="SampleType" DataTextField="LookupTitle" DataValueField="LookUpNo"
        ExtraCondition="UNION SELECT '-- All --', 0 ORDER BY 2" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleType_SelectedIndexChanged" />
    <asp:Button ID="btn_AutoSchedule" runat="server" Text="Auto Schedule" OnClick="btn_AutoSchedule_OnClick" />
    <asp:GridView ID="dgv_Sample" runat="server" AutoGenerateColumns="False" DataKeyNames="SampleNo" OnRowCommand="dgv_Sample_RowCommand">
        <Columns>
            <asp:ButtonField CommandName="Advocates" Text="Advocates" />
            <asp:BoundField DataField="SampleName" HeaderText="Sample" />
            <asp:BoundField DataField="SampleType" HeaderText="Type" />
            <asp:BoundField DataField="Advocates" HeaderText="Advocates" />
        </Columns>
    </asp:GridView>
    <asp:Panel ID="pnl_SampleAdvocates" runat="server" Visible="false">
        <asp:GridView ID="dgv_SampleAdvocates" runat="server" AutoGenerateColumns="False" DataKeyNames="AssignmentNo,Ready" OnRowCommand="dgv_SampleAdvocates_OnRowCommand">
            <Columns>
                <asp:ButtonField CommandName="Profile" Text="Profile" />
                <asp:ButtonField CommandName="Remove" Text="Remove" />
                <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                <asp:BoundField DataField="AuditorName" HeaderText="Auditor" />
                <asp:BoundField DataField="Weekdays" HeaderText="Weekdays" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lbl_AdvocateList" runat="server" Text="Add advocates" />
        <asp:Label ID="lbl_Profile" runat="server" Text="Advocate profile" Visible="false" />
        <asp:Button ID="btn_AdvocateList" runat="server" Text="Advocate List" Visible="false" OnClick="btn_AdvocateList_OnClick" />
        <asp:Panel ID="pnl_AdvocateList" runat="server">
            <asp:RadioButtonList ID="rbt_AdvocateType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rbt_AdvocateType_SelectedIndexChanged">
                <asp:ListItem Text="New advocates" Value="0" Selected="True" />
                <asp:ListItem Text="Search all" Value="1" />
            </asp:RadioButtonList>
            <asp:Panel ID="pnl_AdvocateSearch" runat="server" Visible="false">
                <asp:TextBox ID="tb_AdvocateSearch" runat="server" />
                <asp:Button ID="btn_AdvocateSearch" runat="server" Text="Search" OnClick="btn_AdvocateSearch_OnClick" />
            </asp:Panel>
            Auditor <asp:DropDownList ID="dd_NewAuditor" runat="server" DataSourceID="sql_Auditor" DataTextField="LookupTitle" DataValueField="LookupNo" />
            <asp:GridView ID="dgv_AdvocateList" runat="server" AutoGenerateColumns="False" DataKeyNames="AdvocateNo" OnRowCommand="dgv_AdvocateList_RowCommand">
                <Columns>
                    <asp:ButtonField CommandName="Add" Text="Add" />
                    <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" />
                    <asp:BoundField DataField="NTID" HeaderText="Login ID" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="pnl_AdvocateProfile" runat="server" Visible="false">
            <asp:DetailsView ID="dv_AdvocateProfile" runat="server" AutoGenerateRows="False" DataSourceID="sql_dvAdvocateProfile">
                <Fields>
                    <asp:BoundField DataField="AdvocateName" HeaderText="Advocate" ReadOnly="True" />
                    <asp:BoundField DataField="SampleName" HeaderText="Sample" ReadOnly="True" />
                    <asp:TemplateField HeaderText="Auditor">
                        <ItemTemplate><%# Eval("AuditorName") %></ItemTemplate>
                        <EditItemTemplate><asp:DropDownList ID="ddl_Auditor" runat="server" DataSourceID="sql_Auditor" DataTextField="LookupTitle" DataValueField="LookupNo" SelectedValue='<%# Bind("AuditorNo") %>' /></EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Weekdays">
                        <ItemTemplate>
                            <asp:CodeListCheckBoxList ID="clcblWeekDay" runat="server" CategoryValue="WeekDay" DataTextField="LookupTitle" DataValueField="LookupValue"
                                Enabled="false" RepeatDirection="Horizontal" OnDataBound="clcblWeekDay_OnDataBound" />
                            <asp:Button ID="bt_Edit" runat="server" Text="Edit" CommandName="Edit" />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:GridView ID="dgv_Schedule" runat="server" AutoGenerateColumns="False" DataSourceID="sql_clcblWeekDay" DataKeyNames="UniqueNo,WeekdayNo">
                                <Columns>
                                    <asp:BoundField DataField="WeekdayName" HeaderText="Weekday" />
                                    <asp:TemplateField HeaderText="Time">
                                        <ItemTemplate>
                                            <asp:CodeListDropDown ID="ddl_Time" runat="server" CategoryValue="RTTime" DataTextField="LookupTitle" DataValueField="LookUpNo"
                                                ExtraCondition="UNION SELECT '--', -1 ORDER BY 2" SelectedValue='<%# Eval("TimeNo") %>' />
                                            <asp:CodeListDropDown ID="ddl_TimeBackUp" runat="server" CategoryValue="RTTime" DataTextField="LookupTitle" DataValueField="LookUpNo"
                                                ExtraCondition="UNION SELECT '--', -1 ORDER BY 2" SelectedValue='<%# Eval("TimeNo") %>' style="display:none" />
                                        </ItemTemplate>
                                    </asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="bt_Update" runat="server" Text="Update" OnClick="bt_Update_OnClick" />
                            <asp:Button ID="bt_Cancel" runat="server" Text="Cancel" CommandName="Cancel" />
                        </EditItemTemplate>
                    </asp:TemplateField>
                </Fields>
            </asp:DetailsView>
        </asp:Panel>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_Auditor" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_RTSampleSetup">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="7" /></SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_dvAdvocateProfile" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" CancelSelectOnNullParameter="false"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_RTSampleSetup"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_RTSampleSetup" OnUpdated="sql_dvAdvocateProfile_OnUpdated">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="5" />
            <asp:ControlParameter Name="AssignmentNo" ControlID="dgv_SampleAdvocates" PropertyName="SelectedValue" />
        </SelectParameters>
        <UpdateParameters>
            <asp:Parameter Name="Option" DefaultValue="8" />
            <asp:ControlParameter Name="AssignmentNo" ControlID="dgv_SampleAdvocates" PropertyName="SelectedValue" />
        </UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_clcblWeekDay" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" DataSourceMode="DataSet" CancelSelectOnNullParameter="false"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_RTSampleSetup"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_RTSampleSetup">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="11" />
            <asp:ControlParameter Name="AssignmentNo" ControlID="dgv_SampleAdvocates" PropertyName="SelectedValue" />
        </SelectParameters>
        <UpdateParameters>
            <asp:Parameter Name="UniqueNo" />
            <asp:Parameter Name="AssignmentNo" />
            <asp:Parameter Name="WeekdayNo" />
            <asp:Parameter Name="TimeNo" />
            <asp:Parameter Name="Option" />
        </UpdateParameters>
    </asp:PhoenixSqlDataSource>
</form>
</body>
</html>
