<%@ Page Language="C#" AutoEventWireup="true" Inherits="CEM_Inventory" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>CEM Inventory</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        Report Month <asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" />
        Sample Group <asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" />
        <asp:CheckBox ID="cbx_GSPOffice" runat="server" AutoPostBack="true" Visible="false" OnCheckedChanged="cbx_GSPOffice_CheckedChanged" />
        <asp:Label ID="lbl_GSPOffice" runat="server" Text="GSP Office only" Visible="false" />
        <asp:CheckBox ID="cbx_ManualEntry" runat="server" AutoPostBack="true" Text="Manual Entry only" OnCheckedChanged="cbx_ManualEntry_CheckedChanged" />
        <asp:ImageButton ID="ibt_Inventory" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" Visible="false" OnClick="ibt_Inventory_Click" />
        <asp:Label ID="lbl_Inventory" runat="server" Text="View in Excel" Visible="false" />
        <asp:GridView ID="dgv_Inventory" runat="server" AutoGenerateColumns="false" ShowFooter="true"
            OnDataBound="dgv_Inventory_DataBound" OnRowDataBound="dgv_Inventory_RowDataBound" EmptyDataText="No calls for this choice.">
            <Columns>
                <asp:BoundField DataField="SampleNo" HeaderText="No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="SampleSize" HeaderText="Size" />
                <asp:BoundField DataField="Total" HeaderText="Total" />
                <asp:BoundField DataField="New" HeaderText="New" />
                <asp:BoundField DataField="FirstQR" HeaderText="1st&nbsp;QR" />
                <asp:BoundField DataField="AdvocateReview" HeaderText="Advocate&nbsp;Review" />
                <asp:BoundField DataField="SecondQR" HeaderText="2nd&nbsp;QR" />
                <asp:BoundField DataField="QRSupervisor" HeaderText="QR&nbsp;Supervisor" />
                <asp:BoundField DataField="AdvocateSupervisor" HeaderText="Advocate&nbsp;Supervisor" />
                <asp:BoundField DataField="Appeal" HeaderText="Appeal" />
                <asp:BoundField DataField="Closed" HeaderText="Closed" />
                <asp:BoundField DataField="Skipped" HeaderText="Skipped" />
                <asp:BoundField DataField="Leveraged" HeaderText="Leveraged" />
                <asp:BoundField DataField="ManualEntry" HeaderText="Manual&nbsp;Entry" />
                <asp:BoundField DataField="GSPOffice" HeaderText="GSP&nbsp;Office" />
                <asp:BoundField DataField="WithErrors" HeaderText="With&nbsp;Errors" />
                <asp:BoundField DataField="Remaining" HeaderText="Remaining" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
