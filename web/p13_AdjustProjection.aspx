<%@ Page Language="C#" AutoEventWireup="true" Inherits="p13_AdjustProjection" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Adjust Projection</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        Sample no or name: <asp:TextBox ID="txt_Search" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:Label ID="lbl_Warning" runat="server" />
        <asp:HiddenField ID="hf_SampleNo" runat="server" />
        <asp:HiddenField ID="hf_CurrentMonth" runat="server" />
        <standin:GridView ID="dgv_Search" runat="server" DataSourceID="sql_Search" DataKeyNames="SampleNo,SampleName" AutoGenerateColumns="False"
            OnDataBound="dgv_Search_DataBound" OnSelectedIndexChanged="dgv_Search_SelectedIndexChanged">
            <Columns>
                <asp:BoundField DataField="SampleNo" HeaderText="Sample No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="MonthlySampleSize" HeaderText="Monthly Size" />
                <asp:CommandField ShowSelectButton="True" />
            </Columns>
        </standin:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Search" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p13_Projection">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Search" />
                <asp:ControlParameter Name="Search" ControlID="txt_Search" PropertyName="Text" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Button ID="btn_Reset" runat="server" Text="Recalculate Month" Visible="False" OnClick="btn_Reset_Click" />
        <standin:GridView ID="dgv_Projection" runat="server" DataSourceID="sql_Projection" DataKeyNames="SampleSize,DayNo,UniqueNo"
            AutoGenerateColumns="False" ShowFooter="True" OnRowDataBound="dgv_Projection_RowDataBound"
            OnSelectedIndexChanged="dgv_Projection_SelectedIndexChanged" OnRowCommand="dgv_Projection_RowCommand">
            <Columns>
                <asp:BoundField DataField="SampleDate" HeaderText="Date" DataFormatString="{0:yyyy-MM-dd}" />
                <asp:BoundField DataField="WeekNo" HeaderText="Week No" />
                <asp:BoundField DataField="WeekDay" HeaderText="Week Day" />
                <asp:BoundField DataField="SampleSize" HeaderText="Projected Size" />
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="lbt_Select" runat="server" CommandName="Select" Text="Change" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </standin:GridView>
        <asp:PhoenixSqlDataSource ID="sql_Projection" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].p13_Projection"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p13_Projection">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Select" />
                <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
                <asp:ControlParameter Name="ReportMonth" ControlID="hf_CurrentMonth" PropertyName="Value" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="Update" />
                <asp:Parameter Name="DayNo" />
                <asp:Parameter Name="UniqueNo" />
                <asp:ControlParameter Name="SampleSize" ControlID="txt_Projection" PropertyName="Text" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
        <asp:TextBox ID="txt_Projection" runat="server" Visible="False" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" Visible="False" OnClick="btn_Save_Click" />
    </form>
</body>
</html>
