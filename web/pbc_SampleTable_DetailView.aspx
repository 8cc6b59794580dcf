<%@ Page Language="C#" AutoEventWireup="true" Inherits="pbc_SampleTable_DetailView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sample Table</title></head>
<body>
<form id="form1" runat="server">
    <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
    <asp:HiddenField ID="hf_SampleGroupno" runat="server" />
    <asp:HiddenField ID="hf_SampleNo" runat="server" />
    <asp:HiddenField ID="hf_SampleTypeNo" runat="server" />
    Group <asp:DropDownList ID="ddl_SampleGroupList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroupList_SelectedIndexChanged" AppendDataBoundItems="true"><asp:ListItem Text="-- All --" Value="0" /></asp:DropDownList>
    <asp:TextBox ID="txt_Search" runat="server" />
    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    <asp:Label ID="lbl_RecordCount" runat="server" />
    <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="False" DataSourceID="sql_Primary" DataKeyNames="SampleGroupNo,SampleNo,BuddyGroupNo"
        ShowFooter="true" OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:CommandField ShowSelectButton="True" SelectText="Call Record" />
            <asp:ButtonField CommandName="BuddyGroup" Text="Buddy Group" />
            <asp:BoundField DataField="SampleName" HeaderText="Sample" />
            <asp:BoundField DataField="SampleGroup" HeaderText="Group" />
            <asp:BoundField DataField="SampleType" HeaderText="Type" />
        </Columns>
    </asp:GridView>
    <asp:Panel ID="pnl_CallRecord" runat="server" Visible="false">
        <asp:DetailsView ID="ddv_CallRecord" runat="server" AutoGenerateRows="False" DataSourceID="sql_CallRecord">
            <Fields>
                <asp:TemplateField HeaderText="Sample No">
                    <ItemTemplate><%# Eval("SampleNo") %></ItemTemplate><EditItemTemplate><%# Eval("SampleNo") %></EditItemTemplate><InsertItemTemplate>(new)</InsertItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:TemplateField HeaderText="Group">
                    <ItemTemplate><%# Eval("SampleGroupNo") %></ItemTemplate>
                    <EditItemTemplate><asp:DataDropDownList ID="ddl_SampleGroup" runat="server" DataTable="(SELECT LookupTitle, IFNULL(LookupValue, LookUpNo) AS SampleGroupNo, LookUpCategory, Status FROM smart.sam_System_CodeList) g" ExtraCondition="WHERE LookUpCategory = 'SampleGroup' AND Status = 1" DataTextField="LookupTitle" DataValueField="SampleGroupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" SelectedValue='<%# Bind("SampleGroupNo") %>' /></EditItemTemplate>
                    <InsertItemTemplate><asp:DataDropDownList ID="ddl_SampleGroup" runat="server" DataTable="(SELECT LookupTitle, IFNULL(LookupValue, LookUpNo) AS SampleGroupNo, LookUpCategory, Status FROM smart.sam_System_CodeList) g" ExtraCondition="WHERE LookUpCategory = 'SampleGroup' AND Status = 1" DataTextField="LookupTitle" DataValueField="SampleGroupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" SelectedValue='<%# Bind("SampleGroupNo") %>' /></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Type">
                    <ItemTemplate><%# Eval("SampleTypeNo") %></ItemTemplate>
                    <EditItemTemplate><asp:DropDownList ID="ddl_SampleType" runat="server" DataSourceID="sql_ddl_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleType_SelectedIndexChanged" SelectedValue='<%# Bind("SampleTypeNo") %>' />
                        <asp:PhoenixSqlDataSource ID="sql_ddl_SampleType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_SampleTable">
                            <SelectParameters><asp:Parameter Name="Option" DefaultValue="ST" /><asp:Parameter Name="SampleGroupNo" DefaultValue="0" /></SelectParameters>
                        </asp:PhoenixSqlDataSource></EditItemTemplate>
                    <InsertItemTemplate><asp:DropDownList ID="ddl_SampleType" runat="server" DataSourceID="sql_ddl_SampleType" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleType_SelectedIndexChanged" SelectedValue='<%# Bind("SampleTypeNo") %>' />
                        <asp:PhoenixSqlDataSource ID="sql_ddl_SampleType" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_SampleTable">
                            <SelectParameters><asp:Parameter Name="Option" DefaultValue="ST" /><asp:Parameter Name="SampleGroupNo" DefaultValue="0" /></SelectParameters>
                        </asp:PhoenixSqlDataSource></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Error Attributes">
                    <ItemTemplate><%# Eval("ErrorAttributes") %></ItemTemplate>
                    <EditItemTemplate><asp:RadioButtonList ID="rbl_ErrorAttributes" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("ErrorAttributes") %>'><asp:ListItem Text="Yes" Value="1" /><asp:ListItem Text="No" Value="0" /></asp:RadioButtonList></EditItemTemplate>
                    <InsertItemTemplate><asp:RadioButtonList ID="rbl_ErrorAttributes" runat="server" RepeatDirection="Horizontal" OnDataBound="rbl_ErrorAttributes_DataBound" SelectedValue='<%# Bind("ErrorAttributes") %>'><asp:ListItem Text="Yes" Value="1" /><asp:ListItem Text="No" Value="0" /></asp:RadioButtonList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="PG Leverage Opt Out">
                    <ItemTemplate><%# Eval("PGLeverageOptOut") %></ItemTemplate>
                    <EditItemTemplate><asp:RadioButtonList ID="rbl_PGLeverageOptOut" runat="server" RepeatDirection="Horizontal" SelectedValue='<%# Bind("PGLeverageOptOut") %>'><asp:ListItem Text="Yes" Value="1" /><asp:ListItem Text="No" Value="0" /></asp:RadioButtonList></EditItemTemplate>
                    <InsertItemTemplate><asp:RadioButtonList ID="rbl_PGLeverageOptOut" runat="server" RepeatDirection="Horizontal" OnDataBound="rbl_PGLeverageOptOut_DataBound" SelectedValue='<%# Bind("PGLeverageOptOut") %>'><asp:ListItem Text="Yes" Value="1" /><asp:ListItem Text="No" Value="0" /></asp:RadioButtonList></InsertItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="True" ShowInsertButton="True" />
            </Fields>
        </asp:DetailsView>
    </asp:Panel>
    <asp:Panel ID="pnl_BuddyGroup" runat="server" Visible="false">
        <asp:GridView ID="dgv_BuddyGroup" runat="server" AutoGenerateColumns="False" ShowFooter="true" OnDataBound="dgv_BuddyGroup_DataBound">
            <Columns>
                <asp:BoundField DataField="UserName" HeaderText="Member" />
                <asp:BoundField DataField="NTID" HeaderText="Login ID" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_SampleTable">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="SS" />
            <asp:Parameter Name="SampleGroupNoList" DefaultValue="0" />
            <asp:Parameter Name="Search" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_CallRecord" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam7_SampleTable"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam7_SampleTable"
        InsertCommandType="StoredProcedure" InsertCommand="[smart].sam7_SampleTable"
        OnUpdated="sql_CallRecord_Updated" OnInserted="sql_CallRecord_Inserted">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="CR" />
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
        </SelectParameters>
        <UpdateParameters>
            <asp:Parameter Name="Option" DefaultValue="CU" />
            <asp:ControlParameter Name="SampleNo" ControlID="hf_SampleNo" PropertyName="Value" />
        </UpdateParameters>
        <InsertParameters>
            <asp:Parameter Name="Option" DefaultValue="CI" />
        </InsertParameters>
    </asp:PhoenixSqlDataSource>
</form>
</body>
</html>
