<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_ProfileUser" %>
<asp:DetailsView ID="dv_Record" runat="server" AutoGenerateRows="true" EmptyDataText="No profile." />
