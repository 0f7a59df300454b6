namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Windows.Forms;

    /// <summary>
    /// Column of the changeover grid whose cells show a parameter value and edit it with
    /// <see cref="CellEditControl"/>.
    /// </summary>
    public class ParameterValueColumn : DataGridViewColumn
    {
        public ParameterValueColumn()
            : base(new ParameterValueCell())
        {
        }
    }
}
