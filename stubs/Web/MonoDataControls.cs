// Stand-ins for two Mono faults of the data controls that UserSetup's dv_UserDetail and
// dgv_UserList meet; markup registers them as <standin:MonoDetailsView> / <standin:MonoGridView>
// (namespace PhoenixStandIn) in place of DetailsView / GridView.
// 1. When code calls DataBind() and the data source's ControlParameter changed in this request
//    (a grid row was just chosen, a search box was filled), Mono's select raises the view-changed
//    event, and the control, creating its rows, binds itself a second time inside the first
//    binding; the first then reads its keys with the second table's columns ("Column 'UserNo'
//    does not belong to table"). The event is ignored while the control is selecting.
// 2. Mono hands control state to controls by the order they register it, so a template control
//    created by a rebinding (a Menu after Edit -> Update) gets another control's saved state
//    (InvalidCastException in Menu.LoadControlState). Rows created from data load none, as in
//    ASP.NET.
using System.Collections;

namespace PhoenixStandIn
{
    public class MonoDetailsView : System.Web.UI.WebControls.DetailsView
    {
        private bool selecting;

        protected override void PerformSelect()
        {
            selecting = true;
            try { base.PerformSelect(); }
            finally { selecting = false; }
        }

        protected override void OnDataSourceViewChanged(object sender, System.EventArgs e)
        {
            if (!selecting) base.OnDataSourceViewChanged(sender, e);
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            if (dataBinding) ClearChildControlState();
            return base.CreateChildControls(dataSource, dataBinding);
        }
    }

    public class MonoGridView : System.Web.UI.WebControls.GridView
    {
        private bool selecting;

        protected override void PerformSelect()
        {
            selecting = true;
            try { base.PerformSelect(); }
            finally { selecting = false; }
        }

        protected override void OnDataSourceViewChanged(object sender, System.EventArgs e)
        {
            if (!selecting) base.OnDataSourceViewChanged(sender, e);
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            if (dataBinding) ClearChildControlState();
            return base.CreateChildControls(dataSource, dataBinding);
        }
    }
}
