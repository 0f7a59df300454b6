using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo {
    /// <summary>
    /// Callback through which a finished parameter write reports back to the grid that holds the
    /// cell.
    /// </summary>
    internal interface IGrid {
        /// <summary>
        /// Notifies the grid that a write operation was finished.
        /// </summary>
        /// <param name="cell">The cell, for which a write operation was started.</param>
        /// <param name="result">The result summarizing the write operation.</param>
        void NotifyWriteResult(DataGridViewCell cell, IParameterResult result);
    }
}
