<%@ Page Language="C#" AutoEventWireup="true" Inherits="MarineApplications_New.aspx.sam.gsp.GSP_AccuracyReport" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>GSP Accuracy Report</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" />
        Vendor <asp:DropDownList ID="ddl_Vendor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Vendor_SelectedIndexChanged" />
        Audit Stream <asp:DropDownList ID="ddl_Stream" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Stream_SelectedIndexChanged" />
        <asp:CodeListRadioButtonList ID="clrbl_ReportType" runat="server" CategoryValue="GSPReportType" DataTextField="LookupTitle"
            DataValueField="LookUpNo" RepeatDirection="Horizontal" OnDataBound="clrbl_ReportType_DataBound" />
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:Panel ID="pnl_Main" runat="server" Visible="false">
            <h3>Partner</h3>
            <asp:ImageButton ID="ibt_Partner" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" Visible="false" OnClick="ibt_Partner_Click" />
            <asp:Label ID="lbl_Partner" runat="server" Text="View in Excel" Visible="false" />
            <asp:GridView ID="dgv_Partner" runat="server" AutoGenerateColumns="true" EmptyDataText="No calls." />
            <h3>Group</h3>
            <asp:ImageButton ID="ibt_Group" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" Visible="false" OnClick="ibt_Group_Click" />
            <asp:Label ID="lbl_Group" runat="server" Text="View in Excel" Visible="false" />
            <asp:GridView ID="dgv_Group" runat="server" AutoGenerateColumns="true" EmptyDataText="No calls." />
            <h3>Sample</h3>
            <asp:ImageButton ID="ibt_Sample" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" Visible="false" OnClick="ibt_Sample_Click" />
            <asp:Label ID="lbl_Sample" runat="server" Text="View in Excel" Visible="false" />
            <asp:GridView ID="dgv_Sample" runat="server" AutoGenerateColumns="true" EmptyDataText="No calls." />
        </asp:Panel>
    </form>
</body>
</html>
