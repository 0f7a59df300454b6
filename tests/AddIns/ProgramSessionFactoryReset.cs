using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Moq;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The i500 add-in's factory reset, online with the simulated i500 ("Device 2"), run through the factory-settings
    /// extension the function strategy manager hands out for the device.
    /// </summary>
    public partial class ProgramSession
    {
        private static readonly IndexId I500SequencerMode = new IndexId(0x4025, 0);

        private static readonly IndexId I500StopMethod = new IndexId(0x2838, 3);

        /// <summary>
        /// Changes the sequencer mode and stop method of the online i500 and resets it with the options its control
        /// offers; then changes them again, saving the drive's set (0x2022:3) between the two changes, and resets it
        /// with "Load saved parameter set" and no save afterwards.
        /// </summary>
        /// <returns>For each reset: the transfer's state, the sequencer mode and the stop method after it.</returns>
        public int[] FactoryResetSimulatedI500Online() => WithOnlineDrive(device =>
        {
            WriteI500(device, I500SequencerMode, 3);
            WriteI500(device, I500StopMethod, 2);
            var offered = FactoryResetI500(device, options => { });
            WriteI500(device, I500SequencerMode, 3);
            WriteI500(device, new IndexId(0x2022, 3), 1);
            WriteI500(device, I500StopMethod, 2);
            var loadSaved = FactoryResetI500(device, options =>
            {
                ((RadioButton)options.Controls.Find("radioButtonLoadSavedParameterSet", true).Single()).Checked = true;
                ((CheckBox)options.Controls.Find("checkBoxSaveParameterSet", true).Single()).Checked = false;
            });
            return offered.Concat(loadSaved).ToArray();
        }, SimulatedI500(), "Device 2");

        private static void WriteI500(IDevice device, IndexId id, byte value) =>
            ParameterManager.Write(ParameterManager.CreateParameterValue(ParameterManager.GetParameter(device, id), value));

        private static int ReadI500(IDevice device, IndexId id) =>
            Convert.ToInt32(ParameterManager.Read(ParameterManager.GetParameter(device, id)).ParameterValue.Value);

        private static int[] FactoryResetI500(IDevice device, Action<Control> choose)
        {
            var extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IFactorySettingsFunctionExtension>(device);
            using (var options = extension.GetResetOptionControl)
            {
                choose(options);
                var transfer = extension.GetFactorySettingsTransfer(device);
                transfer.Execute(Mock.Of<ITransferMessageHandler>());
                return new[] { (int)transfer.State, ReadI500(device, I500SequencerMode), ReadI500(device, I500StopMethod) };
            }
        }
    }
}
