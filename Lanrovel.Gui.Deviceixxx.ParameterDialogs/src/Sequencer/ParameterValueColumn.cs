using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// This class represents a specialized DataGridViewColumn. (Used by <see cref="SequencesGrid"/> and <see cref="SegmentsGrid"/>)
    /// </summary>
    public class ParameterValueColumn : DataGridViewTextBoxColumn
    {

        public override DataGridViewCell CellTemplate
        {
            get
            {
                // Each access builds a fresh cell in which column 1 maps to ParameterSequences[0].
                return new ParameterValueCell () { FirstEditableColumnIndex = 1 };
            }
        }

    }
}
