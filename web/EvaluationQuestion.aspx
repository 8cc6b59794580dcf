<%@ Page Language="C#" AutoEventWireup="true" Inherits="EvaluationQuestion" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Evaluation Question</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Label ID="lbl_QuestionClass" runat="server" /></h3>
        <asp:Button ID="btn_CheckList" runat="server" Text="Checklist" OnClick="btn_CheckList_Click" />
        <asp:TextBox ID="txt_CheckList" runat="server" TextMode="MultiLine" Columns="80" Visible="False" ReadOnly="True" />
        <asp:GridView ID="dgv_CheckList" runat="server" AutoGenerateColumns="False" Visible="False">
            <Columns><asp:BoundField DataField="Checklist" /></Columns>
        </asp:GridView>
        <p>Answer: <asp:DropDownList ID="ddl_OptionGroup" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_OptionGroup_SelectedIndexChanged" /></p>
        <p>
            Business owner: <asp:DropDownList ID="ddl_BusinessOwner" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_BusinessOwner_SelectedIndexChanged" />
            Error category: <asp:DropDownList ID="ddl_ErrorCategory" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddl_ErrorCategory_SelectedIndexChanged" />
        </p>
        <p>
            Search: <asp:TextBox ID="txt_SearchString" runat="server" />
            <asp:RadioButtonList ID="rbt_Option" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">Code</asp:ListItem>
                <asp:ListItem Value="2">Description</asp:ListItem>
            </asp:RadioButtonList>
            <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
            <asp:TextBox ID="txt_ErrorCode" runat="server" ReadOnly="True" />
            <asp:CheckBox ID="cbx_PrimaryError" runat="server" Text="Primary error" />
        </p>
        <asp:GridView ID="dgv_ErrorCodeList" runat="server" AutoGenerateColumns="False" DataKeyNames="ErrorCode,BusinessOwnerNo,ErrorCategoryNo"
            AutoGenerateSelectButton="True" OnSelectedIndexChanged="dgv_ErrorCodeList_SelectedIndexChanged" OnDataBound="dgv_ErrorCodeList_DataBound">
            <Columns>
                <asp:BoundField DataField="ErrorCode" HeaderText="Code" />
                <asp:BoundField DataField="ErrorDescription" HeaderText="Description" />
            </Columns>
        </asp:GridView>
        <asp:GridView ID="dgv_ErrorList" runat="server" AutoGenerateColumns="False" DataKeyNames="ErrorCode" OnRowCommand="dgv_ErrorList_RowCommand">
            <Columns>
                <asp:BoundField DataField="ErrorCode" HeaderText="Code" />
                <asp:TemplateField HeaderText="Comments">
                    <ItemTemplate><asp:TextBox ID="txt_UserComments" runat="server" Text='<%# Eval("Comments") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="BusinessOwnerNo" HeaderText="Owner" />
                <asp:BoundField DataField="ErrorCategoryNo" HeaderText="Category" />
                <asp:BoundField DataField="SOPNo" HeaderText="SOP" />
                <asp:BoundField DataField="SOPStep" HeaderText="Step" />
                <asp:ButtonField ButtonType="Button" CommandName="Remove" Text="Remove" />
            </Columns>
        </asp:GridView>
        <p>Comments: <asp:TextBox ID="txt_Comments" runat="server" Columns="60" /></p>
        <asp:Panel ID="pn_SOP" runat="server" Visible="False">
            SOP: <asp:TextBox ID="tb_SearchSOP" runat="server" />
            <asp:Button ID="btn_SearchSOP" runat="server" Text="Find SOP" OnClick="btn_SearchSOP_Click" /><br />
            <asp:ListBox ID="lb_SOPName" runat="server" DataSourceID="sql_SOPName" DataTextField="SOPName" DataValueField="SOPNo" Rows="5"
                AutoPostBack="True" OnSelectedIndexChanged="lb_SOPName_SelectedIndexChanged" />
            <asp:SqlDataSource ID="sql_SOPName" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_SOPName">
                <SelectParameters><asp:Parameter Name="Search" DefaultValue=" " ConvertEmptyStringToNull="False" /></SelectParameters>
            </asp:SqlDataSource>
            <asp:Panel ID="pn_SOPStep" runat="server">Step: <asp:TextBox ID="tb_SOPStep" runat="server" /></asp:Panel>
        </asp:Panel>
        <asp:Label ID="lbl_Message" runat="server" Text="Pick an answer, or add an error code to a question without answers." Visible="False" />
        <p>
            <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
            <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_Click" />
        </p>
    </form>
</body>
</html>
