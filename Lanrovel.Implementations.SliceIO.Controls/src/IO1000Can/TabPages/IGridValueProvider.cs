/*
 * Contract between a CAN tab's parameter grid cell and the object that supplies its values. It
 * covers refreshing, focusing and editing the cell, error text, online state, the parameters
 * offered, and setting the chosen one.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
  interface IGridValueProvider
  {
    DataGridViewCell Cell { get; }

    void UpdateCell();
    void SetError(string errorText);
    void BeginEdit();
    void EndEdit();
    void SetFocus();
    bool IsOnline { get; set; }
    ReadOnlyCollection<IParameterValue> Parameters { get; }

    void SetParameterValue(IParameterValue parameterValue);
  }
}
