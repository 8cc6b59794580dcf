public class Sample_RuleSampleLine : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.WebControls.Label lbl_MenuTitle;
    protected System.Web.UI.WebControls.Panel pn_MenuTitle;
    protected System.Web.UI.WebControls.GridView dgv_Primary;
    protected telririx.PhoenixSqlDataSource sql_GridView;
    protected System.Web.UI.WebControls.DetailsView ddv_Primary;
    protected telririx.PhoenixSqlDataSource sql_DetailsView;
    protected System.Web.UI.WebControls.Table tbl_Top;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)(object)this.Context.Profile;
        }
    }
    protected ASP.app_global_asax ApplicationInstance {
        get {
            return (ASP.app_global_asax)(object)this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, System.EventArgs e) {
        // The title comes from the MenuTitle query-string value, so it is HTML-encoded before
        // display; markup in the URL then shows as plain text instead of being rendered.
        lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);
    }
    protected void sql_DetailsView_Updated(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e) {
        // Rebinding makes the grid run its data query again, so its rows show the values just
        // written through the details view.
        dgv_Primary.DataBind();
    }
    protected void ddv_Primary_ItemCommand(object sender, System.Web.UI.WebControls.DetailsViewCommandEventArgs e) {
        // A Select command hides the details view; only a change of the grid's selected row shows
        // it again.
        if (e.CommandName == "Select") {
            ddv_Primary.Visible = false;
        }
    }
    protected void dgv_Primary_SelectedIndexChanged(object sender, System.EventArgs e) {
        // Shows the details view that a Select command in it hid.
        ddv_Primary.Visible = true;
    }
}
