/*
 * A grid text cell that shows a parameter value as text and hands editing to a CellEditControl.
 * Formatting checks three cases in order: a null value gives "?", a row with no Tag or a value
 * that is not an IParameterValue gives an empty string, and otherwise the value's ValueText is
 * shown. When editing starts, a GridRow in the row's Tag supplies the parameter and its current
 * value to the edit control. Parsing stores the formatted value back as the cell value without any
 * conversion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    public class ParameterValueCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Filled on the first read of ParameterManager from the system service lookup, then reused
        /// for every later read.
        /// </summary>
        private IParameterManager parameterManager;

        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    parameterManager = SystemManager.GetService<IParameterManager>();
                }
                return parameterManager;
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(object);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(IParameterValue);
            }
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
            // Null is tested before the row Tag, so a null value shows "?" even on a row without a
            // Tag.
            if (value == null)
            {
                return "?";
            }
            // A row with no Tag shows empty text even when it holds a valid IParameterValue.
            if (this.OwningRow.Tag == null)
            {
                return string.Empty;
            }
            var parameterValue = value as IParameterValue;
            if (parameterValue == null)
            {
                return string.Empty;
            }
            return parameterValue.ValueText;
        }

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

            // If the grid's editing control is some other type, the cast gives null and only the
            // base initialization applies.
            CellEditControl editControl = this.DataGridView.EditingControl as CellEditControl;
            if (editControl == null)
            {
                return;
            }

            // Only a row tagged with a GridRow passes its parameter and value on; with any other
            // Tag, the edit control is left as the base call set it up.
            var row = this.OwningRow.Tag as GridRow;
            if (row != null)
            {
                editControl.Initialize(row.Parameter, row.ParameterValue);
            }
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // With no conversion here, whatever object the edit control returns as its formatted
            // value becomes the cell value.
            return formattedValue;
        }

    }
}
