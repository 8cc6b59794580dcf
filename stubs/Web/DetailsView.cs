// Stand-in for .NET's DetailsView rows. Mono's DetailsView makes no cells for a field whose
// Visible is false, so the controls of a hidden TemplateField do not exist; .NET's makes the cells
// (a template's controls included) and only does not show the row. A page that hides a field and
// still reads its controls with FindControl (ErrorCode's attribute details) needs the .NET way.
// Also, .NET fills DataKey before it raises DataBound; Mono's DataBind fills it only afterwards,
// so a DataBound handler reading DataKey (bia_uc_IntakeFormEdit's check lists, and the lists of
// bia_Edit_TestScenario_Popup's item form as they bind) sees no keys. This DetailsView gives the
// binding the bound item's keys, as .NET does.
using System;
using System.Collections;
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

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            boundKey = null;
            if (dataBinding && dataSource != null && DataKeyNames.Length > 0)
            {
                int i = 0;
                foreach (object item in dataSource)
                {
                    if (i++ < PageIndex) continue;
                    var values = new OrderedDictionary();
                    foreach (string name in DataKeyNames) values[name] = DataBinder.GetPropertyValue(item, name);
                    boundKey = new DataKey(values, DataKeyNames);
                    break;
                }
            }
            return base.CreateChildControls(dataSource, dataBinding);
        }

        protected override void OnDataBound(EventArgs e)
        {
            try { base.OnDataBound(e); }
            finally { boundKey = null; }
        }
    }
}
