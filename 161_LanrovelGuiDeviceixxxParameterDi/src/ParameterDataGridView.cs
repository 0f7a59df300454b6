namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Windows.Forms;

    /// <summary>
    /// The grid of the parameter dialogs that edit parameter values in their cells.
    /// </summary>
    public class ParameterDataGridView : DataGridView
    {
    }
}
