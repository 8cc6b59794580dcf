// Stand-in for .NET's Menu selection. Mono's Menu forgets its selected item on a postback, so
// SelectedValue is empty unless an item was clicked in that same request; .NET's keeps it in
// view state (report_SOBI exports the grid of the selected trending item). This Menu keeps the
// selected item's value path in its view state and selects that item again.
using System.Web.UI;

namespace StandIn
{
    public class Menu : System.Web.UI.WebControls.Menu
    {
        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), SelectedItem == null ? null : SelectedItem.ValuePath);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = savedState as Pair;
            if (state == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(state.First);
            if (state.Second == null) return;
            System.Web.UI.WebControls.MenuItem item = FindItem((string)state.Second);
            if (item != null) item.Selected = true;
        }
    }
}
