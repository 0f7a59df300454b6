/*
 * Reads and writes per-device offline settings (password, the save-all flag and excluded parameter
 * groups). It does so through the OfflineDeviceDataElement that the project manager keeps for each
 * device. Every call fetches that element again instead of caching it, so changes are made
 * directly on the project's data element. Most calls are wrapped in tracing enter and leave calls.
 * StartUp injects the project manager dependency.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.ApplicationLogic.DataElements;
using Lanrovel.Implementations.ApplicationLogic.DeviceFiles;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Implementations.ApplicationLogic
{
    /// <summary>
    /// Summary description for OfflineDeviceFacade.
    /// </summary>
    [Component]
    internal class OfflineDeviceFacade : IOfflineDeviceFacade, IComponent
    {
        #region Properties

        /// <summary>
        /// Gets the project manager.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        #endregion

        #region IComponent

        private readonly ITracing tracing;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public OfflineDeviceFacade()
        {
            tracing = SystemManager.GetTracing(this);
        }


        public void StartUp()
        {
            SystemManager.InjectServices(this);
        }

        #endregion


        #region IOfflineDeviceFacade Member

        /// <summary>
        /// Devices whose offline file is a DeviceFileGdc report no property support. Every other
        /// file type, including no file, reports true.
        /// </summary>
        public bool SupportsProperties(IDevice device)
        {
            OfflineDeviceDataElement offlineDeviceDataElement = ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
            if (offlineDeviceDataElement.DeviceFile is DeviceFileGdc)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the other getters, the returned password is not passed to LeaveService.
        /// </summary>
        public string GetDevicePassword(IDevice device)
        {
            tracing.EnterService(device);
            string devicePassword = ProjectManager.GetDataElement<OfflineDeviceDataElement>(device).DevicePassword;
            tracing.LeaveService();
            return devicePassword;
        }

        /// <summary>
        /// Only the device is passed to tracing on entry. The new password value is written
        /// straight to the project data element.
        /// </summary>
        public void SetDevicePassword(IDevice device, string devicePassword)
        {
            tracing.EnterService(device);
            ProjectManager.GetDataElement<OfflineDeviceDataElement>(device).DevicePassword = devicePassword;
            tracing.LeaveService();
        }

        public bool GetSaveAllParameter(IDevice device)
        {
            tracing.EnterService(device);
            bool saveAllParameter = ProjectManager.GetDataElement<OfflineDeviceDataElement>(device).SaveAllParameter;
            tracing.LeaveService(saveAllParameter);
            return saveAllParameter;
        }

        /// <summary>
        /// Both the device and the new flag value are traced on entry before the data element is
        /// updated.
        /// </summary>
        public void SetSaveAllParameter(IDevice device, bool value)
        {
            tracing.EnterService(device, value);
            ProjectManager.GetDataElement<OfflineDeviceDataElement>(device).SaveAllParameter = value;
            tracing.LeaveService();
        }

        public ParameterGroups GetExcludedParameterGroups(IDevice device)
        {
            tracing.EnterService(device);
            ParameterGroups excludedParameterGroups = ProjectManager.GetDataElement<OfflineDeviceDataElement>(device).ExcludedParameterGroups;
            tracing.LeaveService(excludedParameterGroups);
            return excludedParameterGroups;
        }

        /// <summary>
        /// The groups value replaces the stored one on the data element, and the device and the new
        /// value are traced on entry.
        /// </summary>
        public void SetExcludedParameterGroups(IDevice device, ParameterGroups excludedParameterGroups)
        {
            tracing.EnterService(device, excludedParameterGroups);
            ProjectManager.GetDataElement<OfflineDeviceDataElement>(device).ExcludedParameterGroups = excludedParameterGroups;
            tracing.LeaveService();
        }

        #endregion
    }
}
