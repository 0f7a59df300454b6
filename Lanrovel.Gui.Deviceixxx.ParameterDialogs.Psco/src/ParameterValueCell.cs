namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Windows.Forms;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Cell of the changeover grid: shows a parameter value's text like the parameter list's cell
    /// and edits the value of its column's set in the format of the row's parameter.
    /// </summary>
    public class ParameterValueCell : Lanrovel.Gui.ParameterList.ParameterValueCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var control = this.DataGridView.EditingControl as CellEditControl;
            var row = this.OwningRow.Tag as Row;
            if (control != null && row != null && row.Parameter != null)
            {
                control.Initialize(row.Parameter, row.GetParameterSetValueByColumnIndex(this.ColumnIndex), this.Value as IParameterValue);
            }
        }
    }
}
