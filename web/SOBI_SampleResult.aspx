<%@ Page Language="C#" AutoEventWireup="true" Inherits="SOBI_SampleResult" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SOBI Sample Result</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" ShowFooter="true"
            OnDataBound="dgv_Primary_DataBound" EmptyDataText="No weekly SOBI samples.">
            <Columns>
                <asp:BoundField DataField="SampleNo" HeaderText="No" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" />
                <asp:BoundField DataField="WeekStart" HeaderText="Week Start" />
                <asp:BoundField DataField="WeekEnd" HeaderText="Week End" />
                <asp:BoundField DataField="StartDate" HeaderText="Start Date" />
                <asp:BoundField DataField="EndDate" HeaderText="End Date" />
                <asp:BoundField DataField="SampleStatus" HeaderText="Status" />
                <asp:BoundField DataField="WeeklySize" HeaderText="Weekly Size" />
                <asp:BoundField DataField="Audited" HeaderText="Audited" />
                <asp:BoundField DataField="Closed" HeaderText="Closed" />
                <asp:BoundField DataField="Remaining" HeaderText="Remaining" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
