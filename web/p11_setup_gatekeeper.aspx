<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_GateKeeper" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    User <asp:TextBox ID="txt_Search" runat="server" />
    <asp:Button ID="btn_Search" runat="server" Text="Search" OnClick="btn_Search_Click" />
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="UserNo" AutoGenerateColumns="false"
        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged">
        <Columns>
            <asp:CommandField ShowSelectButton="true" SelectText="Edit" />
            <asp:BoundField DataField="UserNo" HeaderText="User No" />
            <asp:BoundField DataField="UserName" HeaderText="User" />
            <asp:BoundField DataField="NTID" HeaderText="NT ID" />
            <asp:BoundField DataField="SampleGroup" HeaderText="Sample Group" />
            <asp:BoundField DataField="FunctionType" HeaderText="Function Type" />
            <asp:BoundField DataField="SampleList" HeaderText="Samples" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Setup_GateKeeper" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="Search" />
            <asp:ControlParameter Name="Search" ControlID="txt_Search" PropertyName="Text" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_PrimaryDV" AutoGenerateRows="false" Visible="false"
        OnDataBound="ddv_Primary_DataBound" OnItemCommand="ddv_Primary_ItemCommand">
        <Fields>
            <asp:BoundField DataField="UserName" HeaderText="User" ReadOnly="true" />
            <asp:TemplateField HeaderText="Sample Group">
                <EditItemTemplate><asp:p11_DropDown ID="ddl_SampleGroup" runat="server" DataTable="p11_Codelist" CategoryValue="Sample Group" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" OnDataBound="ddl_SampleGroup_DataBound" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Function Type">
                <EditItemTemplate><asp:p11_DropDown ID="ddl_FunctionType" runat="server" DataTable="p11_Codelist" CategoryValue="Function Type" DataTextField="LookupTitle" DataValueField="LookupNo"
                    ExtraCondition="AND CurrentStatus = 1 AND Deleted = 0 ORDER BY SortOrder, LookupTitle" AutoPostBack="true"
                    OnSelectedIndexChanged="ddl_FunctionType_SelectedIndexChanged" OnDataBound="ddl_FunctionType_DataBound" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Samples">
                <EditItemTemplate><asp:TextBox ID="txt_SampleList" runat="server" Text='<%# Bind("SampleList") %>' ReadOnly="true" />
                    <asp:CheckBoxList ID="cbx_Sample" runat="server" DataSourceID="sql_Sample" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true"
                    OnSelectedIndexChanged="cbx_Sample_SelectedIndexChanged" OnDataBound="cbx_Sample_DataBound" /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ButtonType="Button" ShowEditButton="true" />
        </Fields>
    </asp:DetailsView>
    <asp:PhoenixSqlDataSource ID="sql_PrimaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Setup_GateKeeper" UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Setup_GateKeeper">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" /></SelectParameters>
        <UpdateParameters>
            <asp:Parameter Name="Option" DefaultValue="Update" />
            <asp:ControlParameter Name="UserNo" ControlID="hf_UserNo" PropertyName="Value" />
            <asp:ControlParameter Name="SampleGroupNo" ControlID="hf_SampleGroupNo" PropertyName="Value" />
            <asp:ControlParameter Name="FunctionTypeNo" ControlID="hf_FunctionTypeNo" PropertyName="Value" />
        </UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:PhoenixSqlDataSource ID="sql_Sample" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_List_LookupCode">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="SampleListBox" />
            <asp:ControlParameter Name="SampleGroupNo" ControlID="hf_SampleGroupNo" PropertyName="Value" />
            <asp:ControlParameter Name="FunctionTypeNo" ControlID="hf_FunctionTypeNo" PropertyName="Value" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:HiddenField ID="hf_UserNo" runat="server" Value="0" />
    <asp:HiddenField ID="hf_SampleGroupNo" runat="server" Value="0" />
    <asp:HiddenField ID="hf_FunctionTypeNo" runat="server" Value="0" />
</asp:Content>
