/*
 * Connects configured communication channels, identifies the device behind each connection and
 * gives an OPC UA server string handles for every device parameter, plus texts, types, limits,
 * menus, reads, writes and change notifications for them. The constructor starts the core services
 * through InitializeEnvironment. ReadServerConfig must then fill the static channel, connection
 * and credential lists before Init can start one identification thread per connection. Each thread
 * runs CreateDevice and AddDeviceToServer, which fill the lookup tables keyed by channel id,
 * connection id and handle that the Get methods, ReadParameter and WriteParameter use; ScanDone
 * fires once every started identification has reported and Init has left its start loop.
 * Add2Monitor and RemoveFromMonitor keep per-parameter lists of monitored items and subscribe this
 * object with the parameter manager, whose Notify calls push new values into ServerVariableList
 * and those items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Lanrovel.Adapters.Communication.Opc;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.FunctionExtensions.ParameterMenu;
using Lanrovel.Services.ParameterMenu;
using Lanrovel.Strategies.Device;
using Unity;
using Opc.Ua;
using Opc.Ua.Server;
using MonitoredItem = Opc.Ua.Server.MonitoredItem;
using IIdentification = Lanrovel.Services.Communication.IIdentification;
using IOpticalTracking = Lanrovel.Services.Device.IOpticalTracking;
using ParameterAttributes = Lanrovel.Model.Parameter.ParameterAttributes;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// State sits in instance dictionaries that several identification threads fill at once.
    /// AddDeviceToServer guards them with locks on Devices2Channel and Items2Device, while the
    /// static settings below are shared by every instance.
    /// </summary>
    public class UnderlyingSystem : IParameterSubscriber
    {
        /// <summary>
        /// Signature of the Identificated event: the connection that was tried, null when the
        /// thread received no connection, and whether a device was added for it.
        /// </summary>
        delegate void IdentificationEventHandler(IConnection connection, bool success);

        /// <summary>
        /// Every device passed to AddDeviceToServer, in the order the identification threads
        /// reached it.
        /// </summary>
        readonly List<IDevice> identifiedDevices = new List<IDevice>();
        /// <summary>
        /// Channel id to the ids of the connections on it that carry an identified device; a
        /// channel appears here only after its first device was added, so GetChannelIds lists only
        /// such channels.
        /// </summary>
        private readonly IDictionary<string, IList<string>> Devices2Channel = new Dictionary<string, IList<string>>();
        /// <summary>
        /// Display names for channels, connections and devices, written once per id by
        /// AddDeviceToServer; the Get...Name methods index these directly and throw
        /// KeyNotFoundException for an id never added.
        /// </summary>
        private readonly IDictionary<string, string> channelId2ChannelName = new Dictionary<string, string>();
        private readonly IDictionary<string, string> connectionId2ConnectionName = new Dictionary<string, string>();
        private readonly IDictionary<string, string> connectionId2DevicenName = new Dictionary<string, string>();

        /// <summary>
        /// Download handling each identified device supports, computed once when the device is
        /// added.
        /// </summary>
        private readonly IDictionary<string, IList<DownloadHandling>> connectionId2SupportedDownloads =
            new Dictionary<string, IList<DownloadHandling>>();

        /// <summary>
        /// Connection id to its device; GetDevice and the optical tracking methods treat a missing
        /// id as no device.
        /// </summary>
        private readonly IDictionary<string, IDevice> connectionId2IDevice =
            new Dictionary<string, IDevice>();

        /// <summary>
        /// Connection id to the handles of all that device's parameters, in the order the parameter
        /// manager returned them.
        /// </summary>
        private readonly IDictionary<string, IList<string>> Items2Device = new Dictionary<string, IList<string>>();

        /// <summary>
        /// Menu tree per connection built by GetMenuContent; there is no entry when the device has
        /// no menu or building it failed.
        /// </summary>
        private readonly Dictionary<string, MenuContent> connection2Menus = new Dictionary<string, MenuContent>();
        
        /// <summary>
        /// Handle to the channel, connection and parameter behind it; every read, write and monitor
        /// call looks up the node's string identifier here, so a handle is known only once its
        /// device has been added.
        /// </summary>
        private readonly Dictionary<string, ItemHandle> serverHandles = new Dictionary<string, ItemHandle>();

        /// <summary>
        /// Ids of channels Init had to open itself, consulted by RemoveUnidentifiedDevices when
        /// closing unused channels.
        /// </summary>
        private readonly IDictionary<string, bool> channelOpened = new Dictionary<string, bool>();

        /// <summary>
        /// Channels on which at least one device was identified; RemoveUnidentifiedDevices leaves
        /// these open.
        /// </summary>
        IList<IChannel> usedChannels = new List<IChannel>();
        IIdentification identification;
        IDeviceStrategyManager deviceStrategyManager;

        /// <summary>
        /// Shared log, created in InitializeEnvironment only when Configuration was injected;
        /// nearly every method writes to it and so relies on that.
        /// </summary>
        internal static OldStyleLogFile LogFile;

        /// <summary>
        /// Filled by ReadServerConfig; index i of channels, connections, userNames and passwords
        /// belongs to the same configured entry.
        /// </summary>
        private static IList<string> channels;
        private static IList<string> connections;
        private static IList<string> userNames;
        private static IList<string> passwords;
        /// <summary>
        /// Becomes true once Init has started every identification thread; together with an empty
        /// startedIdentifications it marks the scan as finished.
        /// </summary>
        private bool allIdentsRunsStarted;
        /// <summary>
        /// Connections whose identification thread has not reported yet; created anew by each Init
        /// and locked by every reader and writer.
        /// </summary>
        private IList<IConnection> startedIdentifications;

        /// <summary>
        /// Read from OpcUaServer.DisplayInvisibleParameters, false when the key is missing.
        /// </summary>
        public bool DisplayInvisible { get; internal set; }

        /// <summary>
        /// Raised when the scan started by Init is complete, on the thread that completed it: the
        /// last reporting identification thread, or Init's own thread when every thread had already
        /// reported. Init calls that return before scanning never raise it.
        /// </summary>
        public event EventHandler ScanDone;

        /// <summary>
        /// The injected services are filled during InitializeEnvironment; Configuration is also
        /// checked for null there and in Init before use.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }

        [Dependency]
        public ICommunication Communication { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        [Dependency]
        public IApplicationManager ApplicationManager { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UnderlyingSystem(DriveServerNodeManager currentNodeManager)
        {
            // Must run first: it starts the core services and fills the injected properties
            // everything afterwards uses. A missing licence makes it throw, so no object is
            // constructed.
            InitializeEnvironment();

            // Both tables start empty; Add2Monitor, RemoveFromMonitor and Notify work on the
            // first, and Notify reads the second to find the variable belonging to a monitored
            // node.
            MonitoredVariables = new Dictionary<IParameter, IList<MonitoredItem>>();
            ServerVariableList = new Dictionary<NodeId, BaseDataVariableState>();

            // Routes every report of IdentifyAndAddDevice to OnIdentificated, which counts down
            // the pending identifications.
            Identificated += OnIdentificated;
        }

        public Engineering.ReadOnlyCollection<string> GetChannelIds
        {
            // Lists only channels with at least one added device, since AddDeviceToServer creates
            // the key together with its first connection.
            get { return new Engineering.ReadOnlyCollection<string>(Devices2Channel.Keys); }
        }

        public string GetChannelName(string channelId)
        {
            // Throws KeyNotFoundException for an id not added by AddDeviceToServer, unlike
            // GetDevice, which returns null.
            return channelId2ChannelName[channelId];
        }

        public Engineering.ReadOnlyCollection<string> GetConnectionIds(string channelId)
        {
            // Connection ids in the order their devices were added; an unknown channel id throws
            // KeyNotFoundException.
            return new Engineering.ReadOnlyCollection<string>(Devices2Channel[channelId]);
        }

        public string GetConnectionName(string connectionId)
        {
            return connectionId2ConnectionName[connectionId];
        }

        public string GetDeviceName(string connectionId)
        {
            return connectionId2DevicenName[connectionId];
        }

        public Engineering.ReadOnlyCollection<string> GetParameterHandle(string connectionId)
        {
            // Handles of all parameters of the device on this connection, the same strings
            // serverHandles is keyed by.
            return new Engineering.ReadOnlyCollection<string>(Items2Device[connectionId]);
        }

        public IDevice GetDevice(string connectionId)
        {
            return connectionId2IDevice.ContainsKey(connectionId) ? connectionId2IDevice[connectionId] : null;
        }

        public string GetParameterText(string handle)
        {
            // The text depends on the identifier type; unknown handles and parameters identified
            // by neither a code nor an index give null.
            if (serverHandles.ContainsKey(handle))
            {
                ItemHandle itemHandle = serverHandles[handle];

                var codeId = itemHandle.Parameter.Id as CodeId;
                if (codeId != null)
                {
                    // Example: Code 123, SubCode 4 and display name Speed give "[C00123:004] -
                    // Speed", or "C00123:004" when DisplayParameterNames is off; D5 and D3 pad
                    // with leading zeros.
                    if (DisplayParameterNames)
                    {
                        try
                        {
                            return string.Format(CultureSettings.RegionalSettings, "[C{1:D5}:{2:D3}] - {0}",
                                itemHandle.Parameter.DisplayName, codeId.Code, codeId.SubCode);
                        }
                        catch (OutOfMemoryException)
                        {
                            // If building the named text throws OutOfMemoryException, the short
                            // code form is returned instead.
                            return string.Format(CultureSettings.RegionalSettings, "C{0:D5}:{1:D3}", codeId.Code,
                                codeId.SubCode);
                        }
                    }

                    return string.Format(CultureSettings.RegionalSettings, "C{0:D5}:{1:D3}", codeId.Code, codeId.SubCode);
                }

                var indexId = itemHandle.Parameter.Id as IndexId;
                if (indexId != null)
                {
                    // Index is written as four hexadecimal digits and SubIndex as three decimals,
                    // so Index 8192 with SubIndex 1 gives "I2000:001".
                    if (DisplayParameterNames)
                    {
                        return string.Format(CultureSettings.RegionalSettings, "[I{1:X4}:{2:D3}] - {0}",
                            itemHandle.Parameter.DisplayName, indexId.Index, indexId.SubIndex);
                    }

                    return string.Format(CultureSettings.RegionalSettings, "I{0:X4}:{1:D3}", indexId.Index,
                        indexId.SubIndex);
                }
            }

            return null;
        }

        public string GetOptionType(string handle)
        {
            // Names the kind of value restriction the parameter carries. Checks run in the order
            // allowed list, linear range, bit field, so an option implementing more than one
            // reports the first match; any other option gives null.
            if (!serverHandles.ContainsKey(handle))
            {
                return null;
            }

            ItemHandle itemHandle = serverHandles[handle];

            if (itemHandle.Parameter == null || itemHandle.Parameter.Option == null)
            {
                return null;
            }

            if (itemHandle.Parameter.Option is IAllowedValueList)
            {
                return "AllowedValueList";
            }

            if (itemHandle.Parameter.Option is ILinearValue)
            {
                return "LinearValue";
            }

            if (itemHandle.Parameter.Option is IBitField)
            {
                return "BitField";
            }

            return null;
        }

        public ICollection<IParameterValue> GetAllowedValueList(string handle)
        {
            if (!serverHandles.ContainsKey(handle))
            {
                return null;
            }

            ItemHandle itemHandle = serverHandles[handle];

            if (itemHandle.Parameter == null || itemHandle.Parameter.Option == null)
            {
                return null;
            }

            var allowedValueList = itemHandle.Parameter.Option as IAllowedValueList;

            // Returns the keys of the AllowedValues dictionary, that is the permitted values
            // themselves; an option of another kind gives null.
            return allowedValueList != null ? allowedValueList.AllowedValues.Keys : null;
        }

        public ICollection<string> GetBitText(string handle)
        {
            if (!serverHandles.ContainsKey(handle))
            {
                return null;
            }

            ItemHandle itemHandle = serverHandles[handle];

            if (itemHandle.Parameter == null || itemHandle.Parameter.Option == null)
            {
                return null;
            }

            var bitField = itemHandle.Parameter.Option as IBitField;

            if (bitField == null)
            {
                return null;
            }

            // One entry per bit from 0 to BitCount - 1 in bit order; with BitCount 8 the list
            // normally holds 8 texts.
            var bitTexts = new List<string>();

            for (var bit = 0; bit < bitField.BitCount; bit++)
            {
                try
                {
                    // A bit whose text lookup throws OutOfMemoryException is left out, so the list
                    // is then shorter and later texts no longer sit at their bit's position.
                    bitTexts.Add(bitField.GetBitText(bit));
                }
                catch (OutOfMemoryException)
                {
                }
            }

            return bitTexts;
        }

        public IParameterValue GetRangeLowLimit(string handle)
        {
            if (!serverHandles.ContainsKey(handle))
            {
                return null;
            }

            ItemHandle itemHandle = serverHandles[handle];

            if (itemHandle.Parameter == null || itemHandle.Parameter.Option == null)
            {
                return null;
            }

            var linearValue = itemHandle.Parameter.Option as ILinearValue;

            // Both range limits come only from a linear-value option; every other case, an unknown
            // handle included, gives null.
            return linearValue != null ? linearValue.LowLimit : null;
        }

        public IParameterValue GetRangeHighLimit(string handle)
        {
            if (!serverHandles.ContainsKey(handle))
            {
                return null;
            }

            ItemHandle itemHandle = serverHandles[handle];

            if (itemHandle.Parameter == null || itemHandle.Parameter.Option == null)
            {
                return null;
            }

            var linearValue = itemHandle.Parameter.Option as ILinearValue;

            return linearValue != null ? linearValue.HighLimit : null;
        }

        public bool IsParameterVisible(string handle)
        {
            if (serverHandles.ContainsKey(handle))
            {
                ItemHandle itemHandle = serverHandles[handle];

                var codeId = itemHandle.Parameter.Id as CodeId;
                var indexId = itemHandle.Parameter.Id as IndexId;

                // Parameters identified by neither a code nor an index are never reported visible.
                if (codeId == null && indexId == null)
                {
                    return false;
                }

                // Visible means the Invisible flag is clear in the parameter's attributes.
                if ((itemHandle.Parameter.Attributes & ParameterAttributes.Invisible) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        public BuiltInType GetParameterDataType(string handle)
        {
            if (serverHandles.ContainsKey(handle))
            {
                ItemHandle itemHandle = serverHandles[handle];

                var codeId = itemHandle.Parameter.Id as CodeId;
                var indexId = itemHandle.Parameter.Id as IndexId;

                if (codeId == null && indexId == null)
                {
                    return BuiltInType.Null;
                }

                // Maps the parameter's CLR value type one to one onto an OPC UA built-in type, for
                // example ushort to UInt16 and byte[] to ByteString. A type not listed, such as
                // bool, gives BuiltInType.Null, as do unknown handles and parameters without a
                // code or index id.
                Type valueType = itemHandle.Parameter.ValueDataType;

                if (valueType == typeof(byte))
                {
                    return BuiltInType.Byte;
                }

                if (valueType == typeof(sbyte))
                {
                    return BuiltInType.SByte;
                }

                if (valueType == typeof(ushort))
                {
                    return BuiltInType.UInt16;
                }

                if (valueType == typeof(short))
                {
                    return BuiltInType.Int16;
                }

                if (valueType == typeof(uint))
                {
                    return BuiltInType.UInt32;
                }

                if (valueType == typeof(int))
                {
                    return BuiltInType.Int32;
                }

                if (valueType == typeof(ulong))
                {
                    return BuiltInType.UInt64;
                }

                if (valueType == typeof(long))
                {
                    return BuiltInType.Int64;
                }

                if (valueType == typeof(string))
                {
                    return BuiltInType.String;
                }

                if (valueType == typeof(byte[]))
                {
                    return BuiltInType.ByteString;
                }

                if (valueType == typeof(float))
                {
                    return BuiltInType.Float;
                }

                if (valueType == typeof(double))
                {
                    return BuiltInType.Double;
                }

                if (valueType == typeof(DateTime))
                {
                    return BuiltInType.DateTime;
                }
            }

            return BuiltInType.Null;
        }

        public bool GetParameterAttributeWrite(string handle)
        {
            if (serverHandles.ContainsKey(handle))
            {
                ItemHandle itemHandle = serverHandles[handle];

                // Write access is reported only for parameters with a code or index identifier;
                // every other case gives false.
                var codeId = itemHandle.Parameter.Id as CodeId;
                if (codeId != null)
                {
                    return itemHandle.Parameter.Attributes.HasWriteAccess();
                }

                var indexId = itemHandle.Parameter.Id as IndexId;
                if (indexId != null)
                {
                    return itemHandle.Parameter.Attributes.HasWriteAccess();
                }
            }

            return false;
        }

        /// <summary>
        /// Fügt ein identifiziertes Gerät mit seinen Parametern und Menüs dem Server hinzu
        /// </summary>
        private void AddDeviceToServer(IDevice device)
        {
            LogFile.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "DeviceAdded"), 0, "");

            // Runs on an identification thread, so several devices may be added at the same time.
            identifiedDevices.Add(device);

            var parameterManager = SystemManager.GetService<IParameterManager>();
            var connectionManager = SystemManager.GetService<IConnectionManager>();

            LogFile.WriteLogLineInternalInfo(1,
                string.Format(CultureSettings.RegionalSettings, "Add device: {0} ", device.DisplayName), 0, "");

            // CreateDevice tied the device to its connection beforehand, which is what lets the
            // connection manager return it here.
            IConnection connection = connectionManager.GetConnection(device);

            LogFile.WriteLogLineInternalInfo(1,
                string.Format(CultureSettings.RegionalSettings, "Add channel - connection: {0} - {1} ",
                    connection.Channel.Name, connectionManager.GetDisplayAddressPath(connection)), 0, "");

            // One lock covers all per-connection tables because threads for different connections
            // call this concurrently. Each Add is guarded by ContainsKey, so the first device
            // added for an id sets its names and entry, while Devices2Channel gains the connection
            // id on every call.
            lock (Devices2Channel)
            {
                if (!Devices2Channel.ContainsKey(connection.Channel.Id))
                {
                    Devices2Channel.Add(connection.Channel.Id, new List<string>());
                }

                Devices2Channel[connection.Channel.Id].Add(connection.Id);

                if (!channelId2ChannelName.ContainsKey(connection.Channel.Id))
                {
                    channelId2ChannelName.Add(connection.Channel.Id, connection.Channel.Name);
                }

                if (!connectionId2ConnectionName.ContainsKey(connection.Id))
                {
                    connectionId2ConnectionName.Add(connection.Id, connectionManager.GetDisplayAddressPath(connection));
                }

                if (!connectionId2DevicenName.ContainsKey(connection.Id))
                {
                    connectionId2DevicenName.Add(connection.Id, device.DisplayName);
                }

                if (!connectionId2SupportedDownloads.ContainsKey(connection.Id))
                {
                    connectionId2SupportedDownloads.Add(connection.Id, DeviceDataChecks.GetSupportedDownloads(device));
                }

                if (!connectionId2IDevice.ContainsKey(connection.Id))
                {
                    connectionId2IDevice.Add(connection.Id, device);
                }

                // Parameters are fetched here but turned into handles only inside the Items2Device
                // lock below.
                var parameters = parameterManager.GetParameters(device);

                // The module and application lookups that follow only write log lines; they change
                // no table.
                foreach (IDeviceModule module in DeviceModuleManager.GetDeviceModules(device))
                {
                    if (module == null)
                    {
                        continue;
                    }

                    ISlot slot = DeviceModuleManager.GetSlot(module);
                    if (slot != null)
                    {
                        LogFile.WriteLogLineInternalInfo(1,
                            string.Format(CultureSettings.RegionalSettings, "Module: {0} - {1}", slot.DisplayName,
                                module.DisplayName), 0, "");
                    }

                    IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
                    if (moduleDescription != null)
                    {
                        LogFile.WriteLogLineInternalInfo(1,
                            string.Format(CultureSettings.RegionalSettings, "Module: {0}", moduleDescription.DisplayName),
                            0, "");
                    }
                }

                IApplication application = ApplicationManager.GetApplication(device);
                if (application != null)
                {
                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Application: {0}", application.DisplayName), 0,
                        "");

                    IApplicationDescription applicationDescription = DescriptionManager.GetDescription(application);
                    if (applicationDescription != null)
                    {
                        LogFile.WriteLogLineInternalInfo(1,
                            string.Format(CultureSettings.RegionalSettings, "Application: {0}",
                                applicationDescription.Name), 0, "");
                    }
                }

                lock (Items2Device)
                {
                    if (!Items2Device.ContainsKey(connection.Id))
                    {
                        Items2Device.Add(connection.Id, new List<string>());
                    }

                    // Each parameter's handle is built from connection and parameter.
                    // serverHandles.Add throws ArgumentException for a handle already present, so
                    // handles must be unique across all connections.
                    foreach (IParameter parameter in parameters)
                    {
                        string handle = Helper.CreateHandle(connection, parameter);
                        Items2Device[connection.Id].Add(handle);
                        serverHandles.Add(handle, new ItemHandle(connection.Channel, connection, parameter));
                    }
                }

                MenuContent menuContent = null;
                // A failure while building the menus is logged and leaves the device without menus
                // instead of stopping its registration.
                try
                {
                    menuContent = GetMenuContent(connection, device);
                }
                catch (Exception ex)
                {
                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "GetMenuContent Exception {0}", ex.Message), 0,
                        "");
                }

                if (menuContent != null)
                {
                    // connection2Menus.Add throws for a connection id already present, so each
                    // connection is expected to be added once.
                    connection2Menus.Add(connection.Id, menuContent);
                }
            }
        }

        /// <summary>
        /// Initialisiert die Umgebung (Dienste, Adapter, Konfiguration und Projekt)
        /// </summary>
        private void InitializeEnvironment()
        {
            // The executable's directory is the base for implementation assemblies, add-ins, the
            // simulation folder, strategy libraries and the default description folder.
            var executableFile = new FileInfo(Application.ExecutablePath);
            DirectoryInfo applicationDirectory = executableFile.Directory;

            // SystemManager is initialized once per process; a later instance reuses the running
            // one.
            if (!SystemManager.IsInitialized)
            {
                SystemManager.Initialize(this as ISynchronizeInvoke);
            }

            // The core's licence service, which the licence check below asks.
            SystemManager.RegisterComponent(typeof(Implementations.Licenses.LicenseService));

            // Components are registered before Startup and services injected after it, so the
            // injected properties used below resolve to started components.
            LoadImplementations(applicationDirectory.FullName, true);
            SystemManager.Startup();
            SystemManager.InjectServices(this);

            // Without an Advanced licence a message box is shown and the constructor fails with
            // ArgumentException.
            if (SystemManager.IsInitialized &&
                !SystemManager.GetService<ILicenseManager>().HasLicense(LicenseLevel.Advanced))
            {
                MessageBox.Show(
                    Properties.Resources.UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_,
                    Resources.Texts.Main_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw new ArgumentException(
                    Properties.Resources.UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_);
            }

            // Add-in files are registered from the AddIns subfolder of the application directory.
            var addInManager = SystemManager.GetService<IAddInManager>();
            var addInDirectory = new DirectoryInfo(Path.Combine(applicationDirectory.FullName, "AddIns"));
            addInManager.RegisterAddInFiles(addInDirectory.FullName);

            // The OPC adapter is registered in every case; the simulation adapter below only when
            // its folder exists.
            Communication.Register(new CommunicationAdapterOpc());

            if (Configuration != null)
            {
                // Logs go under the user's documents folder, or under the application directory
                // when that folder cannot be resolved.
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (string.IsNullOrEmpty(documentsPath))
                {
                    documentsPath = applicationDirectory.FullName;
                }

                if (!string.IsNullOrEmpty(documentsPath))
                {
                    // Defaults for missing keys: logging off, LogFileMax 500, full log files not
                    // kept, debug messages off.
                    Log = Configuration.GetValue("OpcUaServer.Log", false);
                    int logFileMax = Configuration.GetValue("OpcUaServer.LogFileMax", 500);
                    bool keepFullLogFiles = Configuration.GetValue("OpcUaServer.KeepFullLogFiles", false);

                    LogFile = new OldStyleLogFile(Path.Combine(documentsPath, "Lanrovel\\Logs\\EasyOpcUaServer"),
                        logFileMax, keepFullLogFiles)
                    {
                        DebugMessages = Configuration.GetValue("OpcUaServer.DisplayInfo.Debug", false)
                    };
                }

                // Stored for the session only, so other components can read the application
                // directory.
                Configuration.SetValue(StorageOption.Session, "ApplicationDirectory", applicationDirectory.FullName);

                // A missing or "default" description folder setting is replaced persistently by
                // the LXD subfolder of the application directory and saved at once.
                if (Configuration.GetValue("DescriptionFileFolderPath", "default") == "default")
                {
                    Configuration.SetValue(StorageOption.Persistent, "DescriptionFileFolderPath",
                        Path.Combine(applicationDirectory.FullName, "LXD"));
                    Configuration.Save();
                }

                DisplayInvisible = Configuration.GetValue("OpcUaServer.DisplayInvisibleParameters", false);
            }

            var simulationDirectory = new DirectoryInfo(Path.Combine(applicationDirectory.FullName, "Simulation"));
            // The simulation adapter is registered only when the Simulation folder exists, once the
            // application directory is set, whose LDP folder describes its devices. Any failure while
            // setting it up is ignored.
            if (simulationDirectory.Exists)
            {
                try
                {
                    DescriptionManager.LoadDescriptionIndex();
                    var simulationAdapter = new CommunicationAdapterSimulation();
                    Communication.Register(simulationAdapter);
                    simulationAdapter.ConfigDirectory = simulationDirectory;
                    simulationAdapter.ReadConfigDirectory();
                }
                catch (Exception)
                {
                }
            }

            // The description index is loaded again here whether or not the simulation branch ran,
            // provided the service is registered.
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager != null)
            {
                descriptionManager.LoadDescriptionIndex();
            }

            // Any DLL in the application directory whose name contains StrategyLibrary, ignoring
            // case, is loaded and its strategy components registered; a library that fails to load
            // is skipped silently.
            var strategyLibraries = Directory.GetFiles(applicationDirectory.FullName)
                .Select(filePath => new FileInfo(filePath))
                .Where(fi => fi.Name.IndexOf("StrategyLibrary", StringComparison.OrdinalIgnoreCase) >= 0 &&
                             fi.Name.EndsWith(".DLL", StringComparison.OrdinalIgnoreCase));

            foreach (FileInfo strategyLibrary in strategyLibraries)
            {
                try
                {
                    SystemManager.RegisterStrategyComponents(Assembly.LoadFile(strategyLibrary.FullName));
                }
                catch (Exception)
                {
                }
            }

            // Creates a project named DriveServer and makes it the project manager's current
            // project.
            var projectManager = SystemManager.GetService<IProjectManager>();
            var objectFactory = SystemManager.GetService<IObjectFactory>();
            projectManager.CurrentProject = objectFactory.CreateProject("DriveServer");
        }

        /// <summary>
        /// Lädt die Implementierungs-Assemblies aus dem angegebenen Verzeichnis
        /// </summary>
        private static void LoadImplementations(string implementationsDirectoryPath, bool loadAllAssamblies)
        {
            // Used only when loadAllAssamblies is false: upper-cased assembly file names taken
            // from appSettings keys starting with Assambly, ignoring case.
            IList<string> configuredAssemblies = new List<string>();

            if (!loadAllAssamblies)
            {
                foreach (string key in ConfigurationManager.AppSettings)
                {
                    if (!key.StartsWith("Assambly", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string assemblyName = ConfigurationManager.AppSettings[key];
                    if (!string.IsNullOrEmpty(assemblyName))
                    {
                        // Upper-cased to match the upper-cased file name below; a setting value
                        // Foo.Implementations.Bar.dll matches a file named
                        // foo.implementations.bar.DLL.
                        configuredAssemblies.Add(assemblyName.ToUpperInvariant());
                    }
                }
            }

            foreach (string filePath in Directory.GetFiles(implementationsDirectoryPath))
            {
                var file = new FileInfo(filePath);
                string fileName = file.Name.ToUpperInvariant();

                // Only files named *IMPLEMENTATIONS.*.DLL qualify. A load failure shows a message
                // box and continues with the next file.
                if (fileName.IndexOf("IMPLEMENTATIONS.", StringComparison.OrdinalIgnoreCase) < 0 ||
                    !fileName.EndsWith(".DLL", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (!loadAllAssamblies && !configuredAssemblies.Contains(fileName))
                {
                    continue;
                }

                try
                {
                    // Each qualifying file is loaded and registered on its own, so one failure
                    // does not stop the others.
                    SystemManager.RegisterComponents(Assembly.LoadFrom(file.FullName));
                }
                catch (Exception ex)
                {
                    string caption = Resources.Texts.Main_Title;
                    string message = ex.Message;

                    // When an inner exception carries a message, the outer message moves into the
                    // caption and the box shows the inner message.
                    if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
                    {
                        caption += string.Format(CultureSettings.RegionalSettings, " - {0}", message);
                        message = ex.InnerException.Message;
                    }

                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Liest die Serverkonfiguration
        /// </summary>
        public static bool ReadServerConfig()
        {
            var serverConfiguration = new ServerConfigurationAccess();

            // An invalid configuration leaves every static setting untouched and returns false. On
            // success the four lists and the UA security settings are replaced together; Init
            // returns early while channels or connections are still null.
            if (!serverConfiguration.Valid)
            {
                return false;
            }

            channels = serverConfiguration.Channels;
            connections = serverConfiguration.Connections;
            userNames = serverConfiguration.UserNames;
            passwords = serverConfiguration.Passwords;
            AllowUnsecuredConnections = serverConfiguration.AllowUnsecureConnections;
            UseUaPassword = serverConfiguration.UseUaPassword;
            UaPassword = serverConfiguration.UaPassword;
            UaUserName = serverConfiguration.UaUserName;

            return true;
        }

        /// <summary>
        /// Event Handler der nach der Identifikation des Gerätes aufgerufen wird
        /// </summary>
        void OnIdentificated(IConnection connection, bool success)
        {
            // Called on the identification thread; the lock serializes reports with each other and
            // with Init's final check.
            lock (startedIdentifications)
            {
                // Reports for connections that are not pending are ignored and cannot end the
                // scan; this includes the null connection IdentifyAndAddDevice sends when it
                // received none.
                if (!startedIdentifications.Contains(connection))
                {
                    return;
                }

                // Removing the connection first means the last report sees an empty list and, once
                // Init has set allIdentsRunsStarted, fires ScanDone.
                startedIdentifications.Remove(connection);

                var connectionManager = SystemManager.GetService<IConnectionManager>();
                if (success)
                {
                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Device on connection:{0} is identified",
                            connectionManager.GetDisplayAddressPath(connection)), 0, "");
                }
                else
                {
                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings,
                            "Device on connection:{0} could not be found or identified",
                            connectionManager.GetDisplayAddressPath(connection)), 0, "");
                }

                RaiseScanDoneWhenAllReported();
            }
        }

        /// <summary>
        /// The scan counts as finished only when every identification that was started has reported back and Init
        /// has left its start loop (without the allIdentsRunsStarted flag, a fast first thread would fire ScanDone
        /// while later connections were still being queued). Called under the lock of startedIdentifications by
        /// each identification that reports back and by Init once all are started.
        /// </summary>
        private void RaiseScanDoneWhenAllReported()
        {
            if (allIdentsRunsStarted && startedIdentifications.Count == 0)
            {
                // Channels without an identified device are closed before listeners learn the scan
                // is done.
                RemoveUnidentifiedDevices();
                LogFile.WriteLogLineInternalInfo(1,
                    string.Format(CultureSettings.RegionalSettings, "Scan done event fired"), 0, "");
                // Raised while the lock on startedIdentifications is held, on an identification
                // thread or on Init's thread.
                ScanDone?.Invoke(this, new EventArgs());
            }
        }

        static void Authenticate(IChannel channel, string accessPath, string userName, string password)
        {
            // The access path is split on slashes and its first two elements address the
            // credential nodes; with fewer than two elements nothing is written.
            var accessPathElements = accessPath.Split('/');

            if (accessPathElements.Length < 2)
            {
                return;
            }

            // Only an OPC channel can carry the credential items; for any other channel type
            // nothing happens.
            var opcChannel = channel as OpcChannel;

            if (opcChannel == null)
            {
                return;
            }

            // Erstelle den Pfad mit den ersten, zu verwendenden Zugriffspfad-Elementen
            string identifier = string.Join("/", accessPathElements, 0, 2);

            // Example: access path "srv/unit/x" gives identifier "srv/unit" and the nodes
            // "srv/unit/User" and "srv/unit/Password".
            string userNode = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", identifier, "User");
            string passwordNode = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", identifier, "Password");

            // Client handles 1 and 2 mark the two string items; the results are read in the same
            // order, index 0 for the user node and index 1 for the password node.
            var opcItemDefinitions = new Collection<OpcItemDefinition>
            {
                new OpcItemDefinition(1, userNode, ItemDataType.String, false),
                new OpcItemDefinition(2, passwordNode, ItemDataType.String, false)
            };

            var itemResults = opcChannel.AddItems(opcItemDefinitions);

            var nodeValues = new Dictionary<OpcItem, object>
            {
                {(OpcItem) itemResults[0].ResultObject, userName},
                {(OpcItem) itemResults[1].ResultObject, password}
            };

            // Authentifizieren
            opcChannel.WriteItems(nodeValues);

            // The items exist only for this one write and are removed right after it.
            opcChannel.RemoveItems(nodeValues.Keys);
        }

        /// <summary>
        /// Initialisiert den Server
        /// </summary>
        public void Init()
        {
            // Nothing is scanned unless InitializeEnvironment brought SystemManager up.
            if (!SystemManager.IsInitialized)
            {
                return;
            }

            if (Configuration != null)
            {
                // Defaults: parameter names shown in texts, menu tree built, methods added.
                DisplayParameterNames = Configuration.GetValue("OpcUaServer.DisplayParameterNames", true);
                BuildMenuTree = Configuration.GetValue("OpcUaServer.BuildTreeStruct", true);
                AddMethods = Configuration.GetValue("OpcUaServer.AddMethods", true);
            }

            if (Configuration == null)
            {
                return;
            }

            if (channels == null)
            {
                return;
            }

            if (connections == null)
            {
                return;
            }

            // channels and connections must be non-null, equally long and non-empty, since entry i
            // of each describes one configured connection; userNames and passwords are indexed by
            // the same i when authenticating.
            if (channels.Count != connections.Count)
            {
                return;
            }

            if (channels.Count == 0)
            {
                return;
            }

            // Set per configured entry: its matching channel is scanned instead of connected
            // directly.
            var injectSerialAddress = false;

            // Configured entries can use only channels the communication service reports as
            // available.
            var applicableChannels = Communication.GetAvailableChannels();

            if (applicableChannels == null)
            {
                return;
            }

            foreach (var channel in applicableChannels)
            {
                LogFile.WriteLogLineInternalInfo(1,
                    string.Format(CultureSettings.RegionalSettings, "Available: Channel (Id): {0} ({1}) ", channel.Name,
                        channel.Id), 0, "");
            }

            // A fresh pending list and a cleared flag for each Init call, so ScanDone waits only
            // for this call's threads.
            startedIdentifications = new List<IConnection>();
            allIdentsRunsStarted = false;

            for (var i = 0; i < channels.Count; i++)
            {
                LogFile.WriteLogLineInternalInfo(1,
                    string.Format(CultureSettings.RegionalSettings, "Configured channel: {0}) ", channels[i]), 0, "");
                injectSerialAddress = false;

                // Each available channel whose id equals the configured one, compared ordinally,
                // is processed, and each match starts its own identifications.
                foreach (var channel in applicableChannels)
                {
                    if (string.CompareOrdinal(channels[i], channel.Id) != 0)
                    {
                        continue;
                    }

                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Matching channel id: {0} channel: {1}) ",
                            channel.Id, channel.Name), 0, "");

                    // A connection entry equal to this fixed identifier requests a scan of the
                    // channel instead of a direct connection.
                    if (string.CompareOrdinal(connections[i], "B754B727-E050-4CE0-9085-17E5328BD5BA") == 0)
                    {
                        injectSerialAddress = true;
                    }

                    // On this one channel the fixed identifier may follow a prefix: if
                    // connections[i] is P followed by the identifier with P not empty, ScanPath
                    // becomes P and the channel is scanned; found at position 0, no ScanPath is
                    // set.
                    if (string.CompareOrdinal(channel.Id, "5608f7bb-00f9-4b54-a3e6-52c776c200f6") == 0 &&
                        connections[i].Contains("B754B727-E050-4CE0-9085-17E5328BD5BA"))
                    {
                        int pos = connections[i].LastIndexOf("B754B727-E050-4CE0-9085-17E5328BD5BA", StringComparison.Ordinal);

                        if (pos > 0)
                        {
                            channel.ScanPath = connections[i].Substring(0, pos);
                            injectSerialAddress = true;
                        }

                    }

                    // A channel that cannot be opened is skipped for this entry; one opened here
                    // is recorded in channelOpened.
                    if (!channel.IsOpen)
                    {
                        if (Communication.Open(channel).HasError)
                        {
                            continue;
                        }

                        if (!channelOpened.Keys.Contains(channel.Id))
                        {
                            channelOpened.Add(channel.Id, true);
                        }
                    }

                    if (injectSerialAddress)
                    {
                        LogFile.WriteLogLineInternalInfo(1,
                            string.Format(CultureSettings.RegionalSettings, "Scan for connections: {0} ...) ",
                                channel.Name), 0, "");

                        // Each available connection that is already open or opens without error
                        // gets its own identification thread; the rest are left out silently.
                        var connectionsObjec = Communication.GetAvailableConnections(channel);

                        foreach (var conn in connectionsObjec)
                        {
                            if (conn.IsOpen || !Communication.Open(conn).HasError)
                            {
                                // The connection is put into the pending list before its thread
                                // starts; otherwise a fast thread could report first, be ignored
                                // by OnIdentificated and leave the list non-empty, so ScanDone
                                // would never fire.
                                lock (startedIdentifications)
                                {
                                    startedIdentifications.Add(conn);
                                }

                                var connectionManager = SystemManager.GetService<IConnectionManager>();
                                LogFile.WriteLogLineInternalInfo(1,
                                    string.Format(CultureSettings.RegionalSettings, "Startd identify connection:{0}",
                                        connectionManager.GetDisplayAddressPath(conn)), 0, "");
                                // Each thread takes the caller's culture so its formatting matches
                                // that of the starting thread.
                                Thread identThread = new Thread(IdentifyAndAddDevice)
                                {
                                    CurrentCulture = CultureInfo.CurrentCulture,
                                    CurrentUICulture = CultureInfo.CurrentUICulture
                                };

                                identThread.Start(conn);
                            }
                        }
                        // A scanned channel never also gets a direct connection for the same
                        // entry.
                        continue;
                    }

                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Connect to: {0} with channel:{1}) ",
                            connections[i], channel.Name), 0, "");
                    // Otherwise the configured string is the address of a single connection;
                    // failure to create or open it skips this channel.
                    var result = Communication.CreateConnection(channel, connections[i]);
                    if (result.HasError)
                    {
                        continue;
                    }

                    var conn2 = result.ResultObject;
                    if (!conn2.IsOpen)
                    {
                        var openResult = Communication.Open(conn2);
                        if (openResult.HasError)
                        {
                            continue;
                        }
                    }

                    // For this channel id alone, compared ignoring case, the configured user name
                    // and password are written before identification.
                    if (string.Compare(channel.Id, "0ef0d0bc-c999-47ea-9173-fa1f080f166b", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        Authenticate(channel, connections[i], userNames[i], passwords[i]);
                    }

                    // Added before the thread starts for the same reason as in the scan branch
                    // above.
                    lock (startedIdentifications)
                    {
                        startedIdentifications.Add(conn2);
                    }

                    var connectionManager2 = SystemManager.GetService<IConnectionManager>();
                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Startd identify connection:{0}",
                            connectionManager2.GetDisplayAddressPath(conn2)), 0, "");

                    Thread thread = new Thread(IdentifyAndAddDevice)
                    {
                        CurrentCulture = CultureInfo.CurrentCulture,
                        CurrentUICulture = CultureInfo.CurrentUICulture
                    };

                    thread.Start(conn2);
                }
            }

            // Set only after every identification thread has been started; those that have already
            // reported back are counted here.
            lock (startedIdentifications)
            {
                allIdentsRunsStarted = true;
                RaiseScanDoneWhenAllReported();
            }

            LogFile.WriteLogLineInternalInfo(1,
                string.Format(CultureSettings.RegionalSettings, "All Ident Runs Started "), 0, "");

        }

        /// <summary>
        /// Raised by IdentifyAndAddDevice once per thread, with success true only after the device
        /// was added to the server.
        /// </summary>
        private event IdentificationEventHandler Identificated;

        /// <summary>
        /// Identifiziert das Gerät und steckt die gewünschten Parameter in einen OPC-Knoten
        /// </summary>
        private void IdentifyAndAddDevice(object objectConnection)
        {
            // Thread entry point, so the connection arrives as object.
            var connection = objectConnection as IConnection;

            if (connection == null)
            {
                Identificated?.Invoke(null, false);
                return;
            }

            LogFile.WriteLogLineInternalInfo(1,
                string.Format(CultureSettings.RegionalSettings, "StartIdentification: {0} with channel:{1}) ",
                    connection, connection.Channel.Name), 0, "");

            // Uses the backing field rather than the Identification getter, so the getter's
            // injection retry does not run here.
            IIdentificationResult result = identification.Identify(connection, null);

            if (result.SelectedDescription == null)
            {
                Identificated?.Invoke(connection, false);
                return;
            }

            var device = CreateDevice(result);

            if (device == null)
            {
                Identificated?.Invoke(connection, false);
                return;
            }

            // Tables are filled before the success report, so a ScanDone listener finds every
            // identified device registered.
            AddDeviceToServer(device);

            // Marks the channel as in use so RemoveUnidentifiedDevices keeps it open.
            if (!usedChannels.Contains(connection.Channel))
            {
                usedChannels.Add(connection.Channel);
            }

            Identificated?.Invoke(connection, true);
        }


        /// <summary>
        /// Erstelle ein Gerät aus den angegebenen Identifikationsergebnis 
        /// </summary>
        private IDevice CreateDevice(IIdentificationResult identificationResult)
        {
            var deviceDescription = identificationResult.SelectedDescription;

            if (deviceDescription == null)
            {
                return null;
            }

            // benutze Strategie falls vorhanden
            var strategy = DeviceStrategyManager.GetStrategy<IIdentificationExtension>(deviceDescription);
            // A strategy registered for the description may refine it from the identification
            // result, and below also replaces the module list.
            if (strategy != null)
            {
                // die Beschreibung des Gerätes muss noch 
                // (aufgrund der FU-Auswahl)
                // ermittelt werden
                deviceDescription = strategy.GetDeviceDescription(identificationResult);
            }

            // If the device manager creates no device for the description, the result is null and
            // the thread reports failure.
            var device =
                SystemManager.GetService<IDeviceManager>().CreateDevice(deviceDescription);

            if (device == null)
            {
                return null;
            }

            var deviceModuleResultResults = identificationResult.IdentifiedDeviceModules;

            if (strategy != null)
            {
                deviceModuleResultResults = strategy.GetDeviceModuleDescriptions(identificationResult);
            }

            var modules =
                new List<KeyValuePair<IDeviceModule, IDeviceModuleIdentificationResult>>();

            // DeviceModule Identification
            foreach (var deviceModuleResult in deviceModuleResultResults)
            {
                // Slot ermitteln
                var slotDescription = deviceModuleResult.SlotDescription;
                // Module results lacking a slot description, a selected description or a matching
                // slot on the new device are skipped; the rest are inserted into their slots.
                if (slotDescription == null)
                {
                    continue;
                }

                // Beschreibung
                var deviceModuleDescription = deviceModuleResult.SelectedDescription;
                if (deviceModuleDescription == null)
                {
                    continue;
                }

                var slot = DeviceModuleManager.GetSlot(device, slotDescription.Id);
                if (slot == null)
                {
                    continue;
                }

                DeviceModuleManager.InsertDeviceModule(deviceModuleDescription, slot);

                // The module is read back from the slot after insertion; a slot left empty skips
                // the entry.
                var module = DeviceModuleManager.GetDeviceModule(slot);

                if (module == null)
                {
                    continue;
                }

                modules.Add(new KeyValuePair<IDeviceModule, IDeviceModuleIdentificationResult>(module,
                    deviceModuleResult));
            }

            if (identificationResult.IdentifiedApplication != null)
            {
                ApplicationManager.InsertApplication(identificationResult.IdentifiedApplication,
                    device);
            }

            // Gerät mit der Verbindung verkuüpfen
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            // Connecting the device to its connection lets AddDeviceToServer get the connection
            // back from the device.
            connectionManager.Connect(device, identificationResult.Connection);

            // Identifikationsergebnis für das Gerät speichern
            connectionManager.StoreIdentificationResult(device, identificationResult);

            return device;
        }

        /// <summary>
        /// Schließt Kanäle, auf denen kein Gerät identifiziert wurde
        /// </summary>
        private void RemoveUnidentifiedDevices()
        {
            // Runs when the scan is done; each available channel without an identified device is
            // closed.
            var applicableChannels = Communication.GetAvailableChannels();

            foreach (var channel in applicableChannels)
            {
                if (!usedChannels.Contains(channel))
                {
                    // A channel Init opened is passed to Close even when it no longer reports
                    // itself open; any other unused channel is closed only while open.
                    if (!channel.IsOpen && channelOpened.ContainsKey(channel.Id) && channelOpened[channel.Id])
                    {
                        Communication.Close(channel);
                    }
                    if (channel.IsOpen)
                    {
                        Communication.Close(channel);
                    }
                }
            }
        }

        /// <summary>
        /// Beenden der Kommunikation und weiterer Aktivitäten
        /// </summary>
        public void UnInit()
        {
            // Communication is shut down before the Log flag is stored for the session and the
            // configuration saved.
            Communication.ShutDown();
            Configuration.SetValue(StorageOption.SessionOnly, "OpcUaServer.Log", Log);
            Configuration.Save();
        }

        /// <summary>
        /// OPC UA Monitored Item überwachen
        /// </summary>
        public void Add2Monitor(MonitoredItem monitoredItem)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();

            // Wird kein Item übergeben oder fehlt die Information?
            if(monitoredItem == null || monitoredItem.NodeId == null ||
               monitoredItem.NodeId.Identifier == null)
            {
                return;
            }

            // The node identifier must be a string holding the handle; any other identifier type
            // makes this cast throw InvalidCastException.
            string nodeId = (string)monitoredItem.NodeId.Identifier;

            if (string.IsNullOrEmpty(nodeId))
            {
                return;
            }
            
            if (serverHandles.ContainsKey(nodeId))
            {
                ItemHandle handle = serverHandles[nodeId];

                // The first item for a parameter creates its list and subscribes this object;
                // later items only join the list, so two items on one parameter give one Subscribe
                // and a list of two. Items for unknown handles are ignored.
                lock (MonitoredVariables)
                {
                    if (MonitoredVariables.ContainsKey(handle.Parameter))
                    {
                        // A parameter mapped to a null list keeps that entry and the new item is
                        // not recorded.
                        if (MonitoredVariables[handle.Parameter] != null)
                        {
                            MonitoredVariables[handle.Parameter].Add(monitoredItem);
                        }
                        return;
                    }

                    var list = new List<MonitoredItem> { monitoredItem };
                    MonitoredVariables.Add(handle.Parameter, list);

                    parameterManager.Subscribe(this, handle.Parameter);

                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Add to monitor: {0}",
                            handle.Parameter.DisplayName), 0, "");
                }
            }
        }

        /// <summary>
        /// OPC UA Monitored Item entfernen
        /// </summary>
        public void RemoveFromMonitor(MonitoredItem monitoredItem)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();

            // Wird kein Item übergeben oder fehlt die Information?
            if (monitoredItem == null || monitoredItem.NodeId == null ||
               monitoredItem.NodeId.Identifier == null)
            {
                return;
            }

            string nodeId = (string)monitoredItem.NodeId.Identifier;

            if (string.IsNullOrEmpty(nodeId))
            {
                return;
            }
            
            if (serverHandles.ContainsKey(nodeId))
            {
                ItemHandle handle = serverHandles[nodeId];

                lock (MonitoredVariables)
                {
                    if (MonitoredVariables.ContainsKey(handle.Parameter))
                    {
                        // Removing the last item unsubscribes the parameter and drops its entry;
                        // with two items the first removal only logs and the second unsubscribes.
                        MonitoredVariables[handle.Parameter].Remove(monitoredItem);

                        if (MonitoredVariables[handle.Parameter].Count == 0)
                        {
                            MonitoredVariables.Remove(handle.Parameter);

                            parameterManager.Unsubscribe(this, handle.Parameter);
                            LogFile.WriteLogLineInternalInfo(1,
                                string.Format(CultureSettings.RegionalSettings, "Remove parameter from monitor: {0}",
                                    handle.Parameter.DisplayName), 0, "");
                        }
                        else
                        {
                            LogFile.WriteLogLineInternalInfo(1,
                                string.Format(CultureSettings.RegionalSettings,
                                    "Remove single reference from monitor: {0}", monitoredItem.Id), 0, "");
                        }
                    }
                }
            }
        }

        public bool WriteParameter(NodeState node, object value, ref object error)
        {
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

            string nodeId = (string)node.NodeId.Identifier;

            // The node's string identifier is the handle; an empty identifier or unknown handle
            // gives false and leaves error untouched.
            if (string.IsNullOrEmpty(nodeId))
            {
                return false;
            }

            if (serverHandles.ContainsKey(nodeId))
            {
                ItemHandle handle = serverHandles[nodeId];
                
                // The parameter manager converts the raw OPC UA value into a parameter value
                // before writing it.
                IParameterValue param = parameterManager.CreateParameterValue(handle.Parameter, value, null);
                
                IParameterResult parameterResult = parameterManager.Write(param);

                if (!parameterResult.HasError)
                {
                    LogFile.WriteLogLineInternalInfo(1,
                        string.Format(CultureSettings.RegionalSettings, "Write value: {0} - {1} ",
                            param.Parameter.DisplayName, param.ValueText), 0, "");
                    error = null;
                    return true;
                }

                // On failure the caller receives the parameter manager's error object.
                error = parameterResult.Error;

                LogFile.WriteLogLineInternalInfo(1,
                    string.Format(CultureSettings.RegionalSettings, "Write error: {0} - {1} ",
                        param.Parameter.DisplayName, parameterResult.Error), 0, "");
            }
            return false;
        }

        public bool ReadParameter(NodeState node, ref object value)
        {
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

            string nodeId = (string)node.NodeId.Identifier;

            if (string.IsNullOrEmpty(nodeId))
            {
                return false;
            }

            if (serverHandles.ContainsKey(nodeId))
            {
                ItemHandle handle = serverHandles[nodeId];

                // Each call reads through the parameter manager; on failure value receives the
                // error object and the method returns false.
                IParameterResult parameterResult = parameterManager.Read(handle.Parameter);

                if (!parameterResult.HasError)
                {
	                value = parameterResult.ParameterValue.Value;

	                return true;
                }

                value = parameterResult.Error;
            }

            return false;
        }


        /// <summary>
        /// Parameter to the monitored items watching it; locked by Add2Monitor, RemoveFromMonitor
        /// and Notify.
        /// </summary>
        public Dictionary<IParameter, IList<MonitoredItem>> MonitoredVariables { get; set; }

        /// <summary>
        /// Variable node states by NodeId; Notify writes new values and status codes into the
        /// entries of monitored nodes.
        /// </summary>
        public Dictionary<NodeId, BaseDataVariableState> ServerVariableList { get; set; }

        [Dependency]
        public IIdentification Identification
        {
            get
            {
                // Retries injection while the field is still null, so a later read can still
                // obtain the service.
                if (identification == null)
                {
                    SystemManager.InjectServices(this);
                }
                return identification;
            }
            set => identification = value;
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                if (deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return deviceStrategyManager;
            }
            set => deviceStrategyManager = value;
        }

        /// <summary>
        /// Read from configuration at startup and written back for the session by UnInit.
        /// </summary>
        public static bool Log { get; set; }

        /// <summary>
        /// Set by ReadServerConfig from the server configuration, together with the three UA
        /// credential settings below.
        /// </summary>
        public static bool AllowUnsecuredConnections { get; internal set; }
        
        public static bool UseUaPassword { get; internal set; }

        public static string UaPassword { get; internal set; }

        public static string UaUserName { get; internal set; }

        /// <summary>
        /// Set by Init from configuration; GetParameterText reads DisplayParameterNames.
        /// </summary>
        public static bool DisplayParameterNames { get; set; }

        public static bool BuildMenuTree { get; set; }

        public static bool AddMethods { get; set; }

        public BaseObjectState RootNode { get; set; }

        public IList<DownloadHandling> GetSupportedDownloads(string connectionId)
        {
            // Throws KeyNotFoundException for a connection without an added device.
            return connectionId2SupportedDownloads[connectionId];
        }

        /// <summary>
        /// OPC UA Menu Request
        /// </summary>
        public MenuContent GetMenus(string connectionId)
        {
            return connection2Menus.ContainsKey(connectionId) ? connection2Menus[connectionId] : null;
        }

        /// <summary>
        /// Reads at most two menu levels below the root; deeper submenus are not taken over.
        /// </summary>
        private static MenuContent GetMenuContent(IConnection connection, IDevice device)
        {
            var parameterMenuManager = SystemManager.GetService<IParameterMenu>();

            if (parameterMenuManager == null)
            {
                return null;
            }

            bool isIpsDevice = false;
            // A parameter-menu function strategy for the device supplies the IPS flag carried by
            // every MenuContent built here; without one it stays false.
            var exStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterMenuExtension>(device);

            if (exStrategy != null)
            {
                isIpsDevice = exStrategy.IsIpsDevice;
            }

            var menu = parameterMenuManager.GetParameterMenu(device);

            if (menu == null)
            {
                return null;
            }

            List<MenuContent> subMenus = null;

            if (menu.SubMenus != null && menu.SubMenus.Count > 0)
            {
                subMenus = new List<MenuContent>();

                // Gehe durch die Submenus
                foreach (var menu1 in menu.SubMenus)
                {
                    var handles = new List<string>();

                    // Schleife mit Parametern Aufbauen
                    foreach (var parameter in parameterMenuManager.GetParameters(device, menu1))
                    {
		                    // Handles come from the same Helper.CreateHandle call as in
		                    // AddDeviceToServer, so menu entries name keys of serverHandles.
		                    handles.Add(Helper.CreateHandle(connection, parameter));
                    }

                    // ggf Schleife mit weiteren Submenus
                    List<MenuContent> subMenus2 = null;

                    if (menu1.SubMenus != null && menu1.SubMenus.Count > 0)
                    {
                        subMenus2 = new List<MenuContent>();
                        foreach (var menu2 in menu1.SubMenus)
                        {
                            var handles2 = new List<string>();

                            foreach (var parameter in parameterMenuManager.GetParameters(device, menu2))
                            {
			                        handles2.Add(Helper.CreateHandle(connection, parameter));
                            }

                            // Second-level entries record their parent's text and have no children
                            // of their own.
                            subMenus2.Add(new MenuContent(menu2.Text, handles2, menu1.Text, null, isIpsDevice));
                        }
                    }

                    subMenus.Add(new MenuContent(menu1.Text, handles, null, subMenus2, isIpsDevice));
                }
            }

            // The root has a fixed text, no parameters and the first-level menus as children;
            // subMenus stays null when the menu has none.
            return new MenuContent("{A6DDEFDA-2068-4955-8013-63A0DB54D8AC}", null, null, subMenus, isIpsDevice);
        }

        public void Notify(IParameterResult parameterResult)
        {
            // serverdata prepare for notify
            lock (MonitoredVariables)
            {
                // Called for each parameter subscribed in Add2Monitor; the lock keeps the item
                // lists from changing under Add2Monitor and RemoveFromMonitor while they are
                // walked.
                if (MonitoredVariables.ContainsKey(parameterResult.Parameter))
                {
                    var variables = MonitoredVariables[parameterResult.Parameter];

                    if (variables == null)
                    {
                        return;
                    }

                    foreach (var monitoredItem in variables)
                    {
                        // A monitored item without NodeId ends the whole notification, so items
                        // after it in the list get no value this time.
                        if (monitoredItem.NodeId == null)
                        {
                            return;
                        }

                        var nodeId = monitoredItem.NodeId;

                        // Only nodes present in ServerVariableList are updated; others are passed
                        // over.
                        if (ServerVariableList.ContainsKey(nodeId))
                        {
                            var variable = ServerVariableList[nodeId];

                            // On error the variable holds the error object with status Bad, and
                            // the same pair is queued to the item with source and server
                            // timestamps both set to the current UTC time.
                            if (parameterResult.HasError)
                            {
                                variable.Value = parameterResult.Error;
                                variable.StatusCode = StatusCodes.Bad;

                                LogFile.WriteLogLineInternalInfo(1,
                                    string.Format(CultureSettings.RegionalSettings,
                                        "Update Data Cache (error): {0} - {1} ", nodeId.Identifier,
                                        parameterResult.Error), 0, "");
                                try
                                {
                                    DataValue val = new DataValue(
                                        new Variant(parameterResult.Error),
                                        StatusCodes.Bad, DateTime.UtcNow, DateTime.UtcNow);
                                    monitoredItem.QueueValue(val, null);
                                }
                                catch (ServiceResultException ex)
                                {
                                    // A queueing failure is logged and does not stop the remaining
                                    // items from being updated.
                                    LogFile.WriteLogLineInternalInfo(1,
                                        string.Format(CultureSettings.RegionalSettings, "QueueValue: {0} - {1} ",
                                            nodeId.Identifier, ex.InnerResult.LocalizedText), 0, "");
                                }
                                continue;
                            }

                            // On success the variable and the queued value both carry the
                            // parameter value with status Good.
                            variable.Value = parameterResult.ParameterValue.Value;
                            variable.StatusCode = StatusCodes.Good;

                            LogFile.WriteLogLineInternalInfo(1,
                                string.Format(CultureSettings.RegionalSettings, "Update Data Cache: {0} - {1} ",
                                    nodeId.Identifier, parameterResult.ParameterValue), 0, "");

                            try
                            {
                                DataValue val = new DataValue(new Variant(parameterResult.ParameterValue.Value),
                                    StatusCodes.Good, DateTime.UtcNow, DateTime.UtcNow);
                                monitoredItem.QueueValue(val, null);

                                LogFile.WriteLogLineInternalInfo(1,
                                    string.Format(CultureSettings.RegionalSettings, "Update Monitor: {0} - {1} ",
                                        monitoredItem.Id, parameterResult.ParameterValue), 0, "");
                            }
                            catch (ServiceResultException ex)
                            {
                                LogFile.WriteLogLineInternalInfo(1,
                                    string.Format(CultureSettings.RegionalSettings, "QueueValue: {0} - {1} ",
                                        nodeId.Identifier, ex.InnerResult.LocalizedText), 0, "");
                            }
                        }
                    }
                }
            }
        }

        public IDictionary<string, string> GetParameterStaticProperties(string handle)
        {
            if (serverHandles.ContainsKey(handle))
            {
                // Returns the ItemHandle's property dictionary itself; null for an unknown handle.
                return serverHandles[handle].Properties;
            }
            return null;
        }

        /// <summary>
        /// Bestimmt, ob ein Gerät optischen Identifikation unterstützt.
        /// </summary>
        public bool SupportsOpticalTracking(string connectionId)
        {
            return GetOpticalTrackingService(connectionId) != null;
        }

        /// <summary>
        /// Setzt den optischen Identifikation des Gerätes oder beendet diese.
        /// </summary>
        public bool OpticalTrackingCall(string connectionId, ushort trackTime)
        {
            if (!connectionId2IDevice.ContainsKey(connectionId))
            {
                return false;
            }

            IDevice device = connectionId2IDevice[connectionId];

            IOpticalTracking opticalTracking = GetOpticalTrackingService(connectionId);
            
            if (opticalTracking == null)
            {
                return false;
            }

            // A track time of 0 stops the tracking; any other value starts it with that time.
            if (trackTime == 0)
            {
                opticalTracking.StopOpticalTracking(device);
            }
            else
            {
                opticalTracking.StartOpticalTracking(device, trackTime);
            }
            return true;
        }

        private IOpticalTracking GetOpticalTrackingService(string connectionId)
        {
            // The service is returned only when the connection has a device, the service is
            // registered, the device is not null and the service reports optical tracking for it.
            if (!connectionId2IDevice.ContainsKey(connectionId))
            {
                return null;
            }

            IDevice device = connectionId2IDevice[connectionId];
            IOpticalTracking opticalTracking = SystemManager.GetService<IOpticalTracking>();

            if (opticalTracking == null)
            {
                return null;
            }

            if (device == null)
            {
                return null;
            }

            if (!opticalTracking.HasOpticalTracking(device))
            {
                return null;
            }

            return opticalTracking;
        }
    }
}
