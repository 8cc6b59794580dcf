<%@ Control Language="C#" AutoEventWireup="true" Inherits="p11_uc_SampleDropDown" %>
<table>
    <tr>
        <td>Sample Group</td>
        <td><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></td>
    </tr>
    <tr>
        <td>Function Type</td>
        <td><asp:DropDownList ID="ddl_FunctionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_FunctionType_SelectedIndexChanged" /></td>
    </tr>
    <tr>
        <td>Sample</td>
        <td>
            <asp:DropDownList ID="ddl_Sample" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Sample_SelectedIndexChanged" />
            <asp:ListBox ID="lb_Sample" runat="server" SelectionMode="Multiple" Rows="6" />
            <asp:Button ID="btn_RefreshSamples" runat="server" Text="Apply" OnClick="btn_RefreshSamples_Click" />
            <asp:Label ID="lbl_SampleList" runat="server" />
        </td>
    </tr>
</table>
<asp:HiddenField ID="hf_SamUserNo" runat="server" Value="0" />
<asp:HiddenField ID="hf_RoleType" runat="server" />
<asp:HiddenField ID="hf_ShowSelectAll" runat="server" />
