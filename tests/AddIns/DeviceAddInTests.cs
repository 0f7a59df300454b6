/*
 * These tests load device add-ins from the AddIns folder next to the test assembly. They then
 * check how the registered add-ins treat devices built from one simulated drive description whose
 * encoded type is rewritten to pose as another device family. LoadAddIn registers each add-in
 * assembly only once, so tests in this class and in Devicec500Tests can call it in any order.
 * Tests in the "SystemManager" collection do not run in parallel with each other, and they share
 * the add-in manager, device and connection services of SystemManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Device;
using LanrovelDocumentPackage;
using Moq;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The device add-ins as the program loads them from its AddIns folder, for devices of their families
    /// described by the shipped simulated drive's description under another encoded type.
    /// </summary>
    [Collection("SystemManager")]
    public class DeviceAddInTests
    {
        /// <summary>
        /// The AddIns, LDP and other data folders are looked up below the folder of the test
        /// assembly, not below the working directory.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(typeof(DeviceAddInTests).Assembly.Location);

        internal static IAddIn LoadAddIn(string assemblyName)
        {
            var addInManager = SystemManager.GetService<IAddInManager>();
            var assembly = Assembly.LoadFrom(Path.Combine(Folder, "AddIns", assemblyName + ".dll"));
            // Assembly.LoadFrom gives back the already loaded assembly for the same path. A second
            // call for the same add-in therefore finds it registered and skips RegisterAssembly.
            // Single then also requires that the assembly brought exactly one add-in.
            if (!addInManager.AddIns.Any(addIn => addIn.GetType().Assembly == assembly))
            {
                addInManager.RegisterAssembly(assembly);
            }

            return addInManager.AddIns.Single(addIn => addIn.GetType().Assembly == assembly);
        }

        private static IDevice Device(string encodedType)
        {
            var ldp = new LDP();
            // The package is opened read-only and closed again before the description is edited.
            // The edits therefore only change the document held in memory, never the shipped file.
            ldp.Open(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            // Only the encoded type is overwritten, so every device built here keeps the simulated
            // drive's parameters and its description version of 1.0. Only the family that add-ins
            // test for changes, for example "93CAI01" or "2180F_01".
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        /// <summary>A device identified with the given software version (its description is 1.0).</summary>
        private static IDevice IdentifiedDevice(string encodedType, Version onlineVersion)
        {
            var device = Device(encodedType);
            // The mocked result answers only OnlineSoftwareVersion. Storing it in the connection
            // manager makes the device look identified online without any connection being opened.
            var result = Mock.Of<IIdentificationResult>(r => r.OnlineSoftwareVersion == onlineVersion);
            SystemManager.GetService<IConnectionManager>().StoreIdentificationResult(device, result);
            return device;
        }

        [Fact]
        public void Device9300AddInGivesOnly9300DevicesTheirResetErrorStrategy()
        {
            LoadAddIn("Lanrovel.AddIn.Device9300.FunctionExtension");
            var resetError = SystemManager.GetService<IResetError>();

            Assert.True(resetError.CanResetError(Device("93CAI01")));
            Assert.False(resetError.CanResetError(Device("SIMDRV")));
            // Offline the program does not reset: the strategy runs for connected devices only.
            Assert.False(resetError.ResetError(Device("93CAI01"), 1));
        }

        [Fact]
        public void RemoteMaintenanceDeviceWithOutdatedDescriptionIsWarnedAndTheInformationTabShowsIt()
        {
            LoadAddIn("Lanrovel.AddIn.RemoteMaintenance");
            var outdated = IdentifiedDevice("2180F_01", new Version(2, 1));

            var warning = Assert.IsType<OldDeviceDescriptionSection>(DescriptionInformation.GetDescriptionWarnings(outdated).Single());
            Assert.Equal(new Version(2, 1), warning.OnlineVersion);
            // A newer build (1.0.5) against the 1.0 description gives no warning. A device outside
            // the add-in's family (SIMDRV) gives none even at 2.1. So exactly one warning arises
            // here, and only for the outdated family device.
            Assert.Empty(DescriptionInformation.GetDescriptionWarnings(IdentifiedDevice("2180F_01", new Version(1, 0, 5))));
            Assert.Empty(DescriptionInformation.GetDescriptionWarnings(IdentifiedDevice("SIMDRV", new Version(2, 1))));

            var information = LoadAddIn("Lanrovel.AddIn.Information");
            // Without an open connection the tab is not offered.
            Assert.Null(information.GetControlDescriptions(outdated));
            // The control description is built by hand with the tab's system name and title,
            // because the add-in offers none for an unconnected device.
            var description = SystemManager.GetService<IAddInManager>().CreateAddInControlDescription(information, "Lanrovel.AddIn.Information.Device", "Information", 10000, null);
            var control = information.GetControl(description, outdated);
            // Exactly one control may sit two levels down in the tab; its text names the
            // description's version.
            Assert.Contains("version 1.0", control.AddInControl.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => c.Controls.Cast<System.Windows.Forms.Control>()).Single().Text);
            information.ReleaseAddInControl(control);
        }
    }
}
