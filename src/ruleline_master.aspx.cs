/*
 * A page pairs a grid with a details view: picking a grid row shows the details view, the details
 * view's Select command hides it, and after the details data source updates, the grid rebinds.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Sample_RuleLine_Master : System.Web.UI.Page
{
    protected Label lbl_MenuTitle;
    protected Panel pn_MenuTitle;
    protected GridView dgv_Primary;
    protected DetailsView ddv_Primary;
    protected Table tbl_top;
    protected telririx.PhoenixSqlDataSource sql_GridView;
    protected telririx.PhoenixSqlDataSource sql_DetailView;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        //メニューから送ったメニュー文言を表示
        lbl_MenuTitle.Text = Server.HtmlEncode(Request.QueryString["MenuTitle"]);
    }

    protected void ddv_Primary_ItemCommand(object sender, DetailsViewCommandEventArgs e)
    {
        //指定行データを選択して消去
        if (e.CommandName == "Select")
        {
            // Stays hidden until another grid row is picked, which shows it again.
            ddv_Primary.Visible = false;
        }
    }

    protected void dgv_Primary_SelectedIndexChanged(object sender, EventArgs e)
    {
        //表示する詳細が指定された場合、表示する
        ddv_Primary.Visible = true;
    }

    //更新後、GridViewを再読み込みする
    protected void sql_DetailView_Updated(object sender, SqlDataSourceStatusEventArgs e)
    {
        // Rebinding reloads the grid so it reflects the row just saved through the details view.
        dgv_Primary.DataBind();
    }
}
