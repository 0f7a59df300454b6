using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    /// <summary>
    /// Write a unsuccessful parameter notification represents the result of the action
    /// WriteParameter, which is done when triggering write
    /// </summary>
    internal class WriteParameterResultNotification : IParameterResultNotification
    {
        /// <summary>
        /// Interface to the function And IO Grid
        /// </summary>
        private readonly IGrid Grid;

        private readonly DataGridViewCell cell;

        public WriteParameterResultNotification(IGrid grid, DataGridViewCell cell)
        {
            this.Grid = grid;
            this.cell = cell;
        }

        public void NotifyFinished(IParameterResult result)
        {
            // Results may arrive on another thread. The call is re-run synchronously on the main
            // UI thread before the grid or cell is touched.
            if (SystemManager.Main.InvokeRequired)
            {
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(NotifyFinished), new IParameterResult[] { result });
                return;
            }

            this.Grid.NotifyWriteResult(this.cell, result);
            // The result is shown first. On error, a read of the same parameter is started so the
            // cell goes back to the device value. That read reports through
            // ReadParameterResultNotification, which never reads again, so a failed read cannot
            // loop.
            if (result.HasError)
            {
                // reload device value;
                SystemManager.GetService<IParameterManager>().StartRead(
                    new ReadParameterResultNotification(this.Grid, this.cell),
                    result.Parameter);
            }
        }

        /// <summary>
        /// Delegate to call the method notify finished in a SystemManager.Main context
        /// </summary>
        /// <param name="result">The parameter Result</param>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1302:InterfaceNamesMustBeginWithI", Justification = "This delegate is independent from the interface.")]
        private delegate void NotifyFinishedDelegate(IParameterResult result);
    } // class WriteParameterResultNotification
} // namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
