/*
 * Exposes a set of registered drivers as communication channels through the ICommunicationAdapter
 * interface, turning each interface call into a call on the concrete ChannelGdd, ConnectionGdd,
 * ItemDefinitionGdd or ItemGdd object behind it. Drivers come in through LoadDrivers, which
 * instantiates driver types found in DLL files, and through Register, which wraps each driver in a
 * ChannelGdd holding a reference back to this adapter. Callers then list channels, open them, look
 * up connections, build item definitions from ParameterId values, add items, and read or write
 * them singly or in batches. Most operations trace entry and exit and report failures as Result
 * objects rather than throwing. The channel list is the only shared state and is guarded by
 * locking on the list itself; channels raise OnDataChange through the internal
 * FireDataChangeEvent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using Lanrovel.Adapters.Communication.GDD.Contracts;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.GDD
{
    /// <summary>
    /// Besides the tracer, the only state is the channel list, which grows with each Register call;
    /// nothing in this class removes a channel, and ShutDown closes channels but leaves them in the
    /// list.
    /// </summary>
    public class CommunicationAdapterGdd : ICommunicationAdapter
    {
        /// <summary>
        /// Obtained once in the constructor and used by most public methods to record entry, exit
        /// and caught exceptions.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Holds one channel per Register call, so registering the same driver twice yields two
        /// channels; the list also serves as the lock object for every access that iterates or adds
        /// to it.
        /// </summary>
        private readonly List<ChannelGdd> channels = new List<ChannelGdd>();

        public CommunicationAdapterGdd()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #region General

        /// <summary>
        /// Returns a snapshot copied under the lock, so a later Register does not change a
        /// collection already handed out; with no registered drivers the result is empty.
        /// </summary>
        public ReadOnlyCollection<IChannel> SearchAvailableChannels()
        {
            tracing.EnterMethod();
            var result = new List<IChannel>(channels.Count);

            lock (channels)
            {
                foreach (var e in channels)
                {
                    result.Add(e);
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IChannel>(result);
        }

        /// <summary>
        /// The cast sits inside the try, so passing a channel that is not a ChannelGdd gives a
        /// false result carrying the InvalidCastException instead of throwing to the caller.
        /// </summary>
        public IResult<IChannel, bool> Open(IChannel channel)
        {
            tracing.EnterMethod(channel);
            IResult<IChannel, bool> result;
            try
            {
                var c = (ChannelGdd)channel;
                c.Open();
                result = new Result<IChannel, bool>(channel, true);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IChannel, bool>(channel, false, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Failures, including a wrong channel type, are only traced; the caller gets no signal
        /// that closing failed.
        /// </summary>
        public void Close(IChannel channel)
        {
            tracing.EnterMethod(channel);
            try
            {
                var c = (ChannelGdd)channel;
                c.Close();
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Declared to satisfy the interface; no code in this class raises it.
        /// </summary>
        public event EventHandler<ChannelEventArgs> ChannelStateChanged;

        #endregion

        #region Channel handling

        /// <summary>
        /// Starts from an empty list so that if the cast or the channel's own search throws, an
        /// empty collection is returned rather than an exception.
        /// </summary>
        public ReadOnlyCollection<IConnection> SearchAvailableConnections(IChannel channel)
        {
            tracing.EnterMethod(channel);
            IEnumerable<IConnection> connections = new List<IConnection>();

            try
            {
                var c = (ChannelGdd)channel;
                connections = c.SearchAvailableConnections();
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }
            tracing.LeaveMethod(connections);
            return new ReadOnlyCollection<IConnection>(connections);
        }

        /// <summary>
        /// Always returns an empty collection, whatever channel is passed.
        /// </summary>
        public ReadOnlyCollection<IDictionary<string, object>> ScanExtended(IChannel channel)
        {
            return new ReadOnlyCollection<IDictionary<string, object>>(new IDictionary<string, object>[] { });
        }

        /// <summary>
        /// Always returns false and does not use its arguments.
        /// </summary>
        public bool ConfigureDevice(IChannel channel, IDictionary<string, object> configureRequest)
        {
            return false;
        }

        #endregion

        #region Connection Handling

        /// <summary>
        /// A connection id the channel does not know, or one that maps to something other than a
        /// ConnectionGdd, gives a result with a null connection and a false flag; an exception
        /// gives a result with a null connection carrying the exception.
        /// </summary>
        public IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId)
        {
            tracing.EnterMethod(channel);
            IResult<IChannel, IConnection> result;

            try
            {
                var c = (ChannelGdd)channel;

                var connection = c.GetConnection(connectionId) as ConnectionGdd;
                if (connection != null)
                {
                    result = new Result<IChannel, IConnection>(channel, connection);
                }
                else
                {
                    result = new Result<IChannel, IConnection>(channel, null, false);
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                return new Result<IChannel, IConnection>(channel, null, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Calls CreateConnection once per id, in input order, and keeps going after an error, so
        /// the result list lines up with the ids. For ids A, B and C where only B fails, three
        /// results come back and the overall flag is false.
        /// </summary>
        public IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel, IEnumerable<string> connectionIds)
        {
            var hasNoError = true;
            var results = new List<IResult<IChannel, IConnection>>();
            foreach (var connectionId in connectionIds)
            {
                var r = CreateConnection(channel, connectionId);
                results.Add(r);
                if (r.HasError)
                {
                    hasNoError = false;
                }
            }
            return new Result<IEnumerable<IResult<IChannel, IConnection>>, bool>(results, hasNoError, hasNoError);
        }

        /// <summary>
        /// ConnectionGdd.Open may return a result object or null; null counts as success, while a
        /// returned result maps to success only when it has no error, and its error object is
        /// passed through.
        /// </summary>
        public IResult<IConnection, bool> Open(IConnection connection)
        {
            tracing.EnterMethod(connection);
            IResult<IConnection, bool> result;
            try
            {
                var connectresult = ((ConnectionGdd)connection).Open();
                if (connectresult != null)
                {
                    result = new Result<IConnection, bool>(connection, !connectresult.HasError, connectresult.ErrorObject);
                }
                else
                {
                    result = new Result<IConnection, bool>(connection, true);
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IConnection, bool>(connection, false, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same pattern as CreateMultiConnections: every connection is opened in order, and any
        /// single failure turns the overall flag false without stopping the rest.
        /// </summary>
        public IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections)
        {
            var hasNoError = true;
            var results = new List<IResult<IConnection, bool>>();
            foreach (var connection in connections)
            {
                var r = Open(connection);
                results.Add(r);
                if (r.HasError)
                {
                    hasNoError = false;
                }
            }
            return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, hasNoError, hasNoError);
        }

        /// <summary>
        /// Errors from a wrong type or from the connection's Close are traced and swallowed.
        /// </summary>
        public void Close(IConnection connection)
        {
            tracing.EnterMethod(connection);
            try
            {
                ((ConnectionGdd)connection).Close();
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// ToList enumerates the input exactly once, and the returned list holds those same
        /// connections. The flag is always true because Close swallows its own errors.
        /// </summary>
        public IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections)
        {
            var cons = connections.ToList();
            foreach (var con in cons)
            {
                Close(con);
            }
            return new Result<IEnumerable<IConnection>, bool>(cons, true);
        }

        #endregion

        #region Item Handling

        /// <summary>
        /// Only builds an identifier and a definition object; nothing is sent to a device. The data
        /// type enum is passed as its integer value, and there is no try, so a connection that is
        /// not a ConnectionGdd throws to the caller.
        /// </summary>
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType)
        {
            tracing.EnterMethod(connection, index, subIndex, itemDataType);
            var parid = ParameterId.FromIndex(connection.Id, index, subIndex, (int)itemDataType);
            var itemDef = new ItemDefinitionGdd((ConnectionGdd)connection, parid);
            var result = new Result<IConnection, IItemDefinition>(connection, itemDef);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Mirrors CreateItemDefinitionByIndex but builds the ParameterId from code and sub-code
        /// instead of index and sub-index.
        /// </summary>
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType)
        {
            tracing.EnterMethod(connection, code, subCode, itemDataType);
            var parid = ParameterId.FromCode(connection.Id, code, subCode, (int)itemDataType);
            var itemDef = new ItemDefinitionGdd((ConnectionGdd)connection, parid);
            var result = new Result<IConnection, IItemDefinition>(connection, itemDef);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Both the channel and the definition must be the concrete types; a mismatch is caught and
        /// returned as a result with a null item and the exception.
        /// </summary>
        public IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition)
        {
            tracing.EnterMethod(channel, itemDefinition);
            IResult<IItemDefinition, IItem> result;

            try
            {
                var c = (ChannelGdd)channel;
                var i = c.AddItem((ItemDefinitionGdd)itemDefinition);
                result = new Result<IItemDefinition, IItem>(itemDefinition, i);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IItemDefinition, IItem>(itemDefinition, null, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Each definition has its own try, so one failing definition does not stop the rest, and
        /// results follow the input order. The channel cast is outside the loop's try, so a wrong
        /// channel type throws to the caller.
        /// </summary>
        public ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            tracing.EnterMethod(channel, itemDefinitions);
            var result = new List<IResult<IItemDefinition, IItem>>();
            var c = (ChannelGdd)channel;

            foreach (var itemDefinition in itemDefinitions)
            {
                try
                {
                    var i = c.AddItem((ItemDefinitionGdd)itemDefinition);
                    result.Add(new Result<IItemDefinition, IItem>(itemDefinition, i));
                }
                catch (Exception ex)
                {
                    tracing.Exception(ex);
                    result.Add(new Result<IItemDefinition, IItem>(itemDefinition, null, ex));
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItemDefinition, IItem>>(result);
        }

        /// <summary>
        /// Success means the channel's RemoveItem returned without throwing; any exception,
        /// including a wrong item type, yields false with that exception.
        /// </summary>
        public IResult<IItem, bool> RemoveItem(IChannel channel, IItem item)
        {
            tracing.EnterMethod(channel, item);
            IResult<IItem, bool> result;

            try
            {
                var c = (ChannelGdd)channel;
                c.RemoveItem((ItemGdd)item);
                result = new Result<IItem, bool>(item, true);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IItem, bool>(item, false, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Each item is removed in its own try, giving one result per input item in order; as in
        /// AddItems, a channel of the wrong type throws before the loop.
        /// </summary>
        public ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items)
        {
            tracing.EnterMethod(channel, items);
            var result = new List<IResult<IItem, bool>>();
            var c = (ChannelGdd)channel;

            foreach (var i in items)
            {
                try
                {
                    c.RemoveItem((ItemGdd)i);
                    result.Add(new Result<IItem, bool>(i, true));
                }
                catch (Exception ex)
                {
                    tracing.Exception(ex);
                    result.Add(new Result<IItem, bool>(i, false, ex));
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItem, bool>>(result);
        }

        /// <summary>
        /// The value and error object from the channel's read are copied into the result unchanged;
        /// only an exception gives a null value with the exception as the error.
        /// </summary>
        public IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition)
        {
            tracing.EnterMethod(channel, itemDefinition);
            IResult<IItemDefinition, object> result;

            try
            {
                var c = (ChannelGdd)channel;
                var id = (ItemDefinitionGdd)itemDefinition;
                var r = c.Read(id.ParameterId);
                result = new Result<IItemDefinition, object>(itemDefinition, r.Value, r.ErrorObject);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IItemDefinition, object>(itemDefinition, null, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Same as the definition overload, but the ParameterId comes from the added item.
        /// </summary>
        public IResult<IItem, object> Read(IChannel channel, IItem item)
        {
            tracing.EnterMethod(channel, item);
            IResult<IItem, object> result;

            try
            {
                var c = (ChannelGdd)channel;
                var i = (ItemGdd)item;
                var r = c.Read(i.ParameterId);
                result = new Result<IItem, object>(item, r.Value, r.ErrorObject);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IItem, object>(item, null, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Reads all requested parameters with a single channel call. Items are then matched back
        /// to the read results by ParameterId. If an exception occurs, an entry holding that
        /// exception is added for each definition.
        /// </summary>
        public ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            tracing.EnterMethod(channel, itemDefinitions);
            var result = new List<IResult<IItemDefinition, object>>();
            var c = (ChannelGdd)channel;

            try
            {
                // A HashSet requests each parameter once even when several definitions share a
                // ParameterId; those definitions later match the same read result.
                var paramIds = new HashSet<ParameterId>();
                foreach (var d in itemDefinitions)
                {
                    paramIds.Add(((ItemDefinitionGdd)d).ParameterId);
                }
                var readResults = c.Read(paramIds);

                // Loops over the input a second time, so each definition gets exactly one entry,
                // in input order, even when identifiers repeat.
                foreach (var d in itemDefinitions)
                {
                    object value = null;
                    // Stays in place when the channel returns no result for this parameter, so
                    // such a definition reports a null value with this message as its error.
                    object error = "No result found!";
                    foreach (var readResult in readResults)
                    {
                        if (readResult.Parameter == ((ItemDefinitionGdd)d).ParameterId)
                        {
                            value = readResult.Value;
                            error = readResult.ErrorObject;
                            // Stops at the first matching read result, so if the channel returned
                            // two results for one parameter only the first is used.
                            break;
                        }
                    }
                    result.Add(new Result<IItemDefinition, object>(d, value, error));
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                foreach (var d in itemDefinitions)
                {
                    result.Add(new Result<IItemDefinition, object>(d, null, ex));
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItemDefinition, object>>(result);
        }

        /// <summary>
        /// Same batch logic as the definition overload, keyed by each item's ParameterId; every
        /// item gets one entry in input order, and unmatched items get a null value and the
        /// fallback message.
        /// </summary>
        public ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items)
        {
            tracing.EnterMethod(channel, items);
            var result = new List<IResult<IItem, object>>();
            var c = (ChannelGdd)channel;

            try
            {
                var paramIds = new HashSet<ParameterId>();
                foreach (var itm in items)
                {
                    paramIds.Add(((ItemGdd)itm).ParameterId);
                }
                var readResults = c.Read(paramIds);

                foreach (var itm in items)
                {
                    object value = null;
                    object error = "No result found!";
                    foreach (var readResult in readResults)
                    {
                        if (readResult.Parameter == ((ItemGdd)itm).ParameterId)
                        {
                            value = readResult.Value;
                            error = readResult.ErrorObject;
                            break;
                        }
                    }
                    result.Add(new Result<IItem, object>(itm, value, error));
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                foreach (var i in items)
                {
                    result.Add(new Result<IItem, object>(i, null, ex));
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItem, object>>(result);
        }

        /// <summary>
        /// A wrong channel or definition type is caught and returned as a false result carrying the
        /// exception.
        /// </summary>
        public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value)
        {
            tracing.EnterMethod(channel, itemDefinition, value);
            IResult<IItemDefinition, bool> result;

            try
            {
                var c = (ChannelGdd)channel;
                var i = (ItemDefinitionGdd)itemDefinition;
                var r = c.Write(i.ParameterId, value);
                // Success is the inverse of the channel result's HasError, and its error object is
                // passed through; a thrown exception also yields false.
                result = new Result<IItemDefinition, bool>(itemDefinition, !r.HasError, r.ErrorObject);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IItemDefinition, bool>(itemDefinition, false, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IItem, bool> Write(IChannel channel, IItem item, object value)
        {
            tracing.EnterMethod(channel, item, value);
            IResult<IItem, bool> result;

            try
            {
                var c = (ChannelGdd)channel;
                var i = (ItemGdd)item;
                var r = c.Write(i.ParameterId, value);
                // As with the definition overload, the flag is false when the channel result has
                // an error or the call throws, and the error travels in the error object.
                result = new Result<IItem, bool>(item, !r.HasError, r.ErrorObject);
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                result = new Result<IItem, bool>(item, false, ex);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Sends all values in one channel Write call and then matches each definition to its write
        /// result by ParameterId. Dictionary.Add throws when two definitions share a ParameterId;
        /// that lands in the catch, and then every definition is reported false with that
        /// exception.
        /// </summary>
        public ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues)
        {
            tracing.EnterMethod(channel, itemValues);
            var result = new List<IResult<IItemDefinition, bool>>();
            var c = (ChannelGdd)channel;

            try
            {
                var paraIds = new Dictionary<ParameterId, object>();
                foreach (var itm in itemValues)
                {
                    var id = (ItemDefinitionGdd)itm.Key;
                    paraIds.Add(id.ParameterId, itm.Value);
                }

                var writeResults = c.Write(paraIds);
                foreach (var itm in itemValues.Keys)
                {
                    // These defaults stand when no write result matches, so that definition
                    // reports false with the fallback message.
                    bool success = false;
                    object error = "No result found!";
                    foreach (var writeResult in writeResults)
                    {
                        if (writeResult.Parameter == ((ItemDefinitionGdd)itm).ParameterId)
                        {
                            success = !writeResult.HasError;
                            error = writeResult.ErrorObject;
                            break;
                        }
                    }

                    result.Add(new Result<IItemDefinition, bool>(itm, success, error));
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                foreach (var itm in itemValues.Keys)
                {
                    result.Add(new Result<IItemDefinition, bool>(itm, false, ex));
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItemDefinition, bool>>(result);
        }

        /// <summary>
        /// Same batch write as the definition overload, keyed by each item's ParameterId, including
        /// the catch path where every item is reported false when two items share a ParameterId or
        /// the channel write throws.
        /// </summary>
        public ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues)
        {
            tracing.EnterMethod(channel, itemValues);

            var result = new List<IResult<IItem, bool>>();
            var c = (ChannelGdd)channel;

            try
            {
                var paraIds = new Dictionary<ParameterId, object>();
                foreach (var itm in itemValues)
                {
                    var id = (ItemGdd)itm.Key;
                    paraIds.Add(id.ParameterId, itm.Value);
                }

                var writeResults = c.Write(paraIds);
                foreach (var itm in itemValues.Keys)
                {
                    bool success = false;
                    object error = "No result found!";
                    foreach (var writeResult in writeResults)
                    {
                        if (writeResult.Parameter == ((ItemGdd)itm).ParameterId)
                        {
                            success = !writeResult.HasError;
                            error = writeResult.ErrorObject;
                            break;
                        }
                    }

                    result.Add(new Result<IItem, bool>(itm, success, error));
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
                foreach (var itm in itemValues.Keys)
                {
                    result.Add(new Result<IItem, bool>(itm, false, ex));
                }
            }

            tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItem, bool>>(result);
        }

        /// <summary>
        /// Raised only through FireDataChangeEvent.
        /// </summary>
        public event EventHandler<OnDataChangeEventArgs> OnDataChange;

        /// <summary>
        /// Forwards the suspend request to every registered channel while holding the list lock, so
        /// a concurrent Register cannot add a channel partway through; there is no try, so an
        /// exception from a channel reaches the caller.
        /// </summary>
        public void SuspendDataChange()
        {
            tracing.EnterMethod();
            lock (channels)
            {
                foreach (var channel in channels)
                {
                    channel.SuspendUpdate();
                }
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Counterpart of SuspendDataChange, resuming every registered channel under the same lock
        /// and with the same lack of exception handling.
        /// </summary>
        public void ResumeDataChange()
        {
            tracing.EnterMethod();
            lock (channels)
            {
                foreach (var channel in channels)
                {
                    channel.ResumeUpdate();
                }
            }
            tracing.LeaveMethod();
        }

        #endregion

        /// <summary>
        /// The try wraps the whole loop, so the first channel whose Close throws ends the loop
        /// after the exception is traced; channels stay in the list afterwards.
        /// </summary>
        public void ShutDown()
        {
            tracing.EnterMethod();
            try
            {
                lock (channels)
                {
                    foreach (var channel in channels)
                    {
                        channel.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex);
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// The channel is built with a reference to this adapter, which gives it access to internal
        /// members such as FireDataChangeEvent; adding under the lock keeps the list consistent
        /// with readers that iterate it.
        /// </summary>
        public void Register(IDriver driver)
        {
            tracing.EnterMethod(driver);
            lock (channels)
            {
                channels.Add(new ChannelGdd(this, driver));
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Registers the drivers one after another, taking the lock once per driver rather than
        /// once for the whole batch.
        /// </summary>
        public void Register(IEnumerable<IDriver> drivers)
        {
            tracing.EnterMethod(drivers);
            foreach (var driver in drivers)
            {
                Register(driver);
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Only finds and instantiates drivers; it does not register them, so callers pass the
        /// returned drivers to Register. Directory.GetFiles with this pattern looks only in the
        /// given directory, not its subdirectories, and a missing directory throws to the caller.
        /// </summary>
        public IEnumerable<IDriver> LoadDrivers(string directory)
        {
            tracing.EnterMethod(directory);
            var result = new List<IDriver>();
            foreach (var asmFile in Directory.GetFiles(directory, "*.dll"))
            {
                // Per-file try: if an assembly fails to load or its types cannot be listed, that
                // file is traced and skipped, and the remaining files are still scanned.
                try
                {
                    // Load assembly
                    var currentAssembly = Assembly.LoadFrom(asmFile);

                    // Load all driver types
                    foreach (var type in currentAssembly.GetTypes())
                    {
                        // GetInterface matches by simple name, so a type implementing any
                        // interface called IDriver passes this check, whatever its namespace.
                        if (type.GetInterface(typeof(IDriver).Name) != null)
                        {
                            // Types that are abstract or have no public parameterless constructor
                            // throw here; they are traced and skipped, and the remaining types of
                            // the same assembly are still inspected.
                            IDriver driver;
                            try
                            {
                                driver = Activator.CreateInstance(type) as IDriver;
                            }
                            catch (Exception ex)
                            {
                                tracing.Exception(ex);
                                continue;
                            }
                            // The as-cast gives null for types that passed the name check but do
                            // not implement this IDriver, and they are skipped quietly.
                            if (driver == null)
                            {
                                continue;
                            }
                            result.Add(driver);
                        }
                    }
                }
                catch (Exception ex)
                {
                    tracing.Exception(ex);
                }
            }

            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Does nothing when there are no subscribers; otherwise handlers run on the calling
        /// thread, with the adapter as sender and the channel and item results wrapped in the event
        /// arguments.
        /// </summary>
        internal void FireDataChangeEvent(IChannel channel, ReadOnlyCollection<IResult<IItem, object>> itemResults)
        {
            if (OnDataChange == null) return;
            OnDataChange(this, new OnDataChangeEventArgs(channel, itemResults));
        }
    }
}
