<%@ Page Language="C#" AutoEventWireup="true" Inherits="New_Audit_Dashboard_Response" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Respond to an Audit Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hf_JobTypeNo" runat="server" />
        <asp:RadioButtonList ID="rbl_Response" runat="server" RepeatDirection="Horizontal" AutoPostBack="true"
            OnDataBound="rblResponse_OnDataBound" OnSelectedIndexChanged="rblResponse_OnSelectedIndexChanged">
            <asp:ListItem Value="A" Text="Agree" Selected="True" />
            <asp:ListItem Value="D" Text="Disagree" />
            <asp:ListItem Value="R" Text="Request removal" />
        </asp:RadioButtonList>
        <asp:Panel ID="pn_RemovalReason" runat="server" Visible="false">
            Removal reason
            <asp:CodeListDropDown ID="cldd_RemovalReason" runat="server" CategoryValue="RemovalReason"
                DataTextField="LookupTitle" DataValueField="LookUpNo" ExtraCondition="ORDER BY SortOrder, LookUpNo" />
        </asp:Panel>
        Comment <asp:TextBox ID="tb_Comment" runat="server" TextMode="MultiLine" />
        <asp:Button ID="bt_Response" runat="server" Text="Submit" CommandName="Response" OnCommand="bt_Click" />
        <asp:PhoenixSqlDataSource ID="sql_Response" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam6_SaveRebuttal"
            UpdateCommandType="StoredProcedure" UpdateCommand="[smart].sam6_SaveRebuttal">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="S" />
                <asp:QueryStringParameter Name="UniqueErrorNo" QueryStringField="UEN" />
            </SelectParameters>
            <UpdateParameters>
                <asp:Parameter Name="Option" DefaultValue="1" />
                <asp:QueryStringParameter Name="UniqueErrorNo" QueryStringField="UEN" />
                <asp:QueryStringParameter Name="StageNo" QueryStringField="ASN" />
                <asp:ControlParameter Name="Response" ControlID="rbl_Response" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="RemovalReasonNo" ControlID="cldd_RemovalReason" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="Comments" ControlID="tb_Comment" PropertyName="Text" />
                <asp:SessionParameter Name="UserNo" SessionField="UserNo" />
            </UpdateParameters>
        </asp:PhoenixSqlDataSource>
    </form>
</body>
</html>
