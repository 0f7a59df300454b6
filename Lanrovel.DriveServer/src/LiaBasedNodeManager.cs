/*
 * Publishes drive parameters, described by a list of configuration files, as OPC UA variables and
 * serves client reads, writes and subscriptions through the injected communication service. The
 * constructor starts the component system, checks the license, registers the communication
 * adapters and opens the log file. CreateAddressSpace then adds a root object and builds folders
 * for channels, connections and topics plus one variable per parameter, either inline or on a
 * background thread, while filling the dictionaries that link node ids, item definitions,
 * channels, connections, display factors and data types. Connections that are not yet open are
 * handed to a late-connect thread, and items on such connections are refused until their
 * connection reports established parameter communication. Subscribed items are polled by a worker
 * thread that reads due items in one batch per channel, compares each result with a per-item cache
 * and queues changed values to the monitored items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Adapters.Communication.Opc;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.IoTGateway.Contracts;
using Lanrovel.IoTGateway.Contracts.ConfigurationModel;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.Licenses;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.Configuration;
using Lanrovel.DriveServer.Properties;
using Lanrovel.DriveServer.Resources;
using Unity;
using Opc.Ua;
using Opc.Ua.Server;
using Enumerable = System.Linq.Enumerable;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Node manager built on the OPC UA SDK's CustomNodeManager2 with a single namespace. It is
    /// also its own NodeIdFactory, so every node keeps the NodeId assigned while building the
    /// model.
    /// </summary>
    public class LiaBasedNodeManager : CustomNodeManager2
    {
        #region Public Constants

        /// <summary>
        /// These keys name the entries that SetStaticProperties returns. AddVariable turns each key
        /// into a property whose NodeId is the variable's NodeId text plus "." plus the key, and
        /// whose display text is looked up under "Property_" plus the key in the Texts resources.
        /// </summary>
        public const string PropertyName = "Name";
        public const string PropertyUnit = "Unit";
        public const string PropertyAccessRights = "AccessRights";
        /// <summary>
        /// The string value, not the constant's identifier, is what appears in the property NodeIds
        /// and in the resource key.
        /// </summary>
        public const string PropertyCinhDepended = "CinhDependent";
        public const string PropertyDataType = "DataType";
        public const string PropertyDisplayFactor = "DisplayFactor";

        #endregion Public Constants

        #region Private Constants

        /// <summary>
        /// Keys of the dictionary built by GetDynamicProperties. Each entry starts with the "not
        /// accessed" text from the resources.
        /// </summary>
        private const string DynamicPropertyLastValue = "LastValue";
        private const string DynamicPropertyError = "Error";
        private const string DynamicPropertyErrorText = "ErrorText";

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Configuration files passed to the constructor. CreateAddressSpace hands the whole list
        /// to BuildModelFromLia.
        /// </summary>
        private readonly IList<FileInfo> LiaFiles;

        /// <summary>
        /// Shared by all instances because it is static. It stays null unless the constructor
        /// creates it, and every write goes through "?.", so logging is skipped while it is null.
        /// </summary>
        internal static OldStyleLogFile LogFile;
        /// <summary>
        /// Serializes every Communication.Read and Communication.Write call from the read callback,
        /// the write callback and the worker thread, so that only one of them talks to the
        /// communication service at a time.
        /// </summary>
        private readonly object CommunicationLock = new object();
        /// <summary>
        /// Channel used for each item definition; the first channel recorded wins. The worker
        /// groups due items by this channel, so an item definition missing here is never polled.
        /// </summary>
        private IDictionary<IItemDefinition, IChannel> ItemDefinitionChannelManagement = new Dictionary<IItemDefinition, IChannel>();
        /// <summary>
        /// Extended connections for connections that were not open while the model was built, at
        /// most one per base connection. BuildModelFromLia passes this list itself to
        /// LateConnectThread.
        /// </summary>
        private IList<ExtendedConnection> ConnectionsToOpen = new List<ExtendedConnection>();
        /// <summary>
        /// Lets the read, write and poll paths find the ExtendedConnection of a pending connection
        /// and ask whether parameter communication is established.
        /// </summary>
        private IDictionary<IConnection, ExtendedConnection> ConnectionExtendedConnectionManagement = new Dictionary<IConnection, ExtendedConnection>();
        /// <summary>
        /// Item definitions whose connection was still closed during the build. While an entry is
        /// present, reads, writes and polls of that item are refused until the connection reports
        /// ParameterCommunicationEstablished. The entry is then removed, so later calls skip the
        /// check. Access is guarded by locking this dictionary itself.
        /// </summary>
        private IDictionary<IItemDefinition, IConnection> ItemDefinitionConnectionManagement = new Dictionary<IItemDefinition, IConnection>();
        /// <summary>
        /// Display factor as (numerator, denominator), stored only when the two differ and only for
        /// the first parameter seen for an item definition. For example, a factor of 1/10 is stored
        /// as (1, 10), while 5/5 is not stored at all.
        /// </summary>
        private IDictionary<IItemDefinition, Tuple<int, int>> ItemDefinitionDisplayFactorManagement = new Dictionary<IItemDefinition, Tuple<int, int>>();
        /// <summary>
        /// Native data type for each item definition. ReEvaluateDisplayFactor uses it to convert a
        /// scaled write value back to the device type.
        /// </summary>
        private IDictionary<IItemDefinition, ItemDataType> ItemDefinitionDataTypeManagement = new Dictionary<IItemDefinition, ItemDataType>();
        /// <summary>
        /// Default sampling interval in milliseconds per variable node. When several topics share a
        /// node, the smallest periodic interval is kept. OnCreateMonitoredItemsComplete applies it
        /// to new monitored items.
        /// </summary>
        private IDictionary<NodeId, uint> NodeIdDefaultSampleIntervalManagement = new Dictionary<NodeId, uint>();
        /// <summary>
        /// Links variable node ids to the item definitions they expose. A node id missing here is
        /// refused by the read and write callbacks and is not polled.
        /// </summary>
        private readonly IDictionary<NodeId, IItemDefinition> NodeIdItemDefinitionManagement = new Dictionary<NodeId, IItemDefinition>();
        /// <summary>
        /// Time each monitored item was last served. Its key set is also the list of monitored
        /// items that GetMinimalInterval scans.
        /// </summary>
        private IDictionary<MonitoredItem, DateTime> SamplingIntervalExpiredManagement = new Dictionary<MonitoredItem, DateTime>();
        /// <summary>
        /// Monitored items grouped by item definition. The worker polls its keys. It also serves as
        /// the lock object for all subscription bookkeeping, including the expiry times and the
        /// node cache.
        /// </summary>
        private readonly IDictionary<IItemDefinition, IList<MonitoredItem>> ItemDefinitionMonitorItemManagement = new Dictionary<IItemDefinition, IList<MonitoredItem>>();
        /// <summary>
        /// Last value read for each subscribed item definition. A result equal to the cached value
        /// is not queued again.
        /// </summary>
        private readonly IDictionary<IItemDefinition, NodeCacheElement> NodeCacheManagement = new Dictionary<IItemDefinition, NodeCacheElement>();
        /// <summary>
        /// Monitored items per session id. When this becomes empty on session close, the worker is
        /// told to stop.
        /// </summary>
        private readonly IDictionary<NodeId, IList<MonitoredItem>> SessionMonitoredItemManagement = new Dictionary<NodeId, IList<MonitoredItem>>();

        /// <summary>
        /// Thread running WorkerLoop. It is null before the first subscription and after the loop
        /// has exited, which is the signal to start a new thread.
        /// </summary>
        private Thread Worker;

        /// <summary>
        /// Set when the last session closes and during Dispose, and cleared when a new worker
        /// starts. Besides ending WorkerLoop, it pauses LateConnectThread.
        /// </summary>
        private bool StopWorker;
        /// <summary>
        /// Set only by Dispose. It ends LateConnectThread at the next connection it checks.
        /// </summary>
        private bool StopLateConnect;

        /// <summary>
        /// inital minimal update interval in milli seconds
        /// </summary>
        private double MinimalInterval = 250;

        /// <summary>
        /// idle time in milli seconds
        /// </summary>
        private const int idle = 250;

        /// <summary>
        /// idle time max
        /// </summary>
        private const int idleCntMax = 4;

        /// <summary>
        /// True until the first value has been queued for a monitored item. Items flagged true are
        /// read on the next worker pass regardless of their interval, and the first value queued
        /// for them also calls SetTriggered.
        /// </summary>
        private IDictionary<MonitoredItem, bool> MonitorItemIsInital = new Dictionary<MonitoredItem, bool>();

        #region Configuration

        /// <summary>
        /// Server configuration extension. The constructor replaces a missing extension with a
        /// default instance, so the field is not null afterwards.
        /// </summary>
        private DriveServerConfiguration m_configuration;

        #endregion Configuration

        #endregion  Private Fields

        #region Private Properties

        #region Properties - Dependency Acessors

        /// <summary>
        /// This and the next two properties are filled by SystemManager.InjectServices in the
        /// constructor. Until that call they are null, so nothing may use Communication before it.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }

        [Dependency]
        public ICommunication Communication { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        #endregion Properties - Dependency Acessors

        /// <summary>
        /// Raised once at the end of BuildModelFromLia, after the root node has been added to the
        /// predefined nodes. When WaitForInfoModel is false, it is raised on the build thread.
        /// </summary>
        public event EventHandler ItemsAdded;

        /// <summary>
        /// Logging switch read from the configuration in the constructor and written back to user
        /// storage in Dispose.
        /// </summary>
        public static bool Log { get; set; }
        /// <summary>
        /// When true, CreateAddressSpace builds the whole model before returning, holding Lock.
        /// When false, the model is built on a separate thread and nodes appear only once it
        /// finishes.
        /// </summary>
        private bool WaitForInfoModel { get; }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// Setup order matters: the system manager is initialized, implementation assemblies are
        /// registered, the system is started, and only then are services injected. The license
        /// check and adapter registration rely on those services. A missing license shows a message
        /// box and throws ArgumentException, so no node manager is created.
        /// </summary>
        public LiaBasedNodeManager(IServerInternal server, ApplicationConfiguration configuration, IList<FileInfo> liaFiles, bool waitForInfoModel)
            : base(server, configuration, new[] { "Lanrovel/OpcUaServer" })
        {
            // With this factory, New returns the node's own NodeId, so every node gets the id
            // assigned while building the model.
            SystemContext.NodeIdFactory = this;

            LiaFiles = liaFiles;
            WaitForInfoModel = waitForInfoModel;

            #region Configuration

            // ParseExtension yields null when the application configuration has no such section,
            // which the next check replaces with defaults.
            m_configuration = configuration.ParseExtension<DriveServerConfiguration>();

            // use suitable defaults if no configuration exists.
            if (m_configuration == null)
            {
                m_configuration = new DriveServerConfiguration();
            }

            #endregion Configuration

            // The executable's directory is where implementation assemblies are searched, where
            // the Simulation folder is expected, and the fallback base for the log.
            FileInfo thisStart = new FileInfo(Application.ExecutablePath);
            DirectoryInfo dir = thisStart.Directory;

            // Initialization happens once per process. A later instance reuses the already
            // initialized system manager.
            if (!SystemManager.IsInitialized)
            {
                // The cast gives null unless this class implements ISynchronizeInvoke, and that
                // cast result is what Initialize receives.
                ISynchronizeInvoke invoke = this as ISynchronizeInvoke;
                SystemManager.Initialize(this != null ? invoke : null);
            }

            // This has to run before Startup so that the components in Implementations.*.dll are
            // registered when the system starts.
            LoadImplementations(dir.FullName);

            SystemManager.Startup();

            // Fills the [Dependency] properties. Communication.Register below and
            // DescriptionManager in the simulation block rely on them.
            SystemManager.InjectServices(this);

            // Licence eAZ1.0 Starter does not have openOPCUA
            if (SystemManager.IsInitialized && !SystemManager.GetService<ILicenseManager>().HasLicense(LicenseLevel.StarterFeature))
            {
                // The user sees the error before the exception ends construction. The check only
                // runs when the system manager is initialized.
                MessageBox.Show(Lanrovel.DriveServer.Properties.Resources.UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_, Texts.Main_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new ArgumentException(Lanrovel.DriveServer.Properties.Resources.UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_);
            }

            // The OPC adapter is registered in every case; the simulation adapter below only when
            // its folder exists.
            Communication.Register(new CommunicationAdapterOpc());

            // Simulation
            DirectoryInfo simDir = new DirectoryInfo(Path.Combine(dir.FullName, "Simulation"));

            // Without a Simulation subfolder, no simulation adapter is registered. Any exception
            // while loading it is caught, so the server still starts without simulation.
            if (simDir.Exists)
            {
                try
                {
                    // The description index is loaded before the adapter reads its configuration
                    // directory.
                    DescriptionManager.LoadDescriptionIndex();

                    CommunicationAdapterSimulation adapter = new CommunicationAdapterSimulation();
                    Communication.Register(adapter);
                    // The directory is set after registration and before ReadConfigDirectory,
                    // which reads from it.
                    adapter.ConfigDirectory = simDir;
                    adapter.ReadConfigDirectory();
                }
                catch (Exception ex)
                {
                }
            }

            // only create log file wenn we have access to the personal directory - on old EAZ3000 devices the applications is not alowed to excecute in this directory
            // and so the executable directory must be used
            if (Configuration != null)
            {
                // The user's Personal folder is the base for the log. An empty result falls back
                // to the executable directory.
                string logFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                if (string.IsNullOrEmpty(logFile))
                {
                    logFile = dir.FullName;
                }

                if (!string.IsNullOrEmpty(logFile))
                {
                    // Defaults apply when a key is missing: logging off, a maximum log size of
                    // 500, full log files not kept, and debug messages off.
                    Log = Configuration.GetValue("OpcUaServer.Log", false);
                    int maxLogFileSize = Configuration.GetValue("OpcUaServer.LogFileMax", 500);
                    bool keepLogFiles = Configuration.GetValue("OpcUaServer.KeepFullLogFiles", false);

                    // The log goes into a fixed subpath below the chosen base directory.
                    LogFile = new OldStyleLogFile(Path.Combine(logFile, @"Lanrovel\Logs\EasyOpcUaServer"), maxLogFileSize, keepLogFiles)
                    {
                        DebugMessages = Configuration.GetValue("OpcUaServer.DisplayInfo.Debug", false)
                    };
                }
            }
        }

        #endregion

        #region Private - Methods


        /// <summary>
        /// Scans only the top level of the directory. Each file named Implementations.*.dll (case
        /// ignored) is loaded and its components are registered. A load failure shows a message box
        /// for that file and the scan continues with the next one.
        /// </summary>
        private static void LoadImplementations(string implementationsDirectoryPath)
        {
            // load all assemblies in the executable directory.
            foreach (string file in Directory.GetFiles(implementationsDirectoryPath))
            {
                FileInfo fileInfo = new FileInfo(file);
                string filenameToCompare = fileInfo.Name.ToUpperInvariant();

                // For example, "Implementations.Drives.dll" matches, while "MyImplementations.dll"
                // and "Implementations.Drives.pdb" do not.
                if (filenameToCompare.StartsWith("IMPLEMENTATIONS.", StringComparison.OrdinalIgnoreCase) &&
                    filenameToCompare.EndsWith(".DLL", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        SystemManager.RegisterComponents(Assembly.LoadFrom(fileInfo.FullName));
                    }
                    catch (Exception ex)
                    {
                        // When an inner exception carries a message, the outer message is appended
                        // to the title and the inner message becomes the text.
                        string title = Texts.Main_Title;
                        string text = ex.Message;
                        if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
                        {
                            title += string.Format(CultureSettings.RegionalSettings, " - {0}", text);
                            text = ex.InnerException.Message;
                        }
                        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Shutdown order: the late-connect loop is stopped first, then the worker, which gets up
        /// to one second to finish its pass. Communication is shut down next, and finally the Log
        /// switch is saved to user storage.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // stop late connect
                this.StopLateConnect = true;

                // stop monitoring
                this.StopWorker = true;
                // The wait is bounded, so Dispose continues after one second even if the worker is
                // still inside a pass.
                this.Worker?.Join(1000);

                // shutdown communication
                this.Communication.ShutDown();

                //  save log settings
                this.Configuration.SetValue(StorageOption.User, "OpcUaServer.Log", Log);
                // Persists the user-scope value written on the line above.
                this.Configuration.Save();
            }
        }

        /// Create a replacement for default node ids.
        public override NodeId New(ISystemContext context, NodeState node)
        {
            // Every node created here gets its NodeId set before it is added, so returning that id
            // keeps the assigned ids.
            return node.NodeId;
        }

        /// <summary>
        /// Set in CreateAddressSpace before the model is built. All channel folders are children of
        /// this object.
        /// </summary>
        private BaseObjectState RootNode { get; set; }

        /// <summary>
        /// Creates the root object below the standard Objects folder and then builds the model from
        /// LiaFiles, inline or on a new thread depending on WaitForInfoModel.
        /// </summary>
        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            // In the inline case the whole build runs under Lock. BuildModelFromLia takes Lock
            // again at its end, which works because Monitor locks are reentrant on the same
            // thread.
            lock (Lock)
            {
                BaseObjectState root = new BaseObjectState(null)
                {
                    NodeId = new NodeId("LanrovelOpcUaServer", NamespaceIndex),
                    BrowseName = new QualifiedName("Lanrovel OPC UA server", NamespaceIndex)
                };
                root.DisplayName = root.BrowseName.Name;
                root.Description = "Lanrovel OPC UA Server";


                IList<IReference> references;

                // The reference list for the Objects folder is created when the SDK did not supply
                // one, so the reference added below is always registered.
                if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out references))
                {
                    externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
                }

                // The root points to the Objects folder with an inverse Organizes reference, and
                // the Objects folder gets the matching forward reference through
                // externalReferences.
                root.AddReference(ReferenceTypeIds.Organizes, true, ObjectIds.ObjectsFolder);
                references.Add(new NodeStateReference(ReferenceTypeIds.Organizes, false, root.NodeId));

                // The root is marked as an event notifier and registered as its own notifier.
                root.EventNotifier = EventNotifiers.SubscribeToEvents;
                root.AddNotifier(SystemContext, ReferenceTypeIds.HasNotifier, true, root);

                RootNode = root;

                // bulid model from lia configurations
                if (WaitForInfoModel)
                {
                    // The build runs on the calling thread while Lock is held, so clients cannot
                    // browse until it is done.
                    BuildModelFromLia(LiaFiles);
                }
                else
                {
                    // The build thread receives the file list as its object argument, matching the
                    // ParameterizedThreadStart signature of BuildModelFromLia.
                    Thread worker = new Thread(this.BuildModelFromLia);
                    worker.Start(LiaFiles);
                }

                // In the threaded case this line is logged right after the thread starts, before
                // the model exists.
                LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Create address space: {0}", DateTime.Now));
            }
        }

        /// <summary>
        /// Builds the model. For each loaded watch configuration, every device gets a channel
        /// folder, an opened channel, a connection and a connection folder. Each topic then gets a
        /// folder, and each resolvable, visible parameter becomes a variable whose mappings are
        /// recorded in the manager's dictionaries. At the end the root subtree is added to the
        /// predefined nodes, ItemsAdded fires, and a late-connect thread starts when connections
        /// are still closed.
        /// </summary>
        private void BuildModelFromLia(object liaConfigs)
        {
            // model configurations
            if (!(liaConfigs is IList<FileInfo> configs))
            {
                return;
            }

            // folder management
            // channelname - folder
            IDictionary<string, FolderState> deviceChannelFolderManagement = new Dictionary<string, FolderState>();
            // channelname_deviceconfig - folder
            IDictionary<string, FolderState> deviceConfigFolderManagement = new Dictionary<string, FolderState>();

            // Without an initialized system manager there is no IIoTConfiguration service, so no
            // model is built and ItemsAdded is not raised.
            if (!SystemManager.IsInitialized)
            {
                return;
            }

            // handle configuration
            IIoTConfiguration iotConfiguration = SystemManager.GetService<IIoTConfiguration>();

            foreach (FileInfo config in configs)
            {
                LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Handle lia file: {0}", config.FullName));

                try
                {
                    // The same configuration service object is reloaded for each file, so Devices
                    // and GetConfig below refer to the file just loaded. A file that fails to load
                    // is skipped.
                    iotConfiguration.Load(config.FullName);
                }
                catch (Exception ex)
                {
                    continue;
                }

                // Only configurations of type Watch produce nodes; other types are skipped.
                if (iotConfiguration.Type != ConfigTypes.Watch)
                {
                    continue;
                }

                IEnumerable<GatewayDeviceNode> nodes = iotConfiguration.Devices;
                // The root display text prefixes the folder paths, which keeps folder NodeIds
                // under one root distinct.
                string rootName = RootNode.GetDisplayText();

                foreach (GatewayDeviceNode node in nodes)
                {
                    IDeviceConfiguration dc = iotConfiguration.GetConfig(node.Id);

                    // Channel folders are keyed by the channel's display name, while the channel
                    // lookup below uses the channel id. Devices whose channel shows the same name
                    // therefore share one folder.
                    string channelName = dc.Device.Connection.Channel.DisplayName;

                    // folder for channel
                    FolderState folderChannel;
                    // The first device on a channel creates its folder with an empty path; later
                    // devices reuse it.
                    if (!deviceChannelFolderManagement.ContainsKey(channelName))
                    {
                        folderChannel = AddFolder(RootNode, channelName, string.Empty);
                        deviceChannelFolderManagement.Add(channelName, folderChannel);
                    }
                    else
                    {
                        folderChannel = deviceChannelFolderManagement[channelName];
                    }

                    // check if the channel is available
                    IChannel availableChannel = null;
                    foreach (IChannel chan in Communication.GetAvailableChannels())
                    {
                        // Ids must match exactly, since the comparison is ordinal and
                        // case-sensitive.
                        if (string.CompareOrdinal(chan.Id, node.Connection.Channel.Value) == 0)
                        {
                            availableChannel = chan;
                            break;
                        }
                    }
                    // An unavailable channel, failed open or failed connection skips only this
                    // device; the build goes on with the next one.
                    if (availableChannel == null)
                    {
                        continue;
                    }

                    // Open is called for each device, even when an earlier device already opened
                    // this channel. The call only counts as successful when it has no error and
                    // its result is true.
                    IResult<IChannel, bool> resultOpenChannel = Communication.Open(availableChannel);
                    if (resultOpenChannel.HasError || !resultOpenChannel.ResultObject)
                    {
                        continue;
                    }

                    // create connection
                    IResult<IChannel, IConnection> resultCreateConnection = Communication.CreateConnection(availableChannel, node.Connection.Connection.Value);
                    // A failed or empty connection result skips the device, so none of its topics
                    // get nodes.
                    if (resultCreateConnection.HasError || resultCreateConnection.ResultObject == null)
                    {
                        continue;
                    }

                    IConnection connection = resultCreateConnection.ResultObject;
                    string connectionName = node.Connection.Connection.DisplayName;
                    // folder for connection
                    FolderState folderDeviceConfig;
                    // The key joins the channel and connection display names, for example
                    // "Bus1/Axis A", so the same connection name on two channels gets two folders.
                    if (!deviceConfigFolderManagement.ContainsKey(channelName + "/" + connectionName))
                    {
                        folderDeviceConfig = AddFolder(folderChannel, connectionName, rootName);
                        deviceConfigFolderManagement.Add(channelName + "/" + connectionName, folderDeviceConfig);
                    }
                    else
                    {
                        folderDeviceConfig = deviceConfigFolderManagement[channelName + "/" + connectionName];
                    }

                    // The root text and the connection folder's display text are joined without a
                    // separator. This path goes into the NodeIds of topic folders, so equal topic
                    // names under different connections get different ids.
                    string folderPath = rootName + folderDeviceConfig.GetDisplayText();

                    foreach (GatewayTopicNode item in dc.Topics)
                    {
                        // Topics without a periodic publish event keep a 250 ms default. Otherwise
                        // the interval of the first periodic event is used.
                        uint deafultUpdateRate = 250;

                        foreach (PublishEventNode pubEvent in item.PublishEvents.Events)
                        {
                            if (pubEvent.Type == EventType.Periodic)
                            {
                                deafultUpdateRate = pubEvent.Interval;
                                break;
                            }
                        }

                        // Formatting with "{0}" turns the topic name into a string for the folder
                        // name.
                        FolderState folderDevice = AddFolder(folderDeviceConfig, string.Format(CultureSettings.RegionalSettings, "{0}", item.Name), folderPath);

                        foreach (TopicParameterNode par in item.Parameters)
                        {
                            // A null result means the id could not be parsed or the item could not
                            // be created; the parameter gets no node.
                            IItemDefinition itemDefinition = GetItemDefinition(connection, par);
                            if (itemDefinition == null)
                            {
                                continue;
                            }
                            bool displayFactorAvailable = false;
                            Tuple<int, int> displayFactorNumDenom = new Tuple<int, int>(1, 1);

                            // A factor is registered only when numerator and denominator differ
                            // and this item definition has none yet. For a later parameter that
                            // maps to the same definition, displayFactorAvailable stays false and
                            // the tuple stays (1, 1).
                            if (par.DisplayFactor.Numerator != par.DisplayFactor.Denominator && !this.ItemDefinitionDisplayFactorManagement.ContainsKey(itemDefinition))
                            {
                                displayFactorNumDenom = new Tuple<int, int>(par.DisplayFactor.Numerator, par.DisplayFactor.Denominator);
                                displayFactorAvailable = true;

                                this.ItemDefinitionDisplayFactorManagement.Add(itemDefinition, displayFactorNumDenom);
                            }

                            // The first data type seen for an item definition is kept.
                            if (!this.ItemDefinitionDataTypeManagement.ContainsKey(itemDefinition))
                            {
                                this.ItemDefinitionDataTypeManagement.Add(itemDefinition, par.DataType.Type);
                            }

                            // Only AddVariableBasis uses this rank. Bit-field and select-list
                            // variables set a scalar rank themselves.
                            int valueRank = ValueRanks.OneDimension;

                            BaseDataVariableState var = AddVariable(folderDevice, par, availableChannel, connection, displayFactorAvailable, displayFactorNumDenom, valueRank);
                            // A null variable means the parameter is invisible. Nothing is
                            // recorded for it, so it is never read or written.
                            if (var == null)
                            {
                                continue;
                            }

                            // The first item definition recorded for a node id wins when several
                            // parameters produce the same handle.
                            if (!this.NodeIdItemDefinitionManagement.ContainsKey(var.NodeId))
                            {
                                this.NodeIdItemDefinitionManagement.Add(var.NodeId, itemDefinition);
                            }

                            if (!this.ItemDefinitionChannelManagement.ContainsKey(itemDefinition))
                            {
                                this.ItemDefinitionChannelManagement.Add(itemDefinition, availableChannel);
                            }

                            // Items on a connection that is still closed are queued for the
                            // late-connect thread and marked pending in
                            // ItemDefinitionConnectionManagement. The read, write and poll paths
                            // refuse them until the connection reports established communication.
                            if (!connection.IsOpen)
                            {
                                bool toBeAdded = true;
                                foreach (ExtendedConnection ec in this.ConnectionsToOpen)
                                {
                                    // Each base connection gets at most one ExtendedConnection,
                                    // created with the first item definition found on it.
                                    if (ec.BaseConnection.Equals(connection))
                                    {
                                        toBeAdded = false;
                                        break;
                                    }
                                }

                                if (toBeAdded)
                                {
                                    ExtendedConnection ext = new ExtendedConnection(this.Communication, connection, itemDefinition);

                                    if (!this.ConnectionsToOpen.Contains(ext))
                                    {
                                        this.ConnectionsToOpen.Add(ext);
                                    }

                                    if (!this.ConnectionExtendedConnectionManagement.ContainsKey(connection))
                                    {
                                        this.ConnectionExtendedConnectionManagement.Add(connection, ext);
                                    }
                                }

                                // The lock matters because, when the build runs on its own thread,
                                // the read and write callbacks and the worker may already be using
                                // this dictionary.
                                lock (this.ItemDefinitionConnectionManagement)
                                {
                                    if (!this.ItemDefinitionConnectionManagement.ContainsKey(itemDefinition))
                                    {
                                        this.ItemDefinitionConnectionManagement.Add(itemDefinition, connection);
                                        LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Late connect - connection: {0} - parameter: {1}", connection.Id, itemDefinition.Id));
                                    }
                                }
                            }

                            // When the same node appears in several topics, the smallest interval
                            // wins. For example, 1000 followed by 250 leaves 250.
                            if (!this.NodeIdDefaultSampleIntervalManagement.ContainsKey(var.NodeId))
                            {
                                this.NodeIdDefaultSampleIntervalManagement.Add(var.NodeId, deafultUpdateRate);
                            }
                            else
                            {
                                if (this.NodeIdDefaultSampleIntervalManagement[var.NodeId] > deafultUpdateRate)
                                {
                                    this.NodeIdDefaultSampleIntervalManagement[var.NodeId] = deafultUpdateRate;
                                }
                            }
                        }

                    }
                }
            }

            // Adds the root and all its children to PredefinedNodes. Before this, GetManagerHandle
            // finds none of the new nodes, so clients cannot browse or read them.
            lock (Lock)
            {
                AddPredefinedNode(SystemContext, RootNode);
            }
            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "System initialized"));

            ItemsAdded?.Invoke(this, new EventArgs());

            // The late-connect thread gets the field list itself and starts only when at least one
            // connection was closed during the build.
            if (ConnectionsToOpen.Any())
            {
                Thread worker = new Thread(this.LateConnectThread);
                worker.Start(ConnectionsToOpen);
            }
        }

        /// <summary>
        /// Checks each pending connection's ParameterCommunicationPossible and marks it done once
        /// true; a done connection is not checked again. Full passes repeat about once per second
        /// until every connection is done or StopLateConnect is set. While StopWorker is set
        /// without StopLateConnect, each connection costs a one-second sleep and no check is made.
        /// </summary>
        private void LateConnectThread(object extendedConnectionList)
        {
            if (!(extendedConnectionList is IList<ExtendedConnection> extConnections) || !extConnections.Any())
            {
                return;
            }

            // Every connection starts as not ready.
            Dictionary<ExtendedConnection, bool> stateManagement = new Dictionary<ExtendedConnection, bool>();

            foreach (ExtendedConnection connection in extConnections)
            {
                stateManagement.Add(connection, false);
            }

            bool initialized;

            do
            {
                foreach (ExtendedConnection connection in extConnections)
                {
                    // StopWorker is also set when the last session closes, so late connecting
                    // pauses until a new subscription clears it.
                    if (this.StopWorker && !StopLateConnect)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // The break leaves only the inner loop. The completion check below is then
                    // skipped with initialized still true, so the outer loop ends.
                    if (StopLateConnect)
                    {
                        break;
                    }

                    if (stateManagement[connection] == false)
                    {

                        if (connection.ParameterCommunicationPossible)
                        {
                            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Late connect {0} - ParameterCommunicationPossible - true", connection.BaseConnection.Id));
                            stateManagement[connection] = true;
                        }
                        else
                        {
                            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Late connect {0} - ParameterCommunicationPossible - false", connection.BaseConnection.Id));
                        }
                    }
                }

                // Assume all connections are ready and clear the flag if any state is still false.
                initialized = true;

                if (!StopLateConnect)
                {
                    foreach (KeyValuePair<ExtendedConnection, bool> connpair in stateManagement)
                    {
                        if (connpair.Value == false)
                        {
                            initialized = false;
                            break;
                        }
                    }

                    // The one-second pause between passes is skipped while StopWorker is set,
                    // because the inner loop already slept once per connection.
                    if (!StopWorker && !initialized)
                    {
                        Thread.Sleep(1000);
                    }
                }
            } while (!initialized);

            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "'Late connect' thread stopped"));
        }

        /// <summary>
        /// Get item definition from connection with given parameter id
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        private IItemDefinition GetItemDefinition(IConnection connection, TopicParameterNode par)
        {
            ParameterId pId = ParameterId.FromIdString(par.ParameterId);

            // An unparsable parameter id gives null. The caller then skips the parameter.
            if (null == pId) return null;

            IResult<IConnection, IItemDefinition> resultCreateItemDefinition = null;

            if (null != pId as CodeId)
            {
                CodeId cId = pId as CodeId;
                //create item definition
                resultCreateItemDefinition = Communication.CreateItemDefinitionByCode(connection, cId.Code, cId.SubCode, par.DataType.Type);
            }

            if (null != pId as IndexId)
            {
                IndexId iId = pId as IndexId;
                //create item definition
                resultCreateItemDefinition = Communication.CreateItemDefinitionByIndex(connection, iId.Index, iId.SubIndex, par.DataType.Type);
            }

            if (resultCreateItemDefinition == null || resultCreateItemDefinition.HasError)
            {
                return null;
            }

            return resultCreateItemDefinition.ResultObject;
        }

        /// <summary>
        /// Write callback attached to writable basic and select-list variables. The node's Handle
        /// holds the channel. The returned ServiceResult decides success; statuscode carries extra
        /// detail, for example BadNotFound for a node without an item definition.
        /// </summary>
        private ServiceResult OnWriteValue(ISystemContext context, NodeState node, NumericRange indexrange, QualifiedName dataencoding, ref object value, ref StatusCode statuscode, ref DateTime timestamp)
        {
            statuscode = StatusCodes.Good;

            if (this.NodeIdItemDefinitionManagement.ContainsKey(node.NodeId))
            {
                // The channel was stored in Handle when the variable was built; a node without it
                // is refused.
                IChannel channel = node.Handle as IChannel;

                if (channel == null)
                {
                    return StatusCodes.Bad;
                }

                IItemDefinition itemDefinition = this.NodeIdItemDefinitionManagement[node.NodeId];

                // Pending gate for items whose connection was closed during the build. Once the
                // connection reports ParameterCommunicationEstablished, the entry is removed and
                // the write goes on; later calls skip the gate. Until then the write is refused
                // with Bad. Items on connections that were already open are not in the dictionary
                // and pass straight through.
                lock (this.ItemDefinitionConnectionManagement)
                {
                    if (this.ItemDefinitionConnectionManagement.ContainsKey(itemDefinition) && this.ConnectionExtendedConnectionManagement.ContainsKey(this.ItemDefinitionConnectionManagement[itemDefinition]))
                    {
                        if (this.ConnectionExtendedConnectionManagement[this.ItemDefinitionConnectionManagement[itemDefinition]].ParameterCommunicationEstablished)
                        {
                            this.ItemDefinitionConnectionManagement.Remove(itemDefinition);
                            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Write- ItemDefinitionConnectionManagement - Remove {0}", itemDefinition.Id));

                        }
                        else
                        {
                            return StatusCodes.Bad;
                        }
                    }
                }

                // A client writes the scaled value, so it is converted back before sending. With
                // factor (1, 10), a written 2.5 becomes 2.5 × 10 / 1 = 25, converted to the item's
                // native type.
                if (this.ItemDefinitionDisplayFactorManagement.ContainsKey(itemDefinition))
                {
                    value = this.ReEvaluateDisplayFactor(itemDefinition, value);
                }

                IResult<IItemDefinition, bool> resultWrite;
                // The same lock as the read callback and the worker, so the write does not overlap
                // another call to the service.
                lock (this.CommunicationLock)
                {
                    resultWrite = this.Communication.Write(channel, itemDefinition, value);
                }

                // A communication error reports BadNotWritable in statuscode. A write that
                // completes but returns false gives Bad while statuscode stays Good.
                if (resultWrite.HasError)
                {
                    statuscode = StatusCodes.BadNotWritable;
                    return StatusCodes.Bad;
                }
                else
                {
                    return resultWrite.ResultObject == true ? StatusCodes.Good : StatusCodes.Bad;
                }
            }
            else
            {
                statuscode = StatusCodes.BadNotFound;
                return StatusCodes.Bad;
            }
        }

        /// <summary>
        /// Read callback for basic and select-list variables. It applies the same
        /// pending-connection gate as the write path, then reads one item under CommunicationLock.
        /// A read error puts the error text into value and returns Bad. A success applies the
        /// display factor when one is registered: with (1, 10), a raw 25 becomes 2.5.
        /// </summary>
        private ServiceResult OnSimpleReadValue(ISystemContext context, NodeState node, ref object value)
        {
            if (this.NodeIdItemDefinitionManagement.ContainsKey(node.NodeId))
            {
                IChannel channel = node.Handle as IChannel;

                if (channel == null)
                {
                    return StatusCodes.Bad;
                }

                IItemDefinition itemDefinition = this.NodeIdItemDefinitionManagement[node.NodeId];

                lock (this.ItemDefinitionConnectionManagement)
                {
                    if (this.ItemDefinitionConnectionManagement.ContainsKey(itemDefinition) && this.ConnectionExtendedConnectionManagement.ContainsKey(this.ItemDefinitionConnectionManagement[itemDefinition]))
                    {
                        if (this.ConnectionExtendedConnectionManagement[this.ItemDefinitionConnectionManagement[itemDefinition]].ParameterCommunicationEstablished)
                        {
                            this.ItemDefinitionConnectionManagement.Remove(itemDefinition);
                            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Read - ItemDefinitionConnectionManagement - Remove {0}", itemDefinition.Id));
                        }
                        else
                        {
                            return StatusCodes.Bad;
                        }
                    }
                }

                IResult<IItemDefinition, object> resultRead;
                lock (this.CommunicationLock)
                {
                    resultRead = this.Communication.Read(channel, itemDefinition);
                }

                if (resultRead.HasError)
                {
                    value = resultRead.ErrorObject.ToString();
                    return StatusCodes.Bad;
                }
                else
                {
                    if (this.ItemDefinitionDisplayFactorManagement.ContainsKey(itemDefinition))
                    {
                        try
                        {
                            // A result that cannot be converted to double, such as a string, makes
                            // the conversion throw, and the raw value is returned instead.
                            double sourceValue = Convert.ToDouble(resultRead.ResultObject);
                            value = EvaluateDisplayFactor(sourceValue, this.ItemDefinitionDisplayFactorManagement[itemDefinition]);
                        }
                        catch (Exception ex)
                        {
                            value = resultRead.ResultObject;
                        }
                    }
                    else
                    {
                        value = resultRead.ResultObject;
                    }

                    return StatusCodes.Good;
                }
            }

            // Nodes without an item definition, such as folders, are refused.
            return StatusCodes.Bad;
        }

        #region Creation of Nodes


        /// <summary>
        /// Creates a string property under folder, or under parent when folder is null. Its NodeId
        /// and BrowseName are the parent's NodeId text plus "." plus key, and its display text
        /// comes from resource "Property_" plus key. Only OutOfMemoryException is caught; that case
        /// returns null and the caller skips the value.
        /// </summary>
        private PropertyState AddProperty(NodeState folder, NodeState parent, string key, BuiltInType dataType)
        {
            if (parent == null) return null;

            try
            {
                PropertyState property = new PropertyState(parent);

                // For key "Unit" and a parent whose NodeId text is P, the identifier is "P.Unit",
                // so ids stay unique per variable as long as keys differ.
                property.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, key), this.NamespaceIndex);

                string resourceKeyName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Property_{0}", key);
                string txt = Texts.ResourceManager.GetString(resourceKeyName);

                property.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, key), this.NamespaceIndex);
                property.DisplayName = txt;
                property.TypeDefinitionId = Opc.Ua.VariableTypeIds.PropertyType;
                property.ReferenceTypeId = ReferenceTypeIds.HasProperty;
                property.DataType = (uint)dataType;
                property.ValueRank = ValueRanks.Scalar;
                property.AccessLevel = AccessLevels.CurrentReadOrWrite;
                // AccessLevel allows writing, but the user access level is read-only, so clients
                // can only read these properties.
                property.UserAccessLevel = AccessLevels.CurrentRead;

                if (folder != null)
                {
                    folder.AddChild(property);
                }
                else
                {
                    parent.AddChild(property);
                }

                return property;
            }
            catch (OutOfMemoryException ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a LocalizedText array property with id parent-id-text plus "." plus enumName, whose
        /// display text comes from the resources. Handle points back to the parent variable. The
        /// bit-field builder uses it for the bit texts.
        /// </summary>
        private PropertyState<LocalizedText[]> AddEnumStrings(NodeState parent, string enumName)
        {
            if (parent == null)
            {
                return null;
            }

            try
            {
                PropertyState<LocalizedText[]> strings = new PropertyState<LocalizedText[]>(parent)
                {
                    NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex),
                    DataType = DataTypeIds.Enumeration,
                    BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex),
                };

                string resourceKeyName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Property_{0}", enumName);
                string txt = Texts.ResourceManager.GetString(resourceKeyName);

                strings.DisplayName = txt;
                strings.TypeDefinitionId = Opc.Ua.VariableTypeIds.PropertyType;
                strings.ReferenceTypeId = ReferenceTypeIds.HasProperty;
                strings.ValueRank = ValueRanks.Scalar;
                strings.AccessLevel = AccessLevels.CurrentReadOrWrite;
                strings.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
                strings.Handle = parent;

                parent.AddChild(strings);

                return strings;
            }
            catch (OutOfMemoryException ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds the EnumValueTypeCollection property that the select-list builder fills. Unlike the
        /// other property builders, its display name is enumName itself rather than resource text.
        /// </summary>
        private PropertyState<EnumValueTypeCollection> AddEnumValueTypes(NodeState parent, string enumName)
        {
            if (parent == null)
            {
                return null;
            }

            try
            {
                PropertyState<EnumValueTypeCollection> types = new PropertyState<EnumValueTypeCollection>(parent)
                {
                    NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex),
                    DataType = DataTypeIds.Enumeration,
                    BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex),
                };

                string resourceKeyName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Property_{0}", enumName);
                string txt = enumName;

                types.DisplayName = txt;
                types.TypeDefinitionId = Opc.Ua.VariableTypeIds.PropertyType;
                types.ReferenceTypeId = ReferenceTypeIds.HasProperty;
                types.ValueRank = ValueRanks.Scalar;
                types.AccessLevel = AccessLevels.CurrentReadOrWrite;
                types.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
                types.Handle = parent;
                parent.AddChild(types);

                return types;
            }
            catch (OutOfMemoryException ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a read-only object array property with an id built the same way. Unlike the two
        /// builders above, it has no OutOfMemoryException handling.
        /// </summary>
        private PropertyState<object[]> AddEnumValues(NodeState parent, string enumName)
        {
            if (parent == null)
            {
                return null;
            }

            PropertyState<object[]> values = new PropertyState<object[]>(parent);

            values.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex);
            values.DataType = DataTypeIds.Enumeration;
            values.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex);

            string resourceKeyName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Property_{0}", enumName);
            string txt = Texts.ResourceManager.GetString(resourceKeyName);

            values.DisplayName = txt;
            values.TypeDefinitionId = Opc.Ua.VariableTypeIds.PropertyType;
            values.ReferenceTypeId = ReferenceTypeIds.HasProperty;
            values.ValueRank = ValueRanks.Scalar;
            values.AccessLevel = AccessLevels.CurrentRead;
            values.UserAccessLevel = AccessLevels.CurrentRead;

            parent.AddChild(values);
            return values;
        }

        /// <summary>
        /// Adds a read-only Range property with id parent-id-text plus ".Range", typed with the
        /// given built-in type. AddVariable fills in its value.
        /// </summary>
        private PropertyState<Range> AddRange(NodeState parent, BuiltInType dataType)
        {
            if (parent == null)
            {
                return null;
            }

            PropertyState<Range> range = new PropertyState<Range>(parent);

            range.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, "Range"), this.NamespaceIndex);
            range.DataType = (uint)dataType;
            range.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, "Range"), this.NamespaceIndex);
            range.DisplayName = Texts.PropertyRange;
            range.TypeDefinitionId = Opc.Ua.VariableTypeIds.PropertyType;
            range.ReferenceTypeId = ReferenceTypeIds.HasProperty;
            range.ValueRank = ValueRanks.Scalar;
            range.AccessLevel = AccessLevels.CurrentRead;
            range.UserAccessLevel = AccessLevels.CurrentRead;

            parent.AddChild(range);
            return range;
        }

        /// <summary>
        /// Adds a reference between the source and the target nodes.
        /// </summary>
        private static void AddReference(NodeId referenceType, NodeState sourceNode, NodeState destNode)
        {
            // The source node gets both a forward and an inverse reference of the same type to the
            // destination; the destination node itself is not changed.
            sourceNode.AddReference(referenceType, false, destNode.NodeId);
            sourceNode.AddReference(referenceType, true, destNode.NodeId);
        }

        /// <summary>
        /// Builds the variable for one parameter and returns null for invisible ones. A non-empty
        /// bit list takes precedence over a select list; otherwise a basic variable is built. A
        /// Range property is added when the limits differ, and a static properties folder holds the
        /// descriptive strings from SetStaticProperties.
        /// </summary>
        private BaseDataVariableState AddVariable(
            NodeState parent,
            TopicParameterNode parameter,
            IChannel channel,
            IConnection connection,
            bool displayFactor,
            Tuple<int, int> displayFactorValue,
            int valueRank)
        {
            if (parameter.Attributes.Invisible)
            {
                return null;
            }

            BaseDataVariableState variable;

            //create special nodes
            if (parameter.BitList.BitTextList.Any())
            {
                // A bit-field variable gets the bit texts as a property and is always scalar.
                variable = this.AddVariableBitField(parent, parameter, channel, connection);
            }
            else if (parameter.SelectList.SelectList != null && parameter.SelectList.SelectList.Any())
            {
                variable = this.AddVariableAllowedValueList(parent, parameter, channel, connection);
            }
            else
            {
                variable = this.AddVariableBasis(parent, parameter, channel, connection, displayFactor, valueRank);
            }

            #region Static Properties

            // The limits are compared as strings before parsing. Equal strings, such as both "0",
            // add no Range; "0" and "0.0" add one.
            if (parameter.Limits != null && parameter.Limits.HighLimit != parameter.Limits.LowLimit)
            {
                // When a display factor applies, the Range is typed Double, matching the scaled
                // variable.
                PropertyState<Range> prepRange = this.AddRange(variable, displayFactor ? BuiltInType.Double : this.GetNodeDataType(parameter.DataType.Type));
                double high;
                double low;
                // Parsing uses the current culture. If either limit fails to parse, the Range
                // property still exists but keeps its default value.
                if (double.TryParse(parameter.Limits.HighLimit, out high) && double.TryParse(parameter.Limits.LowLimit, out low))
                {
                    if (displayFactor)
                    {
                        // Both limits are scaled like values. With factor (1, 10), limits "1000"
                        // and "0" give a Range of 100 to 0.
                        prepRange.Value = new Range(EvaluateDisplayFactor(high, displayFactorValue), EvaluateDisplayFactor(low, displayFactorValue));
                    }
                    else
                    {
                        prepRange.Value = new Range(high, low);
                    }
                }
            }

            // SetStaticProperties always returns a dictionary, so every variable gets the static
            // properties folder.
            IDictionary<string, string> staticProps = SetStaticProperties(parameter);

            if (staticProps != null)
            {
                // The folder path is the variable's NodeId identifier, which keeps folder ids
                // unique per variable.
                FolderState folder = this.AddFolder(variable, Texts.StaticPropertiesFolder, variable.NodeId.Identifier.ToString());
                foreach (KeyValuePair<string, string> item in staticProps)
                {
                    // The folder is passed as the parent for placement, but the property id is
                    // built from the variable's NodeId.
                    PropertyState prep = this.AddProperty(folder, variable, item.Key, BuiltInType.String);
                    if (prep != null)
                    {
                        prep.Value = item.Value;
                    }
                }
            }

            #endregion Static Properties

            return variable;
        }

        /// <summary>
        /// A new dictionary is built on every access, with each dynamic key set to the "not
        /// accessed" text.
        /// </summary>
        private static IDictionary<string, string> GetDynamicProperties
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { DynamicPropertyLastValue, Texts.PropertyValueNotAccessed },
                    { DynamicPropertyError, Texts.PropertyValueNotAccessed },
                    { DynamicPropertyErrorText, Texts.PropertyValueNotAccessed },
                };
            }
        }

        /// <summary>
        /// Adds a variable to the node manager.
        /// </summary>
        private BaseDataVariableState AddVariableBasis(NodeState parent, TopicParameterNode node, IChannel channel, IConnection connection, bool displayFactor, int valueRank)
        {
            //create handle
            string handle = Helper.CreateHandle(connection, node.ParameterId);

            // build node
            BaseDataVariableState variable = new BaseDataVariableState(parent)
            {
                TypeDefinitionId = Opc.Ua.VariableTypeIds.BaseDataVariableType,
                NodeId = new NodeId(handle, this.NamespaceIndex),
                BrowseName = new QualifiedName(node.ParameterId, this.NamespaceIndex),
                DisplayName = Helper.ExtendDisplayName(node.Name, node.ParameterId),
                ReferenceTypeId = Opc.Ua.ReferenceTypeIds.Organizes,
            };

            if (displayFactor)
            {
                variable.DataType = (uint)BuiltInType.Double;
            }
            else
            {
                variable.DataType = (uint)this.GetNodeDataType(node.DataType.Type);
            }

            variable.ValueRank = valueRank;
            // The channel in Handle is what the read and write callbacks use to reach the device.
            variable.Handle = channel;

            variable.OnSimpleReadValue = this.OnSimpleReadValue;

            // The write callback and write access are set only for writable parameters; other
            // variables are read-only for clients.
            if (node.Attributes.AccessWrite)
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.OnWriteValue = this.OnWriteValue;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }

            // Placeholder until the first read or poll supplies a real value.
            variable.Value = new Variant(0);
            variable.StatusCode = StatusCodes.Good;
            variable.Timestamp = DateTime.Now;

            // add variable to parent
            parent?.AddChild(variable);
            return variable;
        }

        /// <summary>
        /// Builds a multi-state discrete variable for parameters with a select list. Reads go
        /// through OnSimpleReadValue, and writes through OnWriteValue when writable. Each select
        /// entry becomes an EnumValueType with its value and text, stored in an "EnumValues"
        /// property. This variable is always scalar and carries no display-factor handling.
        /// </summary>
        private Opc.Ua.BaseDataVariableState AddVariableAllowedValueList(NodeState parent, TopicParameterNode node, IChannel channel, IConnection connection)
        {
            //create handle
            string handle = Helper.CreateHandle(connection, node.ParameterId);

            // build node
            MultiStateDiscreteState variable = new MultiStateDiscreteState(parent)
            {
                TypeDefinitionId = VariableTypeIds.MultiStateDiscreteType,
                NodeId = new NodeId(handle, this.NamespaceIndex),
                BrowseName = new QualifiedName(node.ParameterId, this.NamespaceIndex),
                DisplayName = Helper.ExtendDisplayName(node.Name, node.ParameterId),
                ReferenceTypeId = Opc.Ua.ReferenceTypeIds.Organizes,
                DataType = (uint)this.GetNodeDataType(node.DataType.Type),
                ValueRank = ValueRanks.Scalar,
                Handle = channel,
                Historizing = false,
                Value = 0u,
                StatusCode = (StatusCodes.Good),
                Timestamp = DateTime.Now,
                OnSimpleReadValue = this.OnSimpleReadValue
            };

            if (node.Attributes.AccessWrite)
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.OnWriteValue = this.OnWriteValue;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }

            //Create selectlist
            EnumValueTypeCollection enumTypes = new EnumValueTypeCollection(node.SelectList.SelectList.Count);

            // Entries keep the order of the select list. An entry that hits OutOfMemoryException
            // is skipped.
            foreach (SelectTextNode entry in node.SelectList.SelectList)
            {
                try
                {
                    EnumValueType item = new EnumValueType
                    {
                        Value = entry.Value,
                        DisplayName = new LocalizedText(entry.Text)
                    };

                    enumTypes.Add(item);
                }
                catch (OutOfMemoryException)
                {
                }
            }

            // AddEnumValueTypes returns null only for a null parent or on OutOfMemoryException;
            // the variable here is never null.
            PropertyState<EnumValueTypeCollection> stringsName = this.AddEnumValueTypes(variable, "EnumValues");
            stringsName.Value = enumTypes;

            // add variable to parent
            parent?.AddChild(variable);
            return variable;
        }

        /// <summary>
        /// Builds a multi-state discrete variable for parameters with a bit list. The bit texts are
        /// stored in order in a "BitTextList" property, so the text at index n belongs to the nth
        /// entry of the list. WriteMask and UserWriteMask are 0, so clients cannot change the
        /// node's attributes.
        /// </summary>
        private BaseDataVariableState AddVariableBitField(NodeState parent, TopicParameterNode node, IChannel channel, IConnection connection)
        {
            //create handle
            string handle = Helper.CreateHandle(connection, node.ParameterId);

            MultiStateDiscreteState variable = new MultiStateDiscreteState(parent)
            {
                NodeId = new NodeId(handle, this.NamespaceIndex),
                BrowseName = new QualifiedName(node.ParameterId, this.NamespaceIndex),
                DisplayName = Helper.ExtendDisplayName(node.Name, node.ParameterId),
                Handle = channel,
                ReferenceTypeId = Opc.Ua.ReferenceTypeIds.Organizes,
                WriteMask = (0),
                UserWriteMask = (0),
                DataType = (uint)this.GetNodeDataType(node.DataType.Type),
                ValueRank = ValueRanks.Scalar,
            };

            if (node.Attributes.AccessWrite)
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }

            variable.Historizing = false;
            variable.Value = 0u;
            variable.StatusCode = (StatusCodes.Good);
            variable.Timestamp = DateTime.Now;

            Collection<BitTextNode> bitTextList = node.BitList.BitTextList;

            //Create bitlist
            LocalizedText[] stringList = new LocalizedText[bitTextList.Count];
            // The array is sized from the list count and filled in list order.
            int cnt = 0;
            foreach (BitTextNode entry in bitTextList)
            {
                stringList[cnt] = new LocalizedText(entry.Text);
                cnt++;
            }

            PropertyState<LocalizedText[]> stringsName = this.AddEnumStrings(variable, "BitTextList");
            stringsName.Value = stringList;

            // add variable to parent
            parent?.AddChild(variable);
            return variable;
        }

        /// <summary>
        /// Creates a folder below parent. A null parent or name returns null, and a blank name
        /// becomes "Empty". The NodeId and BrowseName join folderPath, the parent's display text
        /// and the name with dots, each first passed through Helper.BuildDataBaseConformString.
        /// Before that conversion, an empty path, parent "Root" and name "Bus1" would give
        /// ".Root.Bus1".
        /// </summary>
        private FolderState AddFolder(NodeState parent, string name, string folderPath)
        {
            if (parent == null)
            {
                return null;
            }

            if (name == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                name = "Empty";
            }

            FolderState folder = new FolderState(parent);
            string key = string.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}", Helper.BuildDataBaseConformString(folderPath), Helper.BuildDataBaseConformString(parent.DisplayName.Text), Helper.BuildDataBaseConformString(name));

            folder.NodeId = new NodeId(key, this.NamespaceIndex);
            folder.BrowseName = new QualifiedName(key, this.NamespaceIndex);
            folder.DisplayName = new LocalizedText(name);
            folder.ReferenceTypeId = Opc.Ua.ReferenceTypeIds.Organizes;
            folder.TypeDefinitionId = Opc.Ua.ObjectTypeIds.FolderType;

            parent.AddChild(folder);
            return folder;
        }

        #endregion Creation of Nodes

        public override void DeleteAddressSpace()
        {
            lock (Lock)
            {

            }
        }

        /// <summary>
        /// Only nodes of this namespace that are in PredefinedNodes get a handle; others return
        /// null, so the SDK treats them as unknown here. The handle is marked validated, so
        /// ValidateNode returns its node without further checks. While PredefinedNodes is null, a
        /// handle with a null Node is returned.
        /// </summary>
        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
        {
            lock (Lock)
            {
                // quickly exclude nodes that are not in the namespace.
                if (!IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                NodeState node = null;

                if (PredefinedNodes != null)
                {
                    if (!PredefinedNodes.TryGetValue(nodeId, out node))
                    {
                        return null;
                    }
                }

                NodeHandle handle = new NodeHandle
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true
                };

                return handle;
            }
        }

        /// <summary>
        /// Handles from GetManagerHandle are always validated, so this returns the node it carries;
        /// anything else yields null.
        /// </summary>
        protected override NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
        {
            // not valid if no root.
            if (handle == null)
            {
                return null;
            }

            if (handle.Validated)
            {
                return handle.Node;
            }

            return null;
        }

        public override void SessionClosing(OperationContext context, NodeId sessionId, bool deleteSubscriptions)
        {
            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Close session: {0} - delete subscription:{1}", sessionId, deleteSubscriptions));
            // The base class handles the session's subscriptions first; afterwards the session is
            // removed from this manager's bookkeeping.
            base.SessionClosing(context, sessionId, deleteSubscriptions);
            // The worker is flagged to stop once no session has monitored items left. A later
            // OnCreateMonitoredItemsComplete waits for that worker to exit and starts a new one.
            if (this.SessionMonitoredItemManagement.ContainsKey(sessionId))
            {
                this.SessionMonitoredItemManagement.Remove(sessionId);
            }

            // Setting the flag lets WorkerLoop finish its current pass and exit, after which it
            // sets Worker to null.
            if (!this.SessionMonitoredItemManagement.Any())
            {
                LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "No session active"));
                this.StopWorker = true;
            }
            else
            {
                LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "{0} session(s) active", this.SessionMonitoredItemManagement.Count));
            }
        }

        /// <summary>
        /// Logs the node and leaves all handling to the base class.
        /// </summary>
        protected override void OnMonitoredItemModified(ServerSystemContext context, NodeHandle handle, MonitoredItem monitoredItem)
        {
            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "OnMonitoredItemModified:{0}", monitoredItem.NodeId.Identifier));
            base.OnMonitoredItemModified(context, handle, monitoredItem);
        }

        /// <summary>
        /// Logs the node and leaves creation to the base class; registration for polling happens in
        /// OnCreateMonitoredItemsComplete.
        /// </summary>
        protected override void OnMonitoredItemCreated(ServerSystemContext context, NodeHandle handle, MonitoredItem monitoredItem)
        {
            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "OnMonitoredItemCreated:{0}", monitoredItem.NodeId.Identifier));
            base.OnMonitoredItemCreated(context, handle, monitoredItem);
        }

        /// <summary>
        /// Ensures a worker is running, then registers each new monitored item: under its session,
        /// with the configured default interval, flagged as initial, and linked to its item
        /// definition with an expiry time and a node cache entry. Finally the worker's sleep
        /// interval is recomputed from all tracked items.
        /// </summary>
        protected override void OnCreateMonitoredItemsComplete(ServerSystemContext context, IList<IMonitoredItem> monitoredItems)
        {
            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "OnCreateMonitoredItemsComplete:{0}", monitoredItems.Count));
            if (this.Worker == null || this.StopWorker)
            {
                // A worker that was told to stop is waited for without a timeout before the flag
                // is cleared. Otherwise the old loop would see the cleared flag and keep running
                // next to the new one.
                this.Worker?.Join();
                this.StopWorker = false;
                this.Worker = new Thread(this.WorkerLoop);
                this.Worker.Start();
            }

            foreach (IMonitoredItem it in monitoredItems)
            {
                MonitoredItem mit = (MonitoredItem)it;

                if (mit?.NodeId == null)
                {
                    continue;
                }

                if (!this.SessionMonitoredItemManagement.ContainsKey(mit.Session.Id))
                {
                    this.SessionMonitoredItemManagement.Add(mit.Session.Id, new List<MonitoredItem>());
                }

                if (!this.SessionMonitoredItemManagement[mit.Session.Id].Contains(mit))
                {
                    this.SessionMonitoredItemManagement[mit.Session.Id].Add(mit);
                }

                if (this.NodeIdDefaultSampleIntervalManagement.ContainsKey(mit.NodeId))
                {
                    // The configured default replaces the interval the client requested. For
                    // example, a request for 100 ms on a node configured with 500 ms is sampled at
                    // 500 ms.
                    mit.SetSamplingInterval(this.NodeIdDefaultSampleIntervalManagement[mit.NodeId]);
                    LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Add monitored item: {0}-{1} - default sample time: {2} ms", mit.Id, mit.NodeId, this.NodeIdDefaultSampleIntervalManagement[mit.NodeId]));
                }

                if (!MonitorItemIsInital.ContainsKey(mit))
                {
                    // Flagged so the worker reads the item on its next pass regardless of the
                    // interval and triggers it with the first value.
                    MonitorItemIsInital.Add(mit, true);
                }

                // Nodes without an item definition, such as folders, are registered per session
                // but never polled. The continue leaves the lock block for the next item.
                lock (this.ItemDefinitionMonitorItemManagement)
                {
                    if (!this.NodeIdItemDefinitionManagement.ContainsKey(mit.NodeId))
                    {
                        continue;
                    }

                    IItemDefinition itemDefinition = this.NodeIdItemDefinitionManagement[mit.NodeId];

                    if (this.ItemDefinitionMonitorItemManagement.ContainsKey(itemDefinition))
                    {
                        if (!this.ItemDefinitionMonitorItemManagement[itemDefinition].Contains(mit))
                        {
                            this.ItemDefinitionMonitorItemManagement[itemDefinition].Add(mit);
                            this.SamplingIntervalExpiredManagement.Add(mit, DateTime.Now);
                        }
                    }
                    else
                    {
                        this.ItemDefinitionMonitorItemManagement.Add(itemDefinition, new List<MonitoredItem> { mit });
                        this.SamplingIntervalExpiredManagement.Add(mit, DateTime.Now);

                        // create node cache if not alrady available
                        if (!this.NodeCacheManagement.ContainsKey(itemDefinition))
                        {
                            NodeCacheElement cache = new NodeCacheElement
                            {
                                LastUpdate = DateTime.Now,
                                Value = null
                            };

                            this.NodeCacheManagement.Add(itemDefinition, cache);
                        }
                    }
                }
            }

            lock (this.ItemDefinitionMonitorItemManagement)
            {
                // Recomputed under the same lock the worker holds while using the lists.
                this.MinimalInterval = this.GetMinimalInterval(this.SamplingIntervalExpiredManagement.Keys);
            }

            base.OnCreateMonitoredItemsComplete(context, monitoredItems);
        }

        /// <summary>
        /// Returns the smallest SamplingInterval among the items, or 250 when there are none. For
        /// example, 1000, 250 and 500 give 250.
        /// </summary>
        private double GetMinimalInterval(ICollection<MonitoredItem> monitoredItems)
        {
            if (!monitoredItems.Any())
            {
                return 250;
            }

            // The first item seeds the minimum, so the double.MaxValue start value is never
            // returned for a non-empty collection.
            bool firstTimeThrough = false;
            double smallestInterval = double.MaxValue;

            foreach (MonitoredItem item in monitoredItems)
            {
                if (!firstTimeThrough)
                {
                    firstTimeThrough = true;
                    smallestInterval = item.SamplingInterval;
                }
                else
                {
                    if (smallestInterval > item.SamplingInterval)
                    {
                        smallestInterval = item.SamplingInterval;
                    }
                }
            }

            return smallestInterval;
        }

        /// <summary>
        /// Polling loop that runs until StopWorker is set. Each pass holds the monitored-item lock:
        /// with nothing subscribed it sleeps 250 ms inside the lock. Otherwise it collects due item
        /// definitions, groups them by channel, reads each group in one call and queues changed
        /// values. After an active pass it sleeps half of MinimalInterval outside the lock.
        /// </summary>
        private void WorkerLoop()
        {
            int idleCnt = 0;

            do
            {
                lock (this.ItemDefinitionMonitorItemManagement)
                {
                    if (!this.ItemDefinitionMonitorItemManagement.Any())
                    {
                        // With a 250 ms idle sleep and a maximum count of 4, the idle line is
                        // logged about once per second.
                        if (idleCnt >= idleCntMax)
                        {
                            LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Idle: #Sessions: {0} -  #Monitored items: {1}", this.SessionMonitoredItemManagement.Count, this.ItemDefinitionMonitorItemManagement.Count));
                            idleCnt = 0;
                        }

                        Thread.Sleep(idle);
                        idleCnt++;

                        // Inside a do-while loop, continue jumps to the StopWorker check, so idle
                        // passes skip the half-interval sleep at the bottom.
                        continue;
                    }

                    idleCnt = 0;

                    LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Monitored items: {0}", this.ItemDefinitionMonitorItemManagement.Count));

                    // identify items to be read
                    IList<IItemDefinition> itemsToRead = new List<IItemDefinition>();
                    foreach (KeyValuePair<IItemDefinition, IList<MonitoredItem>> pair in this.ItemDefinitionMonitorItemManagement)
                    {
                        foreach (MonitoredItem monitorItem in pair.Value)
                        {
                            // An item is due when it is still initial or when more time than its
                            // sampling interval has passed since it was last served. With 500 ms
                            // sampling, an item last served 600 ms ago is due. One due item is
                            // enough to read the whole definition once.
                            if (this.MonitorItemIsInital.ContainsKey(monitorItem) && this.MonitorItemIsInital[monitorItem])
                            {
                                if (!itemsToRead.Contains(pair.Key))
                                {
                                    itemsToRead.Add(pair.Key);
                                }
                            }
                            else
                            {
                                // Every item in these lists also has an expiry entry, since both
                                // are added together in OnCreateMonitoredItemsComplete.
                                DateTime lastUpdate = this.SamplingIntervalExpiredManagement[monitorItem];
                                if ((DateTime.Now - lastUpdate).TotalMilliseconds > monitorItem.SamplingInterval)
                                {
                                    if (!itemsToRead.Contains(pair.Key))
                                    {
                                        itemsToRead.Add(pair.Key);
                                    }
                                }
                            }
                        }
                    }

                    // only read items that are subscribed
                    if (itemsToRead.Any())
                    {
                        LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Items to read: {0}", itemsToRead.Count));
                        // One list per channel, so each channel is read with a single batch call.
                        Dictionary<IChannel, IList<IItemDefinition>> itemManagementInButches = new Dictionary<IChannel, IList<IItemDefinition>>();

                        // management of items per communication channel to enable group read
                        foreach (IItemDefinition def in itemsToRead)
                        {
                            // Pending items stay out of the batch until their connection reports
                            // established communication; then their gate entry is removed.
                            lock (this.ItemDefinitionConnectionManagement)
                            {
                                if (this.ItemDefinitionConnectionManagement.ContainsKey(def) && this.ConnectionExtendedConnectionManagement.ContainsKey(this.ItemDefinitionConnectionManagement[def]))
                                {
                                    if (this.ConnectionExtendedConnectionManagement[this.ItemDefinitionConnectionManagement[def]].ParameterCommunicationEstablished)
                                    {
                                        this.ItemDefinitionConnectionManagement.Remove(def);
                                        LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Subscribe - ItemDefinitionConnectionManagement - Remove {0}", def.Id));
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }

                            // An item definition without a recorded channel is left out of every
                            // batch and never read.
                            if (this.ItemDefinitionChannelManagement.ContainsKey(def))
                            {
                                IChannel lookUpChannel = this.ItemDefinitionChannelManagement[def];
                                if (itemManagementInButches.ContainsKey(lookUpChannel))
                                {
                                    if (!itemManagementInButches[lookUpChannel].Contains(def))
                                    {
                                        itemManagementInButches[lookUpChannel].Add(def);
                                    }
                                }
                                else
                                {
                                    itemManagementInButches.Add(lookUpChannel, new List<IItemDefinition> { def });
                                }
                            }
                        }

                        // read items
                        foreach (KeyValuePair<IChannel, IList<IItemDefinition>> butchPair in itemManagementInButches)
                        {
                            Lanrovel.Engineering.ReadOnlyCollection<IResult<IItemDefinition, object>> read;

                            lock (this.CommunicationLock)
                            {
                                    // Results come back per item, with ContextObject naming the
                                    // item definition they belong to.
                                    read = this.Communication.Read(butchPair.Key, butchPair.Value);
                            }

                            foreach (IResult<IItemDefinition, object> readResult in read)
                            {
                                // update node cache
                                if (this.NodeCacheManagement.ContainsKey(readResult.ContextObject))
                                {
                                    // An unchanged value only refreshes the cache time. The
                                    // monitored items are skipped entirely, so their expiry times
                                    // stay old and the definition is due again on the next pass.
                                    if (object.Equals(this.NodeCacheManagement[readResult.ContextObject].Value, readResult.ResultObject))
                                    {
                                        this.NodeCacheManagement[readResult.ContextObject].LastUpdate = DateTime.Now;
                                        continue;
                                    }
                                    else
                                    {
                                        this.NodeCacheManagement[readResult.ContextObject].Value = readResult.ResultObject;
                                        this.NodeCacheManagement[readResult.ContextObject].LastUpdate = DateTime.Now;
                                    }
                                }

                                // The list exists because the whole pass runs under the lock that
                                // guards both collections.
                                foreach (MonitoredItem monitorItem in this.ItemDefinitionMonitorItemManagement[readResult.ContextObject])
                                {
                                    // Restarts this item's interval, whether the read succeeded or
                                    // failed.
                                    this.SamplingIntervalExpiredManagement[monitorItem] = DateTime.Now;

                                    if (readResult.HasError)
                                    {
                                        // ReadResult has error
                                        LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Read with error: {0} - {1}", monitorItem.NodeId, readResult.ErrorObject));
                                        // The error text is sent as a string value with Bad status
                                        // and UTC timestamps.
                                        monitorItem.QueueValue(new DataValue(new Variant(readResult.ErrorObject.ToString()), StatusCodes.Bad, DateTime.UtcNow, DateTime.UtcNow), null);

                                        if (this.MonitorItemIsInital.ContainsKey(monitorItem) && this.MonitorItemIsInital[monitorItem])
                                        {
                                            // The first value queued for an item, even an error,
                                            // triggers it and clears the initial flag, so later
                                            // passes use the sampling interval.
                                            monitorItem.SetTriggered();
                                            this.MonitorItemIsInital[monitorItem] = false;
                                        }
                                    }
                                    else
                                    {
                                        object sendValue = readResult.ResultObject;
                                        if (this.ItemDefinitionDisplayFactorManagement.ContainsKey(readResult.ContextObject))
                                        {
                                            try
                                            {
                                                // Scaled like a single read: with (1, 10), a raw 25
                                                // is sent as 2.5. A value that cannot be converted
                                                // is sent unscaled with Bad status instead.
                                                sendValue = EvaluateDisplayFactor(Convert.ToDouble(sendValue), this.ItemDefinitionDisplayFactorManagement[readResult.ContextObject]);
                                            }
                                            catch (Exception ex)
                                            {
                                                monitorItem.QueueValue(new DataValue(new Variant(sendValue), StatusCodes.Bad, DateTime.UtcNow, DateTime.UtcNow), null);
                                                if (this.MonitorItemIsInital.ContainsKey(monitorItem) && this.MonitorItemIsInital[monitorItem])
                                                {
                                                    monitorItem.SetTriggered();
                                                    this.MonitorItemIsInital[monitorItem] = false;
                                                }

                                                continue;
                                            }
                                        }

                                        LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Read result - data changed: Node {0}-{1} - {2}", monitorItem.Id, monitorItem.NodeId, sendValue));
                                        // Good values carry UTC source and server timestamps.
                                        monitorItem.QueueValue(new DataValue(new Variant(sendValue), StatusCodes.Good, DateTime.UtcNow, DateTime.UtcNow), null);

                                        if (this.MonitorItemIsInital.ContainsKey(monitorItem) && this.MonitorItemIsInital[monitorItem])
                                        {
                                            monitorItem.SetTriggered();
                                            this.MonitorItemIsInital[monitorItem] = false;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                // Sleeps half of the shortest sampling interval outside the lock: 250 ms sampling
                // gives 125 ms between passes, so due items are checked at about twice their rate.
                Thread.Sleep(((int)this.MinimalInterval) / 2);
            } while (!this.StopWorker);

            // Clearing the reference lets the next OnCreateMonitoredItemsComplete start a fresh
            // worker.
            this.Worker = null;
        }

        /// <summary>
        /// Undoes the bookkeeping for deleted monitored items. When the last item of a definition
        /// goes, its list and node cache entry are dropped, so polling of that item stops.
        /// MinimalInterval is recomputed only while monitored items remain; otherwise it keeps its
        /// last value.
        /// </summary>
        protected override void OnDeleteMonitoredItemsComplete(ServerSystemContext context, IList<IMonitoredItem> monitoredItems)
        {
            foreach (IMonitoredItem it in monitoredItems)
            {
                MonitoredItem mit = (MonitoredItem)it;

                if (this.MonitorItemIsInital.ContainsKey(mit))
                {
                    this.MonitorItemIsInital.Remove(mit);
                }

                if (this.SessionMonitoredItemManagement.ContainsKey(mit.Session.Id))
                {
                    if (this.SessionMonitoredItemManagement[mit.Session.Id].Contains(mit))
                    {
                        this.SessionMonitoredItemManagement[mit.Session.Id].Remove(mit);
                    }
                }

                lock (this.ItemDefinitionMonitorItemManagement)
                {
                    // Items on nodes without an item definition were never added to the polling
                    // lists, so only their session entry and initial flag are removed.
                    if (!this.NodeIdItemDefinitionManagement.ContainsKey(mit.NodeId))
                    {
                        continue;
                    }

                    IItemDefinition itemDefinition = this.NodeIdItemDefinitionManagement[mit.NodeId];

                    if (this.ItemDefinitionMonitorItemManagement.ContainsKey(itemDefinition) && this.ItemDefinitionMonitorItemManagement[itemDefinition].Contains(mit))
                    {
                        this.ItemDefinitionMonitorItemManagement[itemDefinition].Remove(mit);

                        if (!this.ItemDefinitionMonitorItemManagement[itemDefinition].Any())
                        {
                            this.ItemDefinitionMonitorItemManagement.Remove(itemDefinition);

                            // remove node cache
                            if (this.NodeCacheManagement.ContainsKey(itemDefinition))
                            {
                                this.NodeCacheManagement.Remove(itemDefinition);
                            }
                        }

                        this.SamplingIntervalExpiredManagement.Remove(mit);

                        LogFile?.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "Remove monitored item: {0}-{1}", mit.Id, mit.NodeId));
                    }
                }
            }

            lock (this.ItemDefinitionMonitorItemManagement)
            {
                if (this.SamplingIntervalExpiredManagement.Any())
                {
                    this.MinimalInterval = this.GetMinimalInterval(this.SamplingIntervalExpiredManagement.Keys);
                }
            }

            base.OnDeleteMonitoredItemsComplete(context, monitoredItems);
        }

        /// <summary>
        /// set static properties as BrowseName, Name, Unit, Access, CingDependet
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        private static IDictionary<string, string> SetStaticProperties(TopicParameterNode parameter)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>
            {
                { PropertyName, parameter.Name }
            };

            if (!string.IsNullOrEmpty(parameter.Unit))
            {
                properties.Add(PropertyUnit, parameter.Unit);
            }

            if (parameter.Attributes.AccessWrite && parameter.Attributes.AccessRead)
            {
                properties.Add(PropertyAccessRights, Texts.AccessReadWrite);
            }
            else if (!parameter.Attributes.AccessWrite && parameter.Attributes.AccessRead)
            {
                properties.Add(PropertyAccessRights, Texts.AccessRead);
            }
            else
            {
                properties.Add(PropertyAccessRights, Texts.AccessUndefined);
            }

            properties.Add(PropertyCinhDepended, parameter.Attributes.CinhDependend.ToString(CultureSettings.RegionalSettings));
            properties.Add(PropertyDataType, parameter.DataType.Value);

            if (parameter.DisplayFactor.Numerator != parameter.DisplayFactor.Denominator)
            {
                properties.Add(PropertyDisplayFactor, string.Format("{0} / {1}", parameter.DisplayFactor.Numerator, parameter.DisplayFactor.Denominator));
            }

            return properties;
        }

        /// <summary>
        /// Inverse of EvaluateDisplayFactor, used before writing. It multiplies by denominator /
        /// numerator and converts the result to the item's native type. With (1, 10) and native
        /// INT, 2.5 becomes Int16 25. The original value is returned when it is not numeric, when
        /// no factor is registered, or when no data type is known.
        /// </summary>
        private object ReEvaluateDisplayFactor(IItemDefinition itemDef, object value)
        {
            double resultValue;

            try
            {
                resultValue = Convert.ToDouble(value);
            }
            catch (Exception)
            {
                return value;
            }

            if (!this.ItemDefinitionDisplayFactorManagement.ContainsKey(itemDef))
            {
                return value;
            }

            Tuple<int, int> displayFactorNumDenom = this.ItemDefinitionDisplayFactorManagement[itemDef];
            double factor = (double)displayFactorNumDenom.Item2 / (double)displayFactorNumDenom.Item1;

            resultValue = resultValue * factor;

            if (!this.ItemDefinitionDataTypeManagement.ContainsKey(itemDef))
            {
                return value;
            }

            return this.GetValueForDataType(resultValue, this.ItemDefinitionDataTypeManagement[itemDef]);
        }

        /// <summary>
        /// Scales by numerator / denominator and rounds to as many decimals as the denominator has
        /// more digits than the numerator, with a minimum of zero. With (1, 100) and a source of
        /// 1234: 12.34, rounded to 3 − 1 = 2 decimals, gives 12.34. With (10, 1) no decimals are
        /// kept. An infinite result falls back to the unscaled source value.
        /// </summary>
        private static double EvaluateDisplayFactor(double sourceValue, Tuple<int, int> displayFactorNumDenom)
        {
            double factor = (double)displayFactorNumDenom.Item1 / (double)displayFactorNumDenom.Item2;
            int lengthNumerator = displayFactorNumDenom.Item1.ToString(CultureInfo.InvariantCulture).Length;
            int mLength = displayFactorNumDenom.Item2.ToString(CultureInfo.InvariantCulture).Length - lengthNumerator;
            double displayValue = factor * sourceValue;

            displayValue = Math.Round(displayValue, Math.Max(0, mLength));

            if (!double.IsNegativeInfinity(displayValue) && !double.IsPositiveInfinity(displayValue))
            {
                return displayValue;
            }

            return sourceValue;
        }

        /// <summary>
        /// Converts a scaled double to the CLR type of the item data type. Convert rounds to the
        /// nearest integer, with halves going to the even neighbour, so 24.5 becomes 24 and 25.5
        /// becomes 26. An out-of-range value makes Convert throw, and the double is returned
        /// unchanged; the same happens for types not listed, such as STRING or TIME_OF_DAY.
        /// </summary>
        private object GetValueForDataType(double inputValue, ItemDataType dataType)
        {
            try
            {
                switch (dataType)
                {
                    case ItemDataType.USINT:
                        return Convert.ToByte(inputValue);

                    case ItemDataType.SINT:
                        return Convert.ToSByte(inputValue);

                    case ItemDataType.UINT:
                        return Convert.ToUInt16(inputValue);

                    case ItemDataType.INT:
                        return Convert.ToInt16(inputValue);

                    case ItemDataType.UDINT:
                        return Convert.ToUInt32(inputValue);

                    case ItemDataType.DINT:
                        return Convert.ToInt32(inputValue);

                    case ItemDataType.ULINT:
                        return Convert.ToUInt64(inputValue);

                    case ItemDataType.LINT:
                        return Convert.ToInt64(inputValue);

                    case ItemDataType.REAL:
                        return Convert.ToSingle(inputValue);

                    case ItemDataType.LREAL:
                        return inputValue;
                }
            }
            catch (Exception ex)
            {
                return inputValue;
            }

            return inputValue;
        }

        /// <summary>
        /// Maps the parameter data type to the OPC UA built-in type used for node DataType. REAL
        /// maps to Float and LREAL to Double. Types not listed map to BuiltInType.Null.
        /// </summary>
        private BuiltInType GetNodeDataType(ItemDataType type)
        {
            switch (type)
            {
                case ItemDataType.USINT:
                    return BuiltInType.Byte;

                case ItemDataType.SINT:
                    return BuiltInType.SByte;

                case ItemDataType.UINT:
                    return BuiltInType.UInt16;

                case ItemDataType.INT:
                    return BuiltInType.Int16;

                case ItemDataType.UDINT:
                    return BuiltInType.UInt32;

                case ItemDataType.DINT:
                    return BuiltInType.Int32;

                case ItemDataType.ULINT:
                    return BuiltInType.UInt64;

                case ItemDataType.LINT:
                    return BuiltInType.Int64;

                case ItemDataType.STRING:
                    return BuiltInType.String;

                case ItemDataType.REAL:
                    return BuiltInType.Float;

                case ItemDataType.LREAL:
                    return BuiltInType.Double;

                case ItemDataType.TIME_OF_DAY:
                    return BuiltInType.DateTime;

                default:
                    return BuiltInType.Null;
            }
        }

        #endregion
    }
}
