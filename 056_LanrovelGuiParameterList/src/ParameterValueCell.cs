using System;
using System.ComponentModel;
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
            return formattedValue;
        }

        #endregion
    }
}
