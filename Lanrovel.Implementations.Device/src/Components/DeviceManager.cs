using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Device.Description;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    #region DeviceManager

    /// <summary>
    /// Component that creates, lists and deletes project devices, forwards project add and remove
    /// notifications as device events, and keeps each device's cached name, project display name
    /// and naming parameter in step.
    /// </summary>
    [Component]
    internal class DeviceManager : IDeviceManager, IComponent
    {
        #region constructor

        #region DeviceManager

        public DeviceManager()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #endregion

        #region implementation of IDeviceManager

        #region services

        #region DeviceStrategyManager

        /// <summary>
        /// Gets or sets the DeviceStrategyManager.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // Lazy injection: if the container has not yet set this service, InjectServices
                // fills every [Dependency] property of this instance, so the getter returns null
                // only if injection itself yields nothing.
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.deviceStrategyManager;
            }
            set
            {
                this.deviceStrategyManager = value;
            }
        }

        #endregion

        #region connectionManager

        /// <summary>
        /// Gets or sets the ConnectionManager.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.connectionManager;
            }
            set
            {
                this.connectionManager = value;
            }
        }

        #endregion

        #region ProjectManager

        /// <summary>
        /// Gets or sets the ProjectManager.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager
        {
            get
            {
                if (this.projectManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.projectManager;
            }
            set
            {
                this.projectManager = value;
            }
        }

        #endregion

        #region ObjectFactory

        /// <summary>
        /// Gets or sets the ObjectFactory.
        /// </summary>
        [Dependency]
        public IObjectFactory ObjectFactory
        {
            get
            {
                if (this.objectFactory == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.objectFactory;
            }
            set
            {
                this.objectFactory = value;
            }
        }

        #endregion

        #region ParameterManager

        /// <summary>
        /// Gets or sets the ParameterManager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (this.prameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.prameterManager;
            }
            set
            {
                this.prameterManager = value;
            }
        }

        #endregion

        #region ParameterManagerEvents

        /// <summary>
        /// Gets or sets the ParameterManagerEvents.
        /// </summary>
        [Dependency]
        public IParameterManagerEvents ParameterManagerEvents
        {
            get
            {
                if (this.prameterManagerEvents == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.prameterManagerEvents;
            }
            set
            {
                this.prameterManagerEvents = value;
            }
        }

        #endregion

        #endregion

        #region StartUp

        public void StartUp()
        {
            // StartUp must run before any device event is wanted; until then, project additions,
            // removals and offline parameter edits are not observed and the name cache is not
            // refreshed by them.
            ProjectManager.ProjectElementAdded += ProjectManagerOnProjectElementAdded;
            ProjectManager.ProjectElementsRemoved += ProjectManagerOnProjectElementsRemoved;
            // Only offline value changes are followed here, so a name changed online reaches the
            // cache only through SetDeviceName, RefreshDeviceName or a first GetDeviceName.
            ParameterManagerEvents.ParameterOfflineValueChanged += ParameterManagerEventsOnParameterOfflineValueChanged;
        }

        #endregion

        #region Device

        /// <summary>
        /// Creates a device based on the specified <see cref="IDeviceDescription"/>.
        /// </summary>
        /// <param name="description">The description to create the device from.</param>
        /// <returns>An IDevice matching the specified description.</returns>
        public IDevice CreateDevice(IDeviceDescription description)
        {
            this.tracing.EnterService(description);

            if(description == null)
            {
                throw new ArgumentNullException("description");
            }

            // The cast throws InvalidCastException for any description that is not an
            // LxdDeviceDescription, so only LXD descriptions can create devices.
            LxdDeviceDescription lxdDescription = (LxdDeviceDescription)description;

            // A preview description must be resolved first, because the device is built from its
            // LxdDevice.
            if(lxdDescription.IsPreview)
            {
                lxdDescription.ResolvePreview();
            }

            IDevice device = this.ObjectFactory.CreateDevice(lxdDescription.LxdDevice);
            // The description is stored on the device's data elements here, before the device is
            // added to any project, so later strategy lookups for this device can find it.
            DeviceDataElement.GetInstance(device).StoreDeviceDesciption(lxdDescription);
            DescriptionDataElement.GetInstance(device).Description = description;

            this.tracing.LeaveService(device);
            return device;
        }

        /// <summary>
        /// Deletes the specified device from the current project.
        /// </summary>
        /// <param name="device">The device to delete.</param>
        public void DeleteDevice(IDevice device)
        {
            this.tracing.EnterService(device);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Removal goes through the project manager, so DevicesRemoved is raised by the
            // ProjectElementsRemoved handler rather than here.
            this.ProjectManager.Remove(device);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Deletes the specified devices from the current project.
        /// </summary>
        /// <param name="devices">The devices to delete.</param>
        public void DeleteDevices(IEnumerable<IDevice> devices)
        {
            this.tracing.EnterService(devices);

            if(devices == null)
            {
                throw new ArgumentNullException("devices");
            }

            this.ProjectManager.Remove(devices);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Gets all devices within the current project.
        /// </summary>
        public ReadOnlyCollection<IDevice> Devices
        {
            get
            {
                this.tracing.EnterService();
                List<IDevice> devices = new List<IDevice>();
                // With no open project the result is an empty collection, not null.
                if (this.ProjectManager.CurrentProject != null)
                {
                    // The true argument is passed through to the project manager's lookup; all
                    // matches are copied into a new list so callers get a snapshot.
                    foreach (IDevice device in this.ProjectManager.GetElementsByType<IDevice>(this.ProjectManager.CurrentProject, true))
                    {
                        devices.Add(device);
                    }
                }
                this.tracing.LeaveService(devices);
                return new ReadOnlyCollection<IDevice>(devices);
            }
        }

        /// <summary>
        /// Occurs when a new device is added (i.e. after the device was loaded, created or replaced).
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceAdded;

        /// <summary>
        /// Occurs when a device was removed (i.e. a device module was removed from its slot or the device was deleted).
        /// </summary>
        public event EventHandler<DevicesEventArgs> DevicesRemoved;

        /// <summary>
        /// Occurs when the displayname of a device has changed.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceDisplayNameChanged;

        /// <summary>
        /// Sets the device name of the specified device. If the device does not support device naming, it will always fail.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="deviceName"></param>
        /// <returns>Returns true if the device name has been set (written), false otherwise.</returns>
        public bool SetDeviceName(IDevice device, string deviceName)
        {
            this.tracing.EnterService(device, deviceName);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The cache and display name change only after the device accepted the write; a failed
            // write leaves the old name in place.
            bool result = this.WriteDeviceName(device, deviceName);
            if(result)
            {
                this.UpdateDeviceName(device, deviceName);
            }
            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Determines the device name of the specified device. If the device does not support device naming, the result will
        /// always be an empty string.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Returns the name of the device or an empty string, if the device does not support device naming.</returns>
        public string GetDeviceName(IDevice device)
        {
            this.tracing.EnterService(device);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            // A null cached name means it was never read; an empty string is a valid cached value
            // and is returned without reading the device again.
            string deviceName = DeviceDataElement.GetInstance(device).DeviceName;
            if(deviceName == null)
            {
                deviceName = this.ReadDeviceName(device);
                // Caching the name here also sets the project display name and raises
                // DeviceDisplayNameChanged if it differs from the cached value.
                this.UpdateDeviceName(device, deviceName);
            }

            this.tracing.LeaveService(deviceName);
            return deviceName;
        }

        /// <summary>
        /// Determines whether the device supports device naming or not.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Returns true, if the device supports device naming, otherwise false.</returns>
        public bool SupportsDeviceName(IDevice device)
        {
            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            IDeviceName deviceName = this.DeviceStrategyManager.GetStrategy<IDeviceName>(device);
            return deviceName != null && deviceName.HasDeviceName;
        }

        /// <summary>
        /// Gets the parameter used for device naming, if the device supports device naming.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Returns the parameter used for device naming, or null if the device does not support device naming.</returns>
        public IParameter GetDeviceNameParameter(IDevice device)
        {
            this.tracing.EnterService(device);
            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Returns null both when no IDeviceName strategy exists and when the strategy itself
            // returns no parameter.
            IParameter parameter = this.DeviceStrategyManager.GetStrategy<IDeviceName>(device)?.GetDeviceNameParameter();
            this.tracing.LeaveService(parameter);
            return parameter;
        }

        /// <summary>
        /// Refreshes the internal device name from the device, which therefore also updates the project element name, i.e. the IProjectManager is being informed about the device name change e.g. for display purposes.
        /// </summary>
        /// <param name="device">The device.</param>
        public void RefreshDeviceName(IDevice device)
        {
            this.tracing.EnterService(device);

            if(device == null)
            {
                throw new ArgumentNullException("device");
            }

            IDeviceName deviceName = this.DeviceStrategyManager.GetStrategy<IDeviceName>(device);
            // Devices without naming support keep their current cached name; it is not reset to
            // empty.
            if((deviceName != null) && deviceName.HasDeviceName)
            {
                string name = this.ReadDeviceName(device);
                this.UpdateDeviceName(device, name);
            }

            this.tracing.LeaveService();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Keeps the cached name in step when the naming parameter is edited offline; every other
        /// parameter change is ignored.
        /// </summary>
        private void ParameterManagerEventsOnParameterOfflineValueChanged(object sender, ParameterResultEventArgs parameterResultEventArgs)
        {
            // Runs inside the parameter manager's event dispatch, so failures are traced and
            // swallowed rather than passed back to the raiser.
            try
            {
                IParameterValue parameterValue = parameterResultEventArgs.ParameterResult.ParameterValue;
                if(parameterValue == null)
                {
                    return;
                }
                // Determine the device for the changed parameter.
                IParameter parameter = parameterValue.Parameter;
                IDevice device = this.ParameterManager.GetDevice(parameter);
                // Determine the device name parameter of that device.
                IParameter deviceNameParameter = this.GetDeviceNameParameter(device);
                if(deviceNameParameter == null)
                {
                    return;
                }
                // Determine whether the changed parameter is the device name parameter and if so, update the device name in the cache.
                if(parameter.Id != deviceNameParameter.Id)
                {
                    return;
                }
                this.UpdateDeviceName(device, parameterValue.ValueText);
            }
            catch(Exception e)
            {
                this.tracing.Exception(e);
            }
        }

        /// <summary>
        /// Only the removed elements that are devices are reported; the event is still raised with
        /// an empty list when none are.
        /// </summary>
        private void ProjectManagerOnProjectElementsRemoved(object sender, ProjectElementsEventArgs projectElementEventArgs)
        {
            List<IDevice> devices = new List<IDevice>(projectElementEventArgs.ProjectElements.Count);
            foreach(IProjectElement projectElement in projectElementEventArgs.ProjectElements)
            {
                IDevice device = projectElement as IDevice;
                if(device != null)
                {
                    devices.Add(device);
                }
            }
            if(this.DevicesRemoved != null)
            {
                this.DevicesRemoved(this, new DevicesEventArgs(devices));
            }
        }

        private void ProjectManagerOnProjectElementAdded(object sender, ProjectElementEventArgs projectElementEventArgs)
        {
            IDevice device = projectElementEventArgs.ProjectElement as IDevice;
            if(device == null)
            {
                return;
            }
            if(this.DeviceAdded != null)
            {
                this.DeviceAdded(this, new DeviceEventArgs(device));
            }
        }

        private string ReadDeviceName(IDevice device)
        {
            IDeviceName deviceNameStrategy = this.DeviceStrategyManager.GetStrategy<IDeviceName>(device);
            // Missing or unsupported naming yields an empty string rather than null, so
            // GetDeviceName caches it and will not read again.
            if(deviceNameStrategy == null || !deviceNameStrategy.HasDeviceName)
            {
                return string.Empty;
            }
            // The data source follows the connection state: offline reads the project value, any
            // other state reads from the device.
            if(this.ConnectionManager.GetConnectionState(device) == ConnectionState.Offline)
            {
                IResult<IDevice, string> result = deviceNameStrategy.ReadDeviceName(ParameterValueDataSource.OfflineOnly);
                // A read error is reported as an empty name, which is then cached like any other
                // name.
                if(result.HasError)
                {
                    return string.Empty;
                }
                return result.ResultObject;
            }
            else
            {
                IResult<IDevice, string> result = deviceNameStrategy.ReadDeviceName(ParameterValueDataSource.OnlineOnly);
                if(result.HasError)
                {
                    return string.Empty;
                }
                return result.ResultObject;
            }
        }

        private bool WriteDeviceName(IDevice device, string deviceName)
        {
            IDeviceName deviceNameStrategy = this.DeviceStrategyManager.GetStrategy<IDeviceName>(device);
            if(deviceNameStrategy == null || !deviceNameStrategy.HasDeviceName)
            {
                return false;
            }
            // Any error from the strategy's write result counts as failure; the bool result object
            // itself is not looked at.
            IResult<IDevice, bool> result = deviceNameStrategy.WriteDeviceName(deviceName);
            if(result.HasError)
            {
                return false;
            }
            return true;
        }

        private void UpdateDeviceName(IDevice device, string deviceName)
        {
            DeviceDataElement deviceDataElement = DeviceDataElement.GetInstance(device);
            // The comparison is ordinal string equality; an unchanged name causes no display
            // update and no event.
            if(deviceDataElement.DeviceName == deviceName)
            {
                return;
            }
            deviceDataElement.DeviceName = deviceName;
            this.ProjectManager.SetDisplayName(device, deviceName);
            this.DeviceDisplayNameChanged?.Invoke(this, new DeviceEventArgs(device));
        }

        #endregion

        #endregion

        #region fields

        private readonly ITracing tracing;
        private IDeviceStrategyManager deviceStrategyManager;
        private IConnectionManager connectionManager;
        private IProjectManager projectManager;
        private IObjectFactory objectFactory;
        private IParameterManager prameterManager;
        private IParameterManagerEvents prameterManagerEvents;

        #endregion
    }

    #endregion

}
