<%@ Page Language="C#" AutoEventWireup="true" Inherits="p13_Update_Sample_Date" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sample Date Calendar</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        Report month: <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" />
        <asp:Button ID="btn_NewMonth" runat="server" Text="New Month" OnClick="btn_NewMonth_Click" CausesValidation="False" />
        <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_SampleDate" DataKeyNames="UniqueNo" AutoGenerateColumns="False"
            AutoGenerateEditButton="True">
            <Columns>
                <asp:TemplateField HeaderText="Sample Date">
                    <ItemTemplate><asp:Label ID="lbl_SampleDate" runat="server" Text='<%# Eval("SampleDate", "{0:yyyy-MM-dd}") %>' /></ItemTemplate>
                    <EditItemTemplate>
                        <asp:TextBox ID="txt_SampleDate" runat="server" Text='<%# Bind("SampleDate", "{0:yyyy-MM-dd}") %>' />
                        <asp:CustomValidator ID="cv_SampleDate" runat="server" ControlToValidate="txt_SampleDate" OnServerValidate="DateValidator"
                            ErrorMessage="Invalid date" Display="Dynamic" />
                    </EditItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="DayName" HeaderText="Day" ReadOnly="True" />
                <asp:BoundField DataField="WeekNo" HeaderText="Week No" />
                <asp:BoundField DataField="WeekDay" HeaderText="Week Day" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_SampleDate" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p13_Update_WeekNo_WeekDay"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p13_Update_WeekNo_WeekDay">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="" ConvertEmptyStringToNull="False" />
                <asp:Parameter Name="ReportMonth" DefaultValue="" ConvertEmptyStringToNull="False" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="Update" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
