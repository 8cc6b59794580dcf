<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExternalUserEntry" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>External User Entry</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>External User Entry</h2>
        <table>
            <tr>
                <td>Group:</td>
                <td><asp:RadioButtonList ID="rbt_ActiveGroup" runat="server" AutoPostBack="true" RepeatDirection="Horizontal"
                        OnSelectedIndexChanged="rbt_ActiveGroup_SelectedIndexChanged">
                        <asp:ListItem Value="1" Text="Internal (view)" Selected="True" />
                        <asp:ListItem Value="2" Text="External users" />
                    </asp:RadioButtonList></td>
            </tr>
            <tr>
                <td>Director:</td>
                <td><asp:DropDownList ID="ddl_Director" runat="server" AutoPostBack="true" AppendDataBoundItems="false"
                        OnSelectedIndexChanged="ddl_Director_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td>Manager:</td>
                <td><asp:ListBox ID="lbx_Manager" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lbx_Manager_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td>Supervisor:</td>
                <td><asp:ListBox ID="lbx_Supervisor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lbx_Supervisor_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td>Advocate:</td>
                <td><asp:TextBox ID="txt_Search" runat="server" />
                    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" /></td>
            </tr>
            <tr>
                <td>Selected:</td>
                <td><asp:Label ID="lbl_Advocate" runat="server" />
                    <asp:Button ID="btn_Save" runat="server" Text="Save" Visible="false" OnClick="btn_Save_Click" /></td>
            </tr>
        </table>
        <asp:Label ID="lbl_Message" runat="server" />
        <asp:HiddenField ID="hf_AdvocateNo" runat="server" />
        <asp:HiddenField ID="hf_SGNo" runat="server" />
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataKeyNames="UserNo,SGNo,Advocate" ShowFooter="true"
            OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" OnRowDataBound="dgv_Primary_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="NTID" HeaderText="NT ID" />
                <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                <asp:ButtonField CommandName="Pick" Text="Pick" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
