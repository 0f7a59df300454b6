/*
 * Extends the parameter-list value cell for the function and I/O grid: a null value shows as an
 * empty string, and when editing starts, the CellEditControl is bound to the input or output
 * parameter of the row's FunctionIoGridRow, chosen by AppliedDirection.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Parameter;


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    /// <summary>
    /// Selects which side of a FunctionIoGridRow a cell edits.
    /// </summary>
    public enum Direction
    {
        Input,
        Output  
    }

    public class ParameterValueCell : Gui.ParameterList.ParameterValueCell
    {
        public Direction AppliedDirection { get; set; }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Null values show as blank instead of going through the base formatter.
            if (value == null)  
            {
                return string.Empty;
            }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }


        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Base initialization runs first; the parameter-specific binding is applied after it.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // If the editor is not a CellEditControl, only the base initialization applies.
            var parameterEditingControl = DataGridView.EditingControl as CellEditControl;
            if (parameterEditingControl == null)
            {
                return;
            }

            // Row data comes from the row's Tag; rows without a FunctionIoGridRow get no parameter
            // binding.
            var myRow = OwningRow.Tag as FunctionIoGridRow;

            if (myRow == null)
            {
                return;
            }

            // For example, an Output cell in a row whose Output is null leaves the editor unbound.
            if (this.AppliedDirection == Direction.Input ) 
            {
                if (myRow.Input != null)
                {
                    // Value as IParameterValue gives null if the cell holds some other type.
                    parameterEditingControl.Initialize(myRow.Input.Parameter, Value as IParameterValue);
                }
            }
            else if (this.AppliedDirection == Direction.Output)
            {
                if (myRow.Output != null)
                {
                    parameterEditingControl.Initialize(myRow.Output.Parameter, Value as IParameterValue);
                }
            }
        }
    } // class ParameterValueCell
} // namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
