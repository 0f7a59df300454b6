/*
 * Two groups of i500 tests are here. Devicei500AddInProgramTests drives the running program
 * through the shared ProgramSession and checks its tabs, its fault reset and its online factory
 * reset. Devicei500SettingsTests builds its own i500 device from the simulated description and
 * loads the add-in directly. It takes the settings container, connects the device to "Device 2" on
 * the simulation channel and works the pages as a user would. Those tests navigate to a page, show
 * the container, wait for a control to show the drive's value, type a new value and poll the
 * simulated drive until it holds it. They end by hiding the container before it is disposed.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Basic;
using Lanrovel.Gui.MotorAndEncoder;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.InhibitStartStop;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.SetpointSelection;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.GuiCommon;
using Lanrovel.Tests.MainProgram;
using LanrovelDocumentPackage;
using Moq;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The i500 add-in (001, with 019's settings pages and 137's diagnosis tab) as the program loads it from its
    /// AddIns folder.
    /// </summary>
    [Collection("MainProgram")]
    public class Devicei500AddInProgramTests
    {
        /// <summary>
        /// Each tab entry pairs the tab's title with its control's type name. SIMDRV is the
        /// negative case and must not get the i500 settings container.
        /// </summary>
        [Fact]
        public void I500GetsItsDiagnosisAndSettingsTabs()
        {
            var program = ProgramSession.Current;
            Assert.Contains("Devicei500AddIn", program.AddIns);
            var tabs = program.SelectDeviceAndListTabs("i500_0001");
            Assert.Contains("Diagnosis: DiagnosisControl", tabs);
            Assert.Contains("Settings: ParameterDialogContainer", tabs);
            // The i400 add-in, beside the i500 one whose extensions it reuses, gives an i400 the same tabs.
            Assert.Contains("Settings: ParameterDialogContainer", program.SelectDeviceAndListTabs("i400_0001"));
            Assert.DoesNotContain("Settings: ParameterDialogContainer", program.SelectDeviceAndListTabs("SIMDRV"));
        }

        [Fact]
        public void ResetFaultClearsTheFaultOfTheSimulatedI500()
        {
            // Reset fault runs the add-in's strategy: a rising edge of the control word's fault-reset bit.
            Assert.Equal(new[] { (int)DriveFaultState.DriveFaulted, (int)DriveFaultState.DriveNotFaulted, 0 }, ProgramSession.Current.ResetFaultOfSimulatedI500());
        }

        [Fact]
        public void FactoryResetOnlineWithOptionsLoadsTheDefaultsOrTheSavedSet()
        {
            // As offered, the reset loads the factory setting: sequencer mode and stop method at their defaults. With
            // "Load saved parameter set" the sequencer mode saved before keeps its value; the stop method, changed
            // after the save, goes back.
            var completed = (int)Lanrovel.Model.DataTransferManager.TransferState.Completed;
            // The array holds two groups of three: transfer state, sequencer mode and stop method.
            // The plain reset gives Completed, 0, 0. The reset with the saved set gives Completed,
            // 3, 0, where 3 is the sequencer mode kept from the save.
            Assert.Equal(new[] { completed, 0, 0, completed, 3, 0 }, ProgramSession.Current.FactoryResetSimulatedI500Online());
        }
    }

    /// <summary>
    /// The i500 add-in's settings tab for the simulated i500 (its description under an i500 encoded type).
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei500SettingsTests
    {
        /// <summary>
        /// The test assembly's own directory; the simulated description package is looked for in
        /// its LDP subfolder.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(typeof(Devicei500SettingsTests).Assembly.Location);

        /// <summary>
        /// Each call opens the package read-only, builds a fresh description and returns a new,
        /// unconnected device, so tests share no device object.
        /// </summary>
        private static IDevice I500()
        {
            var ldp = new LDP();
            ldp.Open(Path.Combine(Folder, "LDP", "SimulatedI500.ldp"), FileAccess.Read);
            // The simulated drive ("Device 2") is found by its own description.
            SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp);
            // The main document is read while the package is still open, since the package is
            // closed on the next line.
            var lxd = ldp.GetMainDocument("SimulatedI500.lxd");
            ldp.Close();
            // Setting the encoded type before the description is created makes the i500 add-in
            // take this simulated drive for an i500, the same type the program tests select.
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = "i500_0001";
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        /// <summary>
        /// Single throws unless the add-in offers exactly one control description with this system
        /// name. The caller owns and disposes the returned container.
        /// </summary>
        private static ParameterDialogContainer Settings(IDevice device)
        {
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.Devicei500");
            var settings = addIn.GetControlDescriptions(device).Single(description => description.SystemName == "Lanrovel.i500.Settings");
            return (ParameterDialogContainer)addIn.GetControl(settings, device);
        }

        /// <summary>
        /// The device is attached to the simulated drive at path "Device 2". The connection's
        /// ResultObject is used as it comes, without a check of the result.
        /// </summary>
        private static void Connect(IDevice device)
        {
            if (CultureManager.Language == null)
            {
                CultureManager.Language = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            }

            // The channel comes from ProgramDevice, whose Adapter the tests also read to check
            // what the drive holds.
            var channel = ProgramDevice.OpenChannel();
            SystemManager.GetService<IConnectionManager>().Connect(device, SystemManager.GetService<ICommunication>().CreateConnection(channel, "Device 2").ResultObject);
        }

        /// <summary>Types a value into a parameter control's box and confirms it, as the user does.</summary>
        private static void Enter(TextBox box, string text)
        {
            box.Text = text;
            // OnKeyDown is protected, so it is called through reflection with the Enter key.
            // Setting Text alone only changes the box, while the key lets the control commit the
            // value as the user's Enter would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        [Fact]
        public void SettingsTreeOfAnI500IsBuiltByDefines()
        {
            using (var container = Settings(I500()))
            {
                // Single requires one root node, the overview page.
                var root = container.DialogNodes.Cast<TreeNode>().Single();
                Assert.Equal(Defines.PdIdOverview, root.Name);
                // The flattening takes the root's children and their children only; an id nested
                // deeper would not be found.
                var ids = root.Nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(node.Nodes.Cast<TreeNode>())).Select(node => node.Name).ToList();
                Assert.Contains(Defines.PdIdQuickStopSetup, ids);
                Assert.Contains(Defines.PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup, ids);
            }
        }

        [Fact]
        public void SettingsPageShowsAndWritesAParameter()
        {
            var device = I500();
            Connect(device);
            // The simulation's own object for the drive, read directly so the check does not go
            // through the program's parameter path.
            var drive = ProgramDevice.Adapter.GetDevice("Device 2");
            using (var container = Settings(device))
            {
                Assert.True(container.NavigateTo(Defines.PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup));
                var page = Assert.IsType<InhibitingStartingStoppingControl>(container.CurrentDialog);
                // The container is shown only after the page is current, as the program shows a
                // tab. The box is then polled for up to five seconds for the drive's value 0.
                container.OnShowAddInControl();
                // The control's name carries the parameter it edits: 2838_003 is index 0x2838,
                // subindex 3, the one checked below.
                var stopMethod = (ParameterControl)page.Controls.Find("parameterControl_2838_003", true).Single();
                var box = (TextBox)stopMethod.Controls.Find("textBoxValue", false).Single();
                Assert.True(SpinWait.SpinUntil(() => box.Text == "0", 5000));

                Enter(box, "2");

                // The parameter manager writes on a worker thread.
                Assert.True(SpinWait.SpinUntil(() => Equals(drive.GetParameterValue(new IndexId(0x2838, 3)), (byte)2), 5000));
                container.OnHideAddInControl();
            }
        }

        [Fact]
        public void AdvancedMotorSetupNamesTheCalibrationParametersTheDeviceLacks()
        {
            var device = I500();
            Connect(device);
            using (var container = Settings(device))
            {
                Assert.True(container.NavigateTo(Defines.PdIdAdvancedMotorSetup));
                var page = Assert.IsType<AdvMotSetupControl>(container.CurrentDialog);
                container.OnShowAddInControl();

                // Online and writable, the energized calibration may start; the simulated i500 lacks its parameters.
                var energized = (Button)page.Controls.Find("btnEnergized", true).Single();
                // The button must be enabled before clicking it means anything.
                Assert.True(energized.Enabled);
                string message = null;
                // The click is the action and the handler gets the AbortMessageForm. It joins
                // every label's text with spaces and closes the dialog so the test does not stay
                // blocked on it.
                FieldbusDrive.AnswerDialog<AbortMessageForm>(
                    () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(energized, new object[] { System.EventArgs.Empty }),
                    dialog =>
                    {
                        message = string.Join(" ", dialog.Controls.OfType<Label>().Select(label => label.Text));
                        dialog.Close();
                    });
                // 0x282B:1 is the control source the basic setup test writes on this drive, so it
                // exists. It must not be named among the missing parameters, while 0x2823:1 must
                // be.
                Assert.Contains(new IndexId(0x2823, 1).ToString(), message);
                Assert.DoesNotContain(new IndexId(0x282B, 1).ToString(), message);
                container.OnHideAddInControl();
            }
        }

        [Fact]
        public void CalibrationWizardStartsTheAxisItIsOpenedFor()
        {
            var communication = new Mock<IParameterCommunication>();
            using (var wizard = new IdentifyMotorParameterWizardForm())
            {
                // The second axis, whose objects lie 0x800 above the first's.
                var device = I500();
                wizard.Initialize(device, 0x800, CalibrationType.Energized, false);
                // The private communication field is replaced after Initialize, so the mock is the
                // one in place when Start is clicked.
                typeof(IdentifyMotorParameterWizardForm).GetField("parameterCommunication", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, communication.Object);
                var start = (Button)wizard.Controls.Find("btnStart", true).Single();
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(start, new object[] { System.EventArgs.Empty });

                // 0x3022 is 0x2822 plus the axis offset 0x800. The first axis' object 0x2822:31
                // must not be written at all.
                communication.Verify(c => c.WriteByte(device, new IndexId(0x3022, 31), 1));
                communication.Verify(c => c.WriteByte(It.IsAny<IDevice>(), new IndexId(0x2822, 31), It.IsAny<byte>()), Times.Never());
            }
        }

        [Fact]
        public void DigitalInputsWithTheSameFunctionAreAWarningOnADeviceWithoutTheInputMode()
        {
            // Two inputs set to the same function; the device lacks the mode 0x2630:2.
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x2631, "Function list", FieldbusDrive.Entry(1, "Input 1", "UNSIGNED_8", 13) + FieldbusDrive.Entry(2, "Input 2", "UNSIGNED_8", 13)));
            var warned = false;
            using (var indicator = new MultipleDigitalInputWarningIndicator(device))
            {
                // The handler keeps the latest CanIndicateWarning. The wait passes once any event
                // reports true, and fails after five seconds otherwise.
                indicator.IndicateWarning += (sender, e) => warned = e.CanIndicateWarning;
                Assert.True(SpinWait.SpinUntil(() => warned, 5000));
            }
        }

        [Fact]
        public void SequencerPagesOpenOnAnI500WithASequencer()
        {
            // No connection is made: opening the sequencer pages needs only the device's
            // description.
            using (var container = Settings(I500()))
            {
                Assert.True(container.NavigateTo(Defines.PdIdSequencer));
                Assert.IsType<SequencerControl>(container.CurrentDialog);
                Assert.True(container.NavigateTo(Defines.PdIdSequencerBasicSetup));
                Assert.IsType<BasicSetupControl>(container.CurrentDialog);
                Assert.True(container.NavigateTo(Defines.PdIdSequencerSegmentsSetup));
                var segments = Assert.IsType<SegmentsSetupControl>(container.CurrentDialog);
                // The search is recursive, because the segments grid may sit inside nested
                // controls.
                Assert.NotEmpty(segments.Controls.Find("grid", true).OfType<ParameterDataGridView>());
            }
        }

        [Fact]
        public void AnalogOutputPageOpensWithItsMinMaxControlsBoundToTheDevice()
        {
            // The page hands its min/max controls the device before it binds their monitors.
            using (var container = Settings(I500()))
            {
                Assert.True(container.NavigateTo(Defines.PdIdAnalogOutputSetup));
                Assert.IsType<Lanrovel.Gui.Deviceixxx.ParameterDialogs.AnalogOutput.AnalogOutputControl>(container.CurrentDialog);
            }
        }

        [Fact]
        public void BasicSetupPageShowsAndWritesTheControlSource()
        {
            // This control's name does not follow the index_subindex pattern of the others, so the
            // name is passed in with the parameter it edits.
            PageShowsAndWrites<BasicControl>(Defines.PdIdBasicSetup, "parameterControl_282B_1_Flexible", new IndexId(0x282B, 1));
        }

        [Fact]
        public void SetpointSelectionPageShowsAndWritesTheInputFunction()
        {
            PageShowsAndWrites<SetpointSelectionControl>(Defines.PdIdSetpointSelection, "parameterControl_2630_002", new IndexId(0x2630, 2));
        }

        /// <summary>
        /// Opens a page of the connected simulated i500's settings, waits for the parameter control to show the drive's
        /// value and enters another one, which the drive then holds.
        /// </summary>
        private static void PageShowsAndWrites<TPage>(string pageId, string controlName, IndexId parameter)
        {
            // Connecting before building the container follows the order of the other tests that
            // show and write values.
            var device = I500();
            Connect(device);
            var drive = ProgramDevice.Adapter.GetDevice("Device 2");
            using (var container = Settings(device))
            {
                Assert.True(container.NavigateTo(pageId));
                var page = Assert.IsType<TPage>(container.CurrentDialog);
                container.OnShowAddInControl();
                // TPage carries no constraint, so the page is cast through object to Control to
                // search its controls.
                var control = (ParameterControl)((Control)(object)page).Controls.Find(controlName, true).Single();
                var box = (TextBox)control.Controls.Find("textBoxValue", false).Single();
                // Other tests on the simulated drive may have changed the value: the page shows the drive's.
                var shown = drive.GetParameterValue(parameter).ToString();
                Assert.True(SpinWait.SpinUntil(() => box.Text == shown, 5000));

                // The written value always differs from the shown one. A shown "1" writes 2, and
                // anything else, such as "0", writes 1. Both are bytes so the Equals check below
                // can match.
                var written = shown == "1" ? (byte)2 : (byte)1;
                Enter(box, written.ToString());

                Assert.True(SpinWait.SpinUntil(() => Equals(drive.GetParameterValue(parameter), written), 5000));
                container.OnHideAddInControl();
            }
        }
    }
}
