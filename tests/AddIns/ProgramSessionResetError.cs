using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Reset fault of the Device menu on the simulated i500 (the simulation's "Device 2", its description under an
    /// i500 encoded type) in a fault.
    /// </summary>
    public partial class ProgramSession
    {
        private static readonly IndexId I500StatusWord = new IndexId(0x6041, 0);

        private static readonly IndexId I500ErrorCode = new IndexId(0x603F, 0);

        /// <summary>
        /// With the i500 online and selected: sets a fault in the drive (the fault bit of its status word and an
        /// error code) and runs Reset fault.
        /// </summary>
        /// <returns>The program's drive fault state before and after the reset, and the drive's error code after it.</returns>
        public int[] ResetFaultOfSimulatedI500()
        {
            return WithOnlineDrive(device =>
            {
                var drive = Simulation.GetDevice("Device 2");
                drive.SetParameterValue(I500StatusWord, (ushort)(Convert.ToInt32(drive.GetParameterValue(I500StatusWord)) | 0x08));
                drive.SetParameterValue(I500ErrorCode, (ushort)0x2340);
                var faults = SystemManager.GetService<IDriveFaultState>();
                var before = faults.GetDriveFaultState(device, false).Result.Values.Single();
                // A failed reset shows an error box, closed here so that the test ends.
                Answer("ResetErrorCommand", form => form.BeginInvoke((Action)form.Close) != null);
                var after = faults.GetDriveFaultState(device, false).Result.Values.Single();
                return new[] { (int)before, (int)after, Convert.ToInt32(drive.GetParameterValue(I500ErrorCode)) };
            }, SimulatedI500(), "Device 2");
        }

        /// <summary>
        /// A device with the simulated i500's description under an i500 encoded type, to be connected to "Device 2";
        /// the description changed as given.
        /// </summary>
        private static IDevice SimulatedI500(Action<global::DorsaVo.LXD> change = null)
        {
            var ldp = new global::LanrovelDocumentPackage.LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedI500.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedI500.lxd");
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = "i500_0001";
            change?.Invoke(lxd);
            return SystemManager.GetService<IDeviceManager>().CreateDevice((IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd));
        }
    }
}
