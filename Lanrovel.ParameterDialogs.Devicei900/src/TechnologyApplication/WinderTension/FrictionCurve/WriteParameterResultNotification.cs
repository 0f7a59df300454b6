/*
 * Passes a finished parameter write to the grid for one cell on the UI thread. When the result has
 * an error, it then starts a read of the same parameter. That read's result returns to the same
 * grid and cell through ReadParameterResultNotification.
 */
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    internal class WriteParameterResultNotification : IParameterResultNotification
    {
        private readonly IGrid Grid;

        private readonly DataGridViewCell cell;

        public WriteParameterResultNotification(IGrid grid, DataGridViewCell cell)
        {
            Grid = grid;
            this.cell = cell;
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);

        public void NotifyFinished(IParameterResult result)
        {
            if (SystemManager.Main.InvokeRequired)
            {
                // The call re-enters on the UI thread and waits there, so the grid and the
                // follow-up read are always handled on that thread.
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(NotifyFinished), new object[] { result });
            }
            else
            {
                // The write result is reported before any follow-up read is started.
                Grid.NotifyWriteResult(cell, result);

                if (result.HasError)
                {
                    SystemManager.GetService<IParameterManager>().StartRead(new ReadParameterResultNotification(Grid, cell), result.Parameter);
                }
            }
        }
    }
}
