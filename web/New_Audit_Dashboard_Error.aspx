<%@ Page Language="C#" AutoEventWireup="true" Inherits="New_Audit_Dashboard_Error" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Audit Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hf_Score" runat="server" />
        <asp:HiddenField ID="hf_QuestionNo" runat="server" />
        <asp:HiddenField ID="hf_GroupNo" runat="server" />
        <asp:HiddenField ID="hf_DriverNo" runat="server" Value="0" />
        <asp:HiddenField ID="hf_RC1" runat="server" Value="0" />
        <asp:HiddenField ID="hf_RC2" runat="server" Value="0" />
        <asp:HiddenField ID="hf_RC3" runat="server" Value="0" />
        <asp:HiddenField ID="hf_Enabled" runat="server" />
        <h3><asp:Label ID="lbl_QuestionClass" runat="server" /></h3>
        <asp:Label ID="lbl_Message" runat="server" ForeColor="Red" />
        <asp:Table ID="Table1" runat="server">
            <asp:TableRow>
                <asp:TableCell>Attribute category</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_AttributeCategory" runat="server" DataSourceID="sql_ddl_AttributeCategory" DataTextField="AttributeName"
                        DataValueField="UniqueAttributeNo" AutoPostBack="true" OnSelectedIndexChanged="ddl_AttributeCategory_SelectedIndexChanged" />
                    <asp:CompareValidator ID="cv_ddl_AttributeCategory" runat="server" ControlToValidate="ddl_AttributeCategory" ValueToCompare="-1"
                        Operator="NotEqual" ErrorMessage="Select a category." />
                    <asp:PhoenixSqlDataSource ID="sql_ddl_AttributeCategory" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute">
                        <SelectParameters><asp:Parameter Name="Option" DefaultValue="C" /></SelectParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Driver</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_Driver" runat="server" DataSourceID="sql_ddl_Driver" DataTextField="AttributeName" DataValueField="UniqueAttributeNo"
                        AutoPostBack="true" Enabled="false" OnDataBound="ddl_Driver_DataBound" OnSelectedIndexChanged="ddl_Driver_SelectedIndexChanged" />
                    <asp:CompareValidator ID="cv_ddl_Driver" runat="server" ControlToValidate="ddl_Driver" ValueToCompare="-1" Operator="NotEqual" ErrorMessage="Select a driver." />
                    <asp:PhoenixSqlDataSource ID="sql_ddl_Driver" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute" CancelSelectOnNullParameter="false">
                        <SelectParameters>
                            <asp:Parameter Name="Option" DefaultValue="D" />
                            <asp:ControlParameter Name="AttributeCategoryNo" ControlID="ddl_AttributeCategory" PropertyName="SelectedValue" />
                        </SelectParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Root causes</asp:TableCell>
                <asp:TableCell>
                    <asp:DropDownList ID="ddl_RC1" runat="server" DataSourceID="sql_ddl_RC1" DataTextField="AttributeName" DataValueField="UniqueAttributeNo"
                        Enabled="false" OnDataBound="ddl_RC1_DataBound" />
                    <asp:CompareValidator ID="cv_ddl_RC1" runat="server" ControlToValidate="ddl_RC1" ValueToCompare="-1" Operator="NotEqual" ErrorMessage="Select a root cause." />
                    <asp:DropDownList ID="ddl_RC2" runat="server" DataSourceID="sql_ddl_RC2" DataTextField="AttributeName" DataValueField="UniqueAttributeNo"
                        Enabled="false" OnDataBound="ddl_RC2_DataBound" />
                    <asp:CompareValidator ID="cv_ddl_RC2" runat="server" ControlToValidate="ddl_RC2" ValueToCompare="-2" Operator="NotEqual" />
                    <asp:DropDownList ID="ddl_RC3" runat="server" DataSourceID="sql_ddl_RC3" DataTextField="AttributeName" DataValueField="UniqueAttributeNo"
                        Enabled="false" OnDataBound="ddl_RC3_DataBound" />
                    <asp:CompareValidator ID="cv_ddl_RC3" runat="server" ControlToValidate="ddl_RC3" ValueToCompare="-2" Operator="NotEqual" />
                    <asp:PhoenixSqlDataSource ID="sql_ddl_RC1" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute" CancelSelectOnNullParameter="false">
                        <SelectParameters>
                            <asp:Parameter Name="Option" DefaultValue="R" />
                            <asp:ControlParameter Name="DriverNo" ControlID="ddl_Driver" PropertyName="SelectedValue" />
                        </SelectParameters>
                    </asp:PhoenixSqlDataSource>
                    <asp:PhoenixSqlDataSource ID="sql_ddl_RC2" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute" CancelSelectOnNullParameter="false">
                        <SelectParameters>
                            <asp:Parameter Name="Option" DefaultValue="R" />
                            <asp:ControlParameter Name="DriverNo" ControlID="ddl_Driver" PropertyName="SelectedValue" />
                        </SelectParameters>
                    </asp:PhoenixSqlDataSource>
                    <asp:PhoenixSqlDataSource ID="sql_ddl_RC3" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam5_DriverRCAttribute" CancelSelectOnNullParameter="false">
                        <SelectParameters>
                            <asp:Parameter Name="Option" DefaultValue="R" />
                            <asp:ControlParameter Name="DriverNo" ControlID="ddl_Driver" PropertyName="SelectedValue" />
                        </SelectParameters>
                    </asp:PhoenixSqlDataSource>
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Flags</asp:TableCell>
                <asp:TableCell>
                    <asp:CheckBox ID="cb_NoCustomerImpact" runat="server" Text="No customer impact" />
                    <asp:CheckBox ID="cb_Division" runat="server" Text="Division" />
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>SOP</asp:TableCell>
                <asp:TableCell>
                    <asp:TextBox ID="tb_SearchSOP" runat="server" />
                    <asp:Button ID="btn_SearchSOP" runat="server" Text="Search" OnClick="btn_SearchSOP_Click" CausesValidation="false" />
                    <asp:ListBox ID="lb_SOPName" runat="server" Rows="4" DataTextField="LookupTitle" DataValueField="LookupNo" AutoPostBack="true"
                        OnSelectedIndexChanged="lb_SOPName_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfv_SOPName" runat="server" ControlToValidate="lb_SOPName" ErrorMessage="Pick an SOP." />
                    <asp:Panel ID="pn_SOPStep" runat="server">
                        Step <asp:TextBox ID="tb_SOPStep" runat="server" />
                        <asp:RequiredFieldValidator ID="rfv_SOPStep" runat="server" ControlToValidate="tb_SOPStep" ErrorMessage="Enter the SOP step." />
                    </asp:Panel>
                </asp:TableCell>
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell>Comments</asp:TableCell>
                <asp:TableCell>
                    <asp:TextBox ID="txt_Comments" runat="server" Width="400" />
                    <asp:RequiredFieldValidator ID="rfv_txt_Comments" runat="server" ControlToValidate="txt_Comments" ErrorMessage="Enter a comment." />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:GridView ID="dgv_CheckList" runat="server" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" OnClick="btn_Cancel_Click" CausesValidation="false" />
    </form>
</body>
</html>
