/*
 * These tests check the c500 add-in in two ways. Devicec500AddInProgramTests asks the already
 * running program session which tabs it shows for a selected device. Devicec500Tests connects a
 * device built from the SimulatedC550 description to the simulated "Device 3" on the simulation
 * channel. It then drives the add-in's settings container and the reset-error strategy. Each
 * result is checked against the parameter values the simulated drive holds afterwards. The two
 * classes sit in different collections, so the program session and the SystemManager services are
 * each shared only within their own class's collection.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicec500.Basic;
using Lanrovel.ParameterDialogs.Devicec500.Basic.SystemTime;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.MainProgram;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The c500 add-in (123, with 014's settings pages) as the program loads it from its AddIns folder.
    /// </summary>
    [Collection("MainProgram")]
    public class Devicec500AddInProgramTests
    {
        [Fact]
        public void C550GetsItsDiagnosisAndSettingsTabs()
        {
            var program = ProgramSession.Current;
            Assert.Contains("Devicec500AddIn", program.AddIns);
            // The 2550_0001 device must get both the diagnosis and the settings tab, while SIMDRV
            // must not get the settings container, so the tab comes from the add-in and not from
            // the program.
            var tabs = program.SelectDeviceAndListTabs("2550_0001");
            Assert.Contains("Diagnosis: DiagnosisControl", tabs);
            Assert.Contains("Settings: ParameterDialogContainer", tabs);
            Assert.DoesNotContain("Settings: ParameterDialogContainer", program.SelectDeviceAndListTabs("SIMDRV"));
        }
    }

    /// <summary>
    /// The c500 add-in's settings and reset error for the simulated c550 ("Device 3" on the simulation channel).
    /// </summary>
    [Collection("SystemManager")]
    public class Devicec500Tests
    {
        private static IDevice OnlineC550()
        {
            // The descriptions are read in the program's language.
            if (CultureManager.Language == null)
            {
                // The culture is set only when none is chosen yet, so a language set by an earlier
                // test stays in place.
                CultureManager.Language = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            }

            var channel = ProgramDevice.OpenChannel();
            var ldp = new LDP();
            ldp.Open(Path.Combine(ProgramDevice.Folder, "LDP", "SimulatedC550.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedC550.lxd");
            ldp.Close();
            // The simulation reads its c550 once the descriptions can be read (a simulation set up earlier skipped it).
            if (!ProgramDevice.Adapter.Devices.Any(simulated => simulated.Id == "Device 3"))
            {
                ProgramDevice.Adapter.ReadConfigFile(Path.Combine(ProgramDevice.Folder, "Simulation", "SimulatedC550.xml"));
            }

            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);
            // The connection is made for the simulated "Device 3" on the channel opened above.
            // This is why the simulation must hold that device before the connect step.
            SystemManager.GetService<IConnectionManager>().Connect(device, SystemManager.GetService<ICommunication>().CreateConnection(channel, "Device 3").ResultObject);
            return device;
        }

        [Fact]
        public void SystemTimePageWritesTheSynchronisationModeAndUnlocksTheTimeZoneForNone()
        {
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.Devicec500");
            var device = OnlineC550();
            var drive = ProgramDevice.Adapter.GetDevice("Device 3");
            var settings = addIn.GetControlDescriptions(device).Single(description => description.SystemName == "Lanrovel.c550.Settings");
            using (var container = (ParameterDialogContainer)addIn.GetControl(settings, device))
            {
                // Only the two top nodes are compared, and the basic page is the one shown first.
                Assert.Equal(new[] { "Basic setup", "Communication" }, container.DialogNodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.IsType<BasicControl>(container.CurrentDialog);
                Assert.True(container.NavigateTo("PdIdSystemTime"));
                var page = Assert.IsType<SystemTimeControl>(container.CurrentDialog);
                // Showing the container starts reading the page's values from the device. The mode
                // box holds "0" only once that read has arrived, which the test waits up to 5
                // seconds for. At mode 0 the time zone is locked.
                container.OnShowAddInControl();
                var mode = (ParameterControl)page.Controls.Find("parameterControl0x245BSub1", true).Single();
                var timeZone = (ParameterControl)page.Controls.Find("parameterControl0x245BSub2", true).Single();
                var box = (TextBox)mode.Controls.Find("textBoxValue", false).Single();
                Assert.True(SpinWait.SpinUntil(() => box.Text == "0", 5000));
                Assert.False(timeZone.AllowEdit);

                box.Text = "2";
                // The protected OnKeyDown is called through reflection with Enter, as a user's key
                // press would. This commits the typed value, so "2" is written to index 0x245B,
                // subindex 1, of the simulated drive as a byte.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });

                Assert.True(SpinWait.SpinUntil(() => Equals(drive.GetParameterValue(new IndexId(0x245B, 1)), (byte)2), 5000));
                // Without synchronisation (2) the time zone is the user's to set.
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return timeZone.AllowEdit; }, 5000));
                // The container is hidden before it is disposed by the using block, mirroring how
                // the program leaves a tab.
                container.OnHideAddInControl();
            }
        }

        [Fact]
        public void ResetErrorWritesTheControllersErrorReset()
        {
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.Devicec500");
            var resetError = SystemManager.GetService<IResetError>();
            var device = OnlineC550();
            var drive = ProgramDevice.Adapter.GetDevice("Device 3");

            // Unlike the offline case in DeviceAddInTests, the device here is connected.
            // ResetError therefore returns true, and the strategy's write can be seen as byte 1 at
            // index 0x2841, subindex 0, of the simulated drive.
            Assert.True(resetError.CanResetError(device));
            Assert.True(resetError.ResetError(device, 0));
            Assert.Equal((byte)1, drive.GetParameterValue(new IndexId(0x2841, 0)));
        }
    }
}
