namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Reports the result of writing one grid cell back to the grid that owns that cell.
    /// </summary>
    internal class WriteParameterResultNotification : IParameterResultNotification
    {
        private readonly IGrid Grid;
        private readonly DataGridViewCell cell;

        public WriteParameterResultNotification(IGrid grid, DataGridViewCell cell)
        {
            Grid = grid;
            this.cell = cell;
        }

        public void NotifyFinished(IParameterResult result)
        {
            // ensure that we are in main thred to avoid cross thread exception
            if (SystemManager.Main.InvokeRequired)
            {
                // Re-enters this method on the main thread and blocks until it has run there; the
                // return keeps the grid from being updated twice.
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(NotifyFinished), new[] { result });

                return;
            }

            Grid.NotifyWriteResult(cell, result);

            if (result.HasError)
            {
                SystemManager.GetService<Lanrovel.Services.Parameter.IParameterManager>().StartRead(
                    new ReadParameterResultNotification(this.Grid, this.cell), // Start re-reading the parameter. Currently without this, if writing fails the value shown in grid is un-predictible.
                        result.Parameter);
            }
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);
    }
}
