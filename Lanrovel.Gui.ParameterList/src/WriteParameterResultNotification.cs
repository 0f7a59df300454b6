/*
 * Carries a finished write back to the grid on the UI thread and reports it to the controller for
 * its cell. When the write failed, it starts a read of the same parameter, and that result comes
 * back through a ReadParameterResultNotification for the same cell.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Windows.Forms;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    ///  Callback for start write parameter value.
    /// </summary>
    class WriteParameterResultNotification : IParameterResultNotification
    {
        private readonly IParameterListController controller;
        private readonly DataGridViewCell cell;
        public WriteParameterResultNotification(IParameterListController controller, DataGridViewCell cell)
        {
            this.controller = controller;
            this.cell = cell;
        }

        public void NotifyFinished(IParameterResult result)
        {
            try
            {
                // Marshals to the main window's thread first; the nested call does the work, so
                // this call returns.
                if (SystemManager.Main.InvokeRequired)
                {
                    SystemManager.Main.Invoke(new NotifyFinishedDelegate(this.NotifyFinished), new object[] { result });
                    return;
                }

                this.controller.NotifyWriteResult(this.cell, result);

                // start read new value after a failed write to update controller with latest value
                if (result.HasError)
                {
                    // After a failed write the shown value may not match the device, so the
                    // parameter's current value is read back into the row.
                    SystemManager.GetService<IParameterManager>().StartRead(new ReadParameterResultNotification(this.controller, this.cell), result.Parameter);
                }
            }
            catch (Exception)
            {

            }
        }

        private delegate void NotifyFinishedDelegate(IParameterResult result);
    }

}
