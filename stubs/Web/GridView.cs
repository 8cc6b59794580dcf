// Stand-in for .NET's GridView selection. Mono's GridView binds its data again after a Select
// command (its SelectRow requires binding); .NET's keeps the rows it has and only changes
// SelectedIndex. A page whose grid DataBound handler clears the selection (DriverRCSetup) would
// lose every selection under Mono. This GridView selects as .NET does: RowCommand, then
// SelectedIndexChanging, SelectedIndex and SelectedIndexChanged, without binding again.
using System;
using System.Web.UI.WebControls;

namespace StandIn
{
    public class GridView : System.Web.UI.WebControls.GridView
    {
        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument != null && eventArgument.StartsWith("Select$"))
            {
                Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
                string row = eventArgument.Substring(7);
                OnRowCommand(new GridViewCommandEventArgs(this, new CommandEventArgs("Select", row)));
                GridViewSelectEventArgs e = new GridViewSelectEventArgs(int.Parse(row));
                OnSelectedIndexChanging(e);
                if (e.Cancel) return;
                SelectedIndex = e.NewSelectedIndex;
                OnSelectedIndexChanged(EventArgs.Empty);
                return;
            }
            base.RaisePostBackEvent(eventArgument);
        }
    }
}
