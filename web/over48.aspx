<%@ Page Language="C#" MasterPageFile="~/Site.master" AutoEventWireup="true" Inherits="Over48Hour" Title="Sam3>:: Phoenix [Over 48 Hours Report]" %>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
<div>

    <script type="text/javascript">
		var currentId = "";
		
		function ibt_Click(id) {
		
			var currentbg_color;
			var new_bg_color = '#4b7096';
		
			if (currentId != "") {
			    currentbg_color = document.getElementById(currentId).bgColor;
				document.getElementById(currentId).bgColor = new_bg_color;
			}
		
			var elem=document.all.item(id);
			currentId = id;
		}
        
    </script>
    
    <div id="pageinfo">
         <div class="row">
            <div  id="mtitle" class="form-group area">
                <div id="stitle">
                    <asp:Panel ID="pn_MenuTitle" runat="server">
                        <asp:Label ID="lbl_MenuTitle" Font-Size="Small" Text="Over 48 Hours Report!" runat="server" Font-Bold="True"></asp:Label>   
                    </asp:Panel>
                </div>
            </div>
         </div>
         <div class="row">
          <label id="lbl_QASupervisor" class="col-lg-2 control-label">QA Supervisor</label>
          <div id="toSampleGrp" class="col-sm-3">
          <asp:DropDownList ID="ddl_SampleGroupList" AutoPostBack="True" CssClass="form-control" runat="server">
               <asp:ListItem Value="">--ALL--</asp:ListItem>
           </asp:DropDownList>
           </div>
           <div id="divMonth" class="col-lg-2">
                 <asp:DropDownList ID="ddd_Month" AutoPostBack="True" CssClass="form-control" runat="server" DataSourceID="sql_ddMonth" DataTextField="TEXT" DataValueField="Value">
                </asp:DropDownList>
                <asp:PhoenixSqlDataSource ID="sql_ddMonth" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                    SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Over48Hour">
                    <SelectParameters><asp:Parameter Name="Option" DefaultValue="Month" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
            </div>
            </div>
            <div class="row">
           <label id="lbl_QualityAssuranceSiteSupervisor" class="col-lg-2 control-label">Quality Assurance Site Supervisor</label>
           
           <div class="col-lg-5">
                <asp:DropDownList ID="ddl_QASupervisor" AutoPostBack="True" CssClass="form-control" runat="server" DataSourceID="sql_ddlQASupervisor" 
                        DataTextField="NAME" DataValueField="SID">
                </asp:DropDownList>
                <asp:PhoenixSqlDataSource ID="sql_ddlQASupervisor" runat="server" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
                        SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Over48Hour">
                    <SelectParameters><asp:Parameter Name="Option" DefaultValue="Supervisor" /></SelectParameters>
                </asp:PhoenixSqlDataSource>
            </div>
                </div>
                <div class="row">
          <label id="lbl_AuditStage" class="col-lg-2 control-label">Audit Stage</label>
            <div id="toAudStg" class="col-sm-4">
                <asp:CodeListDropDown ID="cldd_AuditStage" runat="server" CategoryValue="SampleStage" AutoPostBack="True" DataTextField="LookupTitle"
                    DataValueField="LookUpNo" ExtraCondition="UNION SELECT '--ALL--', 0 ORDER BY 2" />
                </div>
            </div>
            <div class="row">
            <div id="toCheck1" class="col-sm-4">
            <asp:CheckBox ID="cb_ShowAllOutstanding" CssClass="col-lg-5 control-label" Text="Show All Outstanding" Checked="true" AutoPostBack="True" runat="server" />
                </div>
                <div id="toExcel" class="col-sm-2" style="padding-top:-15px">
                <asp:ImageButton ID="ibt_Excel" ToolTip="Export to Excel" Width="15%" Height="6%" 
                        ImageUrl="~/images/excel.gif" runat="server" 
                        onclick="ibtExcel_OnClick" />
                <asp:Label ID="lbl_ViewExcel" CssClass="control-label" Text="&nbsp;&nbsp;&nbsp;&nbsp;View in Excel" runat="server"></asp:Label>
            </div>
            </div>
        </div>
        <asp:PhoenixSqlDataSource ID="sql_gvOver48HourOverdue" runat="server" CancelSelectOnNullParameter="false" ConnectionString="<%$ ConnectionStrings:CORE_CEM %>"
            SelectCommandType="StoredProcedure" SelectCommand="[smart].sam20_Over48Hour">
            <SelectParameters>
                <asp:Parameter Name="Option" DefaultValue="Grid" />
                <asp:ControlParameter Name="SampleGroupNo" ControlID="ddl_SampleGroupList" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ReportMonth" ControlID="ddd_Month" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="SupervisorNo" ControlID="ddl_QASupervisor" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="StageNo" ControlID="cldd_AuditStage" PropertyName="SelectedValue" />
                <asp:ControlParameter Name="ShowAll" ControlID="cb_ShowAllOutstanding" PropertyName="Checked" />
            </SelectParameters>
        </asp:PhoenixSqlDataSource>
        <asp:Label ID="test" Text="" runat="server"></asp:Label>

        <asp:GridView ID="gv_Over48HourOverdue" CssClass="table table-striped table-bordered table-hover"
            HeaderStyle-CssClass="headerstyle" AlternatingRowStyle-CssClass="pgr" FooterStyle-CssClass="footerstyle"
            PagerStyle-CssClass="pgr" SelectedRowStyle-CssClass="selectedtoggle" 
            AutoGenerateColumns="False" runat="server" DataSourceID="sql_gvOver48HourOverdue" AllowSorting="True" EnableModelValidation="True" 
            Visible="true" onDataBound="gvOver48HourOverdue_OnDataBound">
            <PagerStyle CssClass="pgr" />
            <Columns>
                <asp:BoundField DataField="AREA_CODE" HeaderText="AREA_CODE" >
                </asp:BoundField>
                <asp:BoundField DataField="BLENDSET_NO" HeaderText="AREA" >
                </asp:BoundField>
                <asp:BoundField DataField="LOCATION_SHORTNAME" HeaderText="LOCATION" >
                </asp:BoundField>
                <asp:BoundField DataField="IDENTIFIER" HeaderText="ACCOUNT #" >
                </asp:BoundField>
                <asp:BoundField DataField="NAME" HeaderText="NAME" >
                </asp:BoundField>
                <asp:BoundField DataField="SUPERVISOR" HeaderText="QA SITE SUPERVISOR">
                </asp:BoundField>
                <asp:BoundField DataField="AUDIT_DATE" HeaderText="AUDIT DATE" >
                </asp:BoundField>
            </Columns>
            <FooterStyle CssClass="footerstyle" />
            <SelectedRowStyle CssClass="selectedtoggle" />
            <HeaderStyle CssClass="headerstyle" />
        </asp:GridView>
    </div>
</asp:Content>
