/*
 * Hands the outcome of a parameter write to a sequencer grid cell on the main window's thread, and
 * if the write reports an error, starts a read of the same parameter whose notification targets
 * that grid and cell.
 */
using Lanrovel.Model.Parameter;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    class WriteParameterResultNotification : IParameterResultNotification
    {
        readonly ISequencerGrid Grid;
        readonly DataGridViewCell cell;


        public WriteParameterResultNotification(ISequencerGrid grid, DataGridViewCell cell)
        {
            Grid = grid;
            this.cell = cell;
        }

        public void NotifyFinished(IParameterResult result)
        {
            //prevent error from invalid cross-thread operation
            if (Lanrovel.Engineering.SystemManager.Main.InvokeRequired)
            {
                // Calls this method again on the main window's thread, where InvokeRequired is
                // false, and Invoke blocks until that call finishes.
                ISynchronizeInvoke invoke = Lanrovel.Engineering.SystemManager.Main;
                NotifyFinishedDelegate d = new NotifyFinishedDelegate(NotifyFinished);
                invoke.Invoke(d,new  object[] { result });
            }
            else
            {
                Grid.NotifyWriteResult(cell, result);

                // The grid sees the write result before any read is started.
                if (result.HasError)
                {
                    Lanrovel.Engineering.SystemManager.GetService<Lanrovel.Services.Parameter.IParameterManager>().StartRead(new ReadParameterResultNotification(Grid, cell), result.Parameter);
                }
            }
        }

        delegate void NotifyFinishedDelegate(IParameterResult result);
    }
}
