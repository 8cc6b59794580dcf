<%@ Page Language="C#" AutoEventWireup="true" Inherits="EvaluationFormSetup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Evaluation Form Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server"><h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2></asp:Panel>
        <asp:HiddenField ID="hf_Deleted" runat="server" />
        <asp:HiddenField ID="hf_FormNo" runat="server" />
        <asp:HiddenField ID="hf_FormName" runat="server" />
        <asp:HiddenField ID="hf_GroupNo" runat="server" />
        <asp:HiddenField ID="hf_QuestionNo" runat="server" />
        <asp:HiddenField ID="hf_UniqueNo" runat="server" />
        <asp:HiddenField ID="hf_GroupUniqueNo" runat="server" />
        <asp:HiddenField ID="hf_Index" runat="server" />
        <asp:HiddenField ID="hf_InternalAudit" runat="server" />
        <asp:Button ID="btn_iFramePage" runat="server" Text="Reload" OnClick="btn_iFramePage_Click" style="display:none" />
        <p>
            <asp:Button ID="btn_Status" runat="server" Text="Show inactive forms" OnClick="btn_Status_Click" />
            <asp:Button ID="btn_New" runat="server" Text="New Form" OnClick="btn_New_Click" />
            <asp:Button ID="btn_Copy" runat="server" Text="Copy Form" OnClick="btn_Copy_Click" />
        </p>
        <asp:Panel ID="pnl_CopyForm" runat="server">
            <asp:Label ID="lbl_SourceForm" runat="server" />
            <asp:Label ID="lbl_CopyForm" runat="server" Text="New form name:" />
            <asp:TextBox ID="txt_FormName" runat="server" Columns="40" />
            <asp:Button ID="btn_CopyForm" runat="server" Text="Create" OnClick="btn_CopyForm_Click" />
        </asp:Panel>
        <asp:GridView ID="dgv_FormList" runat="server" AutoGenerateColumns="False" DataKeyNames="FormNo,FormName,InternalAudit" ShowFooter="True"
            OnRowCommand="dgv_FormList_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="Select" Text="Select" />
                <asp:BoundField DataField="FormNo" HeaderText="No" />
                <asp:BoundField DataField="FormName" HeaderText="Form" />
                <asp:CheckBoxField DataField="InternalAudit" HeaderText="Internal audit" />
            </Columns>
            <EmptyDataTemplate>No forms</EmptyDataTemplate>
        </asp:GridView>
        <asp:Panel ID="pnl_FormName" runat="server">
            Form name: <asp:TextBox ID="txt_CurentFormName" runat="server" Columns="40" />
            <asp:CheckBox ID="cbx_Internal" runat="server" Text="Internal audit" />
            <asp:Button ID="btn_SaveFormName" runat="server" Text="Save Form" OnClick="btn_SaveFormName_Click" />
        </asp:Panel>
        <asp:Button ID="btn_AddNewItem" runat="server" Text="Add Category or Question" OnClick="btn_AddNewItem_Click" />
        <asp:Panel ID="pnl_AddNewQuestion" runat="server">
            <asp:Button ID="btn_AddNewQuestion" runat="server" Text="Add Question" OnClick="btn_AddNewQuestion_Click" />
        </asp:Panel>
        <asp:Panel ID="pnl_QuestionList" runat="server">
            <asp:Label ID="lbl_Warning" runat="server" />
            <asp:GridView ID="dgv_EvaluatioinQuestion" runat="server" AutoGenerateColumns="False" ShowFooter="True"
                DataKeyNames="TotalScore,QuestionNo,GroupNo,UniqueNo,GroupName,QuestionName,SortOrderNo,Excluded,GroupScore,QuestionScore,UniqueQuestionNo"
                OnRowCommand="dgv_EvaluatioinQuestion_RowCommand" OnRowDataBound="dgv_EvaluatioinQuestion_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="QuestionNo" HeaderText="No" />
                    <asp:BoundField DataField="Title" HeaderText="Category / Question" />
                    <asp:BoundField DataField="QuestionScore" HeaderText="Points" />
                    <asp:BoundField DataField="Excluded" HeaderText="Excluded" />
                    <asp:BoundField DataField="QuestionNo" HeaderText="Question" />
                    <asp:BoundField DataField="GroupScore" HeaderText="Category points" />
                    <asp:BoundField DataField="SortOrderNo" HeaderText="Order" />
                    <asp:TemplateField>
                        <ItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="EditLine" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Button ID="btn_RemoveForm" runat="server" Text="Remove Evaluation Form" OnClick="btn_RemoveForm_Click" />
            <h4>Removed lines</h4>
            <asp:GridView ID="dgv_RemovedQuestion" runat="server" AutoGenerateColumns="False" DataKeyNames="UniqueNo" OnRowCommand="dgv_RemovedQuestion_RowCommand">
                <Columns>
                    <asp:BoundField DataField="Title" HeaderText="Category / Question" />
                    <asp:ButtonField CommandName="Restore" Text="Restore" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="pnl_QuestionDetail" runat="server">
            <asp:Table ID="tbl_detail" runat="server">
                <asp:TableRow><asp:TableCell ColumnSpan="2"><asp:Label ID="lbl_FormNo" runat="server" /></asp:TableCell></asp:TableRow>
                <asp:TableRow>
                    <asp:TableCell><asp:Label ID="lbl_Group" runat="server" /></asp:TableCell>
                    <asp:TableCell><asp:TextBox ID="txt_GroupName" runat="server" Columns="50" /></asp:TableCell>
                </asp:TableRow>
                <asp:TableRow>
                    <asp:TableCell><asp:Label ID="lbl_PointValue" runat="server" Text="Points" /></asp:TableCell>
                    <asp:TableCell><asp:TextBox ID="txt_PointValue" runat="server" /></asp:TableCell>
                </asp:TableRow>
                <asp:TableRow>
                    <asp:TableCell><asp:Label ID="lbl_SortOrder" runat="server" Text="Order" /></asp:TableCell>
                    <asp:TableCell>
                        <asp:TextBox ID="txt_SortOrder" runat="server" />
                        <asp:DropDownList ID="ddl_QuestionOrder" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_QuestionOrder_SelectedIndexChanged">
                            <asp:ListItem Value="0">Question order</asp:ListItem>
                            <asp:ListItem Value="1">Move question up</asp:ListItem>
                        </asp:DropDownList>
                        <asp:DropDownList ID="ddl_GroupOrder" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_GroupOrder_SelectedIndexChanged">
                            <asp:ListItem Value="0">Category order</asp:ListItem>
                            <asp:ListItem Value="1">Move category up</asp:ListItem>
                        </asp:DropDownList>
                    </asp:TableCell>
                </asp:TableRow>
                <asp:TableRow>
                    <asp:TableCell ColumnSpan="2">
                        <asp:CheckBox ID="cbx_Excluded" runat="server" Text="Excluded" />
                        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
                        <asp:Button ID="btn_Remove" runat="server" Text="Remove" OnClick="btn_Remove_Click" />
                        <asp:Button ID="btn_ChangeCategory" runat="server" Text="Change Category" OnClick="btn_ChangeCategory_Click" />
                        <asp:Button ID="btn_AddQuestion" runat="server" Text="Add Question" OnClick="btn_AddQuestion_Click" />
                    </asp:TableCell>
                </asp:TableRow>
            </asp:Table>
            <asp:GridView ID="dgv_CategoryList" runat="server" AutoGenerateColumns="False">
                <Columns>
                    <asp:BoundField DataField="FormName" HeaderText="Also on form" />
                    <asp:BoundField DataField="GroupName" HeaderText="Category" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="pnl_Search" runat="server">
            <asp:Table ID="tbl_Search" runat="server">
                <asp:TableRow>
                    <asp:TableCell>
                        <asp:RadioButtonList ID="rbt_Target" runat="server" RepeatDirection="Horizontal">
                            <asp:ListItem Value="1" Selected="True">Category</asp:ListItem>
                            <asp:ListItem Value="2">Question</asp:ListItem>
                        </asp:RadioButtonList>
                        <asp:Panel ID="pnl_SearchBox" runat="server">
                            <asp:Label ID="lbl_Search" runat="server" />
                            <asp:TextBox ID="txt_Searh" runat="server" />
                            <asp:Button ID="btn_SearchSource" runat="server" Text="Search other forms" OnClick="btn_SearchSource_Click" />
                        </asp:Panel>
                        <asp:GridView ID="dgv_Search" runat="server" AutoGenerateColumns="False" DataKeyNames="UniqueID,FormNo,FormName,Title" OnRowCommand="dgv_Search_RowCommand">
                            <Columns>
                                <asp:ButtonField CommandName="Select" Text="Select" />
                                <asp:BoundField DataField="FormName" HeaderText="Form" />
                                <asp:BoundField DataField="Title" HeaderText="Title" />
                            </Columns>
                        </asp:GridView>
                        <asp:Label ID="lbl_Title" runat="server" />
                        <asp:Button ID="btn_AddTitle" runat="server" Text="Add" Visible="False" OnClick="btn_AddTitle_Click" />
                    </asp:TableCell>
                </asp:TableRow>
            </asp:Table>
        </asp:Panel>
    </form>
</body>
</html>
