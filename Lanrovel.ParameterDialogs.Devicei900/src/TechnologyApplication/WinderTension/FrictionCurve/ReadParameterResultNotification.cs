/*
 * Passes a finished parameter read to the grid for one cell, after first moving the call onto the
 * main window's UI thread. An online result goes to the grid whole. A result from any other data
 * source passes only its parameter value on as an offline value.
 */
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    internal class ReadParameterResultNotification : IParameterResultNotification
    {
        private readonly IGrid Grid;

        private readonly DataGridViewCell cell;
        public ReadParameterResultNotification(IGrid grid, DataGridViewCell cell)
        {
            Grid = grid;
            this.cell = cell;
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);

        public void NotifyFinished(IParameterResult result)
        {
            if (SystemManager.Main.InvokeRequired)
            {
                // Invoke runs this same method on the UI thread and waits for it to finish. On
                // that second call InvokeRequired is false, so the call takes the else branch.
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(NotifyFinished), new object[] { result });
            }
            else
            {
                if (result.DataSource == ParameterValueDataSource.Online)
                {
                    Grid.NotifyOnlineResult(cell, result);
                }
                else
                {
                    Grid.NotifyOfflineValue(cell, result.ParameterValue);
                }
            }
        }
    }
}
