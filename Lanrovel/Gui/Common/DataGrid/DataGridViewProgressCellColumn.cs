using System.Windows.Forms;

namespace Lanrovel.Gui.Common.DataGrid
{
    /// <summary>
    /// A grid column whose cells show a <see cref="ProgressInfo"/>: the percentage and the message.
    /// </summary>
    public class DataGridViewProgressCellColumn : DataGridViewColumn
    {
        public DataGridViewProgressCellColumn()
            : base(new DataGridViewTextBoxCell())
        {
        }
    }
}
