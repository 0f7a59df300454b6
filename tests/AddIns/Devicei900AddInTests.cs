/*
 * Checks what the device add-in adds once it is loaded: the tabs the running program shows, and
 * the factory-settings, error-text export, application-credit and application-upload function
 * extensions, plus the dialogs the diagnosis tab opens. Each extension test builds a device whose
 * encoded type is set to "1900#01", so the function-strategy manager returns the add-in's strategy
 * for that device. The UI tests drive dialogs with a Windows Forms timer that polls
 * Application.OpenForms, because the call under test does not return until its dialog is accepted
 * or closed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTextsExportManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.GuiCommon;
using Lanrovel.Tests.MainProgram;
using DorsaVo;
using LanrovelDocumentPackage;
using Moq;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The i900 add-in (043) as the program loads it from its AddIns folder, for the simulated drive described as an i900.
    /// </summary>
    [Collection("MainProgram")]
    public class Devicei900AddInProgramTests
    {
        [Fact]
        public void I900GetsItsDiagnosisAndSettingsTabs()
        {
            var program = ProgramSession.Current;
            Assert.Contains("DeviceI900AddIn", program.AddIns);
            // The expected entries pair a tab text with a control type name, so both the tab and
            // the control behind it are checked.
            var tabs = program.SelectDeviceAndListTabs("1900#01");
            Assert.Contains("Diagnosis: DiagnosisControl", tabs);
            Assert.Contains("Settings: ParameterDialogContainer", tabs);
        }
    }

    /// <summary>
    /// The i900 add-in's function extensions, for the shipped simulated descriptions under an i900 encoded type.
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei900FunctionExtensionTests
    {
        private static readonly string Folder = Path.GetDirectoryName(typeof(Devicei900FunctionExtensionTests).Assembly.Location);

        /// <summary>
        /// The add-in is loaded first, so its strategies are registered before the device they are
        /// looked up for exists. The package is closed straight after its main document is taken,
        /// and that document is still used afterwards.
        /// </summary>
        private static IDevice I900(string package)
        {
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI900");
            var file = Path.Combine(Folder, "LDP", package + ".ldp");
            var ldp = new LDP();
            ldp.Open(file, FileAccess.Read);
            var lxd = ldp.GetMainDocument(package + ".lxd");
            ldp.Close();
            // As an i900's package holds it: its encoded type, and parameter groups (here none).
            lxd.FileInfo = new FileInfo(file);
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = "1900#01";
            // The instance is not kept; it is created only for what its constructor does with
            // lxd.Device.
            new LXDParameterGroupList(lxd.Device);
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            // The device created here is what GetFunctionStrategy is later keyed on.
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        [Fact]
        public void OfflineFactoryResetWritesTheDefaults()
        {
            var device = I900("SimulatedI500");
            var parameters = SystemManager.GetService<IParameterManager>();
            // The statusword is set to 1 first, so the final check can pass only if the reset
            // really overwrote it.
            var statusword = parameters.GetParameter(device, new IndexId(0x6041, 0));
            parameters.Write(parameters.CreateParameterValue(statusword, (ushort)1));

            var extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IFactorySettingsFunctionExtension>(device);
            // The offline variant of the reset option control is expected, and it is identified by
            // its type name.
            Assert.Equal("ResetOptionsControli900Offline", extension.GetResetOptionControl.GetType().Name);
            var transfer = extension.GetFactorySettingsTransfer(device);
            // The mocked handler ignores every notification, so the outcome is judged only by
            // State and the parameter value.
            transfer.Execute(Mock.Of<ITransferMessageHandler>());

            Assert.Equal(TransferState.Completed, transfer.State);
            // Convert.ToInt32 accepts the value whatever numeric type the parameter manager
            // returns it as.
            Assert.Equal(32816, System.Convert.ToInt32(parameters.Read(statusword).ParameterValue.Value));
        }

        [Fact]
        public void ErrorTextExportWritesTheDescriptionsErrors()
        {
            var device = I900("SimulatedDrive");
            var file = Path.Combine(Path.GetTempPath(), "i900-error-texts.txt");
            // Deleting the file first makes the final read depend on this run's export.
            // File.Delete does nothing when the file is absent.
            File.Delete(file);
            var answered = false;
            // Timer ticks run on the UI thread while the export's dialog pumps messages, so the
            // handler can find and answer that dialog.
            using (var timer = new Timer { Interval = 100 })
            {
                // The export asks for the file in a save dialog: the path is typed and the dialog accepted, as is
                // its question whether to save there.
                timer.Tick += (sender, e) =>
                {
                    // Takes the last visible form that has an accept button, which is the most
                    // recently opened dialog.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.AcceptButton != null);
                    // Until the first answer, only the form titled "Save Error Text File" is acted
                    // on. After that, any accepting dialog is accepted, such as the follow-up
                    // question.
                    if (dialog != null && (answered || dialog.Text == "Save Error Text File"))
                    {
                        if (!answered)
                        {
                            // The path is typed into the dialog's editable combo box, which
                            // FindComboBox locates.
                            FindComboBox(dialog).Text = file;
                        }

                        answered = true;
                        // BeginInvoke defers the click until the tick handler has returned, so the
                        // dialog closes from the message loop and not from inside the timer event.
                        dialog.BeginInvoke((System.Action)dialog.AcceptButton.PerformClick);
                    }
                };
                timer.Start();
                // This call returns only after both dialogs are dismissed. The timer is disposed
                // when the using block ends.
                Assert.True(SystemManager.GetService<IExportProvider>().WriteExportErrorFile(new[] { device }));
            }

            Assert.Contains("Overtemperature", File.ReadAllText(file));
        }

        [Fact]
        public void ApplicationCreditIsReadFromTheDeviceNotTheProject()
        {
            // 0x2012:2 holds five credits in the project; the device, offline, cannot be read: none to count on.
            var device = FieldbusDrive.Create(FieldbusDrive.Record(0x2012, "Application credit", FieldbusDrive.Entry(2, "Available credit", "UNSIGNED_32", 5)), "1900#01");
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI900");
            var credit = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IApplicationFilesTransferExtension>(device);
            // HasApplicationCredit is true, yet the count is 0 and not the project's 5, so the
            // value comes from the device.
            Assert.True(credit.HasApplicationCredit);
            Assert.Equal(0u, credit.AvailableApplicationCredit);
        }

        [Fact]
        public void DeviceApplicationUploadFailsWhereTheDeviceCannotBuildItsArchive()
        {
            // The upload (041's UploadManager runs it) first has the device build its application archive over 0x2022:42; offline it cannot.
            var device = FieldbusDrive.Create("", "1900#01");
            DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI900");
            var transfer = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationUpload>(device).GetDeviceApplicationUploadTransfer(device);
            var handler = new Mock<ITransferMessageHandler>();
            transfer.Execute(handler.Object);

            Assert.Equal(TransferState.Failed, transfer.State);
            // The handler must have been told of the failure with a message that starts with the
            // failing command.
            handler.Verify(messages => messages.NotifyError(transfer, It.Is<string>(message => message.StartsWith("I2022Command 42 failed"))));
        }

        /// <summary>
        /// Depth-first search. It returns the control itself when it is an editable
        /// (DropDown-style) ComboBox, otherwise the first match among its children, or null when
        /// there is none.
        /// </summary>
        private static Control FindComboBox(Control control) =>
            (control as ComboBox)?.DropDownStyle == ComboBoxStyle.DropDown ? control : control.Controls.Cast<Control>().Select(FindComboBox).FirstOrDefault(found => found != null);
    }

    /// <summary>
    /// The i900's diagnosis tab as its add-in creates it, for the simulated i900 identified online.
    /// </summary>
    [Collection("SystemManager")]
    public class Devicei900DiagnosisTests
    {
        [Fact]
        public void IoDiagnosisShowsTheDigitalInputsOfTheDevice()
        {
            var device = SimulatedI900.Online();
            // DI1 and DI3 set in the device's digital inputs (0x60FD); the I/O terminal button is the tool strip's third.
            ProgramDevice.Adapter.GetDevice(SimulatedI900.ConnectionPath).SetParameterValue(new IndexId(0x60FD, 0), (1u << 16) | (1u << 18));
            var states = OpenDialog(device, tab => FieldbusDrive.Find<ToolStrip>(tab, "toolStrip").Items[2].PerformClick(), "IoDiagnosisForm", dialog =>
            {
                // Bits 16 to 19 of 0x60FD each have an LED named by index, subindex and bit. The
                // written value 0x50000 sets bits 16 and 18, so the expected states are true,
                // false, true, false.
                var leds = Enumerable.Range(16, 4).Select(bit => FieldbusDrive.Find<LedControl>(dialog, "ledControl_60FD_000_" + bit)).ToArray();
                // Waits for the first LED to light, because the dialog reads the inputs from the
                // device after it opens and an immediate read could show every LED off.
                FieldbusDrive.WaitFor(() => leds[0].LedState);
                return leds.Select(led => led.LedState).ToArray();
            });
            Assert.Equal(new[] { true, false, true, false }, states);
        }

        [Fact]
        public void DeviceIdentificationShowsTheProductName()
        {
            // Item index 3 is the tool strip's fourth item, which opens DeviceIdentificationForm.
            // Its type label must show the simulated device's product name.
            Assert.Equal("Simulated i900", OpenDialog(SimulatedI900.Online(), tab => FieldbusDrive.Find<ToolStrip>(tab, "toolStrip").Items[3].PerformClick(), "DeviceIdentificationForm",
                dialog => FieldbusDrive.Find<Control>(dialog, "parameterDialogLabelType").Text));
        }

        /// <summary>
        /// Shows the device's diagnosis tab, clicks on it and reads the dialog the click opens before closing it.
        /// </summary>
        internal static T OpenDialog<T>(IDevice device, System.Action<Control> click, string dialogType, System.Func<Form, T> read)
        {
            // Exactly one diagnosis description must exist for the device; Single throws
            // otherwise.
            var addIn = DeviceAddInTests.LoadAddIn("Lanrovel.AddIn.DeviceI900");
            var diagnosis = addIn.GetControlDescriptions(device).Single(description => description.SystemName == "Lanrovel.i900.Diagnosis");
            var result = default(T);
            // The usings are disposed in reverse order: timer, then form, then the OnTestThread
            // scope.
            using (FieldbusDrive.OnTestThread())
            using (var form = new Form())
            using (var timer = new Timer { Interval = 100 })
            {
                // The tab is placed on a shown form so that its tool-strip items can be clicked.
                var tab = (DiagnosisMainControl)addIn.GetControl(diagnosis, device);
                form.Controls.Add(tab);
                form.Show();
                timer.Tick += (sender, e) =>
                {
                    // The dialog is matched by type name. The timer is stopped before read runs,
                    // so read runs only once.
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && open.GetType().Name == dialogType);
                    if (dialog != null)
                    {
                        timer.Stop();
                        result = read(dialog);
                        // result is set only if the dialog appears while click is still running;
                        // otherwise default(T) is returned.
                        dialog.Close();
                    }
                };
                timer.Start();
                click(tab);
            }

            return result;
        }
    }
}
