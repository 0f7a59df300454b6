using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;

using LXD = DorsaVo.LXD;
using LXDDevice = DorsaVo.LXDDevice;
using LXDDeviceModule = DorsaVo.LXDDeviceModule;
using LXDDeviceModuleBase = DorsaVo.LXDDeviceModuleBase;
using LXDIdentity = DorsaVo.LXDIdentity;
using LXDLanrovelSoftwareIdentification = DorsaVo.LXDLanrovelSoftwareIdentification;
using LXDElement = DorsaVo.LXDElement;
using LXDSlot = DorsaVo.LXDSlot;

namespace Lanrovel.Adapters.Communication.Simulation
{
    /// <summary>
    /// Simulated communication adapter with a single channel. Devices come from XML configuration,
    /// and each device id becomes a connection id.
    /// </summary>
    public class CommunicationAdapterSimulation : ICommunicationAdapter, IDisposable
    {
        private readonly ITracing tracing;
        private IDescriptionManager descriptionManager;
        private ILxdDescriptionManager lxdDescriptionManager;
        private readonly Channel simulationChannel;
        private readonly Dictionary<string, SimulatedDevice> devices = new Dictionary<string, SimulatedDevice>();
        /// <summary>
        /// Lowest candidate number for the next automatically generated device id.
        /// </summary>
        private int deviceCounter = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationAdapterSimulation"/> class.
        /// </summary>
        public CommunicationAdapterSimulation()
        {
            ItemManagementDelay = 0;
            ItemAccessDelay = 0;
            // Delays are in the units the channel uses. These defaults hold until an AdapterConfig
            // element overrides them.
            DataChangeDelay = 500;
            simulationChannel = new Channel(this, "SimulationChannel");
            IsConfigured = false;

            tracing = SystemManager.GetTracing(this);

            // Registers this adapter with the remoting server. ShutDown closes it again.
            Remoting.Server.Initialize(this);
        }

        /// <summary>
        /// Gets or sets the description manager.
        /// </summary>
        /// <value>
        /// The description manager.
        /// </value>
        [Unity.Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // When the dependency was not injected by the container, the adapter asks
                // SystemManager to inject it on first access. This can still return null if
                // injection fails.
                if (descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return descriptionManager;
            }
            set => descriptionManager = value;
        }

        /// <summary>
        /// Gets or sets the lxd description manager.
        /// </summary>
        /// <value>
        /// The lxd description manager.
        /// </value>
        [Unity.Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                // Same lazy injection as DescriptionManager. Reading either property may set both.
                if (lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return lxdDescriptionManager;
            }
            set => lxdDescriptionManager = value;
        }

        /// <summary>
        /// Release all data.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release all data.
        /// </summary>
        /// <param name="disposing">If true, all managed resources are released.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                simulationChannel.Dispose();
            }
        }
        #region ICommunicationAdapter members

        /// <summary>Search available communication channels.</summary>
        /// <returns>List of available communication channels.</returns>
        public ReadOnlyCollection<IChannel> SearchAvailableChannels()
        {
            tracing.EnterMethod();
            var result = new ReadOnlyCollection<IChannel>(new IChannel[] { simulationChannel });
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Open communication channel.</summary>
        /// <param name="channel">Communication channel to open.</param>
        /// <returns>The method result.</returns>
        public IResult<IChannel, bool> Open(IChannel channel)
        {
            tracing.EnterMethod(channel);
            ((Channel)channel).Open();

            // Configuration is loaded lazily, on the first open or the first Devices access.
            if (IsConfigured == false)
            {
                ReadConfigDirectory();
            }            
            
            var result = new Result<IChannel, bool>(channel, true);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Close communication channel.</summary>
        /// <param name="channel">Communication channel to close.</param>
        public void Close(IChannel channel)
        {
            tracing.EnterMethod(channel);
            ((Channel)channel).Close();
            tracing.LeaveMethod();
        }

        /// <summary> Notify channel state changes.</summary>
        public event EventHandler<ChannelEventArgs> ChannelStateChanged;

        /// <summary>Search available connections on a communication channel.</summary>
        /// <param name="channel">Communiction channel.</param>
        /// <returns>List of available connections.</returns>
        public ReadOnlyCollection<IConnection> SearchAvailableConnections(IChannel channel)
        {
            tracing.EnterMethod(channel);
            if (channel.IsOpen == false)
            {
                throw new InvalidOperationException("Channel is not open!");
            }
            // Every search creates and inserts a new connection for each device, even if one
            // already exists.
            var result = new List<IConnection>(devices.Count);
            foreach(var deviceId in devices.Keys)
            {
                var connection = new Connection(channel, deviceId);
                connection.Open();
                ((Channel)channel).InsertConnection(connection);
                result.Add(connection);
            }
            var connectionOverview = new ReadOnlyCollection<IConnection>(result);
            tracing.LeaveMethod(connectionOverview);
            return connectionOverview;
        }

        /// <summary>Searches for Lanrovel Devices on a communication channel. For each found device, a dictionary explaining its network address
        /// and param/setting pairs of interest (actual, depending on the configured adapter) is provided.</summary>
        /// <param name="channel">Channel representing a communication medium.</param>
        /// <returns>Read-only collection of scan results per device.</returns>
        public ReadOnlyCollection<IDictionary<string, object>> ScanExtended(IChannel channel)
        {
            return new ReadOnlyCollection<IDictionary<string, object>>(new IDictionary<string, object>[] { });
        }

        /// <summary>Sets an IP configuration for a device.</summary>
        /// <param name="channel">Channel representing a communication medium.</param>
        /// <param name="configureRequest">Defines the device, the configuration and option parameters for the request in a dictionary.
        /// Information can be found in documentation of adapter itself (especially concerning the network address identifiers).</param>
        /// <returns>True for success. False for failure.</returns>
        public bool ConfigureDevice(IChannel channel, IDictionary<string, object> configureRequest)
        {
            return false;
        }

        /// <summary>Creates a connection on a communication channel.</summary>
        /// <param name="channel">Communication channel.</param>
        /// <param name="connectionId">Connection Id.</param>
        /// <returns>Connection result.</returns>
        public IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId)
        {
            tracing.EnterMethod(channel, connectionId);
            if (channel.IsOpen == false)
            {
                throw new InvalidOperationException("Channel is not open!");
            }
            var connection = new Connection(channel, connectionId);
            connection.Open();
            ((Channel)channel).InsertConnection(connection);
            var result = new Result<IChannel, IConnection>(channel, connection);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Creates multiple connections on a communication channel.</summary>
        /// <param name="channel">Communication channel.</param>
        /// <param name="connectionIds">Collection of ConnectionIds.</param>
        /// <returns>Operation result.</returns>
        public IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel, IEnumerable<string> connectionIds)
        {
            var allSucceeded = true;
            var connectionResults = new List<IResult<IChannel, IConnection>>();
            foreach (var connectionId in connectionIds)
            {
                IResult<IChannel, IConnection> connectionResult;
                try
                {
                    connectionResult = CreateConnection(channel, connectionId);
                }
                catch (Exception exc)
                {
                    // A failed connection is reported as an unopened Connection carrying the
                    // exception's HResult, so one bad id does not stop the rest.
                    var connection = new Connection(channel, connectionId);
                    connectionResult = new Result<IChannel, IConnection>(channel, connection, exc.HResult);
                }
                connectionResults.Add(connectionResult);
                if (connectionResult.HasError) allSucceeded = false;
            }
            // The overall result is true only when every connection succeeded.
            return new Result<IEnumerable<IResult<IChannel, IConnection>>, bool>(connectionResults, allSucceeded, allSucceeded);
        }

        /// <summary>Open connection.</summary>
        /// <param name="connection">Connection to open.</param>
        /// <returns>The method result.</returns>
        public IResult<IConnection, bool> Open(IConnection connection)
        {
            tracing.EnterMethod(connection);
            ((Connection)connection).Open();
            var result = new Result<IConnection, bool>(connection, true);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Opens multiple connections.</summary>
        /// <param name="connections">Connections to open.</param>
        /// <returns>The method result.</returns>
        public IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections)
        {
            var results = new List<IResult<IConnection, bool>>();
            foreach (var connection in connections) results.Add(Open(connection));
            return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, true);
        }

        /// <summary>Close connection.</summary>
        /// <param name="connection">Connection to close.</param>
        public void Close(IConnection connection)
        {
            tracing.EnterMethod(connection);
            ((Connection)connection).Close();
            tracing.LeaveMethod();
        }

        /// <summary>Close multiple connections.</summary>
        /// <param name="connections">Connections to close.</param>
        /// <returns>The method result.</returns>
        public IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections)
        {
            var connectionList = connections.ToList();
            foreach (var connection in connectionList) Close(connection);
            return new Result<IEnumerable<IConnection>, bool>(connectionList, true);
        }

        /// <summary>Authenticate the connection.</summary>
        /// <param name="connection">Connection to authenticate.</param>
        /// <param name="userName">Used login name.</param>
        /// <param name="password">Used password.</param>
        public void Authenticate(IConnection connection, string userName, string password)
        {
            tracing.EnterMethod(connection, userName, "***");
            tracing.LeaveMethod();
        }

        /// <summary>Creates an ItemDefinition by the Index and SubIndex for a specific connection.</summary>
        /// <param name="connection">Connection to device with index addressing.</param>
        /// <param name="index">Index-Attribute of parameter.</param>
        /// <param name="subIndex">SubIndex-Attribute of parameter.</param>
        /// <param name="itemDataType">Data type.</param>
        /// <returns>Item definition result.</returns>
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType)
        {
            tracing.EnterMethod(connection, index, subIndex, itemDataType);
            var itemDefinition = ItemDefinition.FromIndex(connection, index, subIndex, itemDataType);
            var result = new Result<IConnection, IItemDefinition>(connection, itemDefinition);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Creates an ItemDefinition by the Code and SubCode for a specific connection.</summary>
        /// <param name="connection">Connection to device with code addressing.</param>
        /// <param name="code">Code-Attribute of parameter.</param>
        /// <param name="subCode">SubCode-Attribute of parameter.</param>
        /// <param name="itemDataType">Data type.</param>
        /// <returns>Item definition result.</returns>
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType)
        {
            tracing.EnterMethod(connection, code, subCode, itemDataType);
            var itemDefinition = ItemDefinition.FromCode(connection, code, subCode, itemDataType);
            var result = new Result<IConnection, IItemDefinition>(connection, itemDefinition);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Add an item to a communication channel.</summary>
        /// <param name="channel">Communication channel the item is added to.</param>
        /// <param name="itemDefinition">Definition of the item to register.</param>
        /// <returns>Added item result.</returns>
        public IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition)
        {
            tracing.EnterMethod(channel, itemDefinition);
            var result = ((Channel)channel).AddItem((ItemDefinition)itemDefinition);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Add multiple items to a communication channel.</summary>
        /// <param name="channel">Communication channel the items are added to.</param>
        /// <param name="itemDefinitions">Collection of definitions of the items to register.</param>
        /// <returns>Added items results.</returns>
        public ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            tracing.EnterMethod(channel, itemDefinitions);
            var addResults = new List<IResult<IItemDefinition, IItem>>();
            foreach (var itemDefinition in itemDefinitions)
            {
                addResults.Add(((Channel)channel).AddItem((ItemDefinition)itemDefinition));
            }
            var result = new ReadOnlyCollection<IResult<IItemDefinition, IItem>>(addResults);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Remove an item from the communication channel.</summary>
        /// <param name="channel">Communication channel the item is removed from.</param>
        /// <param name="item">Item to remove.</param>
        /// <returns>Removed item result.</returns>
        public IResult<IItem, bool> RemoveItem(IChannel channel, IItem item)
        {
            tracing.EnterMethod(channel, item);
            ((Channel)channel).RemoveItem((Item)item);
            var result = new Result<IItem, bool>(item, true);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Remove multiple items from the communication channel.</summary>
        /// <param name="channel">Communication channel the items are removed from.</param>
        /// <param name="items">Collection of item to remove.</param>
        /// <returns>Removed items results.</returns>
        public ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items)
        {
            tracing.EnterMethod(channel, items);
            var removeResults = new List<IResult<IItem, bool>>();
            foreach (var item in items)
            {
                ((Channel)channel).RemoveItem((Item)item);
                removeResults.Add(new Result<IItem, bool>(item, true));
            }
            var result = new ReadOnlyCollection<IResult<IItem, bool>>(removeResults);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Read an item value via a communication channel.</summary>
        /// <param name="channel">Communication channel the item should be read from.</param>
        /// <param name="itemDefinition">Definition of the item to read.</param>
        /// <returns>Read result with value.</returns>
        public IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition)
        {
            tracing.EnterMethod(channel, itemDefinition);
            // Ad-hoc reads register a temporary item and remove it after reading, so each call
            // pays the item management cost.
            var result0 = AddItem(channel, itemDefinition);
            if (result0.HasError)
            {
                // LeaveMethod is not traced on this early return.
                return new Result<IItemDefinition, object>(itemDefinition, null, result0.ErrorObject);
            }

            var item = result0.ResultObject;
            var result1 = Read(channel, item);

            RemoveItem(channel, item);

            var result = new Result<IItemDefinition, object>(itemDefinition, result1.ResultObject, result1.ErrorObject);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Read an item value via a communication channel.</summary>
        /// <param name="channel">Communication channel the item should be read from.</param>
        /// <param name="item">Item to read.</param>
        /// <returns>Read result with value.</returns>
        public IResult<IItem, object> Read(IChannel channel, IItem item)
        {
            tracing.EnterMethod(channel, item);
            var result = ((Channel)channel).ReadItem((Item)item);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Read multiple item values via a communication channel.</summary>
        /// <param name="channel">Communication channel the items should be read from.</param>
        /// <param name="itemDefinitions">Collection of definitions of the items to read.</param>
        /// <returns>Read results with values.</returns>
        public ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            tracing.EnterMethod(channel, itemDefinitions);
            var readResults = new List<IResult<IItemDefinition, object>>();
            foreach (var itemDefinition in itemDefinitions)
            {
                readResults.Add(Read(channel, itemDefinition));
            }
            var result = new ReadOnlyCollection<IResult<IItemDefinition, object>>(readResults);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Read multiple items via a communication channel.</summary>
        /// <param name="channel">Communication channel the items should be read from.</param>
        /// <param name="items">Collection of definitions of the items to read.</param>
        /// <returns>Read results with values.</returns>
        public ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items)
        {
            tracing.EnterMethod(channel, items);
            var readResults = new List<IResult<IItem, object>>();
            foreach (var item in items)
            {
                readResults.Add(Read(channel, item));
            }
            var result = new ReadOnlyCollection<IResult<IItem, object>>(readResults);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Write a value to an item via a communication channel.</summary>
        /// <param name="channel">Communication channel the item should be written to.</param>
        /// <param name="itemDefinition">Definition of the item to write.</param>
        /// <param name="value">Value to write.</param>
        /// <returns>Write result.</returns>
        public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value)
        {
            tracing.EnterMethod(channel, itemDefinition, value);
            var result0 = AddItem(channel, itemDefinition);
            if (result0.HasError)
            {
                return new Result<IItemDefinition, bool>(itemDefinition, false, result0.ErrorObject);
            }

            var item = result0.ResultObject;
            var result1 = Write(channel, item, value);

            RemoveItem(channel, item);

            var result = new Result<IItemDefinition, bool>(itemDefinition, result1.ResultObject, result1.ErrorObject);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Write a value to an item via a communication channel.</summary>
        /// <param name="channel">Communication channel the items should be written to.</param>
        /// <param name="item">Item to write.</param>
        /// <returns>Write result.</returns>
        public IResult<IItem, bool> Write(IChannel channel, IItem item, object value)
        {
            tracing.EnterMethod(channel, item, value);
            var result = ((Channel)channel).WriteItem((Item)item, value);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Write multiple item values via a communication channel.</summary>
        /// <param name="channel">Communication channel the items should be written to.</param>
        /// <param name="itemValues">Dictionary with pairs of definitons of the items to write and values to write.</param>
        /// <returns>Write results.</returns>
        public ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues)
        {
            tracing.EnterMethod(channel, itemValues);
            var writeResults = new List<IResult<IItemDefinition, bool>>();
            foreach (var pair in itemValues)
            {
                writeResults.Add(Write(channel, pair.Key, pair.Value));
            }
            var result = new ReadOnlyCollection<IResult<IItemDefinition, bool>>(writeResults);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>Write multiple item values via a communication channel.</summary>
        /// <param name="channel">Communication channel the items should be written to.</param>
        /// <param name="itemValues">Dictionary with pairs of items to write and values to write.</param>
        /// <returns>Write results.</returns>
        public ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues)
        {
            tracing.EnterMethod(channel, itemValues);
            var writeResults = new List<IResult<IItem, bool>>();
            foreach (var pair in itemValues)
            {
                writeResults.Add(Write(channel, pair.Key, pair.Value));
            }
            var result = new ReadOnlyCollection<IResult<IItem, bool>>(writeResults);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Event notification for data change on items of a communication channel.
        /// </summary>
        public event EventHandler<OnDataChangeEventArgs> OnDataChange;

        /// <summary>
        /// Suspends data change notification.
        /// </summary>
        public void SuspendDataChange()
        {
            tracing.EnterMethod();
            simulationChannel.SuspendDataChange();
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Resume data change notification.
        /// </summary>
        public void ResumeDataChange()
        {
            tracing.EnterMethod();
            simulationChannel.ResumeDataChange();
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Shuts down the communication adapter.
        /// </summary>
        public void ShutDown()
        {
            tracing.EnterMethod();
            simulationChannel.ShutDown();
            Remoting.Server.Close();
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Triggeres the data change event for a single item.
        /// </summary>
        /// <param name="channel">Communication channel the item is added to.</param>
        /// <param name="itemResult">Item data change result.</param>
        internal void NotifyDataChange(IChannel channel, IResult<IItem, object> itemResult)
        {
            tracing.EnterMethod(channel, itemResult);
            NotifyDataChange(channel, new[] { itemResult });
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Triggeres the data change event for multiple items.
        /// </summary>
        /// <param name="channel">Communication channel the items are added to.</param>
        /// <param name="itemResults">Collection of items.</param>
        internal void NotifyDataChange(IChannel channel, IEnumerable<IResult<IItem, object>> itemResults)
        {
            tracing.EnterMethod(channel, itemResults);
            OnDataChange?.Invoke(this, new OnDataChangeEventArgs(channel, new ReadOnlyCollection<IResult<IItem, object>>(itemResults)));
            tracing.LeaveMethod();
        }

        #endregion

        public ReadOnlyCollection<SimulatedDevice> Devices
        {
            get
            {
                // Accessing Devices can trigger reading the configuration.
                if (IsConfigured == false)
                {
                    ReadConfigDirectory();
                }

                // The returned collection is built over the dictionary's live value collection, so
                // devices added later show through it.
                return new ReadOnlyCollection<SimulatedDevice>(devices.Values);
            }
        }

        /// <summary>
        /// deviceCounter only grows, so ids freed later are never reused. The search is capped at
        /// "Device 9999" and returns null after that.
        /// </summary>
        public string CalculateFreeDeviceId()
        {
            while (deviceCounter < 10000)
            {
                var id = string.Format(CultureInfo.InvariantCulture, "Device {0}", deviceCounter);
                if (devices.ContainsKey(id))
                {
                    ++deviceCounter;
                }
                else
                {
                    return id;
                }
            }
            return null;
        }

        public SimulatedDevice CreateDevice(string id, LXDDevice lxdDevice, List<DeviceModuleSlot> moduleSlots)
        {
            tracing.EnterMethod(id, lxdDevice);

            var device = new SimulatedDevice(id, lxdDevice, moduleSlots);
            devices.Add(id, device);

            tracing.LeaveMethod(device);
            return device;
        }

        public SimulatedDevice CreateDevice(string id, LXDDevice lxdDevice)
        {
            tracing.EnterMethod(id, lxdDevice);

            var device = CreateDevice(id, lxdDevice, new List<DeviceModuleSlot>());

            tracing.LeaveMethod(device);
            return device;
        }

        public SimulatedDevice GetDevice(string id)
        {
            tracing.EnterMethod(id);

            // Null for an address no simulated device has, as the connections and items that look a device up expect.
            devices.TryGetValue(id, out var device);

            tracing.LeaveMethod(device);
            return device;
        }

        public int ItemManagementDelay { get; private set; }

        public int ItemAccessDelay { get; private set; }

        public int DataChangeDelay { get; private set; }

        public System.IO.DirectoryInfo ConfigDirectory { get; set; }

        public bool IsConfigured { get; private set; }

        /// <summary>
        /// Reads each file once per adapter instance. A missing directory returns without setting
        /// IsConfigured, so a later call retries. A failing file is traced and skipped, and the
        /// directory still counts as configured.
        /// </summary>
        public void ReadConfigDirectory()
        {
            tracing.EnterMethod();

            if (IsConfigured)
            {
                return;
            }

            if (ConfigDirectory == null || ConfigDirectory.Exists == false)
            {
                return;
            }

            tracing.Info("Read config dir {0}", ConfigDirectory.FullName);
            // GetFiles returns every file, not just XML. Files that fail to parse are traced and
            // ignored.
            foreach (var fileInfo in ConfigDirectory.GetFiles())
            {
                try
                {
                    ReadConfigFile(fileInfo.FullName);
                }
                catch (Exception exc)
                {
                    tracing.Exception(exc);
                }
            }

            IsConfigured = true;
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Reads one XML file: adapter delays, then each SimulatedDevice. Devices whose description
        /// cannot be resolved are skipped silently. The XML resolver is cleared so external
        /// entities and DTDs are not fetched.
        /// </summary>
        public void ReadConfigFile(string fileName)
        {
            tracing.EnterMethod(fileName);

            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(fileName);

            var documentElement = xmlDocument.DocumentElement;
            if (documentElement == null)
            {
                return;
            }

            // Every AdapterConfig element overwrites the delays, so the last one in the last file
            // read wins. A non-integer value throws and ends this file.
            foreach (XmlElement xmlAdapterConfigElement in documentElement.GetElementsByTagName("AdapterConfig"))
            {
                if (xmlAdapterConfigElement.HasAttribute("ItemAccessDelay"))
                {
                    ItemAccessDelay = int.Parse(xmlAdapterConfigElement.GetAttribute("ItemAccessDelay"), CultureInfo.InvariantCulture);
                }
                if (xmlAdapterConfigElement.HasAttribute("ItemManagementDelay"))
                {
                    ItemManagementDelay = int.Parse(xmlAdapterConfigElement.GetAttribute("ItemManagementDelay"), CultureInfo.InvariantCulture);
                }
                if (xmlAdapterConfigElement.HasAttribute("DataChangeDelay"))
                {
                    DataChangeDelay = int.Parse(xmlAdapterConfigElement.GetAttribute("DataChangeDelay"), CultureInfo.InvariantCulture);
                }
            }

            foreach (XmlElement xmlDeviceElement in documentElement.GetElementsByTagName("SimulatedDevice"))
            {
                // Devices without a ConnectionPath get the next free "Device N" id. If all ids
                // below 10000 are taken this is null, and the Dictionary.Add in CreateDevice then
                // throws.
                var configurationPath = xmlDeviceElement.HasAttribute("ConnectionPath") ? xmlDeviceElement.GetAttribute("ConnectionPath") : CalculateFreeDeviceId();

                var xmlLsiElement = xmlDeviceElement["LanrovelSoftwareIdentification"];
                if (xmlLsiElement == null)
                {
                    continue;
                }

                var description = GetDescription(xmlLsiElement) as IMergeableDeviceDescription;
                if (description == null)
                {
                    continue;
                }

                var xmlMergeModulesElement = xmlDeviceElement["MergeModules"];
                if (xmlMergeModulesElement != null)
                {
                    // MergeModules work on a fresh instance, so merging does not change the shared
                    // description held by the description manager.
                    description = description.LoadNewInstance() as IMergeableDeviceDescription;
                    if (description == null)
                    {
                        continue;
                    }

                    // The position counts identification elements, not merged modules. Every
                    // module found for one identification is merged at the same position, and an
                    // identification that matches nothing still advances the counter.
                    var position = 0;
                    // GetElementsByTagName searches all descendants, so nested identifications
                    // inside MergeModules are counted too.
                    foreach (var xmlMergeModuleLsiElement in xmlMergeModulesElement.GetElementsByTagName("LanrovelSoftwareIdentification").Cast<XmlElement>())
                    {
                        var moduleDescriptions = GetModuleDescriptions(description, xmlMergeModuleLsiElement);
                        foreach (var moduleDescription in moduleDescriptions)
                        {
                            description.Merge(moduleDescription, position);
                        }

                        ++position;
                    }
                }

                var lxd = LxdDescriptionManager.GetLxd(description);
                if (lxd == null || lxd.Device == null)
                {
                    continue;
                }

                var deviceModuleSlots = new List<DeviceModuleSlot>();

                var xmlDeviceModulesElement = xmlDeviceElement["DeviceModules"];
                if (xmlDeviceModulesElement != null)
                {
                    
                    // The search starts from the device element, not from the DeviceModules
                    // element, so DeviceModule elements anywhere under the device are picked up.
                    foreach (XmlElement xmlDeviceModuleElement in xmlDeviceElement.GetElementsByTagName("DeviceModule"))
                    {
                        var xmlDeviceModuleLsiElement = xmlDeviceModuleElement["LanrovelSoftwareIdentification"];
                        if (xmlDeviceModuleLsiElement == null)
                        {
                            continue;
                        }

                        var moduleDescription = GetModuleDescription(description, xmlDeviceModuleLsiElement);
                        if (moduleDescription == null)
                        {
                            continue;
                        }

                        // GetLxd is not null-checked here. GetModuleDescription only returns
                        // descriptions whose LXD was non-null when matched.
                        var lxdModule = LxdDescriptionManager.GetLxd(moduleDescription).DeviceModule;
                        var slotname = xmlDeviceModuleElement.GetAttribute("SlotName");

                        // A slot name not listed in the device's slot list keeps offset 0 and is
                        // still added without a type check.
                        var offset = 0;
                        // Each slot name may be used by only one module. A second use throws and
                        // aborts the rest of this file.
                        foreach (var slot in deviceModuleSlots)
                        {
                            if (slot.SlotName == slotname)
                            {
                                throw new Exception(string.Format("Slot name {0} is used twice. Only one slot usage is allowed per slot.", slotname));
                            }
                        }

                        foreach (var slot in lxd.Device.SlotList.Slots)
                        {
                            if (slot.SlotName == slotname)
                            {
                                // A module may only occupy a slot of its own slot type.
                                if (slot.SlotType != lxdModule.SlotType)
                                {
                                    throw new Exception(string.Format("Type of slot {0} does not match with device module slot type.", slotname));
                                }

                                offset = slot.Offset;
                                break;
                            }
                        }

                        deviceModuleSlots.Add(new DeviceModuleSlot(lxdModule, slotname, offset));
                    }
                }

                // Devices are created only after all module slots have been validated, so a slot
                // error leaves no partly built device. Duplicate ids make Dictionary.Add throw.
                var device = CreateDevice(configurationPath, lxd.Device, deviceModuleSlots);

                // Handlers register only after the device exists. The device's own read handlers
                // come first, then those of each module.
                RegisterReadHandlers(device, xmlDeviceElement);
                if (xmlDeviceModulesElement != null)
                {
                    foreach (XmlElement xmlDeviceModuleElement in xmlDeviceElement.GetElementsByTagName("DeviceModule"))
                    {
                        RegisterReadHandlers(device, xmlDeviceModuleElement);
                    }
                }

                var xmlWriteHandlersElement = xmlDeviceElement["WriteHandlers"];
                if (xmlWriteHandlersElement != null)
                {
                    foreach (XmlElement xmlWriteHandlerElement in xmlWriteHandlersElement.GetElementsByTagName("WriteHandler"))
                    {
                        var handler = LoadWriteHandler(xmlWriteHandlerElement.GetAttribute("Name"));
                        if (handler != null)
                        {
                            handler.Initialize(xmlWriteHandlerElement);
                            device.Register(handler);
                        }
                    }
                }

                var xmlThreadsElement = xmlDeviceElement["Threads"];
                if (xmlThreadsElement != null)
                {
                    foreach (XmlElement xmlThreadElement in xmlThreadsElement.GetElementsByTagName("Thread"))
                    {
                        var thread = LoadDeviceThread(xmlThreadElement.GetAttribute("Name"), device);
                        if (thread != null)
                        {
                            thread.Initialize(xmlThreadElement);
                            device.Register(thread);
                        }
                    }
                }
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// GetElementsByTagName is recursive, so for the device element this also collects
        /// ReadHandlers nested inside DeviceModule elements. These are then registered again in the
        /// per-module pass.
        /// </summary>
        private void RegisterReadHandlers(SimulatedDevice device, XmlElement element)
        {
            if (element == null || device == null)
            {
                return;
            }

            foreach (XmlElement xmlReadHandlersElement in element.GetElementsByTagName("ReadHandlers"))
            {
                foreach (XmlElement xmlReadHandlerElement in xmlReadHandlersElement.GetElementsByTagName("ReadHandler"))
                {
                    var handler = LoadReadHandler(xmlReadHandlerElement.GetAttribute("Name"));
                    if (handler != null)
                    {
                        handler.Initialize(xmlReadHandlerElement);
                        device.Register(handler);
                    }
                }
            }
        }

        private IDeviceDescription GetDescription(XmlElement lsiElement)
        {
            tracing.EnterMethod(lsiElement);
            var result = new List<IDeviceDescription>();

            foreach (var deviceDescription in DescriptionManager.DeviceDescriptions)
            {
                var lxd = LxdDescriptionManager.GetLxd(deviceDescription);
                if (lxd == null)
                {
                    continue;
                }

                var d = lxd.Device;
                if (d == null)
                {
                    continue;
                }

                var i = d.Identity;
                if (i == null)
                {
                    continue;
                }

                var lsi = i.LanrovelSoftwareIdentification;
                if (lsi == null)
                {
                    continue;
                }

                // The EncodedType attribute must match exactly. A missing attribute yields an
                // empty string from GetAttribute, so it only matches an empty EncodedType.
                if (!Equals(lsiElement.GetAttribute("EncodedType"), lsi.EncodedType))
                {
                    continue;
                }

                // The Version attribute is an upper bound, not an exact match. Descriptions newer
                // than it are skipped, and older or equal ones stay candidates. For example,
                // Version="2.1" accepts 1.0, 2.0 and 2.1 but rejects 2.2.
                if (lsiElement.HasAttribute("Version"))
                {
                    // A malformed Version string throws here. The exception escapes ReadConfigFile
                    // and ReadConfigDirectory traces it, which skips the rest of that file.
                    var version = new Version(lsiElement.GetAttribute("Version"));
                    if (lsi.TypedVersion > version)
                    {
                        continue;
                    }
                }

                // Every child element of the XML identification must be found in the description's
                // identification, so the XML lists required properties and leaves out the rest.
                var equal = true;
                foreach (var childNode in lsiElement.ChildNodes)
                {
                    var xmlElement = childNode as XmlElement;
                    if (xmlElement == null)
                    {
                        continue;
                    }

                    if (!HasChildElement(lsi, xmlElement))
                    {
                        equal = false;
                        break;
                    }
                }
                
                if (equal)
                {
                    result.Add(deviceDescription);
                }
            }

            // Among all matches the highest Identity.Version wins. Returns null when nothing
            // matched.
            var description = GetHighestVersion(result);
            // A preview description is resolved before use, so callers always receive a resolved
            // one.
            if (description != null && description.IsPreview)
            {
                DescriptionManager.ResolvePreview(description);
            }

            tracing.LeaveMethod(description);
            return description;
        }

        /// <summary>
        /// Keeps the first element with the highest Version. On ties the earlier one stays, because
        /// the comparison is strict. Returns default(T) for an empty sequence.
        /// </summary>
        private static T GetHighestVersion<T>(IEnumerable<T> descriptions)
           where T : IDeviceDescription
        {
            T result = default(T);
   
            foreach (var description in descriptions)
            {
                if (result == null)
                {   
                    result = description;
                }
                else if (description.Identity.Version > result.Identity.Version)
                {   
                    result = description;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike GetModuleDescription, this returns every module description whose EncodedType and
        /// version string match, with no child-element check. An XML element with no Version
        /// attribute matches nothing, because the empty string never equals a version string.
        /// </summary>
        private List<IDeviceModuleDescription> GetModuleDescriptions(IDeviceDescription deviceDescription, XmlElement lsiElement)
        {
            var result = new List<IDeviceModuleDescription>();
            foreach (var description in DescriptionManager.GetDeviceModuleDescriptions(deviceDescription))
            {
                var lxd = LxdDescriptionManager.GetLxd(description);
                if (lxd == null)
                {
                    continue;
                }

                var i = description.Identity;
                if(i == null)
                {
                    continue;
                }

                if (!Equals(lsiElement.GetAttribute("EncodedType"), i.EncodedType))
                {
                    continue;
                }

                // The version is compared as raw text, so "1.0" does not match a version printed
                // as "1.0.0".
                if (!Equals(lsiElement.GetAttribute("Version"), i.Version.ToString()))
                {
                    continue;
                }

                if (description.IsPreview)
                {
                    DescriptionManager.ResolvePreview(description);
                }
                result.Add(description);
            }

            return result;
        }

        /// <summary>
        /// Returns the first matching module description, not the highest version, or null when
        /// none match.
        /// </summary>
        private IDeviceModuleDescription GetModuleDescription(IDeviceDescription deviceDescription, XmlElement lsiElement)
        {
            foreach (var description in DescriptionManager.GetDeviceModuleDescriptions(deviceDescription))
            {
                var lxd = LxdDescriptionManager.GetLxd(description);
                if (lxd == null)
                {
                    continue;
                }

                var i = description.Identity;
                if (i == null)
                {
                    continue;
                }

                if (!Equals(lsiElement.GetAttribute("EncodedType"), i.EncodedType))
                {
                    continue;
                }

                // The XML version is normalised through Version first, so "01.2" matches "1.2". A
                // missing or malformed Version attribute throws here.
                var v = new Version(lsiElement.GetAttribute("Version"));
                if (!Equals(v.ToString(), i.Version.ToString()))
                {
                    continue;
                }

                var equal = true;
                foreach (var childNode in lsiElement.ChildNodes)
                {
                    var xmlElement = childNode as XmlElement;
                    if (xmlElement == null)
                    {
                        continue;
                    }

                    // Child elements are checked against the module's identity, not against the
                    // LXD device identity as GetDescription does.
                    if (!HasChildElement(lxd.DeviceModule.Identity, xmlElement))
                    {
                        equal = false;
                        break;
                    }
                }

                if (equal)
                {
                    if (description.IsPreview)
                    {
                        DescriptionManager.ResolvePreview(description);
                    }

                    return description;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches when some LXD child has the XML element's name and every XML attribute value
        /// equals that child's attribute value. An XML element with no attributes matches any child
        /// of the same name. Extra attributes on the LXD child are ignored.
        /// </summary>
        private static bool HasChildElement(LXDElement lxdElement, XmlElement xmlElement)
        {
            for (var i = 0; i < lxdElement.ChildCount; ++i)
            {
                var lxdChildElement = lxdElement.GetChild(i);
                if (lxdChildElement.ElementName == xmlElement.Name)
                {
                    var equal = true;
                    foreach (XmlAttribute xmlAttribute in xmlElement.Attributes)
                    {
                        if (lxdChildElement.GetAttributeValue(xmlAttribute.Name) != xmlAttribute.Value)
                        {
                            equal = false;
                            break;
                        }
                    }

                    if (equal)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This type list is static, filled lazily on first use and shared by all instances. The
        /// fill is not synchronised between threads.
        /// </summary>
        private static List<Type> readHandlerTypes;

        /// <summary>
        /// Load a read handler with a specific name out of the current AppDomain.
        /// </summary>
        /// <param name="name">Name of the read handler</param>
        /// <returns>Instance or null if no read handler with the given name is found.</returns>
        internal ReadHandler LoadReadHandler(string name)
        {
            tracing.EnterMethod(name);
            // Only concrete subclasses from this adapter's own assembly are found. The match is on
            // the short type name, so the XML Name must equal the class name without namespace.
            if (readHandlerTypes == null)
            {
                readHandlerTypes = new List<Type>();
                foreach (var type in GetType().Assembly.GetTypes())
                {
                    if (type.IsClass && type.IsAbstract == false && type.IsSubclassOf(typeof(ReadHandler)))
                    {
                        readHandlerTypes.Add(type);
                    }
                }
            }

            foreach (var type in readHandlerTypes)
            {
                if (type.Name == name)
                {
                    // The handler type needs a public parameterless constructor, otherwise
                    // Activator throws.
                    var result = Activator.CreateInstance(type) as ReadHandler;
                    tracing.LeaveMethod(result);
                    return result;
                }
            }

            tracing.LeaveMethod(null);
            return null;
        }

        private static List<Type> writeHandlerTypes;

        /// <summary>
        /// Load a write handler with a specific name out of the current AppDomain.
        /// </summary>
        /// <param name="name">Name of the write handler</param>
        /// <returns>Instance or null if no write handler with the given name is found.</returns>
        internal WriteHandler LoadWriteHandler(string name)
        {
            tracing.EnterMethod(name);
            if (writeHandlerTypes == null)
            {
                writeHandlerTypes = new List<Type>();
                foreach (var type in GetType().Assembly.GetTypes())
                {
                    if (type.IsClass && type.IsAbstract == false && type.IsSubclassOf(typeof(WriteHandler)))
                    {
                        writeHandlerTypes.Add(type);
                    }
                }
            }

            foreach (var type in writeHandlerTypes)
            {
                if (type.Name == name)
                {
                    var result = Activator.CreateInstance(type) as WriteHandler;
                    tracing.LeaveMethod(result);
                    return result;
                }
            }

            tracing.LeaveMethod(null);
            return null;
        }

        private static List<Type> deviceThreadTypes;

        /// <summary>
        /// Load a device simulation thread with a specific name out of the current AppDomain.
        /// </summary>
        /// <param name="name">Name of the thread</param>
        /// <param name="device">The device to run the thread.</param>
        /// <returns>Instance or null if no device simulation thread with the given name is found.</returns>
        private DeviceThread LoadDeviceThread(string name, SimulatedDevice device)
        {
            tracing.EnterMethod(name, device);
            if (deviceThreadTypes == null)
            {
                deviceThreadTypes = new List<Type>();
                foreach (var type in GetType().Assembly.GetTypes())
                {
                    if (type.IsClass && type.IsAbstract == false && type.IsSubclassOf(typeof(DeviceThread)))
                    {
                        deviceThreadTypes.Add(type);
                    }
                }
            }

            foreach (var type in deviceThreadTypes)
            {
                if (type.Name == name)
                {
                    // Thread types need a constructor that takes a SimulatedDevice.
                    var result = Activator.CreateInstance(type, new object[] { device }) as DeviceThread;
                    tracing.LeaveMethod(result);
                    return result;
                }
            }

            tracing.LeaveMethod(null);
            return null;
        }
    }
}
