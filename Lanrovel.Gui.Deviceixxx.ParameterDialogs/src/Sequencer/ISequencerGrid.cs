using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer {
    /// <summary>
    /// Callbacks that report reads and writes back to the grid; each one passes the cell the
    /// operation started from, so results land in the matching cell.
    /// </summary>
    public interface ISequencerGrid {
        /// <summary>
        /// Notifies the grid that offline value was read/written for a parameter.
        /// </summary>
        /// <param name="cell">The cell, for which the offline value was read/written.</param>
        /// <param name="parameterValue">The parameter value summarizing the read operation.</param>
        void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue);

        /// <summary> Notifies the grid that 'Online Value was read/written for the parameter </summary>
        /// <param name="cell"> The Cell,the online value read/write </param>
        /// <param name="parameterResult"> The parameter result summarizing the online value read operation. </param>
        void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult);

        /// <summary> Notifies the grid that 'write’ operation is complete for the parameter </summary>
        /// <param name="cell"> The Cell that being handled </param>
        /// <param name="parameterResult"> The parameter result summarizing the write operation </param>
        void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult);
    }
}
