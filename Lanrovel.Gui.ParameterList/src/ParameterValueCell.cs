using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using CellEditControl = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.CellEditControl;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// Text cell whose value is an IParameterValue object, not a plain string. It is shown through
    /// ValueText and edited with CellEditControl.
    /// </summary>
    public class ParameterValueCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Gets or sets the type of the value.
        /// </summary>
        /// <value>
        /// The type of the value.
        /// </value>
        public override Type ValueType
        {
            get { return typeof(object); }
            // The value type is fixed to object so that any parameter value can be stored. Setting
            // it, including by the grid itself, throws.
            set { throw new NotSupportedException(); }
        }

        public override Type FormattedValueType
        {
            // The formatted type is IParameterValue, so the editor hands over a parameter value
            // rather than text, and ParseFormattedValue passes it through unchanged.
            get { return typeof(IParameterValue); }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // A null value shows "?", which marks a value that is not known yet. A value that is
            // not a parameter value falls back to ToString.
            if (value == null) return "?";

            var parameterValue = value as IParameterValue;
            if (parameterValue == null)
            {
                return value.ToString();
            }

            return parameterValue.ValueText;
        }

        #region Edit

        public override Type EditType
        {
            get
            {
                return typeof(CellEditControl);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Mono's text box cell sets a text box of its own in the grid in place of the control of the
            // cell's edit type, which took the typed text into the cell unparsed and unwritten: the cell's
            // editor is set back.
            if (!(this.DataGridView.EditingControl is CellEditControl) && EditingControlInternal != null)
            {
                var editor = new CellEditControl { EditingControlDataGridView = this.DataGridView };
                EditingControlInternal.SetValue(this.DataGridView, editor);
                editor.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
            }

            var control = this.DataGridView.EditingControl as CellEditControl;
            if (control == null) return;

            // The row Tag has to hold the IParameter. Without it, the editor stays uninitialised.
            var parameter = this.OwningRow.Tag as IParameter;
            if (parameter != null)
            {
                control.Initialize(parameter, this.Value as IParameterValue);
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Mono's grid commits an edit through this parsing alone and raises no CellParsing, where the list
            // writes a confirmed value or takes the current one back: it is raised here as the framework's grid
            // raises it before the cell parses (there, a handler that applied its parsing leaves this unused).
            var args = new DataGridViewCellParsingEventArgs(RowIndex, ColumnIndex, formattedValue, ValueType, cellStyle);
            OnCellParsing.Invoke(DataGridView, new object[] { args });
            return args.ParsingApplied ? args.Value : formattedValue;
        }

        /// <summary>
        /// Mono's grid's internal setter of its editing control (none in the framework's grid).
        /// </summary>
        private static readonly PropertyInfo EditingControlInternal =
            typeof(DataGridView).GetProperty("EditingControlInternal", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// The grid's protected CellParsing raiser.
        /// </summary>
        private static readonly MethodInfo OnCellParsing =
            typeof(DataGridView).GetMethod("OnCellParsing", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(DataGridViewCellParsingEventArgs) }, null);

        #endregion
    }
}
