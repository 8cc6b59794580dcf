// Stand-in for .NET's GridView when a DataBound handler changes its columns. A handler that sets a
// column's HeaderText or Visible (the dashboards' dgv_Dashboard) makes Mono's GridView bind again
// at once, inside the binding, without end: its field setters report a change even when the value
// is the same, and a change asks for binding at once. .NET's only marks the grid for binding. This
// GridView (StandIn.GridView's selection included) starts no binding inside its own binding.
namespace StandIn
{
    public class DashboardGridView : GridView
    {
        private bool binding;

        protected override void PerformSelect()
        {
            bool outer = !binding;
            binding = true;
            try { base.PerformSelect(); }
            finally { if (outer) binding = false; }
        }

        protected override void EnsureDataBound()
        {
            if (!binding) base.EnsureDataBound();
        }
    }
}
