<%@ Page Language="C#" MasterPageFile="~/ShortSiteMaster.master" AutoEventWireup="true" CodeFile="over48hour.aspx.cs" Inherits="Over48Hour" Title="Sam3>:: Phoenix [Over 48 Hours Report]" Theme="Default" %>

<%@ Register Src="Sam3_Controls/CodeListDropDown.ascx" TagName="CodeListDropDown"
    TagPrefix="uc2" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
<form id="form1" runat="server">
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
                 <asp:DropDownList ID="ddd_Month" CssClass="form-control" runat="server" DataSourceID="sql_ddMonth" DataTextField="TEXT" DataValueField="Value">
                </asp:DropDownList>
                <asp:PhoenixSqlDataSource DbType="Oracle" ID="sql_ddMonth" ProviderName="System.Data.OracleClient" runat="server"
                    SelectCommand="SELECT * FROM (SELECT '--ALL--' AS Value, '--ALL--' AS TEXT FROM DUAL UNION SELECT DBNAME AS Value, MONTH_YEAR AS TEXT FROM COW_MONTH ORDER BY 1 DESC) WHERE TEXT &lt;&gt; 'JAN 2014'">
                </asp:PhoenixSqlDataSource>
            </div>
            </div>
            <div class="row">
           <label id="lbl_QualityAssuranceSiteSupervisor" class="col-lg-2 control-label">Quality Assurance Site Supervisor</label>
           
           <div class="col-lg-5">
                <asp:DropDownList ID="ddl_QASupervisor" CssClass="form-control" runat="server" DataSourceID="sql_ddlQASupervisor" 
                        DataTextField="NAME" DataValueField="SID">
                </asp:DropDownList>
                <asp:PhoenixSqlDataSource DbType="Oracle" ID="sql_ddlQASupervisor" ProviderName="System.Data.OracleClient" 
                        runat="server"  SelectCommand="select distinct s.sid sid from sam_audit_sched sas, sam_auditor s
                                                      where sas.sam_auditor_sid = s.sid and sas.scheduled_date is not null and s.title='QA Supervisor' 
                                                      order by 1" >
                </asp:PhoenixSqlDataSource>
            </div>
                </div>
                <div class="row">
          <label id="lbl_AuditStage" class="col-lg-2 control-label">Audit Stage</label>
            <div id="toAudStg" class="col-sm-4">
                <uc2:CodeListDropDown ID="cldd_AuditStage" runat="server" LookupCategory="SampleStage" />
                </div>
            </div>
            <div class="row">
            <div id="toCheck1" class="col-sm-4">
            <asp:CheckBox ID="cb_ShowAllOutstanding" CssClass="col-lg-5 control-label" Text="Show All Outstanding" Checked="true" runat="server" />
                </div>
                <div id="toExcel" class="col-sm-2" style="padding-top:-15px">
                <asp:ImageButton ID="ibt_Excel" ToolTip="Export to Excel" Width="15%" Height="6%" 
                        ImageUrl="~/Includes/Images/IconExcel.png" runat="server" 
                        onclick="ibtExcel_OnClick" />
                <asp:Label ID="lbl_ViewExcel" CssClass="control-label" Text="&nbsp;&nbsp;&nbsp;&nbsp;View in Excel" runat="server"></asp:Label>
            </div>
            </div>
        </div>
        <asp:PhoenixSqlDataSource DbType="Oracle" ID="sql_gvOver48HourOverdue" ProviderName="System.Data.OracleClient" runat="server">
        </asp:PhoenixSqlDataSource>
        <asp:Label ID="test" Text="" runat="server"></asp:Label>

        <asp:GridView ID="gv_Over48HourOverdue" CssClass="table table-striped table-bordered table-hover"
            HeaderStyle-CssClass="headerstyle" AlternatingRowStyle-CssClass="pgr" FooterStyle-CssClass="footerstyle"
            PagerStyle-CssClass="pgr" SelectedRowStyle-CssClass="selectedtoggle" 
            AutoGenerateColumns="False" runat="server" AllowSorting="True" EnableModelValidation="True" 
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
</form>
</asp:Content>
