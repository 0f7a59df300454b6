namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Windows.Forms;

    /// <summary>
    /// The grid of the parameter tables: rows of parameter value cells, edited in place through
    /// the cells' edit controls.
    /// </summary>
    public class ParameterDataGridView : DataGridView
    {
    }
}
