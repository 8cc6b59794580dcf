<%@ Page Language="C#" AutoEventWireup="true" Inherits="p11_Report_E2EAccuracy" %>
<%@ Register Src="~/UserControl/p11_uc_SampleDropDown.ascx" TagName="SampleDropDown" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>E2E Accuracy Report</title>
    <style type="text/css">.hideExcelButton { display: none; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sm_Audit_Dashboard" runat="server" />
        <h2><asp:Label ID="Label1" runat="server" Text="E2E Accuracy Report" /></h2>
        <asp:Table ID="tbl_Main" runat="server">
            <asp:TableRow>
                <asp:TableCell>Sample</asp:TableCell>
                <asp:TableCell><uc1:SampleDropDown ID="uc_SampleDropDown" runat="server" /></asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Year</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_Year" runat="server" AutoPostBack="true" AppendDataBoundItems="true" OnSelectedIndexChanged="ddl_Year_SelectedIndexChanged">
                        <asp:ListItem Text="-- Select Year --" Value="" />
                    </asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfv_Year" runat="server" ControlToValidate="ddl_Year" InitialValue="" ErrorMessage="Select a year" Display="Dynamic" />
                    <asp:DropDownList ID="ddl_MonthYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_MonthYear_SelectedIndexChanged">
                        <asp:ListItem Text="Year to Date" Value="0" />
                        <asp:ListItem Text="Monthly" Value="1" />
                    </asp:DropDownList>
                    Platform <asp:DropDownList ID="ddl_Platform" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Platform_SelectedIndexChanged" />
                    <asp:Label ID="ActiveLabel" runat="server" Text="Active samples only" />
                    <asp:CheckBox ID="ddl_ActiveCheckbox" runat="server" AutoPostBack="true" OnCheckedChanged="ddl_ActiveCheckbox_CheckedChanged" />
                    <asp:PhoenixButton ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:Panel ID="pnl_Main" runat="server">
            <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
                <asp:View ID="View0" runat="server">
                    <asp:Panel ID="view0_pnlExcel" runat="server">
                        <asp:ImageButton ID="ibt_Excel1" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" OnClick="ibt_Excel1_Click" />
                        <asp:Label ID="lbl_Excel1" runat="server" Text="Export to Excel" />
                    </asp:Panel>
                    <asp:PhoenixGridView ID="dgv_ShowResultsBySampleAndPlatform" runat="server" DataSourceID="sql_E2E_ShowResultsBySampleAndPlatform"
                        AutoGenerateColumns="true" DataKeyNames="ToMonth" EmptyDataText="No closed cases."
                        OnRowCommand="dgv_ShowResultsBySampleAndPlatform_RowCommand" OnDataBound="dgv_ShowResultsBySampleAndPlatform_DataBound">
                        <Columns>
                            <asp:ButtonField Text="Accounts" CommandName="Account" CausesValidation="false" />
                        </Columns>
                    </asp:PhoenixGridView>
                </asp:View>
                <asp:View ID="View2" runat="server">
                    <asp:ImageButton ID="ibt_Excel2" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" CausesValidation="false" OnClick="ibt_Excel2_Click" />
                    <asp:Label ID="lbl_Excel2" runat="server" Text="Export to Excel" />
                    <asp:Button ID="btn_Back" runat="server" Text="Back" CausesValidation="false" OnClick="btn_Back_Click" />
                    <asp:PhoenixGridView ID="dgv_ShowResultsByAccount" runat="server" DataSourceID="sql_E2E_ShowResultsByAccount"
                        AutoGenerateColumns="true" EmptyDataText="No accounts." />
                </asp:View>
            </asp:MultiView>
        </asp:Panel>
        <asp:PhoenixSqlDataSource ID="sql_E2E_ShowResultsBySampleAndPlatform" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_E2EAccuracy">
            <SelectParameters>
                <asp:Parameter Name="Option" />
                <asp:Parameter Name="SampleGroupNo" />
                <asp:Parameter Name="FunctionTypeNo" />
                <asp:Parameter Name="SampleNo" />
                <asp:Parameter Name="Platform" />
                <asp:Parameter Name="Year" />
                <asp:Parameter Name="ShowMonthly" />
                <asp:Parameter Name="Active" />

            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_E2E_ShowResultsByAccount" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Report_E2EAccuracy">
            <SelectParameters>
                <asp:Parameter Name="Option" />
                <asp:Parameter Name="SampleGroupNo" />
                <asp:Parameter Name="FunctionTypeNo" />
                <asp:Parameter Name="SampleNo" />
                <asp:Parameter Name="Platform" />
                <asp:Parameter Name="Year" />
                <asp:Parameter Name="ShowMonthly" />
                <asp:Parameter Name="Active" />
                <asp:Parameter Name="Month" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:HiddenField ID="hf_SampleGroupNo" runat="server" />
        <asp:HiddenField ID="hf_FunctionTypeNo" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" />
        <asp:HiddenField ID="hf_Year" runat="server" />
        <asp:HiddenField ID="hf_MonthYear" runat="server" />
        <asp:HiddenField ID="hf_PlatformName" runat="server" />
        <asp:HiddenField ID="hf_Active" runat="server" />
    </form>
</body>
</html>
