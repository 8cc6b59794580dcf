<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_ProfileUser" %>
<asp:DetailsView ID="dv_Record" runat="server" AutoGenerateRows="false" HeaderText="Auditor profile">
    <Fields>
        <asp:BoundField DataField="UserNo" HeaderText="User No" />
        <asp:BoundField DataField="UserName" HeaderText="Name" />
        <asp:BoundField DataField="NTID" HeaderText="NTID" />
        <asp:BoundField DataField="EmployeeID" HeaderText="Employee ID" />
        <asp:BoundField DataField="Email" HeaderText="Email" />
        <asp:BoundField DataField="Teams" HeaderText="Teams" />
        <asp:CheckBoxField DataField="CurrentStatus" HeaderText="Active" />
    </Fields>
</asp:DetailsView>
