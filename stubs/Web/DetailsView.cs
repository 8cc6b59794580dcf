// Stand-in for .NET's DetailsView rows. Mono's DetailsView makes no cells for a field whose
// Visible is false, so the controls of a hidden TemplateField do not exist; .NET's makes the cells
// (a template's controls included) and only does not show the row. A page that hides a field and
// still reads its controls with FindControl (ErrorCode's attribute details) needs the .NET way.
// Also, .NET fills DataKey before it raises DataBound; Mono's DataBind fills it only afterwards,
// so a DataBound handler reading DataKey (bia_uc_IntakeFormEdit's check lists) sees no keys. This
// DetailsView gives DataBound the bound item's keys, as .NET does.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace StandIn
{
    public class DetailsView : System.Web.UI.WebControls.DetailsView
    {
        protected override void InitializeRow(DetailsViewRow row, DataControlField field)
        {
            base.InitializeRow(row, field);
            if (field.Visible || row.Cells.Count > 0) return;
            if (field.ShowHeader)
            {
                DataControlFieldCell header = new DataControlFieldCell(field);
                row.Cells.Add(header);
                field.InitializeCell(header, DataControlCellType.Header, row.RowState, row.RowIndex);
            }
            DataControlFieldCell cell = new DataControlFieldCell(field);
            if (!field.ShowHeader) cell.ColumnSpan = 2;
            row.Cells.Add(cell);
            field.InitializeCell(cell, DataControlCellType.DataCell, row.RowState, row.RowIndex);
        }

        private DataKey boundKey;

        public override DataKey DataKey { get { return boundKey ?? base.DataKey; } }

        protected override void OnDataBound(EventArgs e)
        {
            if (DataItem != null && DataKeyNames.Length > 0)
            {
                var values = new OrderedDictionary();
                foreach (string name in DataKeyNames) values[name] = DataBinder.GetPropertyValue(DataItem, name);
                boundKey = new DataKey(values, DataKeyNames);
            }
            try { base.OnDataBound(e); }
            finally { boundKey = null; }
        }
    }
}
