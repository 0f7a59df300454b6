/*
 * A DataGridView text cell that shows parameter values. When formatting, a null value shows as
 * "?", an IParameterValue shows its ValueText, and any other value shows its ToString text.
 * Editing goes through CellEditControl, which is given the owning grid after the base setup.
 * Parsing hands the edited value back unchanged. On construction, the cell asks SystemManager to
 * inject its dependencies, such as ParameterManager, but only when the system is already
 * initialized.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System.ComponentModel;

namespace Lanrovel.Implementations.SliceIO.Controls.Common
{
  public class ParameterValueCell : DataGridViewTextBoxCell
  {
    public ParameterValueCell()
    {
      // When SystemManager is not yet initialized, no injection happens and ParameterManager keeps
      // whatever value it is later given, null by default.
      if (SystemManager.IsInitialized)
        SystemManager.InjectServices(this);
    }

    /// <summary>
    /// Reads through DataGridView, so the cell must belong to a grid, and it returns the grid's
    /// current editing control or null when nothing is being edited.
    /// </summary>
    public Control EditingControl => this.DataGridView.EditingControl;
    public IParameterValue AttachedParameterValue { get; set; }
    [Dependency]
    public IParameterManager ParameterManager { get; set; }

    /// <summary>
    /// Object lets the cell hold an IParameterValue, a plain value, or null.
    /// </summary>
    public override Type ValueType
    {
      get { return typeof(object); }
    }

    public override Type FormattedValueType
    {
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
      // Null covers both empty cells and new rows, since DefaultNewRowValue also returns null.
      if (value == null)
      {
        return "?";
      }
      IParameterValue parameterValue = value as IParameterValue;
      if (parameterValue == null)
      {
        return value.ToString();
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

    public DataWrapper CellData { get; set; }

    public override void InitializeEditingControl(
      int rowIndex,
      object initialFormattedValue,
      DataGridViewCellStyle dataGridViewCellStyle)
    {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      // If the grid's editing control is not a CellEditControl, the method stops after the base
      // initialization.
      var ctrl = this.DataGridView.EditingControl as CellEditControl;
      if (ctrl == null)
        return;
      ctrl.EditingControlDataGridView = this.DataGridView;
    }

    /// <summary>
    /// Parameter values are returned as a string
    /// as UI cannot handle array values in combobox values
    /// </summary>
    /// <param name="input">Input value provided by the view</param>
    /// <returns>Returns result that doesn't contain the array elements.
    /// Example: Input: ["NIL_AI1","NIL_AI2","NIL_AI3"], Output: "NIL_AI1NIL_AI2NIL_AI3" </returns>
    private object ParseInput(object input)
    {
      object result = new object();

      StringBuilder strBuilder = new StringBuilder();
      if (input.ToString().Contains("["))
      {
        string[] strSplit = input.ToString().Split(new char[] { '[', ']' });

        foreach (string s in strSplit)
        {
          strBuilder.Append(s);
        }
        result = strBuilder.ToString();
      }
      else
      {
        result = input;
      }
      return result;
    }

    public override object ParseFormattedValue(
      object formattedValue,
      DataGridViewCellStyle cellStyle,
      TypeConverter formattedValueTypeConverter,
      TypeConverter valueTypeConverter)
    {
      // No conversion is done: the edited value is stored exactly as the editing control supplied
      // it.
      return formattedValue;
    }
  }
}
