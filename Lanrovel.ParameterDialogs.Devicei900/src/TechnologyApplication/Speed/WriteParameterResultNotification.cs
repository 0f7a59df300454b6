/*
 * Reports a finished parameter write for one profiles-grid cell: the callback is moved onto the
 * main UI thread, the grid gets the write result for that cell, and a failed write starts a read
 * of the same parameter so the cell can be refreshed from the device.
 */
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    internal class WriteParameterResultNotification : IParameterResultNotification
    {
        #region Attributes

        private readonly IProfilesGrid Grid;
        private readonly DataGridViewCell cell;

        #endregion

        #region C'tor

        public WriteParameterResultNotification(IProfilesGrid grid, DataGridViewCell cell)
        {
            Grid = grid;
            this.cell = cell;
        }

        #endregion

        #region Notify

        public void NotifyFinished(IParameterResult result)
        {
            if (SystemManager.Main.InvokeRequired)
            {
                // Invoke re-runs this method on the UI thread and blocks until it finishes; the
                // return stops the grid update from running twice.
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(NotifyFinished), new object[] { result });
                return;
            }

            Grid.NotifyWriteResult(cell, result);
            // A failed write hands the re-read to a new ReadParameterResultNotification for the
            // same grid and cell.
            if (result.HasError)
            {
                var parameterManager = SystemManager.GetService<IParameterManager>();
                parameterManager.StartRead(new ReadParameterResultNotification(Grid, cell), result.Parameter);
            }
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);

        #endregion
    }
}
