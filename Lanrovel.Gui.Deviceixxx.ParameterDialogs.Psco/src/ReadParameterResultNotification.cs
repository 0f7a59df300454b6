/*
 * Hands the outcome of one parameter read back to the changeover controller for a single grid
 * cell. NotifyFinished may arrive on any thread. When the main window needs invoking, the method
 * re-enters itself through Invoke. On the UI thread it sends results from the device to
 * NotifyOnlineResult and the value of any other source to NotifyOfflineValue.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Notification for read parameter results: shows the value read in its cell of the changeover
    /// grid.
    /// </summary>
    internal class ReadParameterResultNotification : IParameterResultNotification
    {
        private readonly ParameterSetChangeoverController controller;

        private readonly DataGridViewCell cell;

        public ReadParameterResultNotification(ParameterSetChangeoverController controller, DataGridViewCell cell)
        {
            this.controller = controller;
            this.cell = cell;
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);

        public void NotifyFinished(IParameterResult result)
        {
            if (SystemManager.Main.InvokeRequired)
            {
                // Invoke waits until the UI thread has run the re-entered call, which then takes
                // one of the two branches below.
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(this.NotifyFinished), new object[] { result });
            }
            else if (result.DataSource == ParameterValueDataSource.Device)
            {
                this.controller.NotifyOnlineResult(this.cell, result);
            }
            else
            {
                this.controller.NotifyOfflineValue(this.cell, result.ParameterValue);
            }
        }
    }
}
