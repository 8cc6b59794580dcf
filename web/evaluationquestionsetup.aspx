<%@ Page Language="C#" AutoEventWireup="true" Inherits="EvaluationQuestionSetup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Evaluation Question Setup</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:TextBox ID="txt_Search" runat="server" />
        <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
        <asp:GridView ID="dgv_QuestionList" runat="server" AutoGenerateColumns="False" DataKeyNames="QuestionNo,QuestionName,SampleGroupNo,NATypeNo"
            OnRowCommand="dgv_QuestionList_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="Select" Text="Select" />
                <asp:BoundField DataField="QuestionNo" HeaderText="No" />
                <asp:BoundField DataField="QuestionName" HeaderText="Question" />
                <asp:BoundField DataField="SampleGroup" HeaderText="Sample group" />
                <asp:BoundField DataField="NAType" HeaderText="N/A type" />
            </Columns>
        </asp:GridView>
        <p>
            Question: <asp:TextBox ID="txt_QuestionName" runat="server" Columns="60" /><br />
            Sample group: <asp:DropDownList ID="clcbl_SampleGroup" runat="server" AutoPostBack="True" DataSourceID="sql_SampleGroup"
                DataTextField="LookupTitle" DataValueField="LookupValue" AppendDataBoundItems="True" OnSelectedIndexChanged="clcbl_SampleGroup_SelectedIndexChanged">
                <asp:ListItem Value="">-- Select --</asp:ListItem>
            </asp:DropDownList>
            N/A type: <asp:DropDownList ID="clcbl_NAType" runat="server" DataSourceID="sql_NAType"
                DataTextField="LookupTitle" DataValueField="LookupValue" AppendDataBoundItems="True">
                <asp:ListItem Value="">-- Select --</asp:ListItem>
            </asp:DropDownList>
            <asp:Label ID="lbl_Validator" runat="server" Text="Choose a sample group and an N/A type." Visible="False" />
        </p>
        <asp:Button ID="btn_Save" runat="server" Text="Save" Enabled="False" OnClick="btn_Save_Click" />
        <asp:Button ID="btn_Remove" runat="server" Text="Remove" Enabled="False" OnClick="btn_Remove_Click" />
        <asp:Button ID="btn_Add" runat="server" Text="Add" OnClick="btn_Add_Click" />
        <h3>Forms using the question</h3>
        <asp:GridView ID="dgv_QuestionFormList" runat="server" AutoGenerateColumns="False">
            <Columns>
                <asp:BoundField DataField="FormName" HeaderText="Form" />
                <asp:BoundField DataField="GroupName" HeaderText="Category" />
            </Columns>
        </asp:GridView>
        <asp:PhoenixSqlDataSource ID="sql_SampleGroup" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
            <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="QuestionSampleGroup" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:PhoenixSqlDataSource ID="sql_NAType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_System_CodeList">
            <SelectParameters><asp:Parameter Name="LookupCategory" DefaultValue="NAType" /></SelectParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
