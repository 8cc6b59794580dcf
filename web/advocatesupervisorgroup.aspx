<%@ Page Language="C#" AutoEventWireup="true" Inherits="AdvocateSupervisorGroup" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Advocate Supervisor Group</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:RadioButtonList ID="rbt_ActiveGroup" runat="server" AutoPostBack="true" RepeatDirection="Horizontal"
            OnSelectedIndexChanged="rbt_ActiveGroup_SelectedIndexChanged">
            <asp:ListItem Value="1" Selected="True">Active groups</asp:ListItem>
            <asp:ListItem Value="0">Inactive groups</asp:ListItem>
        </asp:RadioButtonList>
        <table>
            <tr><td>Director</td><td>Manager</td><td>Supervisor</td></tr>
            <tr valign="top">
                <td><asp:DropDownList ID="ddl_Director" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Director_SelectedIndexChanged" /></td>
                <td><asp:ListBox ID="lbx_Manager" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lbx_Manager_SelectedIndexChanged" /></td>
                <td><asp:ListBox ID="lbx_Supervisor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="lbx_Supervisor_SelectedIndexChanged" /></td>
            </tr>
        </table>
        Advocate: <asp:TextBox ID="txt_Search" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <p>
            <asp:Label ID="lbl_Advocate" runat="server" />
            <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
            <asp:Label ID="lbl_Message" runat="server" />
        </p>
        <asp:HiddenField ID="hf_SGNo" runat="server" />
        <asp:HiddenField ID="hf_AdvocateNo" runat="server" />
        <standin:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" DataKeyNames="UserNo,Advocate" ShowFooter="true"
            OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" OnRowDataBound="dgv_Primary_RowDataBound">
            <Columns>
                <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                <asp:BoundField DataField="NTID" HeaderText="NTID" />
                <asp:BoundField DataField="Supervisor" HeaderText="Supervisor" />
                <asp:ButtonField CommandName="Pick" Text="Select" ButtonType="Button" />
            </Columns>
        </standin:GridView>
    </form>
</body>
</html>
