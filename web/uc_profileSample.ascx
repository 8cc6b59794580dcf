<%@ Control Language="C#" AutoEventWireup="true" Inherits="uc_ProfileSample" %>
<asp:DetailsView ID="dv_SampleInfo" runat="server" AutoGenerateRows="true" EmptyDataText="No sample." />
