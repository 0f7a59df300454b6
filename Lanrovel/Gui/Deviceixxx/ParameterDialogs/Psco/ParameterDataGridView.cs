namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Windows.Forms;

    /// <summary>
    /// The grid of the parameter tables (the i900 system bus and profile tables): its callers use the members of
    /// <see cref="DataGridView"/>.
    /// </summary>
    public class ParameterDataGridView : DataGridView
    {
    }
}
