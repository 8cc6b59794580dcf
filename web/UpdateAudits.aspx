<%@ Page Language="C#" AutoEventWireup="true" Inherits="UpdateAudits" Culture="en-US" %>
<%@ Register TagPrefix="standin" Namespace="StandIn" Assembly="Phoenix" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Update Audits</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:Label ID="lbl_UserName" runat="server" />
        <asp:HiddenField ID="hf_AuditTypeNo" runat="server" />
        <asp:HiddenField ID="hf_SamUserNo" runat="server" />
        <asp:HiddenField ID="hf_UniqueInstanceNo" runat="server" />
        <table>
            <tr><td>Audit type</td><td>
                <asp:DropDownList ID="ddl_AuditType" runat="server">
                    <asp:ListItem Value="0" Text="-- Select --" />
                    <asp:ListItem Value="1" Text="P11 intake" />
                    <asp:ListItem Value="2" Text="BIA intake" />
                    <asp:ListItem Value="3" Text="Call record" />
                </asp:DropDownList>
                <asp:CustomValidator ID="cv_AuditType" runat="server" ErrorMessage="Select an audit type." Display="Dynamic"
                    OnServerValidate="cv_AuditType_ServerValidate" />
            </td></tr>
            <tr><td>Instance number</td><td><asp:TextBox ID="txt_UniqueInstanceNo" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_Click" />
        <asp:Panel ID="pnl_ErrorMessage" runat="server" Visible="false">
            <asp:Label ID="lbl_ErrorMessage" runat="server" ForeColor="Red" />
        </asp:Panel>
        <standin:DetailsView ID="ddv_SearchResults" runat="server" DataSourceID="sql_SearchResults" AutoGenerateRows="true" Width="600"
            OnDataBound="ddv_SearchResults_DataBound" OnItemUpdating="ddv_SearchResults_ItemUpdating">
            <Fields>
                <asp:TemplateField HeaderText="Comments (defect number)" Visible="false">
                    <ItemTemplate><asp:TextBox ID="txt_DefectNumber" runat="server" /></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txt_DefectNumber" runat="server" /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" OnClick="btn_Edit_Click" />
                        <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" OnClick="btn_Cancel_Click" />
                    </ItemTemplate>
                    <EditItemTemplate>
                        <asp:Button ID="btn_Edit" runat="server" Text="Edit" CommandName="Edit" OnClick="btn_Edit_Click" />
                        <asp:Button ID="btn_Update" runat="server" Text="Update" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" OnClick="btn_Cancel_Click" />
                    </EditItemTemplate>
                </asp:TemplateField>
            </Fields>
        </standin:DetailsView>
        <asp:PhoenixSqlDataSource ID="sql_SearchResults" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sys_UpdateAudits" CancelSelectOnNullParameter="true">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="GetRecord" />
                <asp:ControlParameter Name="AuditTypeNo" ControlID="hf_AuditTypeNo" PropertyName="Value" />
                <asp:ControlParameter Name="UniqueInstanceNo" ControlID="hf_UniqueInstanceNo" PropertyName="Value" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
