/*
 * Tracks which connection each device or unidentified device has, by reading and writing the
 * DeviceConnection data element that the project manager keeps for each element, and raises
 * ConnectionStateChanged when Connect or Disconnect changes it. Connections can be saved and
 * restored in two forms: as parallel lists plus indexed credential keys in the configuration
 * service, or as an XML file. Both forms protect passwords with Windows DPAPI for the current user
 * and read them back through the same helper. CreateConnection turns restored
 * ConnectionInformation values back into live connections by looking up and opening the matching
 * channel. Services arrive through Unity property injection, with getters that fall back to
 * SystemManager.InjectServices, and StartUp must run before channel state changes are mirrored
 * onto the devices' connection states.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Unity;

namespace Lanrovel.Implementations.ConnectionManager
{
    using Engineering;
    using Model.Communication;
    using Model.ConnectionManager;
    using Model.Configuration;
    using Model.Device;
    using Model.ProjectManager;
    using Services.ApplicationController;
    using Services.Communication;
    using Services.Configuration;
    using Services.ConnectionManager;
    using Services.Device;
    using Services.ProjectManager;

    /// <summary>
    /// Implements IConnectionManager as a component that keeps no per-device data in its own
    /// fields: every connection, state and identification result lives in the DeviceConnection
    /// element that ProjectManager.GetDataElement returns for an element.
    /// </summary>
    [Component]
    public class ConnectionManagerComponent : IComponent, IConnectionManager
    {
        /// <summary>
        /// Element names of the connections file written by StoreConnections(devices, file) and
        /// read by LoadConnections(file). A Connections root holds one Connection element per
        /// device, which in turn holds Channel and Connection children, and optionally UserName and
        /// Password. The same name therefore marks both the device entry and the connection id
        /// inside it.
        /// </summary>
        private const string ConnectionsElementName = "Connections";
        private const string ConnectionElementName = "Connection";
        private const string ChannelElementName = "Channel";
        private const string UserElementName = "UserName";
        private const string PasswordElementName = "Password";

        /// <summary>
        /// Tracing sink created once in the constructor; the service methods use it to trace entry,
        /// exit and exceptions.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Backing fields for the injected services below; each stays null until injection sets it.
        /// </summary>
        private IDeviceManager deviceManager;
        private ICommunication communication;
        private IProjectManager projectManager;
        private IDeviceModuleManager deviceModuleManager;
        private IConfiguration configuration;

        public ConnectionManagerComponent()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Every service property below follows one pattern. The getter returns the backing field,
        /// but if that field is still null it first asks SystemManager.InjectServices to inject
        /// this instance, so an instance created outside the container still gets its services on
        /// first use. If injection leaves the field null, the getter returns null.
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
        /// Subscribes to channel state changes so that Communication_ChannelStateChanged can move
        /// device connection states between Online and Offline. Each call adds another
        /// subscription, and nothing in this class removes it.
        /// </summary>
        public void StartUp()
        {
            this.Communication.ChannelStateChanged += Communication_ChannelStateChanged;
        }

        /// <summary>
        /// Connects the specified <see cref="IDevice"/>.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="connection">The connection.</param>
        /// <exception cref="System.ArgumentNullException">If one of both arguments is null.</exception>
        /// <exception cref="System.InvalidOperationException">The device is already connected.</exception>
        public void Connect(IDevice device, IConnection connection)
        {
            this.tracing.EnterService(device, connection);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // A non-null Connection on the device's data element means the device is connected, so
            // connecting twice throws instead of replacing the existing connection.
            DeviceConnection deviceConnection = this.ProjectManager.GetDataElement<DeviceConnection>(device);

            if (deviceConnection.Connection != null)
            {
                throw new InvalidOperationException("Device already connected!");
            }

            // Order matters here. The connection is set first so that observation has a connection
            // to work on. The event fires last so that handlers already see the device connected
            // and observed.
            deviceConnection.Connect(connection);

            // start observation
            deviceConnection.StartObservation();

            // notify observer
            this.NotifyConnectionStateChanged(deviceConnection);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Disconnects the specified <see cref="IDevice"/>.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <exception cref="System.ArgumentNullException">If the device is null.</exception>
        /// <exception cref="System.InvalidOperationException">The device is already disconnected!</exception>
        public void Disconnect(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            DeviceConnection deviceConnection = this.ProjectManager.GetDataElement<DeviceConnection>(device);

            // Disconnecting a device without a connection throws, mirroring the check in Connect.
            if (deviceConnection.Connection == null)
            {
                throw new InvalidOperationException("Device not connected!");
            }

            // Disconnect runs before the event so handlers see the device without a connection.
            // Dispose runs after the event so handlers still get a live DeviceConnection, whose
            // Device the notification reads.
            deviceConnection.Disconnect();

            // notify observer
            this.NotifyConnectionStateChanged(deviceConnection);

            // dispose device data
            deviceConnection.Dispose();

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Gets the connection for the specified <see cref="IDevice"/>.
        /// </summary>
        /// <param name="connectableElement">The connectable element.</param>
        /// <returns>The connection.</returns>
        public IConnection GetConnection(IConnectableElement connectableElement)
        {
            this.tracing.EnterService(connectableElement);

            if (connectableElement == null)
            {
                throw new ArgumentNullException("connectableElement");
            }

            // Returns null when the element has no connection. Unlike Connect, this accepts any
            // connectable element, including unidentified devices.
            IConnection connection =
                this.ProjectManager.GetDataElement<DeviceConnection>(connectableElement).Connection;

            this.tracing.LeaveService(connection);

            return connection;
        }

        /// <summary>
        /// Determines the <see cref="IConnectableElement" />es of a <see cref="IConnection" />.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>
        /// The query for the <see cref="IConnectableElement" />es of the connection.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">if <paramref name="connection"/> is null.</exception>
        public ReadOnlyCollection<IConnectableElement> GetConnectableElements(IConnection connection)
        {
            this.tracing.EnterService(connection);

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Scans two sources, the device manager's devices and the unidentified devices of the
            // current project, and keeps those whose connection equals the given one by Equals.
            // Several elements may therefore share one connection, and the result is empty when
            // none match.
            List<IConnectableElement> connectableElements = new List<IConnectableElement>();

            foreach (IDevice device in this.DeviceManager.Devices)
            {
                DeviceConnection deviceConnection = this.ProjectManager.GetDataElement<DeviceConnection>(device);

                if (deviceConnection.Connection != null && deviceConnection.Connection.Equals(connection))
                {
                    connectableElements.Add(device);
                }
            }

            // Unidentified devices come from the current project's elements rather than from the
            // device manager; the true argument is passed to GetElementsByType as it stands.
            foreach (IUnidentifiedDevice unidentifiedDevice in
                this.ProjectManager.GetElementsByType<IUnidentifiedDevice>(this.ProjectManager.CurrentProject, true))
            {
                DeviceConnection deviceConnection =
                    this.ProjectManager.GetDataElement<DeviceConnection>(unidentifiedDevice);

                if (deviceConnection.Connection != null && deviceConnection.Connection.Equals(connection))
                {
                    connectableElements.Add(unidentifiedDevice);
                }
            }

            this.tracing.LeaveService(connectableElements);

            return new ReadOnlyCollection<IConnectableElement>(connectableElements);
        }

        /// <summary>
        /// Gets the connection state for the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The connection state.</returns>
        public ConnectionState GetConnectionState(IDevice device)
        {
            this.tracing.EnterService(device);
            // Reads the state stored on the device's DeviceConnection, which
            // Communication_ChannelStateChanged updates when a channel's state changes.
            ConnectionState connectionState = this.ProjectManager.GetDataElement<DeviceConnection>(device).ConnectionState;
            this.tracing.LeaveService(connectionState);

            return connectionState;
        }

        /// <summary>
        /// Occurs when the connection state of a device has changed.
        /// </summary>
        public event EventHandler<DeviceEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Stores the identification result.
        /// </summary>
        /// <param name="connectableElement">The connectable element.</param>
        /// <param name="identificationResult">The identification result.</param>
        public void StoreIdentificationResult(IConnectableElement connectableElement, IIdentificationResult identificationResult)
        {
            this.tracing.EnterService(connectableElement, identificationResult);

            if (connectableElement == null)
            {
                throw new ArgumentNullException("connectableElement");
            }

            // Overwrites any earlier result. Passing null clears it, since only the element is
            // checked for null.
            this.ProjectManager.GetDataElement<DeviceConnection>(connectableElement).IdentificationResult = identificationResult;

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Stores the connection information for a connectable element.
        /// </summary>
        /// <param name="connectableElement">The connectable element.</param>
        /// <param name="connection">The connection information.</param>
        public void StoreConnection(IConnectableElement connectableElement, IConnection connection)
        {
            this.tracing.EnterService(connectableElement, connection);

            if (connectableElement == null)
            {
                throw new ArgumentNullException("connectableElement");
            }

            // Sets the connection directly, without the checks, observation and notification that
            // Connect performs. The stored connection can therefore replace an existing one, and
            // no ConnectionStateChanged event is raised.
            this.ProjectManager.GetDataElement<DeviceConnection>(connectableElement).Connection = connection;

            this.tracing.LeaveService();
        }

        /// <summary>
        ///  Loads the identification result for the specified device.
        /// </summary>
        /// <param name="connectableElement">The connectable element.</param>
        /// <returns>The identification result.</returns>
        public IIdentificationResult GetIdentificationResult(IConnectableElement connectableElement)
        {
            this.tracing.EnterService(connectableElement);

            if (connectableElement == null)
            {
                throw new ArgumentNullException("connectableElement");
            }

            IIdentificationResult identificationResult = this.ProjectManager.GetDataElement<DeviceConnection>(connectableElement).IdentificationResult;

            this.tracing.LeaveService(identificationResult);
            return identificationResult;
        }

        /// <summary>
        /// Stores the connections of the specified <see cref="IDevice"/>s.
        /// </summary>
        /// <param name="devices">The devices whose connections should be stored.</param>
        public void StoreConnections(IEnumerable<IDevice> devices)
        {
            this.tracing.EnterService();
            // channelIds and connections grow together, so index n in both lists describes the
            // same device. Credentials are stored under keys ending in that same n, taken from
            // connections.Count before the add.
            List<string> channelIds = new List<string>();
            List<string> connections = new List<string>();

            foreach (IDevice device in devices)
            {
                IConnection connection = this.GetConnection(device);

                if (connection != null)
                {
                    IConnectionWithAuthentication connectionWithAuthentication = connection as IConnectionWithAuthentication;

                    // For devices A without a connection, B with authentication and C without
                    // authentication: B gets index 0 and writes UserName0 and Password0. C gets
                    // index 1 and writes no credential keys. Both lists end up holding the ids of
                    // B and C.
                    if (connectionWithAuthentication != null && connectionWithAuthentication.UseAuthentication)
                    {
                        this.Configuration.SetValue(StorageOption.Instance, string.Format(CultureInfo.InvariantCulture, "UserName{0}", connections.Count), connectionWithAuthentication.UserName);
                        // The password is protected with DPAPI and Base64-encoded before it
                        // reaches the configuration store.
                        this.Configuration.SetValue(StorageOption.Instance, string.Format(CultureInfo.InvariantCulture, "Password{0}", connections.Count), ProtectPassword(connectionWithAuthentication.Password));
                    }

                    channelIds.Add(connection.Channel.Id);
                    connections.Add(connection.Id);
                }
            }

            // Writing both lists replaces the previous reconnect set; LoadConnections reads them
            // back under the same names.
            this.Configuration.SetList(StorageOption.Instance, "ReconnectChannel", channelIds);
            this.Configuration.SetList(StorageOption.Instance, "ReconnectConnection", connections);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Stores the connections of the specified <see cref="IDevice"/>s.
        /// </summary>
        /// <param name="devices">The devices whose connections should be stored.</param>
        /// <param name="connectionsFile">The connection file.</param>
        public void StoreConnections(IEnumerable<IDevice> devices, FileInfo connectionsFile)
        {
            this.tracing.EnterService();

            // Builds the whole document in memory and saves it in one step at the end, so the file
            // is written only after every device has been visited. Saving replaces an existing
            // file.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));

            XmlElement connectionsElement = xmlDocument.CreateElement(ConnectionsElementName);
            xmlDocument.AppendChild(connectionsElement);

            foreach (IDevice device in devices)
            {
                IConnection connection = this.GetConnection(device);

                if (connection != null)
                {
                    XmlElement deviceElement = xmlDocument.CreateElement(ConnectionElementName);
                    connectionsElement.AppendChild(deviceElement);

                    // The channel id and connection id children are written for every connected
                    // device, and LoadConnections(file) needs both. The credential children follow
                    // only for connections that use authentication.
                    this.AppendChild(xmlDocument, deviceElement, ChannelElementName, connection.Channel.Id);
                    this.AppendChild(xmlDocument, deviceElement, ConnectionElementName, connection.Id);

                    IConnectionWithAuthentication connectionWithAuthentication = connection as IConnectionWithAuthentication;

                    if (connectionWithAuthentication != null && connectionWithAuthentication.UseAuthentication)
                    {
                        this.AppendChild(xmlDocument, deviceElement, UserElementName, connectionWithAuthentication.UserName);
                        this.AppendChild(xmlDocument, deviceElement, PasswordElementName, ProtectPassword(connectionWithAuthentication.Password));
                    }
                }
            }

            xmlDocument.Save(connectionsFile.FullName);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Loads the connections.
        /// </summary>
        /// <returns>The query for the <see cref="ConnectionInformation"/>s.</returns>
        public IEnumerable<ConnectionInformation> LoadConnections()
        {
            this.tracing.EnterService();
            // The stored reconnect lists are read only when the application controller has restore
            // connections or fix online devices active; otherwise an empty list is returned.
            IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
            List<ConnectionInformation> connectionInformations = new List<ConnectionInformation>();

            if (applicationController.IsRestoreConnectionsActive || applicationController.IsFixOnlineDevicesActive)
            {
                IList<string> channelIds = this.Configuration.GetList("ReconnectChannel");
                IList<string> connectionIds = this.Configuration.GetList("ReconnectConnection");

                // Iterates over the channel list and indexes the connection list with the same
                // index, relying on StoreConnections having written both lists in parallel.
                // UserName and Password default to empty strings when no key exists for that
                // index, and UnprotectPassword passes an empty string through unchanged.
                for (int index = 0; index < channelIds.Count; index++)
                {
                    string userName = this.Configuration.GetValue(string.Format(CultureInfo.InvariantCulture, "UserName{0}", index), string.Empty);
                    string password = UnprotectPassword(this.Configuration.GetValue(string.Format(CultureInfo.InvariantCulture, "Password{0}", index), string.Empty));

                    ConnectionInformation connectionInformation = new ConnectionInformation(connectionIds[index], channelIds[index], userName, password);
                    connectionInformations.Add(connectionInformation);
                }
            }

            this.tracing.LeaveService(connectionInformations);
            return connectionInformations;
        }

        /// <summary>
        /// Loads the <see cref="ConnectionInformation"/>s from the specified file.
        /// </summary>
        /// <param name="connectionsFile">Optional; the connection file to load.</param>
        /// <returns>The query for the <see cref="ConnectionInformation"/>s.</returns>
        public IResult<IEnumerable<ConnectionInformation>> LoadConnections(FileInfo connectionsFile)
        {
            this.tracing.EnterService(connectionsFile);
            IResult<IEnumerable<ConnectionInformation>> result;
            List<ConnectionInformation> connectionInformations = new List<ConnectionInformation>();

            // A null or nonexistent file yields a failed result with the not-found message rather
            // than an exception.
            if (connectionsFile != null && connectionsFile.Exists)
            {
                try
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(connectionsFile.FullName);

                    XmlElement connectionsElement = xmlDocument.DocumentElement;

                    // The root must be named Connections. Any other root, or none, gives a result
                    // with a null value and the invalid-format message.
                    if (connectionsElement == null || connectionsElement.Name != ConnectionsElementName)
                    {
                        // file content invalid!
                        return new Result<IEnumerable<ConnectionInformation>>(null, Properties.Resources.ConnectionsFileInvalidFormat);
                    }

                    // The relative XPath Connection selects only direct children of the root, so
                    // the nested Connection elements holding connection ids are not taken as
                    // device entries.
                    XmlNodeList deviceNodes = connectionsElement.SelectNodes(ConnectionElementName);

                    if (deviceNodes == null)
                    {
                        // file content invalid!
                        return new Result<IEnumerable<ConnectionInformation>>(null, Properties.Resources.ConnectionsFileInvalidFormat);
                    }

                    foreach (XmlElement deviceNode in deviceNodes)
                    {
                        // GetInnerText returns null for an absent child, so UserName and Password
                        // stay null for connections stored without authentication.
                        string channelId = this.GetInnerText(deviceNode, ChannelElementName);
                        string connectionId = this.GetInnerText(deviceNode, ConnectionElementName);
                        string userName = this.GetInnerText(deviceNode, UserElementName);
                        string password = UnprotectPassword(this.GetInnerText(deviceNode, PasswordElementName));

                        // Entries missing a channel id or a connection id are skipped rather than
                        // failing the whole load.
                        if (!string.IsNullOrEmpty(channelId) && !string.IsNullOrEmpty(connectionId))
                        {
                            ConnectionInformation connectionInformation = new ConnectionInformation(connectionId, channelId, userName, password);
                            connectionInformations.Add(connectionInformation);
                        }
                    }

                    result = new Result<IEnumerable<ConnectionInformation>>(connectionInformations, null);
                }
                catch (Exception ex)
                {
                    // Any failure while reading or parsing, such as malformed XML or an unreadable
                    // file, is traced and returned as a failed result carrying the exception text,
                    // so the caller gets no exception.
                    this.tracing.Exception("Connection cannot be loaded: ", ex);
                    result = new Result<IEnumerable<ConnectionInformation>>(null, ex.ToString());
                }
            }
            else
            {
                result = new Result<IEnumerable<ConnectionInformation>>(null, Properties.Resources.ConnectionsFileNotFound);
            }

            this.tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Loads the offline device information and returns it.
        /// </summary>
        /// <returns>The <see cref="OfflineDeviceInformation"/>.</returns>
        public OfflineDeviceInformation LoadOfflineDeviceInformation()
        {
            this.tracing.EnterService();
            OfflineDeviceInformation offlineDeviceInformation = null;

            // Returns null unless the AutoReconnect setting is true and at least one ReopenProject
            // entry exists; only the first project path is used.
            if (this.Configuration.GetValue("AutoReconnect", false))
            {
                IList<string> projectPathList = this.Configuration.GetList("ReopenProject");

                if (projectPathList != null && projectPathList.Count > 0)
                {
                    IList<string> devicesPathList = this.Configuration.GetList("ReopenFile");
                    List<string> offlineDevicePathnames = new List<string>();

                    for (int index = 0; index < devicesPathList.Count; index++)
                    {
                        // Each ReopenFile entry is appended to the project path by plain
                        // concatenation, with no separator added. A project path Proj/ and a file
                        // entry a.dev give Proj/a.dev.
                        offlineDevicePathnames.Add(string.Format("{0}{1}", projectPathList[0], devicesPathList[index]));
                    }

                    offlineDeviceInformation = new OfflineDeviceInformation(projectPathList[0], offlineDevicePathnames);
                }
            }

            return offlineDeviceInformation;
        }

        /// <summary>
        /// Starts normal observation for <see cref="IDevice"/>s.
        /// </summary>
        /// <param name="device">The device whose observation should be started.</param>
        /// <exception cref="System.ArgumentNullException">The device cannot be null.</exception>
        /// <exception cref="System.InvalidOperationException">The device has to be connected.</exception>
        public void StartObservation(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            DeviceConnection deviceConnection = this.ProjectManager.GetDataElement<DeviceConnection>(device);

            // Observation may only start on a connected device; a device without a connection
            // throws instead of being ignored.
            if (deviceConnection.Connection == null)
            {
                throw new InvalidOperationException("Device not connected!");
            }

            deviceConnection.StartObservation();
            this.tracing.LeaveService();
        }

        /// <summary>
        /// Stops observation for <see cref="IDevice"/>s.
        /// </summary>
        /// <param name="device">The device whose observation should be stopped.</param>
        /// <exception cref="System.ArgumentNullException">The device cannot be null.</exception>
        /// <exception cref="System.InvalidOperationException">The device has to be connected.</exception>
        public void StopObservation(IDevice device)
        {
            this.tracing.EnterService(device);

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            DeviceConnection deviceConnection = this.ProjectManager.GetDataElement<DeviceConnection>(device);

            // Mirrors StartObservation: stopping observation on a device without a connection
            // throws.
            if (deviceConnection.Connection == null)
            {
                throw new InvalidOperationException("Device not connected!");
            }

            deviceConnection.StopObservation();
            this.tracing.LeaveService();
        }

        /// <summary>
        /// Creates <see cref="IConnection"/>s according to the specified <see cref="ConnectionInformation"/>s.
        /// </summary>
        /// <param name="connectionInformation">The <see cref="ConnectionInformation"/>.</param>
        /// <returns>The created <see cref="IConnection"/>.</returns>
        public IConnection CreateConnection(ConnectionInformation connectionInformation)
        {
            this.tracing.EnterService(connectionInformation);
            // Looks among the currently available channels for the one whose Id equals the stored
            // ChannelId. If none matches, null is returned and no channel is opened.
            ReadOnlyCollection<IChannel> availableChannels = this.Communication.GetAvailableChannels();

            IChannel channel = null;

            foreach (IChannel availableChannel in availableChannels)
            {
                if (availableChannel.Id.Equals(connectionInformation.ChannelId))
                {
                    channel = availableChannel;
                    break;
                }
            }

            if (channel == null)
            {
                return null;
            }

            // A matching channel that is closed is opened first, since the connection is created
            // on that channel.
            if (!channel.IsOpen)
            {
                this.Communication.Open(channel);
            }

            // The creation result's ResultObject is used as it is. When it is null, the cast below
            // also yields null, and null is returned.
            IConnection connection = this.Communication.CreateConnection(channel, connectionInformation.ConnectionId).ResultObject;

            IConnectionWithAuthentication connectionWithAuthentication = connection as IConnectionWithAuthentication;

            // Credentials are applied and Authenticate is called only if four conditions hold: the
            // new connection supports authentication, it reports UseAuthentication, and both a
            // user name and a password were restored. Otherwise the connection is returned
            // unauthenticated.
            if (connectionWithAuthentication != null
                && connectionWithAuthentication.UseAuthentication
                && !string.IsNullOrEmpty(connectionInformation.UserName)
                && !string.IsNullOrEmpty(connectionInformation.Password))
            {
                connectionWithAuthentication.UserName = connectionInformation.UserName;
                connectionWithAuthentication.Password = connectionInformation.Password;
                connectionWithAuthentication.Authenticate();
            }

            return connection;
        }

        /// <summary>
        /// Gets the display address path for the specified <see cref="IConnection"/>.
        /// </summary>
        /// <param name="connection">The <see cref="IConnection"/>.</param>
        /// <returns>The display address path.</returns>
        public string GetDisplayAddressPath(IConnection connection)
        {
            // A null connection or an empty Id gives the Undefined text. A connection implementing
            // IConnectionDisplay supplies its own address path. Any other connection is formatted
            // from its Id by AddressPathConverter.
            if (string.IsNullOrEmpty(connection?.Id))
            {
                return Properties.Resources.Undefined;
            }

            IConnectionDisplay connectionDisplay = connection as IConnectionDisplay;

            if (connectionDisplay != null)
            {
                return connectionDisplay.AddressPath;
            }

            AddressPathConverter addressPathConverter = new AddressPathConverter();
            return addressPathConverter.GetDisplayAddressPath(connection.Id);
        }

        /// <summary>
        /// Gets the display address path for the specified <see cref="ConnectionInformation"/>.
        /// </summary>
        /// <param name="connectionInformation">The <see cref="ConnectionInformation"/>.</param>
        /// <returns>The display address path.</returns>
        public string GetDisplayAddressPath(ConnectionInformation connectionInformation)
        {
            // Like the IConnection overload, but it always formats the stored ConnectionId through
            // AddressPathConverter, since there is no live connection to ask.
            if (string.IsNullOrEmpty(connectionInformation?.ConnectionId))
            {
                return Properties.Resources.Undefined;
            }

            AddressPathConverter addressPathConverter = new AddressPathConverter();
            return addressPathConverter.GetDisplayAddressPath(connectionInformation.ConnectionId);
        }

        /// <summary>
        /// Gets the display name for the channel for the specified <see cref="IConnection"/>.
        /// </summary>
        /// <param name="connection">The <see cref="IConnection"/>.</param>
        /// <returns>The display channel name.</returns>
        public string GetDisplayChannelName(IConnection connection)
        {
            // Undefined is returned only when there is no connection or no channel. A channel that
            // is no longer available gets an empty string from GetChannelName instead.
            if (connection?.Channel == null)
            {
                return Properties.Resources.Undefined;
            }

            return this.GetChannelName(connection.Channel.Id);
        }

        /// <summary>
        /// Gets the display name for the channel for the specified <see cref="ConnectionInformation"/>.
        /// </summary>
        /// <param name="connectionInformation">The <see cref="ConnectionInformation"/>.</param>
        /// <returns>The display channel name.</returns>
        public string GetDisplayChannelName(ConnectionInformation connectionInformation)
        {
            // An empty or missing ChannelId gives Undefined; an id with no matching available
            // channel gives an empty string.
            if (string.IsNullOrEmpty(connectionInformation?.ChannelId))
            {
                return Properties.Resources.Undefined;
            }

            return this.GetChannelName(connectionInformation.ChannelId);
        }

        /// <summary>
        /// Compares the id by ordinal string equality against the currently available channels and
        /// returns the matching channel's display name. A null id or no match gives an empty
        /// string, not the Undefined text.
        /// </summary>
        private string GetChannelName(string channelId)
        {
            if (channelId == null)
            {
                return string.Empty;
            }

            ReadOnlyCollection<IChannel> availableChannels = this.Communication.GetAvailableChannels();

            foreach (IChannel channel in availableChannels)
            {
                if (channel.Id == channelId)
                {
                    return channel.GetDisplayName();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates a child element holding the given text and appends it. Setting InnerText stores
        /// the value as escaped text, so ids and protected passwords survive as text nodes.
        /// </summary>
        private void AppendChild(XmlDocument doc, XmlElement parent, string elementName, string innerText)
        {
            XmlElement child = doc.CreateElement(elementName);
            child.InnerText = innerText;
            parent.AppendChild(child);
        }

        /// <summary>
        /// The element indexer returns the first direct child with that name, or null;
        /// LoadConnections(file) treats null as an absent value.
        /// </summary>
        private string GetInnerText(XmlElement parent, string elementName)
        {
            XmlElement child = parent[elementName];

            if (child == null)
            {
                return null;
            }

            return child.InnerText;
        }

        /// <summary>
        /// Protects a connection's password for the current user, as the connections are stored with it.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns>The protected password.</returns>
        internal static string ProtectPassword(string password)
        {
            // Null and empty passwords are returned unchanged, so an empty password is stored as
            // empty rather than protected.
            if (string.IsNullOrEmpty(password))
            {
                return password;
            }

            // Encrypts the UTF-8 bytes with DPAPI in CurrentUser scope, without extra entropy, and
            // Base64-encodes the result so it fits in configuration values and XML text. Only the
            // same Windows user can unprotect it.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Returns the password that <see cref="ProtectPassword"/> protected; one stored in plain text is returned as it is.
        /// </summary>
        /// <param name="password">The stored password.</param>
        /// <returns>The password.</returns>
        private static string UnprotectPassword(string password)
        {
            // Null or empty input passes through, matching ProtectPassword.
            if (string.IsNullOrEmpty(password))
            {
                return password;
            }

            try
            {
                // Reverses ProtectPassword: it Base64-decodes the text, unprotects it with DPAPI
                // for the current user, then decodes the bytes as UTF-8.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(password), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                // A value that is not Base64 raises FormatException, and one that DPAPI cannot
                // decrypt raises CryptographicException. Both cases return the stored text as the
                // password. A plain-text value such as secret, whose six characters are not a
                // valid Base64 length, comes back unchanged.
                return password;
            }
        }

        /// <summary>
        /// Notifies the <see cref="ConnectionStateChanged"/> event.
        /// </summary>
        /// <param name="deviceConnection">The <see cref="DeviceConnection"/>.</param>
        internal void NotifyConnectionStateChanged(
            DeviceConnection deviceConnection)
        {
            this.tracing.EnterMethod(deviceConnection);

            // Handlers run synchronously on the calling thread and receive the device taken from
            // the DeviceConnection; nothing is raised when no handler is subscribed.
            if (this.ConnectionStateChanged != null)
            {
                this.ConnectionStateChanged(this, new DeviceEventArgs(deviceConnection.Device));
            }

            this.tracing.LeaveMethod();
        }

        private void Communication_ChannelStateChanged(object sender, ChannelEventArgs e)
        {
            // Only the device manager's devices are updated, not unidentified devices. A device is
            // affected when its connection's Channel is the very same object as the event's
            // channel, compared by reference.
            foreach (IDevice device in this.DeviceManager.Devices)
            {
                DeviceConnection deviceConnection = this.ProjectManager.GetDataElement<DeviceConnection>(device);
                IConnection connection = deviceConnection.Connection;

                if (connection != null && connection.Channel == e.Channel)
                {
                    // The state follows IsOperational: operational gives Online, anything else
                    // gives Offline. The state is set on the DeviceConnection without raising
                    // ConnectionStateChanged here.
                    if (e.Channel.IsOperational)
                    {
                        deviceConnection.ConnectionState = ConnectionState.Online;
                    }
                    else
                    {
                        deviceConnection.ConnectionState = ConnectionState.Offline;
                    }
                }
            }
        }
    }
}
