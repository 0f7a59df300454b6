/*
 * Builds the text shown for a device in a device tree, based on a display mode that is persisted
 * in user configuration. StartUp reads the stored mode, and the CurrentDeviceDisplayMode setter
 * writes any change back and raises DeviceDisplayModeChanged. For each device,
 * GetDeviceDisplayInfo first decides whether it is online from its connection state. It then
 * gathers the device name, product name and a mode-specific text (name, application file name or
 * communication path) into a DeviceDisplayInfo. Service dependencies are injected by the container
 * and, if still unset, injected lazily on first access.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Implementations.ApplicationLogic.Properties;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.ConnectionManager;
using ConnectionStates = Lanrovel.Model.ConnectionManager.ConnectionState;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Unity;

namespace Lanrovel.Implementations.ApplicationLogic
{
    /// <summary>
    /// Summary description for DeviceDisplayInfoProvider.
    /// </summary>
    [Component]
    public class DeviceDisplayInfoProvider : IDeviceDisplayInfoProvider, IComponent
    {
        /// <summary>
        /// Backing field for CurrentDeviceDisplayMode. It is changed only through that setter, so
        /// that every change is persisted and announced.
        /// </summary>
        private DeviceDisplayMode deviceDisplayMode;
        /// <summary>
        /// Tracing instance for this component, obtained once in the constructor.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceDisplayInfoProvider()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #region Properties

        /// <summary>
        /// Gets the configuration location service.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration
        {
            // If the container has not set the field yet, InjectServices is asked to fill it
            // before returning. The getter can still return null if injection supplies nothing.
            get
            {
                if (configuration == null)
                {
                    SystemManager.InjectServices(this);
                }
                return configuration;
            }
            set { configuration = value; }
        }

        private IConfiguration configuration;

        /// <summary>
        /// Gets the connection manager.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            // Same lazy injection as Configuration: a null field triggers
            // SystemManager.InjectServices once per access until a value is set.
            get
            {
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return connectionManager;
            }
            set { connectionManager = value; }
        }

        private IConnectionManager connectionManager;

        /// <summary>
        /// Gets the device manager.
        /// </summary>
        [Dependency]
        public IDeviceManager DeviceManager
        {
            // Lazy injection when the field is still null, as for the other dependencies.
            get
            {
                if (deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return deviceManager;
            }
            set { deviceManager = value; }
        }

        private IDeviceManager deviceManager;

        /// <summary>
        /// Gets the device description manager.
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            // Lazy injection when the field is still null, as for the other dependencies.
            get
            {
                if (descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return descriptionManager;
            }
            set { descriptionManager = value; }
        }

        private IDescriptionManager descriptionManager;

        /// <summary>
        /// Gets the device application manager.
        /// </summary>
        [Dependency]
        public IDeviceApplicationManager DeviceApplicationManager
        {
            // Lazy injection when the field is still null, as for the other dependencies.
            get
            { 
                if (deviceApplicationManager == null)
                {
                    SystemManager.InjectServices(this); 
                }
                return deviceApplicationManager;
            }
            set { deviceApplicationManager = value; }
        }

        private IDeviceApplicationManager deviceApplicationManager;

        /// <summary>
        /// Source of connection information and files for offline devices. It is used when no live
        /// connection or device application exists, and is injected lazily like the other
        /// dependencies.
        /// </summary>
        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade
        {
            get
            {
                if (offlineFrameFacade == null)
                {
                    SystemManager.InjectServices(this);
                }
                return offlineFrameFacade;
            }
            set { offlineFrameFacade = value; }
        }

        private IOfflineFrameFacade offlineFrameFacade;

        /// <summary>
        /// Current display mode.
        /// </summary>
        public DeviceDisplayMode CurrentDeviceDisplayMode
        {
            get { return deviceDisplayMode; }
            // Only a real change persists the mode and raises the event. Assigning the current
            // value again, including at StartUp when the stored mode equals the field's initial
            // default, does nothing.
            set
            {
                if (deviceDisplayMode != value)
                {
                    deviceDisplayMode = value;
                    // The mode's enum name is stored under the LocalUserData option, so StartUp
                    // can parse it back with TryParse on the next start.
                    Configuration.SetValue(StorageOption.LocalUserData, DeviceDisplayModeConfigName,
                                           deviceDisplayMode.ToString());
                    OnDeviceDisplayModeChanged();
                    tracing.Debug("Device display mode changed ({0})", deviceDisplayMode);
                }
            }
        }

        /// <summary>
        /// Gets available display modes.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DeviceDisplayMode> AvailableDeviceDisplayModes
        {
            get
            {
                // Lists every enum member except None and builds a new list on each call, so
                // callers can offer all real modes as choices.
                return Enum.GetValues(typeof (DeviceDisplayMode)).Cast<DeviceDisplayMode>().ToList().Where(
                    displayMode => displayMode != DeviceDisplayMode.None).ToList();
            }
        }

        /// <summary>
        /// Converts a string representation of a DeviceDisplayMode to its DeviceDisplayMode equivalent. A return value 
        /// indicates whether the conversion succeeded.
        /// </summary>
        /// <param name="value">The string representation of a DeviceDisplayMode.</param>
        /// <param name="deviceDisplayMode">When this method returns, contains one of the named constants of the DeviceDisplayMode.</param>
        /// <returns>true if the value parameter was converted successfully; otherwise, false.</returns>
        public bool TryParse(string value, out DeviceDisplayMode deviceDisplayMode)
        {
            // The out value is set to None first, so a null or empty input returns false with
            // None.
            deviceDisplayMode = DeviceDisplayMode.None;
            if (!string.IsNullOrEmpty(value))
            {
                if (Enum.TryParse(value, out deviceDisplayMode))
                {
                    return true;
                }
                // Enum.TryParse leaves its default value in the out parameter on failure, so the
                // value is reset to None to match the null or empty case.
                deviceDisplayMode = DeviceDisplayMode.None;
                return false;
            }
            return false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Informs all subscribers that the display mode has been changed.
        /// </summary>
        public event EventHandler DeviceDisplayModeChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Gets a string representation of the passed display mode.
        /// </summary>
        public string GetDeviceDisplayModeText(DeviceDisplayMode deviceDisplayMode)
        {
            // Maps each known mode to its localized resource text. None and any unmatched value
            // fall through and return an empty string.
            tracing.EnterService(deviceDisplayMode);
            string deviceDisplayModeText = string.Empty;
            switch (deviceDisplayMode)
            {
                case DeviceDisplayMode.DeviceName:
                    deviceDisplayModeText = Resources.DisplayModeDeviceName;
                    break;
                case DeviceDisplayMode.CommunicationPathAndType:
                    deviceDisplayModeText = Resources.DisplayModeCommunicationPathAndType;
                    break;
                case DeviceDisplayMode.FileName:
                    deviceDisplayModeText = Resources.DisplayModeFileName;
                    break;
                case DeviceDisplayMode.DeviceNameAndType:
                    deviceDisplayModeText = Resources.DisplayModeDeviceNameAndType;
                    break;
            }
            tracing.LeaveService(deviceDisplayModeText);
            return deviceDisplayModeText;
        }

        /// <summary>
        /// Returns display information for the device according to the currently selected display mode.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <returns>Device display information object.</returns>
        public DeviceDisplayInfo GetDeviceDisplayInfo(IDevice device)
        {
            // The call is traced before the null check, so a null device is still recorded on
            // entry before ArgumentNullException is thrown.
            tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Any connection state other than Offline counts as online. That choice decides
            // whether live connection data or offline frame data is used further down.
            DeviceDisplayInfo deviceDisplayInfo = GetDeviceDisplayInfo(device, IsOnlineDevice(device));

            tracing.LeaveService(deviceDisplayInfo);
            return deviceDisplayInfo;
        }

        /// <summary>
        /// Raises the DeviceDisplayModeChanged event.
        /// </summary>
        protected virtual void OnDeviceDisplayModeChanged()
        {
            // The null-conditional invoke skips raising the event when there are no subscribers.
            DeviceDisplayModeChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Private methods

        private bool IsOnlineDevice(IDevice device)
        {
            // Only the exact Offline state gives false; every other state is treated as online.
            return ConnectionManager.GetConnectionState(device) != ConnectionStates.Offline;
        }

        /// <summary>
        /// Combines the three looked-up values into the result. For example, with name "Pump1" and
        /// product "TypeA", DeviceNameAndType gives DisplayText "Pump1 (TypeA)" while
        /// DeviceDisplayText stays "Pump1". The raw parts are also copied into the result so
        /// callers can use them separately.
        /// </summary>
        private DeviceDisplayInfo GetDeviceDisplayInfo(IDevice device, bool isOnline)
        {
            bool hasName;
            string deviceName = GetDeviceName(device, out hasName);
            string deviceTypeName = GetDeviceTypeName(device);
            string deviceDisplayText = GetDeviceDisplayText(device, isOnline, deviceName);
            string displayText;

            // Only the two "...AndType" modes add the product name in parentheses. An empty
            // product name still produces "text ()".
            if (CurrentDeviceDisplayMode == DeviceDisplayMode.DeviceNameAndType ||
                CurrentDeviceDisplayMode == DeviceDisplayMode.CommunicationPathAndType)
            {
                displayText = deviceDisplayText + " (" + deviceTypeName + ")";
            }
            else
            {
                displayText = deviceDisplayText;
            }

            var deviceDisplayInfo = new DeviceDisplayInfo
                                       {
                                           DisplayText = displayText,
                                           DeviceName = deviceName,
                                           DeviceDisplayText = deviceDisplayText, 
                                           DeviceProductName = deviceTypeName,
                                           DeviceDisplayMode = CurrentDeviceDisplayMode, 
                                           HasName = hasName 
                                       };
            return deviceDisplayInfo;
        }

        private string GetDeviceDisplayText(IDevice device, bool isOnline, string deviceName)
        {
            string deviceDisplayText;

            // Picks the main text for the current mode. None and any unlisted mode fall to the
            // default branch and show the device name.
            switch (CurrentDeviceDisplayMode)
            {
                case DeviceDisplayMode.DeviceName:
                case DeviceDisplayMode.DeviceNameAndType:
                    deviceDisplayText = deviceName;
                    break;
                case DeviceDisplayMode.FileName:
                    // Online devices in FileName mode still show their name, because the file name
                    // is looked up only for offline devices.
                    if (isOnline)
                    {
                        deviceDisplayText = deviceName;
                    }
                    else
                    {
                        deviceDisplayText = GetDeviceApplicationFileName(device);
                        // If no file is found, the empty string is replaced by the device name, so
                        // this mode never yields empty text.
                        if (string.IsNullOrEmpty(deviceDisplayText))
                        {
                            deviceDisplayText = deviceName;
                        }
                    }
                    break;
                case DeviceDisplayMode.CommunicationPathAndType:
                    deviceDisplayText = GetCommunicationPath(device, isOnline);
                    break;
                default:
                    deviceDisplayText = deviceName;
                    break;
            }
            return deviceDisplayText;
        }

        /// <summary>
        /// Returns a resource text in place of a real name in two cases: the device does not
        /// support naming (NotNameable) or its name is null or empty (Unnamed). In both cases
        /// hasName is false, so callers can tell a placeholder from a real name.
        /// </summary>
        private string GetDeviceName(IDevice device, out bool hasName)
        {
            hasName = true;
            string deviceName;
            if (!DeviceManager.SupportsDeviceName(device))
            {
                deviceName = Resources.NotNameable;
                hasName = false;
            }
            else
            {
                deviceName = DeviceManager.GetDeviceName(device);
                if (string.IsNullOrEmpty(deviceName))
                {
                    deviceName = Resources.Unnamed;
                    hasName = false;
                }
            }
            return deviceName;
        }

        /// <summary>
        /// Takes the product name from the device description. With no description the result is
        /// empty, which GetDeviceDisplayInfo still wraps in parentheses in the "...AndType" modes.
        /// </summary>
        private string GetDeviceTypeName(IDevice device)
        {
            IDeviceDescription description = DescriptionManager.GetDescription(device);
            if (description != null)
            {
                return description.ProductName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Online devices take the address path from their live connection. Offline devices take it
        /// from the connection information stored in the offline frame. Both are formatted by the
        /// same ConnectionManager method.
        /// </summary>
        private string GetCommunicationPath(IDevice device, bool isOnline)
        {
            ConnectionInformation connectionInformation;
            if (isOnline)
            {
                IConnection connectionProvider = ConnectionManager.GetConnection(device);
                return ConnectionManager.GetDisplayAddressPath(connectionProvider);
            }

            connectionInformation = OfflineFrameFacade.GetConnectionInformation(device);
            return ConnectionManager.GetDisplayAddressPath(connectionInformation);
        }

        /// <summary>
        /// Prefers the file of the device application and falls back to the offline frame's file.
        /// FileInfo.Name drops the directory, so "/data/unit.cfg" becomes "unit.cfg". An empty
        /// result makes the caller fall back to the device name.
        /// </summary>
        private string GetDeviceApplicationFileName(IDevice device)
        {
            IDeviceApplication deviceApplication = DeviceApplicationManager.GetDeviceApplication(device);
            FileInfo file;

            if (deviceApplication != null)
            {
                file = deviceApplication.File;
            }
            else
            {
                file = OfflineFrameFacade.GetFile(device);
            }
            if (file != null)
            {
                return file.Name;
            }
            return string.Empty;
        }

        #endregion

        #region IComponent

        /// <summary>
        /// Configuration key shared by StartUp, which reads the mode, and the
        /// CurrentDeviceDisplayMode setter, which writes it.
        /// </summary>
        private const string DeviceDisplayModeConfigName = @"Lanrovel.Gui.DeviceTree.DisplayMode";

        /// <summary>
        /// A missing or unparseable stored value becomes DeviceNameAndType. Assigning through the
        /// property stores that value and raises the change event if it differs from the field's
        /// current value.
        /// </summary>
        public void StartUp()
        {
            string deviceDisplayMode = Configuration.GetValue(DeviceDisplayModeConfigName, string.Empty);
            DeviceDisplayMode displayMode;
            if (!TryParse(deviceDisplayMode, out displayMode))
            {
                displayMode = DeviceDisplayMode.DeviceNameAndType;
            }

            CurrentDeviceDisplayMode = displayMode;
        }

        #endregion
    }
}
