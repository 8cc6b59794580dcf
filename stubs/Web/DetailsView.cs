// Stand-in for .NET's DetailsView rows. Mono's DetailsView makes no cells for a field whose
// Visible is false, so the controls of a hidden TemplateField do not exist; .NET's makes the cells
// (a template's controls included) and only does not show the row. A page that hides a field and
// still reads its controls with FindControl (ErrorCode's attribute details) needs the .NET way.
// Mono also gives every data row the same RowIndex; .NET numbers them by field, and a control that
// finds a field from its row's RowIndex (p11_uc_IntakeFormEdit) needs that too. And a DataBound
// handler that shows and hides fields (p11_uc_IntakeFormNew) makes Mono's bound-by-data-source
// view bind again at once, without end; here the rows take the fields' visibility and headers
// the handler set, without a new bind.
// Also, .NET fills DataKey before it raises DataBound; Mono's DataBind fills it only afterwards,
// so a DataBound handler reading DataKey (bia_uc_IntakeFormEdit's check lists, and the lists of
// bia_Edit_TestScenario_Popup's item form as they bind) sees no keys. This DetailsView gives the
// binding the bound item's keys, as .NET does.
// Mono's multi-line TextBox writes its text on a new line indented with tabs, which a browser posts
// back as part of the value (.NET writes no tabs there): the view renders without indentation.
// .NET's bound and template fields give an empty edited value as null where ConvertEmptyStringToNull
// is set (the default); Mono's pass the empty string on: here the values are extracted the .NET way.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace StandIn
{
    public class DetailsView : System.Web.UI.WebControls.DetailsView
    {
        int dataRowIndex;
        bool inDataBound;

        protected override void OnDataBound(System.EventArgs e)
        {
            inDataBound = true;
            try { base.OnDataBound(e); }
            finally { inDataBound = false; RequiresDataBinding = false; boundKey = null; }
            // auto-generated rows (AutoGenerateRows) come before the declared fields
            int auto = AutoGenerateRows ? dataRowIndex - Fields.Count : 0;
            foreach (DetailsViewRow row in Rows)
            {
                if (row.RowIndex < auto || row.RowIndex - auto >= Fields.Count) continue;
                DataControlField field = Fields[row.RowIndex - auto];
                row.Visible = field.Visible;
                if (field.ShowHeader && row.Cells.Count > 1) row.Cells[0].Text = field.HeaderText;
            }
        }

        protected override void EnsureDataBound()
        {
            if (!inDataBound) base.EnsureDataBound();
        }

        protected override DetailsViewRow CreateRow(int rowIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            if (rowType == DataControlRowType.DataRow) rowIndex = dataRowIndex++;
            return base.CreateRow(rowIndex, rowType, rowState);
        }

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

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(new HtmlTextWriter(writer.InnerWriter, string.Empty));
        }

        protected override void ExtractRowValues(IOrderedDictionary fieldValues, bool includeReadOnlyFields, bool includeKeys)
        {
            base.ExtractRowValues(fieldValues, includeReadOnlyFields, includeKeys);
            var keep = new System.Collections.Generic.List<string>();
            foreach (DataControlField field in Fields)
            {
                if (field is BoundField && !((BoundField)field).ConvertEmptyStringToNull) keep.Add(((BoundField)field).DataField);
                if (field is TemplateField && !((TemplateField)field).ConvertEmptyStringToNull) return;
            }
            foreach (object name in new ArrayList(fieldValues.Keys))
                if (fieldValues[name] as string == "" && !keep.Contains(name as string)) fieldValues[name] = null;
        }

        private DataKey boundKey;

        public override DataKey DataKey { get { return boundKey ?? base.DataKey; } }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            dataRowIndex = 0;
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
    }
}
