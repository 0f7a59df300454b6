namespace Lanrovel.Implementations.ApplicationLogic
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Lanrovel.Adapters.Communication.Opc;
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.ComponentModel;
    using Lanrovel.FunctionExtensions.ApplicationLogic;
    using Lanrovel.Gui.Common;
    using Lanrovel.Implementations.ApplicationLogic.DataElements;
    using Lanrovel.Implementations.ApplicationLogic.Properties;
    using Lanrovel.Implementations.ConnectionManager;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Configuration;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Model.Licenses;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.Communication;
    using Lanrovel.Services.Configuration;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.DeviceApplication;
    using Lanrovel.Services.Licenses;
    using Lanrovel.Services.Navigator;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterFileManager;
    using Lanrovel.Services.ParameterStateManager;
    using Lanrovel.Services.ProjectManager;

    using Lanrovel.Strategies.Device;
    using IIdentification = Lanrovel.Services.Communication.IIdentification;

    using Unity;

    /// <summary>
    /// Implementation of the <see cref="IApplicationLogic"/> component namely defined in Lanrovel.Services.ApplicationLogic.
    /// </summary>
    [Component]
    internal class ApplicationLogicComponent : IApplicationLogic
    {
        /// <summary>
        /// Defines the lock object.
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>
        /// Tracing instance
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// folder list configuration option
        /// </summary>
        private const string FolderListOption = "OfflineFolders";

        /// <summary>
        /// last selected folder list configuration option
        /// </summary>
        private const string LastSelectedFolderOption = "LastSelectedOfflineFolder";

        /// <summary>
        /// folder browser configuration instance
        /// </summary>
        private FolderBrowserConfiguration folderBrowserConfiguration;

        /// <summary>
        /// last selected tab page list configuration option
        /// </summary>
        private const string OptionLastSelectedTabPage = "InsertDevicesLastSelectedTabPage";
       
       /// <summary>
       /// Parameter manager instance
       /// </summary>
       private IParameterManager parameterManager;

        /// <summary>
        /// project manager instance
        /// </summary>
        private IProjectManager projectManager;

        /// <summary>
        /// Parameter state manager instance.
        /// </summary>
        private IParameterStateManager parameterStateManager;

        /// <summary>
        /// Configuration manager
        /// </summary>
        private IConfiguration configuration;

        /// <summary>
        /// Application controller instance.
        /// </summary>
        private IApplicationController applicationController;

        /// <summary>
        /// Navigator instance.
        /// </summary>
        private INavigator navigator;

        /// <summary>
        /// Device manager instance.
        /// </summary>
        private IDeviceManager deviceManager;

        /// <summary>
        /// Device module manager instance.
        /// </summary>
        private IDeviceModuleManager deviceModuleManager;

        /// <summary>
        /// Connection manager instance.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// Identification instance.
        /// </summary>
        private IIdentification identification;

        /// <summary>
        /// DeviceStrategyManager instance.
        /// </summary>
        private IDeviceStrategyManager deviceStrategyManager;

        /// <summary>
        /// Communication instance.
        /// </summary>
        private ICommunication communication;

        /// <summary>
        /// Application manager instance.
        /// </summary>
        private IApplicationManager applicationManager;

        /// <summary>
        /// Object factory instance.
        /// </summary>
        private IObjectFactory objectFactory;

        /// <summary>
        /// License manager instance.
        /// </summary>
        private ILicenseManager licenseManager;

        /// <summary>
        /// Device application manager instance.
        /// </summary>
        private IDeviceApplicationManager deviceApplicationManager;

        /// <summary>
        /// DescriptionManager instance.
        /// </summary>
        private IDescriptionManager descriptionManager;

        /// <summary>
        /// Event handler for <see cref="IApplicationLogic.RemovingProjectElements"/>.
        /// </summary>
        public event EventHandler<RemovingProjectElementsEventArgs> RemovingProjectElements;

        /// <summary>
        /// Event handler for <see cref="IApplicationLogic.ApplicationClosing"/>.
        /// </summary>
        public event CancelEventHandler ApplicationClosing;

        /// <summary>
        /// ApplicationLogicComponent constructor.
        /// </summary>
        public ApplicationLogicComponent()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets or sets the <see cref="IDeviceManager"/> instance.
        /// </summary>
        [Dependency]
        public IDeviceManager DeviceManager
        {
            get
            {
                if (this.deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceManager;
            }

            set
            {
                this.deviceManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDeviceModuleManager"/> instance.
        /// </summary>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager
        {
            get
            {
                if (this.deviceModuleManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceModuleManager;
            }

            set
            {
                this.deviceModuleManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IConnectionManager"/> instance.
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

        /// <summary>
        /// Gets or sets the <see cref="IIdentification"/> instance.
        /// </summary>
        [Dependency]
        public IIdentification Identification
        {
            get
            {
                if (this.identification == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.identification;
            }

            set
            {
                this.identification = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDeviceStrategyManager"/> instance.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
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

        /// <summary>
        /// Gets or sets the <see cref="ICommunication"/> instance.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                if (this.communication == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.communication;
            }

            set
            {
                this.communication = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IApplicationManager"/> instance.
        /// </summary>
        [Dependency]
        public IApplicationManager ApplicationManager
        {
            get
            {
                if (this.applicationManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.applicationManager;
            }

            set
            {
                this.applicationManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IProjectManager"/> instance.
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

        /// <summary>
        /// Gets or sets the <see cref="IConfiguration"/> instance.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration
        {
            get
            {
                if (this.configuration == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.configuration;
            }

            set
            {
                this.configuration = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IApplicationController"/> instance.
        /// </summary>
        [Dependency]
        public IApplicationController ApplicationController
        {
            get
            {
                if (this.applicationController == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.applicationController;
            }

            set
            {
                this.applicationController = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ILicenseManager"/> instance.
        /// </summary>
        [Dependency]
        public ILicenseManager LicenseManager
        {
            get
            {
                if (this.licenseManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.licenseManager;
            }

            set
            {
                this.licenseManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IParameterStateManager"/> instance.
        /// </summary>
        [Dependency]
        public IParameterStateManager ParameterStateManager
        {
            get
            {
                if (this.parameterStateManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterStateManager;
            }

            set
            {
                this.parameterStateManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IParameterManager"/> instance.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IObjectFactory"/> instance.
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

        /// <summary>
        /// Gets or sets the <see cref="INavigator"/> instance.
        /// </summary>
        [Dependency]
        public INavigator Navigator
        {
            get
            {
                if (this.navigator == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.navigator;
            }

            set
            {
                this.navigator = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDeviceApplicationManager"/> instance.
        /// </summary>
        [Dependency]
        public IDeviceApplicationManager DeviceApplicationManager
        {
            get
            {
                if (this.deviceApplicationManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.deviceApplicationManager;
            }

            set
            {
                this.deviceApplicationManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDescriptionManager"/> instance.
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.descriptionManager;
            }

            set
            {
                this.descriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDeviceLinks"/> instance.
        /// </summary>
        [Dependency]
        public IDeviceLinks DeviceLinks { get; set; }

        /// <summary>
        /// Indicates if a connection is currently in use by any connectable element.
        /// </summary>
        /// <param name="connection">The <see cref="IConnection"/> to be checked</param>
        /// <returns>True, if connecton is in use, false if not</returns>
        public bool IsConnectionInUse(IConnection connection)
        {
            this.tracing.EnterService(connection);

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            bool inUse = false;

            // search for devices in all trees (online/offline)
            if (this.ConnectionManager.GetConnectableElements(connection).Count > 0)
            {
                inUse = true;
            }

            this.tracing.LeaveService(inUse);

            return inUse;
        }

        /// <summary>
        /// Closes all unused communication channels.
        /// All online devices will be taken into account.
        /// </summary>
        public void CloseUnusedCommunicationChannels()
        {
            this.tracing.EnterService();

            this.DisconnectUnusedChannels();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Creates a <see cref="IDevice"/> based on an <see cref="IIdentificationResult"/>.
        /// </summary>
        /// <param name="identificationResult">The <see cref="IIdentificationResult"/> to use as base.</param>
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IDevice CreateDevice(IIdentificationResult identificationResult)
        {
            this.tracing.EnterService(identificationResult);

            if (identificationResult == null)
            {
                throw new ArgumentNullException("identificationResult");
            }

            IDevice device = this.CreateDeviceInternal(identificationResult);

            this.tracing.LeaveService(device);

            return device;
        }

        /// <summary>
        /// Adds a <see cref="IDevice"/> based on an existing <see cref="IConnection"/>.
        /// </summary>
        /// <param name="connection">The <see cref="IConnection"/> to use as base.</param>
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IDevice AddDevice(IConnection connection)
        {
            this.tracing.EnterService(connection);

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            IDevice device = this.AddDevice(connection, null);

            this.tracing.LeaveService(device);

            return device;
        }

        /// <summary>
        /// Creates a <see cref="IDevice"/> based on an existing <see cref="IConnection"/>.
        /// </summary>
        /// <param name="connection">The <see cref="IConnection"/> to use as base.</param>
        /// <param name="identificationProcessHandler">The <see cref="IIdentificationProcessHandler"/> of the identification.</param>
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IDevice AddDevice(IConnection connection, IIdentificationProcessHandler identificationProcessHandler)
        {
            this.tracing.EnterService(connection);

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            IDevice device;
            IIdentificationResult identificationResult = this.Identification.Identify(connection, identificationProcessHandler);
            if (identificationResult.SelectedDescription == null)
            {
                device = null;
                IUnidentifiedDevice unidentifiedDevice = this.CreateUnidentifiedDevice(connection, identificationResult);
                this.ProjectManager.Insert(this.GetOnlineRootFolder(), unidentifiedDevice);
            }
            else
            {
                device = this.CreateDeviceInternal(identificationResult);
                this.ConnectionManager.Connect(device, connection);
                this.ProjectManager.Insert(this.GetOnlineRootFolder(), device);
            }

            this.tracing.LeaveService(device);

            return device;
        }

        /// <summary>
        /// Inserts a device into the device tree.
        /// </summary>
        /// <param name="device">Device to be inserted</param>
        public void AddDevice(IDevice device)
        {
            this.tracing.EnterService(device);

            this.ProjectManager.Insert(this.GetOnlineRootFolder(), device);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Creates a <see cref="IDevice"/> based on an <see cref="IIdentificationResult"/>.
        /// </summary>
        /// <param name="identificationResult">The <see cref="IIdentificationResult"/> to use as base.</param>
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IDevice AddDevice(IIdentificationResult identificationResult)
        {
            this.tracing.EnterService(identificationResult);

            if (identificationResult == null)
            {
                throw new ArgumentNullException("identificationResult");
            }

            IDevice device = this.CreateDeviceInternal(identificationResult);
            this.ConnectionManager.Connect(device, identificationResult.Connection);
            this.ProjectManager.Insert(this.GetOnlineRootFolder(), device);

            this.tracing.LeaveService(device);

            return device;
        }

        /// <summary>
        /// Add a device to the offline folder root.
        /// </summary>
        /// <param name="deviceDescription">device description.</param>
        /// <param name="deviceName">device name.</param>
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IDevice AddDevice(IDeviceDescription deviceDescription, string deviceName)
        {
            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }

            IDevice device = this.DeviceManager.CreateDevice(deviceDescription);
            this.DeviceManager.SetDeviceName(device, deviceName);

            IProjectElement offlineFolder = this.GetParentOfflineFolder();
            this.projectManager.Insert(offlineFolder, device);

            return device;
        }

        /// <summary>
        /// Adds a device created from a device application file to the offline folder.
        /// </summary>
        /// <param name="ldaFile">The device application file.</param>
        /// <param name="deviceName">The device name.</param>
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IDevice AddDevice(FileInfo ldaFile, string deviceName)
        {
            if (ldaFile == null)
            {
                throw new ArgumentNullException("ldaFile");
            }

            if (!ldaFile.Exists)
            {
                throw new FileNotFoundException(ldaFile.FullName);
            }

            IDeviceApplicationPreview preview = this.DeviceApplicationManager.OpenPreview(ldaFile);

            if (preview != null)
            {
                IDevice device = this.DeviceApplicationManager.CreateDevice(preview); 
                this.DeviceManager.SetDeviceName(device, deviceName);
                IProjectElement offlineFolder = this.GetParentOfflineFolder();
                this.projectManager.Insert(offlineFolder, device);
                return device;
            }
            else
            {
                throw new ApplicationException("Can not open LDA preview");
            }
        }

        /// <summary>
        /// Adds a device created from a device application file to the offline folder.
        /// </summary>
        /// <param name="ldaFile">The device application file.</param>
        public void AddDevice(FileInfo ldaFile)
        {
            IDeviceApplicationPreview preview = this.DeviceApplicationManager.OpenPreview(ldaFile);

            if (preview != null)
            {
                IDevice device = this.DeviceApplicationManager.CreateDevice(preview);
                IProjectElement offlineFolder = this.GetParentOfflineFolder();
                this.projectManager.Insert(offlineFolder, device);
            }
        }

        /// <summary>
        /// Removes a device from the project.
        /// </summary>
        /// <param name="device">The device to be removed.</param>
        public void RemoveDevice(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (this.ConnectionManager.GetConnectionState(device) != ConnectionState.Disconnected)
            {
                this.ConnectionManager.Disconnect(device);
            }

            this.DeviceManager.DeleteDevice(device);

            this.DisconnectUnusedChannels();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Removes devices from the project.
        /// </summary>
        /// <param name="devices">The list of devices to be removed.</param>
        public void RemoveDevices(IEnumerable<IDevice> devices)
        {
            this.tracing.EnterService(devices);

            if (devices == null)
            {
                throw new ArgumentNullException("devices");
            }

            foreach (IDevice device in devices)
            {
                if (this.ConnectionManager.GetConnectionState(device) != ConnectionState.Disconnected)
                {
                    this.ConnectionManager.Disconnect(device);
                }
            }

            this.DeviceManager.DeleteDevices(devices);

            this.DisconnectUnusedChannels();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Check that parameter are saved before project element deletion.
        /// </summary>
        /// <param name="devices">The list of device to be removed.</param>
        /// <returns>Return true if parameter are significant, false if not.</returns>
        public bool CanRemoveDevices(IEnumerable<IDevice> devices)
        {
            return this.ParameterStateManager.CheckParametersSavedState(devices);
        }

        /// <summary>
        /// List of all unidentified devices.
        /// </summary>
        public ReadOnlyCollection<IUnidentifiedDevice> UnidentifiedDevices
        {
            get
            {
                return new ReadOnlyCollection<IUnidentifiedDevice>(
                    this.ProjectManager.GetElementsByType<IUnidentifiedDevice>(this.ProjectManager.CurrentProject, true));
            }
        }

        /// <summary>
        /// Adds a <see cref="IUnidentifiedDevice"/> based on an existing <see cref="IConnection"/>.
        /// </summary>
        /// <param name="connection">The <see cref="IConnection"/> to use as base.</param>       
        /// <returns>The created <see cref="IDevice"/>.</returns>
        public IUnidentifiedDevice AddUnidentifiedDevice(IConnection connection)
        {
            this.tracing.EnterService(connection);

            IUnidentifiedDevice unidentifiedDevice = this.CreateUnidentifiedDevice(connection, null);
            this.ProjectManager.Insert(this.GetOnlineRootFolder(), unidentifiedDevice);

            this.tracing.LeaveService(unidentifiedDevice);

            return unidentifiedDevice;
        }

        /// <summary>
        /// Adds a <see cref="IUnidentifiedDevice"/> based on an existing <see cref="IIdentificationResult"/>.
        /// </summary>
        /// <param name="identificationResult">The <see cref="IIdentificationResult"/> to use as base.</param>
        /// <returns>The created <see cref="IUnidentifiedDevice"/>.</returns>
        public IUnidentifiedDevice AddUnidentifiedDevice(IIdentificationResult identificationResult)
        {
            this.tracing.EnterService(identificationResult);

            IUnidentifiedDevice unidentifiedDevice = this.CreateUnidentifiedDevice(identificationResult.Connection, identificationResult);
            this.ProjectManager.Insert(this.GetOnlineRootFolder(), unidentifiedDevice);

            this.tracing.LeaveService(unidentifiedDevice);

            return unidentifiedDevice;
        }

        /// <summary>
        /// Removes a <see cref="IUnidentifiedDevice"/> from the project.
        /// </summary>
        /// <param name="unidentifiedDevice">The <see cref="IUnidentifiedDevice"/> to be removed.</param>
        public void RemoveUnidentifiedDevice(IUnidentifiedDevice unidentifiedDevice)
        {
            this.tracing.EnterService(unidentifiedDevice);

            if (unidentifiedDevice == null)
            {
                throw new ArgumentNullException("unidentifiedDevice");
            }

            this.ProjectManager.Remove(unidentifiedDevice);
            this.DisconnectUnusedChannels();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Clean up the device manager.
        /// </summary>
        public void ShutDown()
        {
            this.tracing.EnterService();

            this.DeviceManager.DeleteDevices(this.DeviceManager.Devices);

            this.tracing.LeaveService();
        }
        
        /// <summary>
        /// Restores the <see cref="IConnection"/>s of the last start up.
        /// </summary>
        /// <param name="connectionInformationList">The <see cref="ConnectionInformation"/> to be restored.</param>
        /// <returns>The restored <see cref="IConnection"/>s.</returns>
        public IEnumerable<IConnection> RestoreConnections(IEnumerable<ConnectionInformation> connectionInformationList)
        {
            this.tracing.EnterService(connectionInformationList);

            ReadOnlyCollection<IChannel> channels = this.Communication.GetAvailableChannels();

            List<IConnection> connections = new List<IConnection>();
            foreach (ConnectionInformation connectionInformation in connectionInformationList)
            {
                try
                {
                    // get right IChannel
                    IChannel channel = FindChannel(channels, connectionInformation.ChannelId);

                    if (channel == null)
                    {
                        this.tracing.Warn("Channel not found!");
                        continue;
                    }

                    if (!channel.IsOpen)
                    {
                        this.Communication.Open(channel);
                    }

                    // create IConnection object
                    IConnection connection = this.Communication.CreateConnection(channel, connectionInformation.ConnectionId).ResultObject;

                    if (this.IsConnectionInUse(connection))
                    {
                        this.tracing.Warn("Connection already in use.");
                        continue;
                    }

                    IConnectionWithAuthentication connectionWithAuthentication = connection as IConnectionWithAuthentication;

                    if (connectionWithAuthentication != null && connectionWithAuthentication.UseAuthentication)
                    {
                        // has username and password been read from configuration file?
                        if (!string.IsNullOrEmpty(connectionInformation.UserName) &&
                            !string.IsNullOrEmpty(connectionInformation.Password))
                        {
                            connectionWithAuthentication.UserName = connectionInformation.UserName;
                            connectionWithAuthentication.Password = connectionInformation.Password;
                            connectionWithAuthentication.Authenticate();
                        }
                    }

                    // everything is ok - store the IConnection-instance
                    connections.Add(connection);

                    // this is basically a workaround because the "regular" feature can't handle expired license key
                    if (!this.LicenseManager.HasLicense(LicenseLevel.Standard))
                    {
                        // leave the loop if no license is present
                        break;
                    }
                }
                catch (Exception exc)
                {
                    this.tracing.Exception(exc);
                }
            }

            this.tracing.LeaveService(connections);

            return connections;
        }

        /// <summary>
        /// Stores all <see cref="IConnection"/>s  for the next start up.
        /// </summary>
        public void StoreConnections()
        {
            List<string> reconnectChannel = new List<string>();
            List<string> reconnectConnection = new List<string>();

            foreach (IDevice device in this.DeviceManager.Devices)
            {
                IConnection connection = this.ConnectionManager.GetConnection(device);

                if (connection != null)
                {
                    if (connection.Channel.Name == "Lanrovel OPC ADS Ethercat Server")
                    {
                        OpcConnection connectionOPC = (OpcConnection)connection;

                        // always store credentials - independent from UseAuthentication value
                        this.Configuration.SetValue(
                            StorageOption.UserDependentData,
                            string.Format(CultureInfo.InvariantCulture, "UserName{0}", reconnectConnection.Count),
                            connectionOPC.UserName);
                        this.Configuration.SetValue(
                            StorageOption.UserDependentData,
                            string.Format(CultureInfo.InvariantCulture, "Password{0}", reconnectConnection.Count),
                            ConnectionManagerComponent.ProtectPassword(connectionOPC.Password));
                    }

                    reconnectChannel.Add(connection.Channel.Id);
                    reconnectConnection.Add(connection.Id);
                }
            }

            this.Configuration.SetList(StorageOption.UserDependentData, "ReconnectChannel", reconnectChannel);
            this.Configuration.SetList(StorageOption.UserDependentData, "ReconnectConnection", reconnectConnection);
        }

        /// <summary>
        /// Stores all <see cref="OfflineDeviceInformation"/> for the next start up.
        /// </summary>
        public void StoreOfflineDeviceDetails()
        {
            List<string> offlineDevices = new List<string>();
            List<string> offlineFolders = new List<string>();

            IOfflineFrameFacade offlineFrameFacadeService;
            offlineFrameFacadeService = SystemManager.GetService<IOfflineFrameFacade>();

            this.folderBrowserConfiguration = new FolderBrowserConfiguration(FolderListOption, LastSelectedFolderOption);

            if (this.folderBrowserConfiguration.LastSelectedFolder != null)
            {
                offlineFolders.Add(this.folderBrowserConfiguration.LastSelectedFolder);

                if (offlineFrameFacadeService.OfflineFolderRoot != null && this.ProjectManager.GetElementsByType<IDevice>(offlineFrameFacadeService.OfflineFolderRoot, true) != null)
                {
                    foreach (IDevice device in this.ProjectManager.GetElementsByType<IDevice>(offlineFrameFacadeService.OfflineFolderRoot, true))
                    {
                        FileInfo offlineDeviceFile = offlineFrameFacadeService.GetFile(device);
                        
                        if (offlineDeviceFile != null)
                        {
                            string path = offlineDeviceFile.FullName;

                            if (!string.IsNullOrEmpty(offlineFolders[0]))
                            {
                                path = path.Replace(offlineFolders[0], string.Empty);
                            }

                            offlineDevices.Add(path);
                        }
                    }
                }
            }

            this.Configuration.SetList(StorageOption.UserDependentData, "ReopenProject", offlineFolders);
            this.Configuration.SetList(StorageOption.UserDependentData, "ReopenFile", offlineDevices);
        }

        /// <summary>
        /// Stores the last selected tab page details.
        /// </summary>
        public void StoreLastSelectedTabDetails()
        {   
        }

        /// <summary>
        /// Stores the online and offline application details for the next start up.
        /// </summary>
        /// <param name="connectionInformationList">connection information of the selected online devices</param>
        /// <param name="offlineDeviceInformation">offline device information of the selected offline devices</param>
        public void StoreSelectedDeviceDetails(IEnumerable<ConnectionInformation> connectionInformationList, OfflineDeviceInformation offlineDeviceInformation)
        {
            this.configuration.SetList(
                    StorageOption.UserDependentData,
                    "ReselectFiles",
                    this.GetSelectedOfflineDeviceIndices(offlineDeviceInformation));
            this.configuration.SetList(
                    StorageOption.UserDependentData,
                    "ReselectConnections",
                    this.GetSelectedOnlineDeviceIndices(connectionInformationList));
        }

        /// <summary>
        /// Gets the indices of the selected online devices
        /// </summary>
        /// <param name="connectionInformationList">the collection of <see cref="ConnectionInformation"/> of all stored connections</param>
        /// <returns>the selected online device indices</returns>
        public List<string> GetSelectedOnlineDeviceIndices(IEnumerable<ConnectionInformation> connectionInformationList)
        {
            ReadOnlyCollection<IDevice> onlineDevices = this.navigator.SelectedOnlineDevices;
            List<string> reselectConnections = new List<string>();

            if (onlineDevices.Count > 0)
            {
                foreach (IDevice device in onlineDevices)
                {
                    int counter = 0;
                    IConnection connection = this.ConnectionManager.GetConnection(device);

                    foreach (ConnectionInformation connectionInfo in connectionInformationList)
                    {
                        if (connection.Id == connectionInfo.ConnectionId)
                        {
                            reselectConnections.Add(counter.ToString());
                            break;
                        }

                        counter++;
                    }
                }
            }

            return reselectConnections;
        }
        
        /// <summary>
        /// Gets the indices of the selected offline devices
        /// </summary>
        /// <param name="offlineDeviceInformation">the collection of <see cref="OfflineDeviceInformation"/> of all offline devices</param>
        /// <returns>the selected offline device indices</returns>
        public List<string> GetSelectedOfflineDeviceIndices(OfflineDeviceInformation offlineDeviceInformation)
        {
            IOfflineFrameFacade offlineFrameFacadeService;
            offlineFrameFacadeService = SystemManager.GetService<IOfflineFrameFacade>();

            ReadOnlyCollection<IDevice> offlineDevices = this.navigator.SelectedOfflineDevices;
            List<string> reselectFiles = new List<string>();

            if (offlineDevices.Count > 0)
            {
                foreach (IDevice device in offlineDevices)
                {
                    int counter = 0;                    

                    foreach (string path in offlineDeviceInformation.DeviceFullPaths)
                    {
                        FileInfo offlineDeviceFile = offlineFrameFacadeService.GetFile(device);

                        if (offlineDeviceFile != null && offlineDeviceFile.FullName == path)
                        {
                            reselectFiles.Add(counter.ToString());
                            break;
                        }
                        counter++;
                    }
                }
            }

            return reselectFiles;
        }

        /// <summary>
        /// Stores the offline and online linked devices.
        /// </summary>
        /// <param name="connectionInformationList">connection information of the selected online devices</param>
        public void StoreLinkedDevicesDetails(IEnumerable<ConnectionInformation> connectionInformationList)
        {         
            IOfflineFrameFacade offlineFrameFacade;
            offlineFrameFacade = SystemManager.GetService<IOfflineFrameFacade>();

            ReadOnlyCollection<IDevice> offlineDevices = this.ProjectManager.GetElementsByType<IDevice>(offlineFrameFacade.OfflineFolderRoot, true);

            StringBuilder linkedDevices = new StringBuilder();

            int counter = 0;
            foreach (IDevice offlineDevice in offlineDevices)
            {
                if (this.DeviceLinks.HasLink(offlineDevice))
                {
                    linkedDevices.Append(string.Format("{0},", counter)); // Not possiable to store prim. data types in a list of strings when using this configuration API
                }

                counter++;
            }

            this.configuration.SetValue(StorageOption.UserDependentData, "RelinkFileToConnection", linkedDevices.ToString().TrimEnd(new char[] { ',' }));
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the application is in View only mode.
        /// </summary>
        [Obsolete("Please use the property 'ApplicationSwitches'.")]
        public bool IsViewOnlyModeActive
        {
            get
            {
                return this.ApplicationController.IsSwitchSet(ApplicationSwitches.ViewOnlyMode);
            }

            set
            {
                if (value)
                {
                    this.ApplicationController.Switches |= ApplicationSwitches.ViewOnlyMode;
                }
                else
                {
                    this.ApplicationController.Switches &= ~ApplicationSwitches.ViewOnlyMode;
                }
            }
        }

        /// <summary>
        /// Removes project elements.
        /// </summary>
        /// <param name="elements">Elements to remove.</param>
        public void RemoveProjectElements(IEnumerable<IProjectElement> elements)
        {
            this.tracing.EnterService(elements);

            if (elements == null)
            {
                throw new ArgumentNullException("elements");
            }

            List<IProjectElement> removingElements = new List<IProjectElement>(elements);
            if (removingElements.Count > 0)
            {
                IList<IProjectElement> realRemovingElements = this.GetRemovingElements(removingElements);

                // determine next elements to select after remove
                IProjectElement nextSelectedProjectElement = this.GetNextSelection(realRemovingElements);

                // show cancelable event
                RemovingProjectElementsEventArgs e = new RemovingProjectElementsEventArgs(realRemovingElements);
                this.OnRemovingProjectElements(e);
                if (!e.Cancel)
                {
                    this.DisconnectOnlineDevices(realRemovingElements);

                    this.ProjectManager.Remove(realRemovingElements);

                    this.Navigator.SelectElement(nextSelectedProjectElement);
                }
            }

            this.DisconnectUnusedChannels();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Determines the next element to select.
        /// </summary>
        /// <param name="removingElements">list of elements being removed.</param>
        /// <returns>The next <see cref="IProjectElement"/> to select.</returns>
        private IProjectElement GetNextSelection(IList<IProjectElement> removingElements)
        {
            IProjectElement nextSelectedProjectElement = null;
            if (removingElements.Count == 1)
            {
                // simple case - just one element is going to be removed
                IProjectElement removingElement = removingElements[0];
                IProjectElement parent = this.ProjectManager.GetParent(removingElement);
                if (parent != null)
                {
                    IList<IProjectElement> elements = this.Navigator.GetSortedElements(parent);
                    int index = elements.IndexOf(removingElement);
                    if (index < elements.Count - 1)
                    {
                        nextSelectedProjectElement = elements[index + 1];
                    }
                    else if (index == elements.Count - 1)
                    {
                        nextSelectedProjectElement = elements.Count > 1 ? elements[elements.Count - 2] : parent;
                    }
                }
            }
            else
            {
                IProjectElement commonAncestor = this.FindCommonAncestor(removingElements);
                if (commonAncestor != null)
                {
                    // try to select element following the one with the greatest index
                    IList<IProjectElement> elements = this.Navigator.GetSortedElements(commonAncestor);
                    int greatestIndex = 0;
                    foreach (IProjectElement element in removingElements)
                    {
                        if (elements.IndexOf(element) > greatestIndex)
                        {
                            greatestIndex = elements.IndexOf(element);
                        }
                    }

                    if (elements.Count > greatestIndex + 1)
                    {
                        nextSelectedProjectElement = elements[greatestIndex + 1];
                    }
                    else
                    {
                        // try to select element preceding the one with the greatest index
                        int firstNonRemovingElementIndex = -1;
                        foreach (IProjectElement element in elements)
                        {
                            if (!removingElements.Contains(element))
                            {
                                int index = elements.IndexOf(element);
                                if (index > firstNonRemovingElementIndex)
                                {
                                    firstNonRemovingElementIndex = index;
                                }
                            }
                        }

                        if (firstNonRemovingElementIndex >= 0)
                        {
                            nextSelectedProjectElement = elements[firstNonRemovingElementIndex];
                        }
                        else
                        {
                            // cannot find element following or preceding the greatest index
                            // --> select parent element
                            nextSelectedProjectElement = commonAncestor;
                        }
                    }
                }
            }

            return nextSelectedProjectElement;
        }

        /// <summary>
        /// Finds the common ancestor for a number of project elements.
        /// </summary>
        /// <param name="removingElements">elements to find the common ancestor for.</param>
        /// <returns>The common ancestor.</returns>
        private IProjectElement FindCommonAncestor(IList<IProjectElement> removingElements)
        {
            List<IProjectElement> ancestors = null;
            try
            {
                foreach (IProjectElement element in removingElements)
                {
                    if (ancestors == null)
                    {
                        ancestors = new List<IProjectElement>();
                        IProjectElement ancestor = this.ProjectManager.GetParent(element);
                        while (ancestor != null)
                        {
                            ancestors.Insert(0, ancestor);
                            ancestor = this.ProjectManager.GetParent(ancestor);
                        }
                    }
                    else
                    {
                        // emulates getting all ancestors of this child element
                        IProjectElement ancestor = this.ProjectManager.GetParent(element);
                        int oldAncestorIndex = -1;
                        while ((ancestor != null) && (oldAncestorIndex < 0))
                        {
                            oldAncestorIndex = ancestors.FindIndex(ancestor.Equals);

                            if (oldAncestorIndex >= 0)
                            {
                                if (oldAncestorIndex + 1 < ancestors.Count)
                                {
                                    ancestors.RemoveRange(
                                        oldAncestorIndex + 1,
                                        ancestors.Count - (oldAncestorIndex + 1));
                                }
                            }
                            else
                            {
                                ancestor = this.ProjectManager.GetParent(ancestor);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.tracing.Exception(exc);
            }

            return ancestors == null ? null : ancestors.Last();
        }

        /// <summary>
        /// Disconnects online devices.
        /// </summary>
        /// <param name="removingElements">list of elements being removed.</param>
        private void DisconnectOnlineDevices(IList<IProjectElement> removingElements)
        {
            // disconnect devices to be removed
            foreach (IProjectElement element in removingElements)
            {
                IDevice device = element as IDevice;
                if (device != null && this.ConnectionManager.GetConnectionState(device) != ConnectionState.Disconnected)
                {
                    this.ConnectionManager.Disconnect(device);
                }
            }
        }

        /// <summary>
        /// Determines the areDevicesCompatible.
        /// </summary>
        /// <param name="device1">device1 is <see cref="IDevice"/>.</param>
        /// <param name="device2">device2 is <see cref="IDevice"/>.</param>
        /// <returns>areDevicesCompatible is  true or false value.</returns> 
        public bool AreDevicesCompatible(IDevice device1, IDevice device2)
        {
            if (device1 == null)
            {
                throw new ArgumentNullException("device1");
            }

            if (device2 == null)
            {
                throw new ArgumentNullException("device2");
            }

            IDeviceDescription descriptionOne = this.DescriptionManager.GetDescription(device1);
            IDeviceDescription descriptionTwo = this.DescriptionManager.GetDescription(device2);

            string applicationIdOne = descriptionOne == null ? null : descriptionOne.Identity?.EncodedType;
            string applicationIdTwo = descriptionTwo != null ? descriptionTwo.Identity?.EncodedType : null;
            if (applicationIdOne != null && applicationIdTwo != null)
            {
                // Using general extension information to check the device.
                IDeviceCompatibilityFunctionExtension extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceCompatibilityFunctionExtension>(device1);
                
                //Set the decices as compatible if same type
                if (extension != null)
                {
                    return extension.AreDevicesCompatible(applicationIdOne, applicationIdTwo);
                }
                else
                {
                    return applicationIdOne.Equals(applicationIdTwo);
                }
            }

            return false;
        }

        /// <summary>
        /// A function to check if the given encodedType is a converted Device Type name
        /// </summary>
        /// <param name="device">device is <see cref="IDevice"/>.</param>
        /// <param name="encodedType">encodedType is encoded type of a Device.</param>
        /// <returns>described version compatible value.</returns> 
        public bool AreDevicesCompatible(IDevice device, string encodedType)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            string applicationId = this.DescriptionManager.GetDescription(device)?.Identity?.EncodedType;

            if (applicationId != null && encodedType != null)
            {
                // Using general extension information to check the device

                IDeviceCompatibilityFunctionExtension extension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceCompatibilityFunctionExtension>(device);

                //Set the decices as compatible if same type
                if (extension != null)
                {
                    return extension.AreDevicesCompatible(applicationId, encodedType);
                }
                else
                {
                    return applicationId.Equals(encodedType);
                }
            }

            return false;
        }

        /// <summary>
        /// Called if the application is closing.
        /// </summary>
        /// <returns>if shutdown is allowed or not.</returns>
        public bool OnApplicationClosing()
        {
            if (this.ApplicationClosing == null)
            {
                return false;
            }

            CancelEventArgs e = new CancelEventArgs();
            this.ApplicationClosing(null, e);
            return e.Cancel;
        }
     
        /// <summary>
        /// Creates a <see cref="IDevice"/> based on an <see cref="IIdentificationResult"/> without inserting it.
        /// </summary>
        /// <param name="identificationResult">The <see cref="IIdentificationResult"/> to be used.</param>
        /// <returns>The created <see cref="IDevice"/>, or null if none could be created.</returns>
        internal IDevice CreateDeviceInternal(IIdentificationResult identificationResult)
        {
            IDeviceDescription deviceDescription = identificationResult.SelectedDescription;

            if (deviceDescription == null)
            {
                return null;
            }

            // receive strategy to customize identification
            IIdentificationExtension identificationExtension = this.DeviceStrategyManager.GetStrategy<IIdentificationExtension>(deviceDescription);
            
            // let strategy modify device description
            if (identificationExtension != null)
            {
                deviceDescription = identificationExtension.GetDeviceDescription(identificationResult);
            }

            IDevice device = this.DeviceManager.CreateDevice(deviceDescription);

            if (device == null)
            {
                return null;
            }

            ReadOnlyCollection<IDeviceModuleIdentificationResult> deviceModuleIdentificationResults = identificationResult.IdentifiedDeviceModules;

            // let strategy modify device module description
            if (identificationExtension != null)
            {
                deviceModuleIdentificationResults = identificationExtension.GetDeviceModuleDescriptions(identificationResult);
            }

            List<KeyValuePair<IDeviceModule, IDeviceModuleIdentificationResult>> insertedDeviceModules = new List<KeyValuePair<IDeviceModule, IDeviceModuleIdentificationResult>>();
            foreach (IDeviceModuleIdentificationResult deviceModuleIdentificationResult in deviceModuleIdentificationResults)
            {
                ISlotDescription slotDescription = deviceModuleIdentificationResult.SlotDescription;
                if (slotDescription != null)
                {
                    IDeviceModuleDescription deviceModuleDescription = deviceModuleIdentificationResult.SelectedDescription;
                    if (deviceModuleDescription != null)
                    {
                        ISlot slot = this.DeviceModuleManager.GetSlot(device, slotDescription.Id);
                        if (slot != null)
                        {
                            this.DeviceModuleManager.InsertDeviceModule(deviceModuleDescription, slot);

                            IDeviceModule deviceModule = this.DeviceModuleManager.GetDeviceModule(slot);
                            if (deviceModule != null)
                            {
                                insertedDeviceModules.Add(new System.Collections.Generic.KeyValuePair<IDeviceModule, IDeviceModuleIdentificationResult>(deviceModule, deviceModuleIdentificationResult));
                            }
                        }
                    }
                }
            }

            if (identificationResult.IdentifiedApplication != null)
            {
                this.ApplicationManager.InsertApplication(identificationResult.IdentifiedApplication, device);
            }

            this.ConnectionManager.StoreIdentificationResult(device, identificationResult);

            // Proativaly retrive device's parameters list.
            this.ParameterManager.GetParameters(device);

            return device;
        }

        /// <summary>
        /// Create an unidentified device.
        /// </summary>
        /// <param name="connection"> The <see cref="IConnection"/> object. </param>
        /// <param name="identificationResult"> The <see cref="IIdentificationResult"/> object. </param>
        /// <returns> The instance created. </returns>
        private IUnidentifiedDevice CreateUnidentifiedDevice(IConnection connection, IIdentificationResult identificationResult)
        {
            IUnidentifiedDevice unidentifiedDevice = this.ObjectFactory.CreateUnidentifiedDevice();
            this.ConnectionManager.StoreConnection(unidentifiedDevice, connection);
            this.ConnectionManager.StoreIdentificationResult(unidentifiedDevice, identificationResult);

            return unidentifiedDevice;
        }

        /// <summary>
        /// Checks for unused communication channels and disconnects them.
        /// </summary>
        private void DisconnectUnusedChannels()
        {
            List<IChannel> usedChannels = new List<IChannel>();

            List<IConnectableElement> connectableElements = new List<IConnectableElement>();
            connectableElements.AddRange(this.UnidentifiedDevices);
            connectableElements.AddRange(this.DeviceManager.Devices);

            // determine connections that are in use
            foreach (IConnectableElement connectableElement in connectableElements)
            {
                IConnection connection = this.ConnectionManager.GetConnection(connectableElement);
                if (connection != null)
                {
                    // determine channel in use
                    IChannel usedChannel = connection.Channel;
                    if (usedChannel != null && !usedChannels.Contains(usedChannel))
                    {
                        usedChannels.Add(usedChannel);
                    }
                }
            }

            // disconnect unused communication channels
            foreach (IChannel channel in this.Communication.GetAvailableChannels())
            {
                if (channel.IsOpen && !usedChannels.Contains(channel))
                {
                    this.Communication.Close(channel);
                }
            }
        }

        /// <summary>
        /// Returns the offline folder to insert new offline devices into.
        /// </summary>
        /// <returns>The selected or first offline folder, created if none exists.</returns>
        private IProjectElement GetParentOfflineFolder()
        {
            lock (this.lockObject)
            {
                foreach (IProjectElement element in this.Navigator.SelectedElements)
                {
                    // active element is part of the offline tree
                    if (element is IOfflineFolder)
                    {
                        return element;
                    }
                    else if (element is IDevice)
                    {
                        IProjectElement container = this.projectManager.GetParent(element);
                        if (container is IOfflineFolder)
                        {
                            // parent is part of the offline tree
                            return container;
                        }
                    }
                }

                // no offline element active (online or NULL)
                // just return the first offline folder item - or create it if it doesn't exist
                ReadOnlyCollection<IOfflineFolder> offlineElements = this.projectManager.GetElementsByType<IOfflineFolder>(this.projectManager.CurrentProject, false);
                IOfflineFolder offlineFolder;

                ////Create only one offline folder per project.

                if (offlineElements.Count == 0)
                {
                    offlineFolder = this.ObjectFactory.CreateOfflineFolder(Resources.OfflineDevicesFolder, null);
                    this.ProjectManager.GetDataElement<OfflineFolderDataElement>(offlineFolder).SetIsModified();
                    this.projectManager.Insert(this.projectManager.CurrentProject, offlineFolder);
                }
                else
                {
                    offlineFolder = offlineElements[0];
                }

                return offlineFolder;
            }
        }

        /// <summary>
        /// Finds or creates an online folder for the devices in the project.
        /// </summary>
        /// <returns>the project root folder for online devices.</returns>
        private IOnlineFolder GetOnlineRootFolder()
        {
            lock (this.lockObject)
            {
                IOnlineFolder result;

                ReadOnlyCollection<IOnlineFolder> onlineFolders = this.ProjectManager.GetElementsByType<IOnlineFolder>(this.ProjectManager.CurrentProject, false);
                if (onlineFolders.Count > 0)
                {
                    result = onlineFolders[0];
                }
                else
                {
                    result = this.ObjectFactory.CreateOnlineFolder(Resources.OnlineDevicesFolder);
                    this.ProjectManager.Insert(this.ProjectManager.CurrentProject, result);
                }

                return result;
            }
        }

        /// <summary>
        /// Finds channel within given list.
        /// </summary>
        /// <param name="channels">collection of all available channels</param>
        /// <param name="channelId">id of channel</param>
        /// <returns>found channel</returns>
        private static IChannel FindChannel(IEnumerable<IChannel> channels, string channelId)
        {
            foreach (IChannel channel in channels)
            {
                if (channel.Id.Equals(channelId))
                {
                    return channel;
                }
            }

            return null;
        }

        /// <summary>
        /// Raises the <see cref="ApplicationLogicComponent.RemovingProjectElements"/> event.
        /// </summary>
        /// <param name="args">The arguments for the event.</param>
        protected virtual void OnRemovingProjectElements(RemovingProjectElementsEventArgs args)
        {
            this.RemovingProjectElements?.Invoke(this, args);
        }

        private IList<IProjectElement> GetRemovingElements(IList<IProjectElement> elements)
        {
            this.tracing.EnterMethod(elements);

            var removingElements = new List<IProjectElement>(elements);

            // find children of a folder element
            if (removingElements.Count == 1 && removingElements[0] is IFolder)
            {
                this.AddRemovableChildren(removingElements[0], removingElements);
            }

            foreach (IProjectElement element in elements)
            {
                this.AddRemovableParents(element, removingElements);
            }

            this.tracing.LeaveMethod(removingElements);

            return removingElements;
        }

        private void AddRemovableParents(IProjectElement element, IList<IProjectElement> removingElements)
        {
            IProjectElement parent = this.ProjectManager.GetParent(element);

            if (parent == null || parent is IProject)
            {
                return;
            }

            bool removeParent = true;
            foreach (IProjectElement child in this.ProjectManager.GetElements(parent))
            {
                if (!removingElements.Contains(child))
                {
                    removeParent = false;
                    break;
                }
            }

            if (removeParent)
            {
                removingElements.Add(parent);
                this.AddRemovableParents(parent, removingElements);
            }
        }

        private void AddRemovableChildren(IProjectElement removingElement, List<IProjectElement> removingElements)
        {
            foreach (var child in this.ProjectManager.GetElements(removingElement))
            {
                removingElements.Add(child);
                this.AddRemovableChildren(child, removingElements);
            }
        }
    }

}
