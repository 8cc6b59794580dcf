<%@ Page Language="C#" AutoEventWireup="true" Inherits="EvaluationCategorySetup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Evaluation Category Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        <asp:Table ID="tbl_Category" runat="server">
            <asp:TableRow>
                <asp:TableCell VerticalAlign="Top">
                    <asp:TextBox ID="txt_Search" runat="server" />
                    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
                    <asp:GridView ID="dgv_CategoryList" runat="server" AutoGenerateColumns="False" DataKeyNames="GroupNo,GroupName"
                        OnRowCommand="dgv_CategoryList_RowCommand">
                        <Columns>
                            <asp:ButtonField CommandName="Select" Text="Select" />
                            <asp:BoundField DataField="GroupNo" HeaderText="No" />
                            <asp:BoundField DataField="GroupName" HeaderText="Category" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
                <asp:TableCell VerticalAlign="Top">
                    Category: <asp:TextBox ID="txt_GroupName" runat="server" Columns="40" />
                    <asp:Button ID="btn_Save" runat="server" Text="Save" Enabled="False" OnClick="btn_Save_Click" />
                    <asp:Button ID="btn_Remove" runat="server" Text="Remove" Enabled="False" OnClick="btn_Remove_Click" />
                    <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" /><br />
                    Form: <asp:DropDownList ID="ddl_Form" runat="server" AutoPostBack="True" Visible="False" OnSelectedIndexChanged="ddl_Form_SelectedIndexChanged" />
                    <asp:GridView ID="dgv_QuestionList" runat="server" AutoGenerateColumns="False">
                        <Columns>
                            <asp:BoundField DataField="QuestionNo" HeaderText="No" />
                            <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                        </Columns>
                    </asp:GridView>
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
    </form>
</body>
</html>
