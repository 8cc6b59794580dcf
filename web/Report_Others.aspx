<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.Report_Others" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Overall Score by Sample</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="pn_MenuTitle" runat="server">
            <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        </asp:Panel>
        <asp:HiddenField ID="hf_ReportOption" runat="server" />
        <asp:Table ID="tbl_top" runat="server">
            <asp:TableRow>
                <asp:TableCell><asp:Label ID="lbl_ReportMonth" runat="server" Text="Report Month" /></asp:TableCell>
                <asp:TableCell><asp:DropDownList ID="ddl_ReportMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_ReportMonth_SelectedIndexChanged" /></asp:TableCell>
                <asp:TableCell><asp:Label ID="lbl_SampleType" runat="server" Text="Sample Group" /></asp:TableCell>
                <asp:TableCell><asp:DropDownList ID="ddl_SampleGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_SampleGroup_SelectedIndexChanged" /></asp:TableCell>
                <asp:TableCell>Line of Business</asp:TableCell>
                <asp:TableCell><asp:DropDownList ID="ddl_LOB" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_LOB_SelectedIndexChanged" /></asp:TableCell>
                <asp:TableCell><asp:CheckBox ID="cbx_Rolling3" runat="server" AutoPostBack="true" Text="Rolling 3 Months" OnCheckedChanged="cbx_Rolling3_CheckedChanged" /></asp:TableCell>
                <asp:TableCell><asp:Button ID="btn_YTD" runat="server" Text="YTD" OnClick="btn_YTD_Click" /></asp:TableCell>
                <asp:TableCell>
                    <asp:ImageButton ID="ibt_Excel" runat="server" ImageUrl="~/images/excel.gif" AlternateText="Excel" OnClick="ibt_Excel_Click" />
                    <asp:Label ID="lbl_ViewExcel" runat="server" Text="View in Excel" />
                </asp:TableCell>
            </asp:TableRow>
        </asp:Table>
        <asp:CodeListRadioButtonList ID="clrbl_ReportType" runat="server" CategoryValue="OtherReportType" DataTextField="LookupTitle"
            DataValueField="LookUpNo" RepeatDirection="Horizontal" AutoPostBack="true"
            OnDataBound="clrbl_ReportType_DataBound" OnSelectedIndexChanged="clrbl_ReportType_SelectedIndexChanged" />
        <asp:GridView ID="dgv_AllView" runat="server" AutoGenerateColumns="true" OnDataBound="dgv_AllView_DataBound1" OnRowDataBound="dgv_AllView_DataBound" />
        <asp:Label ID="lbl_ReportName" runat="server" />
        <asp:GridView ID="dgv_Primary" runat="server" AutoGenerateColumns="false" ShowFooter="true" DataKeyNames="SampleNo,Reviewed,Leveraged,SampleName"
            OnRowCommand="dgv_Primary_RowCommand" OnDataBound="dgv_Primary_DataBound" OnRowDataBound="dgv_Primary_RowDataBound">
            <Columns>
                <asp:ButtonField CommandName="Detail" Text="Calls" />
                <asp:BoundField DataField="SampleName" HeaderText="Sample" />
                <asp:BoundField DataField="SampleNo" HeaderText="No" />
                <asp:BoundField DataField="LOB" HeaderText="LOB" />
                <asp:BoundField DataField="SampleSize" HeaderText="Sample&nbsp;Size" />
                <asp:BoundField DataField="Reviewed" HeaderText="Reviewed" />
                <asp:BoundField DataField="Passed" HeaderText="Passed" />
                <asp:BoundField DataField="Failed" HeaderText="Failed" />
                <asp:BoundField DataField="Errors" HeaderText="Errors" />
                <asp:BoundField DataField="CallsWithErrors" HeaderText="Calls&nbsp;with&nbsp;Errors" />
                <asp:BoundField DataField="Skipped" HeaderText="Skipped" />
                <asp:BoundField DataField="ErrorRate" HeaderText="Error&nbsp;Rate" />
                <asp:BoundField DataField="OverallScore" HeaderText="Overall&nbsp;Score" />
                <asp:BoundField DataField="Advocates" HeaderText="Advocates" />
                <asp:BoundField DataField="Auditors" HeaderText="Auditors" />
                <asp:BoundField DataField="Leveraged" HeaderText="PG-L" />
                <asp:BoundField DataField="Vendors" HeaderText="Vendors" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="pnl_Detail" runat="server" Visible="false">
            <asp:Label ID="lbl_SampleTitle" runat="server" />
            <asp:LinkButton ID="lbl_Hide" runat="server" Text="Back to samples" OnClick="lbl_Hide_Click" />
            <asp:GridView ID="dgv_Detail" runat="server" AutoGenerateColumns="false" ShowFooter="true" DataKeyNames="UniqueCallNo"
                OnRowCommand="dgv_Detail_RowCommand" OnDataBound="dgv_Detail_DataBound">
                <Columns>
                    <asp:ButtonField CommandName="View" Text="View" />
                    <asp:BoundField DataField="UCK" HeaderText="UCK" />
                    <asp:BoundField DataField="Advocate" HeaderText="Advocate" />
                    <asp:BoundField DataField="CallDate" HeaderText="Call Date" />
                    <asp:BoundField DataField="Score" HeaderText="Score" />
                    <asp:BoundField DataField="Leveraged" HeaderText="PG-L" />
                    <asp:BoundField DataField="Errors" HeaderText="Errors" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:LinkButton ID="lb_iFramePage" runat="server" />
        <asp:Panel ID="pnl_iFramePage" runat="server">
            <asp:Panel ID="pnl_iframeView" runat="server" Visible="false">
                <asp:HtmlIframe ID="ifm_Child" runat="server" width="700" height="500" />
                <asp:Button ID="btn_CloseQuestion" runat="server" Text="Close" OnClick="btn_CloseQuestion_Click" />
                <asp:Button ID="btn_CloseDetail" runat="server" Text="Close Detail" CommandName="CloseDetail" OnCommand="btn_OnCommand" />
            </asp:Panel>
        </asp:Panel>
        <asp:ModalPopupExtender ID="mpe_iFramePage" runat="server" TargetControlID="lb_iFramePage" PopupControlID="pnl_iFramePage" />
    </form>
</body>
</html>
