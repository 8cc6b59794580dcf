<%@ Page Language="C#" AutoEventWireup="true" Inherits="Evaluation_RealTime_PTO" %>
<%@ Register Src="~/uc_EvaluationForm_PTO.ascx" TagPrefix="uc" TagName="EvaluationForm" %>
<%@ Register Src="~/uc_EvaluationReview_PTO.ascx" TagPrefix="uc" TagName="EvaluationReview" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Evaluation Session</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lbl_MenuTitle" runat="server" /></h2>
        <asp:HiddenField ID="hf_SessionNo" runat="server" />
        <asp:HiddenField ID="hf_From" runat="server" />
        <asp:HiddenField ID="hf_SessionStatusNo" runat="server" />
        <asp:HiddenField ID="hf_EvaluationFormNo" runat="server" />
        <asp:Menu ID="MenuMain" runat="server" Orientation="Horizontal" OnMenuItemClick="MenuMain_MenuItemClick">
            <Items>
                <asp:MenuItem Text="Session" Value="0" />
                <asp:MenuItem Text="Evaluation" Value="1" />
                <asp:MenuItem Text="Review" Value="2" />
                <asp:MenuItem Text="User" Value="3" />
            </Items>
        </asp:Menu>
        <asp:MultiView ID="MultiViewMain" runat="server" ActiveViewIndex="0">
            <asp:View ID="vw_Session" runat="server">
                <p>Open Evaluation to score the session's calls, then Review to submit the session.</p>
            </asp:View>
            <asp:View ID="vw_Evaluation" runat="server">
                <uc:EvaluationForm ID="uc_EvaluationForm" runat="server" />
            </asp:View>
            <asp:View ID="vw_Review" runat="server">
                <uc:EvaluationReview ID="uc_EvaluationReview" runat="server" />
            </asp:View>
        </asp:MultiView>
    </form>
</body>
</html>
