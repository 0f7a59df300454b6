/*
 * Contract between an EtherCAT tab's grid cell and the provider of its parameter values. Members
 * cover refreshing and focusing the cell, edit start and end, error text, online state, and
 * choosing among the offered parameters.
 */
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using System.Collections.ObjectModel;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
  interface IGridValueProvider
  {
    DataGridViewCell Cell { get; }

    void UpdateCell();
    void SetError(string errorText);
    void BeginEdit();
    void EndEdit();
    void SetFocus();
    ReadOnlyCollection<IParameterValue> Parameters { get; }

    void SetParameterValue(IParameterValue parameterValue);
    bool IsOnline { get; set; }
  }
}
