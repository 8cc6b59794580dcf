// Stand-in for two things .NET's GridView does that Mono's does not, for telririx.PhoenixGridView
// (markup: <standin:PhoenixGridView>, namespace StandIn).
// 1. ShowFooter: .NET's setter asks for a new binding only when the value changes; Mono's always
//    does. PhoenixGridView sets ShowFooter in OnDataBound, so under Mono a grid bound through
//    DataSourceID binds itself again from inside its own binding without end (a stack overflow
//    that ends the host). This grid sets it only when it changes.
// 2. Selection, as StandIn.GridView: Mono binds the rows again after a Select command; .NET keeps
//    them and only changes SelectedIndex (a DataBound handler that hides a detail grid would hide
//    it again right after the row that shows it is picked).
using System;
using System.Web.UI.WebControls;

namespace StandIn
{
    public class PhoenixGridView : telririx.PhoenixGridView
    {
        public override bool ShowFooter
        {
            get { return base.ShowFooter; }
            set { if (base.ShowFooter != value) base.ShowFooter = value; }
        }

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
