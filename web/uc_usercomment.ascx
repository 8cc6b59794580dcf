<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_UserComment" %>
<asp:GridView ID="dgv_UserComment" runat="server" AutoGenerateColumns="false" EmptyDataText="No comment.">
    <Columns>
        <asp:BoundField DataField="UserName" HeaderText="User" />
        <asp:BoundField DataField="Comments" HeaderText="Comment" />
        <asp:BoundField DataField="DateEntered" HeaderText="Date" />
    </Columns>
</asp:GridView>
