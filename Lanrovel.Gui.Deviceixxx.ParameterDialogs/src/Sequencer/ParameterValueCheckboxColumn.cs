using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// This class represents a specialized DataGridViewColumn. (Used by <see cref="SequencesGrid"/> and <see cref="SegmentsGrid"/>)
    /// </summary>
    public class ParameterValueCheckboxColumn : DataGridViewTextBoxColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                // Each access returns a new plain DataGridViewCheckBoxCell, not a
                // ParameterValueBitCell, so no BitIndex is applied.
                return new DataGridViewCheckBoxCell ();
            }
        }

    }
}
