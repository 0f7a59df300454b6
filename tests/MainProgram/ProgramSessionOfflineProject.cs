using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.DeviceInsertionControls;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Setup.Frame.License;
using Microsoft.Win32;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The File menu on a project of offline devices: a parameter set uploaded from the simulated i500 (the
    /// simulation's "Device 2", with the description its identification finds) and opened, saved and opened again.
    /// </summary>
    public partial class ProgramSession
    {
        private static readonly IndexId SpeedFilterTime = new IndexId(0x2904, 0);

        /// <summary>
        /// Sets the i500's speed filter time, uploads its parameter set into a file of the folder given and opens
        /// the folder with File > Open in the project of a new start (no devices, no offline data).
        /// </summary>
        /// <returns>The product of the offline device opened and its speed filter time.</returns>
        public string[] UploadAndOpen(string folder, int value)
        {
            var description = SystemManager.GetService<IDescriptionManager>().DeviceDescriptions.Single(d => d.Identity.EncodedType == "i500_0001");
            WithOnlineDrive(device =>
            {
                var drive = Simulation.GetDevice("Device 2");
                var before = drive.GetParameterValue(SpeedFilterTime);
                drive.SetParameterValue(SpeedFilterTime, (ushort)value);
                Answer("UploadCommand",
                    form => Click(form as UploadSelectionForm, form?.AcceptButton),
                    form => Click(form as GenericTransferForm, Find<Button>(form, "applyButton", button => button.Enabled)),
                    form => SaveAs(form, Path.Combine(folder, "i500.gdc")));
                drive.SetParameterValue(SpeedFilterTime, before);
                return 0;
            }, SystemManager.GetService<IDeviceManager>().CreateDevice(description), "Device 2");
            var projectManager = SystemManager.GetService<IProjectManager>();
            foreach (var device in projectManager.GetElementsByType<IDevice>(projectManager.CurrentProject, true))
            {
                projectManager.Remove(device);
            }

            var opened = OpenInNewStart(folder);
            return new[] { SystemManager.GetService<IDescriptionManager>().GetDescription(opened).ProductName, SpeedFilterTimeOf(opened) };
        }

        /// <summary>
        /// With the folder of <see cref="UploadAndOpen"/> open: sets the offline device's speed filter time and
        /// saves it with Save as into a file of the target folder; then opens the target folder in a new start.
        /// </summary>
        /// <returns>The speed filter time of the device opened from the target folder.</returns>
        public string SaveDeviceAsAndOpenAgain(string target, int value)
        {
            SelectOfflineDeviceWithSpeedFilterTime(value);
            Answer("SaveAsCommand", form => SaveAs(form, Path.Combine(target, "line.gdc")));
            return SpeedFilterTimeOf(OpenInNewStart(target));
        }

        /// <summary>
        /// With the folder of <see cref="UploadAndOpen"/> open and a trial registered as a setup registers it: sets
        /// the offline device's speed filter time and runs Save copy as, choosing the target folder; then opens the
        /// target folder in a new start. The trial is removed again afterwards.
        /// </summary>
        /// <returns>The folder the project keeps after the copy, and the speed filter time of the device opened
        /// from the target folder.</returns>
        public string[] SaveCopyAsAndOpenTheCopy(string target, int value)
        {
            var licenseAccess = new LicenseAccess();
            licenseAccess.Register(licenseAccess.CreateLicense(Environment.UserName, "Example", string.Empty, true));
            try
            {
                SelectOfflineDeviceWithSpeedFilterTime(value);
                Answer("SaveCopyAsCommand", form => ChooseFolder(form, target));
                var kept = OfflineFrameFacade.GetSourceDirectory(OfflineFrameFacade.OfflineFolderRoot).FullName;
                return new[] { kept, SpeedFilterTimeOf(OpenInNewStart(target)) };
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Lanrovel\Licenses", false);
            }
        }

        private static void SelectOfflineDeviceWithSpeedFilterTime(int value)
        {
            var device = OfflineFrameFacade.OfflineDevices.Single();
            // As the user enters it.
            ParameterManager.Write(ParameterManager.Parse(ParameterManager.GetParameter(device, SpeedFilterTime), value.ToString()).Value);
            SystemManager.GetService<INavigator>().SelectElement(device);
        }

        /// <summary>
        /// File > Open of the folder in the open dialog, in a project without offline data as a new start has it.
        /// </summary>
        /// <returns>The device opened.</returns>
        private IDevice OpenInNewStart(string folder)
        {
            OfflineFrameFacade.CloseOfflineData();
            Answer("OpenCommand", form =>
            {
                var dialog = form as DevicesInsertionForm;
                dialog?.ShowDirectory(new DirectoryInfo(folder));
                return Click(dialog, dialog == null ? null : Descendants(dialog).OfType<Button>().First(button => button.Text == "Open"));
            });
            return OfflineFrameFacade.OfflineDevices.Single();
        }

        private static string SpeedFilterTimeOf(IDevice device) =>
            ParameterManager.Read(ParameterManager.GetParameter(device, SpeedFilterTime), ParameterValueDataSource.OfflineValue).ParameterValue.ValueText;
    }
}
