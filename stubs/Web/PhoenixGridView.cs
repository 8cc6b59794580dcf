// Stand-in for .NET's GridView selection on the project's telririx.PhoenixGridView (see
// GridView.cs): Mono's GridView binds its data again after a Select command, so a page whose
// grid DataBound handler hides the selection's detail (p11_Report_DailyProduction hides its
// intake forms) would lose every selection under Mono. This one selects as .NET does:
// RowCommand, SelectedIndexChanging, SelectedIndex and SelectedIndexChanged, without binding again.
using System;
using System.Web.UI.WebControls;

namespace StandIn
{
    public class PhoenixGridView : telririx.PhoenixGridView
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
