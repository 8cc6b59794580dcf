// Stand-in for .NET's GridView selection. Mono's GridView binds its data again after a Select
// command (its SelectRow requires binding); .NET's keeps the rows it has and only changes
// SelectedIndex. A page whose grid DataBound handler clears the selection (DriverRCSetup) would
// lose every selection under Mono. This GridView selects as .NET does: RowCommand, then
// SelectedIndexChanging, SelectedIndex and SelectedIndexChanged, without binding again.
// Also, while it binds, .NET's Rows holds the data rows bound so far (a RowDataBound handler that
// walks Rows sees the rows before its own, and the footer's sees them all); Mono's Rows is filled
// only after binding. This GridView's Rows holds them as .NET's does (AuditorErrorRate).
// Also, .NET's HeaderRow is the grid's own header row; Mono's is the first header-type row of the
// table, which is an extra group-header row when a RowCreated handler inserts one above it
// (p11_uc_ReviewPage). This GridView's HeaderRow is the header row it created.
using System;
using System.Collections;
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

        private ArrayList boundRows;
        private GridViewRow headerRow;

        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header) headerRow = e.Row;
            base.OnRowCreated(e);
        }

        public override GridViewRow HeaderRow
        {
            get { EnsureChildControls(); return headerRow ?? base.HeaderRow; }
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            headerRow = null;
            if (!dataBinding) return base.CreateChildControls(dataSource, dataBinding);
            boundRows = new ArrayList();
            try { return base.CreateChildControls(dataSource, dataBinding); }
            finally { boundRows = null; }
        }

        protected override void OnRowDataBound(GridViewRowEventArgs e)
        {
            base.OnRowDataBound(e);
            if (boundRows != null && e.Row.RowType == DataControlRowType.DataRow) boundRows.Add(e.Row);
        }

        public override GridViewRowCollection Rows
        {
            get { return boundRows != null ? new GridViewRowCollection(boundRows) : base.Rows; }
        }
    }
}
