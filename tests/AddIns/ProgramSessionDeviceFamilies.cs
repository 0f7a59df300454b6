using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The tabs the program offers a device of a family (the shipped simulated drive's description under the
    /// family's encoded type), as it shows them for a selected element.
    /// </summary>
    public partial class ProgramSession
    {
        public string[] DeviceTabTexts(string encodedType)
        {
            var ldp = new global::LanrovelDocumentPackage.LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = encodedType;
            var description = (Lanrovel.Model.Device.IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            mainForm.ShowAddInTabs(SystemManager.GetService<IDeviceManager>().CreateDevice(description));
            return mainForm.AddInTabs.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        /// <summary>
        /// Adds the simulation's DrivePLC ("Device PLC") through the identification dialog and clicks its diagnosis tab's
        /// delete button.
        /// </summary>
        /// <returns>The latest fault number (C168/1) the tab shows before, and the one read from the device after.</returns>
        public string[] DeleteDrivePLCFaultLog()
        {
            AddOnlineDeviceAndListTabs("Device PLC");
            return WithSelectedDevice(device =>
            {
                mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Diagnosis");
                var latest = Descendants(mainForm.AddInTabs.SelectedTab).OfType<ParameterControl>().Single(c => c.ParameterId == "C168:1");
                for (var end = DateTime.Now.AddSeconds(10); string.IsNullOrEmpty(latest.ValueText) && DateTime.Now < end;)
                {
                    Application.DoEvents();
                }

                var before = latest.ValueText;
                Descendants(mainForm.AddInTabs.SelectedTab).OfType<Button>().Single(b => b.Name == "actionButtonDelete").PerformClick();
                return new[] { before, ParameterManager.Read(ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.CodeId(168, 1))).ParameterValue.ValueText };
            });
        }

        /// <summary>
        /// Adds the simulation's device on the connection through the identification dialog, sets the parameter its
        /// family's fault reset writes to the value given in the simulated device and runs Reset fault.
        /// </summary>
        /// <returns>The value the simulated device holds in the parameter afterwards.</returns>
        public string ResetFaultOfSimulatedDevice(string connection, int code, int subCode, int value)
        {
            AddOnlineDeviceAndListTabs(connection);
            return WithSelectedDevice(device =>
            {
                var drive = Simulation.GetDevice(connection);
                var reset = new Lanrovel.Model.Parameter.CodeId(code, subCode);
                drive.SetParameterValue(reset, Convert.ChangeType(value, drive.GetParameterValue(reset).GetType()));
                // A failed reset shows an error box, closed here so that the test ends.
                Answer("ResetErrorCommand", form => form.BeginInvoke((Action)form.Close) != null);
                return drive.GetParameterValue(reset).ToString();
            });
        }

        private static T WithSelectedDevice<T>(Func<IDevice, T> job)
        {
            var device = SystemManager.GetService<INavigator>().SelectedDevices.Single();
            try
            {
                return job(device);
            }
            finally
            {
                SystemManager.GetService<IConnectionManager>().Disconnect(device);
                SystemManager.GetService<IProjectManager>().Remove(device);
            }
        }
    }
}
