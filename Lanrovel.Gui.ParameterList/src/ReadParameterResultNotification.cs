/*
 * Carries a finished read back to the grid: it keeps the controller and cell it was made for and,
 * on the UI thread, hands the result to the controller along with the cell's row.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using System.Windows.Forms;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    ///  Callback for start read parameter value.
    /// </summary>
    class ReadParameterResultNotification : IParameterResultNotification
    {
        private readonly IParameterListController controller;
        private readonly DataGridViewCell cell;
        public ReadParameterResultNotification(IParameterListController controller, DataGridViewCell cell)
        {
            this.controller = controller;
            this.cell = cell;
        }

        public void NotifyFinished(IParameterResult result)
        {
            // Invoke runs this method again on the main window's thread and waits for it; the
            // return keeps the controller from being notified twice.
            if (SystemManager.Main.InvokeRequired)
            {
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(this.NotifyFinished), new object[] { result });
                return;
            }
            controller.NotifyParameterResult(this.cell.OwningRow, result);
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);
    }

}
