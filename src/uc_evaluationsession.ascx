<%@ Control Language="c#" AutoEventWireup="false" CodeFile="uc_evaluationsession.ascx.cs" Inherits="uc_EvaluationSession" %>

<table style="width:100%;">
<tr style="width:100%;">
<td style="width:100%;">
<asp:GridView CssClass="PhoenixGridView" ID="dgv_Evaluation_Session" runat="server" 
        Width="100%" AutoGenerateColumns="False" ShowFooter="False"
        onrowcommand="dgv_Evaluation_Session_RowCommand" 
        onrowdatabound="dgv_Evaluation_Session_RowDataBound">
    <RowStyle  Font-Size="10px" ForeColor="#000066" />
    <Columns>
       
       <asp:TemplateField HeaderText="SessionNo" Visible= "False" >
                <ItemTemplate>
                    <%# DataBinder.Eval(Container.DataItem, "SessionNo")%>
                </ItemTemplate>
        </asp:TemplateField>
        
        <asp:TemplateField HeaderText="Session" Visible= "True" >
                <ItemTemplate>
                  <asp:LinkButton ID ="LinkButton1" Text='<%# DataBinder.Eval(Container.DataItem, "Session")%>' runat="server" 
                    CommandArgument="<%# Container.DataItemIndex %>"   CommandName="Input"></asp:LinkButton>
                </ItemTemplate>
        </asp:TemplateField>
        
       <asp:TemplateField HeaderText="SessionStatusNo" Visible= "False" >
                <ItemTemplate>
                    <%# DataBinder.Eval(Container.DataItem, "SessionStatusNo")%>
                </ItemTemplate>
        </asp:TemplateField>

        <asp:TemplateField HeaderText="SessionStatus">
                <ItemTemplate>
                 <%# DataBinder.Eval(Container.DataItem, "SessionStatus")%>
                </ItemTemplate>
        </asp:TemplateField>
      
    </Columns>
    <PagerStyle BackColor="#E0E5F5" Font-Size="xx-Small" ForeColor="#000066" />
    <EmptyDataRowStyle  Font-Size="10px" ForeColor="#000066" />
    <EmptyDataTemplate>
        No records found
    </EmptyDataTemplate>
    <HeaderStyle  Font-Size="10px" ForeColor="#000066" />
</asp:GridView>
</td>
</tr>
</table>
