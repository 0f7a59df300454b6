namespace Lanrovel.Gui.ParameterList
{
    using System.Windows.Forms;

    /// <summary>
    /// The grid of the parameter list.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
    }
}
