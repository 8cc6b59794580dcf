<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="p11_Setup_CodeList" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    Category <asp:DropDownList ID="ddl_LookupCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_LookupCategory_SelectedIndexChanged" />
    <asp:RadioButtonList ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="rbt_CurrentStatus_SelectedIndexChanged">
        <asp:ListItem Value="1" Selected="True">Active</asp:ListItem>
        <asp:ListItem Value="0">Inactive</asp:ListItem>
    </asp:RadioButtonList>
    <asp:CheckBox ID="cbx_Deleted" runat="server" Text="Deleted" AutoPostBack="true" OnCheckedChanged="cbx_Deleted_CheckedChanged" /><asp:Label ID="lbl_DeletedCount" runat="server" />
    <asp:Button ID="btn_Add_Title" runat="server" Text="Add Title" Visible="false" OnClick="btn_Add_Title_Click" CausesValidation="false" />
    <asp:Button ID="btn_Add_Category" runat="server" Text="Add Category" OnClick="btn_Add_Category_Click" CausesValidation="false" />
    <asp:GridView ID="dgv_Primary" runat="server" DataSourceID="sql_Primary" DataKeyNames="LookupNo,LookupCategory" AutoGenerateColumns="false" ShowFooter="true"
        OnSelectedIndexChanged="dgv_Primary_SelectedIndexChanged" OnDataBound="dgv_Primary_DataBound">
        <Columns>
            <asp:CommandField ShowSelectButton="true" />
            <asp:BoundField DataField="LookupTitle" HeaderText="Title" />
            <asp:BoundField DataField="LookupNo" HeaderText="No" />
            <asp:BoundField DataField="SortOrder" HeaderText="Sort" />
        </Columns>
    </asp:GridView>
    <asp:PhoenixSqlDataSource ID="sql_Primary" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>" SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_Codelist" CancelSelectOnNullParameter="false">
        <SelectParameters>
            <asp:Parameter Name="Option" DefaultValue="Select" />
            <asp:ControlParameter Name="LookupCategory" ControlID="hf_LookupCategory" PropertyName="Value" />
            <asp:ControlParameter Name="CurrentStatus" ControlID="rbt_CurrentStatus" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="Deleted" ControlID="cbx_Deleted" PropertyName="Checked" />
        </SelectParameters>
    </asp:PhoenixSqlDataSource>
    <asp:DetailsView ID="ddv_Primary" runat="server" DataSourceID="sql_PrimaryDV" AutoGenerateRows="false" Visible="false"
        OnItemCommand="ddv_Primary_ItemCommand" OnDataBound="ddv_Primary_DataBound">
        <Fields>
            <asp:BoundField DataField="LookupNo" HeaderText="No" ReadOnly="true" InsertVisible="false" />
            <asp:TemplateField HeaderText="Category">
                <ItemTemplate><%# Eval("LookupCategory") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_LookupCategory" runat="server" Text='<%# Bind("LookupCategory") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_LookupCategory" runat="server" Text='<%# Bind("LookupCategory") %>' />
                    <asp:RequiredFieldValidator ID="rfv_LookupCategory" runat="server" ControlToValidate="txt_LookupCategory" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Title">
                <ItemTemplate><%# Eval("LookupTitle") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_LookupTitle" runat="server" Text='<%# Bind("LookupTitle") %>' />
                    <asp:RequiredFieldValidator ID="rfv_LookupTitle" runat="server" ControlToValidate="txt_LookupTitle" ErrorMessage="Required" Display="Dynamic" /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_LookupTitle" runat="server" Text='<%# Bind("LookupTitle") %>' />
                    <asp:RequiredFieldValidator ID="rfv_LookupTitle" runat="server" ControlToValidate="txt_LookupTitle" ErrorMessage="Required" Display="Dynamic" /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="LookupValue" HeaderText="Value" />
            <asp:TemplateField HeaderText="Option 1">
                <ItemTemplate><%# Eval("Option1") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Option1" runat="server" Text='<%# Bind("Option1") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Option1" runat="server" Text='<%# Bind("Option1") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Option 2">
                <ItemTemplate><%# Eval("Option2") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Option2" runat="server" Text='<%# Bind("Option2") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Option2" runat="server" Text='<%# Bind("Option2") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Option 3">
                <ItemTemplate><%# Eval("Option3") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Option3" runat="server" Text='<%# Bind("Option3") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Option3" runat="server" Text='<%# Bind("Option3") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Option 4">
                <ItemTemplate><%# Eval("Option4") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Option4" runat="server" Text='<%# Bind("Option4") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Option4" runat="server" Text='<%# Bind("Option4") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Option 5">
                <ItemTemplate><%# Eval("Option5") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Option5" runat="server" Text='<%# Bind("Option5") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Option5" runat="server" Text='<%# Bind("Option5") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Option 6">
                <ItemTemplate><%# Eval("Option6") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_Option6" runat="server" Text='<%# Bind("Option6") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_Option6" runat="server" Text='<%# Bind("Option6") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Sort Order">
                <ItemTemplate><%# Eval("SortOrder") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txt_SortOrder" runat="server" Text='<%# Bind("SortOrder") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:TextBox ID="txt_SortOrder" runat="server" Text='<%# Bind("SortOrder") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Status">
                <ItemTemplate><%# Eval("Status") %></ItemTemplate>
                <EditItemTemplate><asp:p11_RadioButton ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" DataTextField="LookupTitle" DataValueField="LookupNo"
                    DataTable="(SELECT LookupCategory, LookupTitle, CAST(LookupValue AS SIGNED) AS LookupNo, CurrentStatus, SortOrder FROM p11_Codelist) c" CategoryValue="CurrentStatus"
                    ExtraCondition="ORDER BY SortOrder" SelectedValue='<%# Bind("CurrentStatus") %>' /></EditItemTemplate>
                <InsertItemTemplate><asp:p11_RadioButton ID="rbt_CurrentStatus" runat="server" RepeatDirection="Horizontal" DataTextField="LookupTitle" DataValueField="LookupNo"
                    DataTable="(SELECT LookupCategory, LookupTitle, CAST(LookupValue AS SIGNED) AS LookupNo, CurrentStatus, SortOrder FROM p11_Codelist) c" CategoryValue="CurrentStatus"
                    ExtraCondition="ORDER BY SortOrder" SelectedValue='<%# Bind("CurrentStatus") %>' /></InsertItemTemplate>
            </asp:TemplateField>
            <asp:CheckBoxField DataField="Deleted" HeaderText="Deleted" InsertVisible="false" />
            <asp:BoundField DataField="UpdatedByName" HeaderText="Updated By" ReadOnly="true" InsertVisible="false" />
            <asp:BoundField DataField="UpdatedBy" HeaderText="Updated By No" ReadOnly="true" InsertVisible="false" />
            <asp:BoundField DataField="UpdatedDate" HeaderText="Updated" ReadOnly="true" InsertVisible="false" />
            <asp:TemplateField ShowHeader="false">
                <ItemTemplate><asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" />&nbsp;<asp:Button ID="btn_UnDelete" runat="server" Text="UnDelete" CommandName="Edit" CausesValidation="false" />&nbsp;<asp:Button ID="btn_Close" runat="server" Text="Close" CommandName="Select" CausesValidation="false" /></ItemTemplate>
                <EditItemTemplate><asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />&nbsp;<asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></EditItemTemplate>
                <InsertItemTemplate><asp:Button ID="btn_Insert" runat="server" Text="Insert" CommandName="Insert" />&nbsp;<asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" /></InsertItemTemplate>
            </asp:TemplateField>
        </Fields>
    </asp:DetailsView>
    <asp:PhoenixSqlDataSource ID="sql_PrimaryDV" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
        SelectCommandType="StoredProcedure" SelectCommand="[smart].p11_Update_Codelist" InsertCommandType="StoredProcedure" InsertCommand="[smart].p11_Update_Codelist"
        UpdateCommandType="StoredProcedure" UpdateCommand="[smart].p11_Update_Codelist" CancelSelectOnNullParameter="false" OnInserted="sql_PrimaryDV_Inserted" OnUpdated="sql_PrimaryDV_Updated">
        <SelectParameters><asp:Parameter Name="Option" DefaultValue="SelectDV" /><asp:ControlParameter Name="LookupNo" ControlID="dgv_Primary" PropertyName="SelectedValue" /><asp:ControlParameter Name="LookupCategory" ControlID="hf_LookupCategory" PropertyName="Value" /></SelectParameters>
        <InsertParameters><asp:Parameter Name="Option" DefaultValue="Insert" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></InsertParameters>
        <UpdateParameters><asp:Parameter Name="Option" DefaultValue="Update" /><asp:ControlParameter Name="LookupNo" ControlID="dgv_Primary" PropertyName="SelectedValue" /><asp:ControlParameter Name="UserNo" ControlID="hf_SamUserNo" PropertyName="Value" /></UpdateParameters>
    </asp:PhoenixSqlDataSource>
    <asp:HiddenField ID="hf_LookupCategory" runat="server" />
    <asp:HiddenField ID="hf_LookupCategoryNo" runat="server" Value="0" />
    <asp:HiddenField ID="hf_InsertOption" runat="server" />
    <asp:HiddenField ID="hf_SamUserNo" runat="server" />
</asp:Content>
