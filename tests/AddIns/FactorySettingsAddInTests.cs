/*
 * Checks the device-family add-ins in two ways: through the running program's add-in list and tab
 * texts, and through the factory-settings extensions they register. The factory-settings tests
 * build each device from one packaged description, changing only its encoded type. The function
 * strategy manager then answers per device with a family's extension class, or with null for a
 * type no loaded add-in claims. The i700 test writes a value first, runs the offline reset
 * transfer, and reads the parameter back to see the reset's effect.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.MainProgram;
using LanrovelDocumentPackage;
using Moq;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The i700 (097) and 8400 (029) add-ins as the program loads them from its AddIns folder.
    /// </summary>
    [Collection("MainProgram")]
    public class DeviceFamilyAddInTabTests
    {
        [Fact]
        public void I700GetsItsDiagnosisTabAnd8400AddInIsLoaded()
        {
            var program = ProgramSession.Current;
            Assert.Contains("Devicei700AddIn", program.AddIns);
            Assert.Contains("Device8400AddIn", program.AddIns);
            Assert.Contains("Diagnosis", program.DeviceTabTexts("69070001"));
            // The 8400 add-in has no tabs of its own.
            Assert.DoesNotContain("Diagnosis", program.DeviceTabTexts("E84AVSCE"));
        }
    }

    /// <summary>
    /// The factory-settings extensions the add-ins register, for devices described by the shipped simulated
    /// i500's description (index parameters with defaults) under the family's encoded type.
    /// </summary>
    [Collection("SystemManager")]
    public class FactorySettingsAddInTests
    {
        private static readonly IndexId Statusword = new IndexId(0x6041, 0);

        /// <summary>
        /// Opens the package read-only and takes its main document. It closes the package before
        /// changing the encoded type and creating the description and device from the document, so
        /// each call gives a fresh device of the chosen family.
        /// </summary>
        private static IDevice Device(string encodedType)
        {
            var ldp = new LDP();
            ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(FactorySettingsAddInTests).Assembly.Location), "LDP", "SimulatedI500.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedI500.lxd");
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        [Fact]
        public void I700OfflineFactoryResetWritesTheDefaults()
        {
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI700");
            var device = Device("69070001");
            var parameters = SystemManager.GetService<IParameterManager>();
            var statusword = parameters.GetParameter(device, Statusword);
            // Writing 1 first gives the reset a known value to replace, so the later read shows
            // whether the transfer wrote the description's default.
            parameters.Write(parameters.CreateParameterValue(statusword, (ushort)1));
            Assert.Equal(1, System.Convert.ToInt32(parameters.Read(statusword).ParameterValue.Value));

            var extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IFactorySettingsFunctionExtension>(device);
            Assert.True(extension.CanFactorySettingsOffline);
            Assert.Equal("ResetOptionsControli700Offline", extension.GetResetOptionControl.GetType().Name);
            var transfer = extension.GetFactorySettingsTransfer(device);
            // State is asserted right after Execute returns, so this test relies on the transfer
            // having finished within the call; the mocked handler only gives the transfer
            // something to report to.
            transfer.Execute(Mock.Of<ITransferMessageHandler>());

            Assert.Equal(TransferState.Successful, transfer.State);
            Assert.Equal(32816, System.Convert.ToInt32(parameters.Read(statusword).ParameterValue.Value));
            // The same description under the simulated i500's encoded type gets no
            // factory-settings extension, so the i700 extension is chosen by encoded type alone.
            Assert.Null(SystemManager.FunctionStrategyManager.GetFunctionStrategy<IFactorySettingsFunctionExtension>(Device("SIMI500")));
        }

        [Fact]
        public void I700OnlineResetOptionsLockTheLogbookWhileTheParameterSetIsReset()
        {
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI700");
            // The control type is looked up by its full name in the loaded add-in's assembly and
            // built with the device as the single constructor argument.
            var type = addIn.GetType().Assembly.GetType("Lanrovel.AddIn.DeviceI700.FunctionExtensions.ResetOptionsControl");
            using (var control = (Control)System.Activator.CreateInstance(type, Device("69070001")))
            {
                // Find searches nested controls; Single fails the test if the box is missing or
                // found twice.
                var logbook = (CheckBox)control.Controls.Find("checkBoxDeleteLogbook", true).Single();
                Assert.True(logbook.Checked);
                Assert.False(logbook.Enabled);
            }
        }

        [Fact]
        public void Device8400AddInGivesEachLineItsFactorySettings()
        {
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.Device8400.FunctionExtensions");
            var strategies = SystemManager.FunctionStrategyManager;

            // Two 8400 encoded types give two different extension classes, and the i500 type gives
            // none.
            Assert.Equal("FactorySettingsFunctionExtension8400", strategies.GetFunctionStrategy<IFactorySettingsFunctionExtension>(Device("E84AVSCE")).GetType().Name);
            Assert.Equal("FactorySettingsFunctionExtension8400Baseline", strategies.GetFunctionStrategy<IFactorySettingsFunctionExtension>(Device("E84AFGB1")).GetType().Name);
            Assert.Null(strategies.GetFunctionStrategy<IFactorySettingsFunctionExtension>(Device("SIMI500")));
            // The 8400 resets online only; its options control offers the CAN node reset.
            var extension = strategies.GetFunctionStrategy<IFactorySettingsFunctionExtension>(Device("E84AVSCE"));
            Assert.False(extension.CanFactorySettingsOffline);
            Assert.NotNull(extension.GetResetOptionControl.Controls.Find("checkBoxCanResetNode", true).SingleOrDefault());
        }
    }
}
