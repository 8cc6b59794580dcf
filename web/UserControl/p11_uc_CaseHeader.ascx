<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_CaseHeader" %>
<asp:ImageButton ID="ibt_Plus" runat="server" ImageUrl="~/images/lines/plus.gif" AlternateText="Hide" OnClick="ibt_Plus_Click" CausesValidation="false" />
<asp:ImageButton ID="ibt_Minus" runat="server" ImageUrl="~/images/lines/minus.gif" AlternateText="Show" OnClick="ibt_Minus_Click" CausesValidation="false" Visible="false" />
<b>Case</b>
<asp:Panel ID="pnl_Primary" runat="server">
    <asp:FormView ID="dfv_Primary" runat="server" OnDataBound="dfv_Primary_DataBound" EmptyDataText="No case">
        <ItemTemplate>
            <table>
                <tr><td>Id</td><td><asp:Label ID="lbl_UniqueInstanceNo" runat="server" Text='<%# Eval("UniqueInstanceNo") %>' /></td>
                    <td>Sample</td><td><asp:Label ID="lbl_SampleTitle" runat="server" Text='<%# Eval("SampleTitle") %>' /></td></tr>
                <tr><td>Account</td><td><asp:Label ID="lbl_AccountNo" runat="server" Text='<%# Eval("AccountNo") %>' /></td>
                    <td>Account Name</td><td><asp:Label ID="lbl_AccountName" runat="server" Text='<%# Eval("AccountName") %>' /></td></tr>
                <tr><td>Transaction</td><td><asp:Label ID="lbl_TransactionNo" runat="server" Text='<%# Eval("TransactionNo") %>' /></td>
                    <td>Priority</td><td><asp:Label ID="Label12" runat="server" Text='<%# Eval("PriorityTitle") %>' /></td></tr>
                <tr><td>Checklist</td><td><asp:Label ID="lbl_ChecklistNo" runat="server" Text='<%# Eval("ChecklistNo") %>' /></td>
                    <td>Checklist Title</td><td><asp:Label ID="lbl_ChecklistTitle" runat="server" Text='<%# Eval("ChecklistTitle") %>' /></td></tr>
            </table>
        </ItemTemplate>
    </asp:FormView>
</asp:Panel>
