/*
 * Builds one transfer process that saves each given device's parameter set in that device, then
 * hands the process to the inherited transfer form, with AutoStart set in the constructor.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.ParameterSetTransfer;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Saves the parameter sets of the devices in the devices themselves and shows each save's progress and state.
    /// </summary>
    public class SaveParameterSetForm : GenericTransferForm
    {
        public SaveParameterSetForm()
        {
            Text = Resources.SaveParameterSetTitle;
            AutoStart = true;
        }

        public void Initialize(IList<IDevice> devices)
        {
            var dataTransferManager = SystemManager.GetService<IDataTransferManager>();
            var saveParameterSet = SystemManager.GetService<ISaveParameterSet>();
            var process = dataTransferManager.CreateTransferProcess();
            foreach (var device in devices)
            {
                // Each device adds one save transfer to the same process; an empty list leaves the
                // process without transfers.
                dataTransferManager.Add(process, saveParameterSet.GetSaveParameterSetTransfer(device));
            }

            // Called after the loop, so the form receives the process with every transfer already
            // added.
            Initialize(process);
        }
    }
}
