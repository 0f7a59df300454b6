using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    /// <summary>
    /// Read parameter notification represents the result of reading a parameter,
    /// which is passed on to the grid
    /// </summary>
    internal class ReadParameterResultNotification : IParameterResultNotification
    {
        /// <summary>
        /// Interface to the function And IO Grid
        /// </summary>
        private readonly IGrid Grid;

        private readonly DataGridViewCell cell;

        public ReadParameterResultNotification(IGrid grid, DataGridViewCell cell)
        {
            this.Grid = grid;
            this.cell = cell;
        }

        public void NotifyFinished(IParameterResult result)
        {
            // Results may arrive on another thread. The call is re-run synchronously on the main
            // UI thread before the grid is touched.
            if (SystemManager.Main.InvokeRequired)
            {
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(this.NotifyFinished), new IParameterResult[] { result });
                return;
            }

            // A read result goes through the same NotifyWriteResult path, so the cell shows the
            // value read back. Unlike the write notification, no further read is started here.
            this.Grid.NotifyWriteResult(this.cell, result);
        }

        /// <summary>
        /// Delegate to call the method notify finished in a SystemManager.Main context
        /// </summary>
        /// <param name="result">The parameter Result</param>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "This delegate is independent from the interface.")]
        private delegate void NotifyFinishedDelegate(IParameterResult result);
    } // class ReadParameterResultNotification
} // namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
