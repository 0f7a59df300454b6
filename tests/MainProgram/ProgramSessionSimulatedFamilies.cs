using System;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The simulated devices of the device families the program loads add-ins for, added online as the user adds them;
    /// each is removed again afterwards.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>Adds a device of the simulation channel as the Add online device command does.</summary>
        /// <returns>The device's text in the project tree, then the texts of its tabs.</returns>
        public string[] AddSimulatedDeviceAndListTabs(string connection) => WithSimulatedDevice(connection, (shown, device) => shown);

        /// <summary>
        /// Adds the simulated IPC and sets its application state to Run, then to Stop, as the Device menu's Run and Stop do
        /// once confirmed, each read back from the device.
        /// </summary>
        /// <returns>Whether Run and Stop are enabled, then whether the state read back is the one set, for Run and for Stop.</returns>
        public bool[] RunAndStopSimulatedIpc() => WithSimulatedDevice("Device IPC", (shown, device) =>
        {
            var applicationState = SystemManager.GetService<IApplicationState>();
            return new[] { CanExecute("RunPlcCommand"), CanExecute("StopPlcCommand") }.Concat(new[] { ApplicationState.Run, ApplicationState.Stop }.Select(state =>
            {
                applicationState.SetApplicationState(device, state);
                return applicationState.GetApplicationState(device).Result == state;
            })).ToArray();
        });

        private T WithSimulatedDevice<T>(string connection, Func<string[], IDevice, T> use)
        {
            var shown = AddOnlineDeviceAndListTabs(connection);
            var device = SystemManager.GetService<INavigator>().SelectedElements.OfType<IDevice>().Single();
            try
            {
                return use(shown, device);
            }
            finally
            {
                SystemManager.GetService<IProjectManager>().Remove(device);
            }
        }
    }
}
