/*
 * Routes every communication request to the adapter that owns the target channel. It also gathers
 * channel discovery, data-change suspension and shutdown across all registered adapters. Adapters
 * enter through Register, which stores them in a list and subscribes to their data-change and
 * channel-state events; this component re-raises those events, posting them through BeginInvoke on
 * SystemManager.Main when that object reports that an invoke is required. Each request method
 * traces entry, throws for null arguments or a missing channel or adapter, and then calls the
 * adapter inside a try block. An adapter exception is logged and turned into a failed result that
 * carries the exception (one result per input element for the batch methods), so callers see
 * adapter failures as results rather than as throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.Communication;

namespace Lanrovel.Implementations.Communication
{
    /// <summary>
    /// This class redirects the calls to the Communication adapters (<see cref="ICommunicationAdapter"/>).
    /// </summary>
    [Component]
    internal class CommunicationComponent : ICommunication
    {
        #region Containing fields

        #region Context.

        /// <summary>
        /// Tracing handle bound in the constructor. Public methods bracket their work with
        /// EnterService and LeaveService on it, and the named switches Items, Read, Write and
        /// DataChange gate the detailed per-item output.
        /// </summary>
        private readonly ITracing tracing;

        #endregion

        #region User.

        /// <summary>
        /// Registered adapters in registration order. Register rejects duplicates;
        /// GetAvailableChannels, ShutDown and the suspend/resume methods walk the list in this
        /// order. The suspend/resume methods also use this list as their lock object.
        /// </summary>
        private readonly List<ICommunicationAdapter> adapters = new List<ICommunicationAdapter>();
        /// <summary>
        /// Nesting depth of SuspendDataChange calls not yet matched by ResumeDataChange, read and
        /// changed only under the lock on adapters. Adapters are suspended when it goes from 0 to
        /// 1, and resumed whenever it is 0 after a resume call.
        /// </summary>
        private int dataChangeSuspensionCounter;

        #endregion

        #endregion

        #region Instance control.

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationComponent"/> class.
        /// </summary>
        public CommunicationComponent()
        {
            // Tracing is bound to this instance at construction, so the field can be readonly and
            // is ready before any service call.
            tracing = SystemManager.GetTracing(this);
        }

        #endregion


        #region ICommunication Members

        #region Communication Adapter management

        /// <summary>
        /// Adds an adapter and hooks its two events to this component's handlers, so later data
        /// changes and channel-state changes from it are re-raised here. A null adapter throws
        /// ArgumentNullException. An adapter already in the list, judged by Contains and therefore
        /// by Equals, throws InvalidOperationException before any subscription, so this method
        /// never attaches a handler twice.
        /// </summary>
        public void Register(ICommunicationAdapter communicationAdapter)
        {
            tracing.EnterService();

            if (communicationAdapter == null)
                throw new ArgumentNullException("communicationAdapter");

            if (adapters.Contains(communicationAdapter))
                throw new InvalidOperationException("CommunicationAdapter already registered.");

            adapters.Add(communicationAdapter);
            // Subscription happens only after the checks and the list insertion have succeeded, so
            // a rejected adapter is neither stored nor listened to.
            communicationAdapter.OnDataChange += CommunicationAdapter_OnDataChange;
            communicationAdapter.ChannelStateChanged += CommunicationAdapter_ChannelStateChanged;
            
            tracing.LeaveService();
        }

        #endregion

        #region Channel handling

        /// <summary>
        /// Collects channels from every registered adapter in registration order. A failing adapter
        /// is logged and skipped, and a null answer adds nothing. For example, adapters that return
        /// 2 channels, throw, and return 1 channel give a collection of 3 channels. With no
        /// adapters registered the result is empty.
        /// </summary>
        public ReadOnlyCollection<IChannel> GetAvailableChannels()
        {
            tracing.EnterService();

            var channels = new List<IChannel>();
            foreach (var adapter in adapters)
            {
                tracing.Debug("Searching channels in adapter {0}", adapter.GetType());
                try
                {
                    // Each adapter is queried inside its own try block, so one adapter's exception
                    // does not stop the search in the adapters after it.
                    ReadOnlyCollection<IChannel> availableChannels = adapter.SearchAvailableChannels();
                    if (availableChannels != null)
                        channels.AddRange(availableChannels);
                }
                catch (Exception e)
                {
                    tracing.Exception("ICommunicationAdapter.SearchAvailableChannels failed.", e);
                }
            }

            tracing.LeaveService(channels);
            // The gathered list is wrapped in a new read-only view, so callers get a fresh
            // collection on each call.
            return new ReadOnlyCollection<IChannel>(channels);
        }

        /// <summary>
        /// Asks one given adapter for its channels; the code does not check whether that adapter is
        /// in the registered list. An exception yields an empty collection instead of a throw,
        /// while a null return from the adapter is passed back as it is.
        /// </summary>
        public ReadOnlyCollection<IChannel> GetAvailableChannels(ICommunicationAdapter communicationAdapter)
        {
            tracing.EnterService(communicationAdapter);

            if (communicationAdapter == null)
            {
                throw new ArgumentNullException("communicationAdapter");
            }

            ReadOnlyCollection<IChannel> channels;
            try
            {
                channels =  communicationAdapter.SearchAvailableChannels();
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.SearchAvailableChannels failed.", e);
                // The empty array keeps the return value non-null on the failure path, so callers
                // can enumerate it directly.
                channels = new ReadOnlyCollection<IChannel>(new IChannel[] {});
            }

            tracing.LeaveService(channels);
            return channels;
        }

        /// <summary>
        /// Opens a channel through the adapter the channel reports. A missing channel or adapter
        /// throws before the adapter is called. An adapter exception becomes a result with the
        /// channel as context, false as outcome and the exception attached.
        /// </summary>
        public IResult<IChannel, bool> Open(IChannel channel)
        {
            tracing.EnterService(channel);

            if (channel == null)
                throw new ArgumentNullException("channel");
            // Each channel names its owning adapter, which is how this component routes a call
            // without consulting the registered list.
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IChannel, bool> result;
            try
            {
                result = communicationAdapter.Open(channel);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Open failed.", e);
                result = new Result<IChannel, bool>(channel, false, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Closes a channel through its adapter. There is no result value here, so an adapter
        /// exception is only logged and the call returns normally.
        /// </summary>
        public void Close(IChannel channel)
        {
            tracing.EnterService(channel);

            if (channel == null)
                throw new ArgumentNullException("channel");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            try
            {
                communicationAdapter.Close(channel);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Close failed.", e);
            }

            tracing.LeaveService();
        }

        /// <summary>
        /// Re-raised from CommunicationAdapter_ChannelStateChanged, with this component as sender,
        /// for state changes reported by any registered adapter.
        /// </summary>
        public event EventHandler<ChannelEventArgs> ChannelStateChanged;

        #endregion

        #region Connection handling

        /// <summary>
        /// Lists the connections that the channel's adapter finds on that channel. An adapter
        /// exception is logged and answered with an empty collection rather than a throw.
        /// </summary>
        public ReadOnlyCollection<IConnection> GetAvailableConnections(IChannel channel)
        {
            tracing.EnterService(channel);

            if (channel == null)
                throw new ArgumentNullException("channel");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IConnection> connections;
            try
            {
                connections = communicationAdapter.SearchAvailableConnections(channel);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.SearchAvailableConnections failed.", e);
                connections = new ReadOnlyCollection<IConnection>(new IConnection[] {});
            }

            tracing.LeaveService(connections);
            return connections;
        }

        /// <summary>
        /// Creates one connection with the given identifier on the channel. A null identifier
        /// throws; any other identifier value reaches the adapter unchecked. On adapter failure the
        /// result holds the channel as context and a null connection.
        /// </summary>
        public IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId)
        {
            tracing.EnterService(channel);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (connectionId == null)
                throw new ArgumentNullException("connectionId");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IChannel, IConnection> result;
            try
            {
                result = communicationAdapter.CreateConnection(channel, connectionId);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.CreateConnection failed.", e);
                result = new Result<IChannel, IConnection>(channel, null, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Creates several connections in one adapter call. The outer result's bool gives the
        /// overall outcome, and its value holds one connection result per identifier.
        /// </summary>
        public IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel,
            IEnumerable<string> connectionIds)
        {
            tracing.EnterService(channel);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (connectionIds == null)
                throw new ArgumentNullException("connectionIds");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> result;
            // The identifiers are materialized once, reusing an existing array as is. The adapter
            // and the failure path below therefore see the same elements, and a lazy sequence is
            // not run twice.
            var cids = connectionIds as string[] ?? connectionIds.ToArray();
            try
            {
                result = communicationAdapter.CreateMultiConnections(channel, cids);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.CreateConnection failed.", e);
                var results = new List<Result<IChannel, IConnection>>();
                // The fallback builds a failed result for each identifier, with a null connection
                // and the shared exception. Three identifiers give three entries carrying the same
                // exception, wrapped in an outer result of false.
                foreach (string cid in cids)
                {
                    Result<IChannel, IConnection> connectionResult = new Result<IChannel, IConnection>(channel, null, e);
                    results.Add(connectionResult);
                }
                return new Result<IEnumerable<IResult<IChannel, IConnection>>, bool>(results, false, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Opens a batch of connections with a single adapter call. All connections must resolve to
        /// the same adapter, compared with Equals, because that one adapter receives the whole
        /// batch.
        /// </summary>
        public IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections)
        {
            
            tracing.EnterService(connections);

            if (connections == null)
                throw new ArgumentNullException("connections");

            IResult<IEnumerable<IResult<IConnection, bool>>, bool> result;
            ICommunicationAdapter communicationAdapter = null;
            // Materialized once so the validation loop, the adapter call and the fallback all walk
            // the same connections.
            var conns = connections as IConnection[] ?? connections.ToArray();
            // Checks each connection before any is opened: a missing channel or adapter throws,
            // and so does a connection whose adapter differs from the previous one. For
            // connections on adapters A, A and B, the third throws and nothing is opened.
            foreach (var connection in conns)
            {
                if (connection.Channel == null)
                    throw new InvalidOperationException("No channel set.");
                if (connection.Channel.CommunicationAdapter == null)
                    throw new InvalidOperationException("No CommunicationAdapter set.");

                if (communicationAdapter != null && !communicationAdapter.Equals(connection.Channel.CommunicationAdapter))
                    throw new InvalidOperationException("Invalid Channel for open multiple connections");

                communicationAdapter = connection.Channel.CommunicationAdapter;
            }
            try
            {
                // With an empty input no adapter is picked, so the null-conditional call leaves
                // the result null and null is returned.
                result = communicationAdapter?.OpenMultiConnections(conns);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.CreateConnection failed.", e);
                // On adapter failure each connection gets its own result of false with the
                // exception, in input order, and the outer result is false.
                var results = new List<Result<IConnection, bool>>();
                foreach (var connection in conns)
                {
                    var connectionResult = new Result<IConnection, bool>(connection, false, e);
                    results.Add(connectionResult);
                }
                return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, false, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Opens a single connection through the adapter of its channel. Both the channel and its
        /// adapter must be set, or InvalidOperationException is thrown before the adapter is
        /// reached.
        /// </summary>
        public IResult<IConnection, bool> Open(IConnection connection)
        {
            tracing.EnterService(connection);

            if (connection == null)
                throw new ArgumentNullException("connection");
            Model.Communication.IChannel channel = connection.Channel;
            if (channel == null)
                throw new InvalidOperationException("No channel set.");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IConnection, bool> result;
            try
            {
                result = communicationAdapter.Open(connection);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Open failed.", e);
                result = new Result<IConnection, bool>(connection, false, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Closes a single connection. Adapter exceptions are logged and not rethrown, so this call
        /// gives the caller no sign of whether closing worked.
        /// </summary>
        public void Close(IConnection connection)
        {
            tracing.EnterService(connection);

            if (connection == null)
                throw new ArgumentNullException("connection");
            Model.Communication.IChannel channel = connection.Channel;
            if (channel == null)
                throw new InvalidOperationException("No channel set.");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            try
            {
                communicationAdapter.Close(connection);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Close failed.", e);
            }

            tracing.LeaveService();
        }

        /// <summary>
        /// Closes a batch of connections in one adapter call, with the same single-adapter check
        /// and the same empty-input behaviour as OpenMultiConnections. The result's value lists
        /// connections, and its bool gives the overall outcome.
        /// </summary>
        public IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections)
        {
            tracing.EnterService(connections);

            if (connections == null)
                throw new ArgumentNullException("connections");

            IResult<IEnumerable<IConnection>, bool> result;
            ICommunicationAdapter communicationAdapter = null;
            var conns = connections as IConnection[] ?? connections.ToArray();
            foreach (var connection in conns)
            {
                if (connection.Channel == null)
                    throw new InvalidOperationException("No channel set.");
                if (connection.Channel.CommunicationAdapter == null)
                    throw new InvalidOperationException("No CommunicationAdapter set.");

                if(communicationAdapter != null && !communicationAdapter.Equals(connection.Channel.CommunicationAdapter)  )
                    throw new InvalidOperationException("Invalid Channel for open multiple connections");

                communicationAdapter = connection.Channel.CommunicationAdapter;
            }
            try
            {
                result = communicationAdapter?.CloseMultiConnections(conns);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.CreateConnection failed.", e);
                // On failure the value is a copy of the input connections in their original order,
                // paired with false and the exception.
                var results = new List<IConnection>();
                foreach (var connection in conns)
                {
                    results.Add(connection);
                }
                return new Result<IEnumerable<IConnection>, bool>(results, false, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        #endregion

        #region Item handling

        /// <summary>
        /// Builds an item definition addressed by code and sub-code with the given data type. No
        /// range check happens here; the numbers reach the adapter as given. On failure the result
        /// holds the connection and a null definition.
        /// </summary>
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code,
            int subCode, ItemDataType itemDataType)
        {
            tracing.EnterService(connection, code, subCode, itemDataType);

            if (connection == null)
                throw new ArgumentNullException("connection");
            Model.Communication.IChannel channel = connection.Channel;
            if (channel == null)
                throw new InvalidOperationException("No channel set.");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IConnection, IItemDefinition> result;
            try
            {
                result = communicationAdapter.CreateItemDefinitionByCode(connection, code, subCode, itemDataType);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.CreateItemDefinitionByCode failed.", e);
                result = new Result<IConnection, IItemDefinition>(connection, null, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Builds an item definition addressed by index and sub-index, with the same validation and
        /// failure shape as the by-code variant.
        /// </summary>
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index,
            int subIndex, ItemDataType itemDataType)
        {
            tracing.EnterService(connection, index, subIndex, itemDataType);

            if (connection == null)
                throw new ArgumentNullException("connection");
            Model.Communication.IChannel channel = connection.Channel;
            if (channel == null)
                throw new InvalidOperationException("No channel set.");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IConnection, IItemDefinition> result;
            try
            {
                result = communicationAdapter.CreateItemDefinitionByIndex(connection, index, subIndex, itemDataType);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.CreateItemDefinitionByIndex failed.", e);
                result = new Result<IConnection, IItemDefinition>(connection, null, e);
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Adds one item definition to the channel and returns the created item. The Items trace
        /// line is written after the result is settled, so it shows either the adapter's outcome or
        /// the substituted failure, whose item is null.
        /// </summary>
        public IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition)
        {
            tracing.EnterService(channel, itemDefinition);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemDefinition == null)
                throw new ArgumentNullException("itemDefinition");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IItemDefinition, IItem> result;
            try
            {
                result = communicationAdapter.AddItem(channel, itemDefinition);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.AddItem failed.", e);
                // The failure result uses the definition as context, so a caller can tell which
                // definition failed even though no item exists.
                result = new Result<IItemDefinition, IItem>(itemDefinition, null, e);
            }

            tracing.WriteIf("Items", "Add: {0}: {1} (Error: {2})", result.ContextObject, result.ResultObject,
                result.HasError);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Adds many definitions in one adapter call. The definitions are passed as given, not
        /// copied. If the adapter throws, the fallback enumerates the same sequence a second time
        /// to build one failed result per definition.
        /// </summary>
        public ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel,
            IEnumerable<IItemDefinition> itemDefinitions)
        {
            tracing.EnterService(channel, itemDefinitions);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemDefinitions == null)
                throw new ArgumentNullException("itemDefinitions");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IResult<IItemDefinition, IItem>> results;

            try
            {
                results = communicationAdapter.AddItems(channel, itemDefinitions);                
            }
            catch (Exception e)
            {                
                tracing.Exception("ICommunicationAdapter.AddItems failed.", e);
                var itemResults = new List<IResult<IItemDefinition, IItem>>();
                foreach (var itemDefinition in itemDefinitions)
                {
                    itemResults.Add(new Result<IItemDefinition, IItem>(itemDefinition, null, e));
                }
                results = new ReadOnlyCollection<IResult<IItemDefinition, IItem>>(itemResults);
            }

            // The switch is checked once before the loop, so no per-result lines are built when
            // Items tracing is off. The counter numbers lines from 1, so the second result is
            // logged as Add (2).
            if (tracing.IsSwitchEnabled("Items"))
            {
                int i = 1;
                foreach (var result in results)
                {
                    tracing.WriteIf("Items", "Add ({0}): {1}: {2} (Error: {3})", i, result.ContextObject, result.ResultObject,
                        result.HasError);
                    i++;
                }
            }

            tracing.LeaveService(results);
            return results;
        }

        /// <summary>
        /// Removes one item from the channel. An adapter exception becomes a result with the item
        /// as context and false.
        /// </summary>
        public IResult<IItem, bool> RemoveItem(IChannel channel, IItem item)
        {
            tracing.EnterService(channel, item);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (item == null)
                throw new ArgumentNullException("item");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IItem, bool> result;
            try
            {
                result = communicationAdapter.RemoveItem(channel, item);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.RemoveItem failed.", e);
                result = new Result<IItem, bool>(item, false, e);
            }

            tracing.WriteIf("Items", "Remove: {0}: {1} (Error: {2})", result.ContextObject, result.ResultObject,
                result.HasError);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Removes many items in one adapter call. As in AddItems the input is not materialized,
        /// and the failure path enumerates it again to build one false result per item.
        /// </summary>
        public ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items)
        {
            tracing.EnterService(channel, items);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (items == null)
                throw new ArgumentNullException("items");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IResult<IItem, bool>> results;
            try
            {
                results = communicationAdapter.RemoveItems(channel, items);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.RemoveItems failed.", e);
                var itemResults = new List<IResult<IItem, bool>>();
                foreach (var item in items)
                {
                    itemResults.Add(new Result<IItem, bool>(item, false, e));
                }
                results = new ReadOnlyCollection<IResult<IItem, bool>>(itemResults);
            }

            // Per-result Remove lines are numbered from 1, in the order the collection holds them.
            if (tracing.IsSwitchEnabled("Items"))
            {
                int i = 1;
                foreach (var result in results)
                {
                    tracing.WriteIf("Items", "Remove ({0}): {1}: {2} (Error: {3})", i, result.ContextObject, result.ResultObject,
                        result.HasError);
                    i++;
                }
            }

            tracing.LeaveService(results);
            return results;
        }
        #endregion

        #region Read / Write

        /// <summary>
        /// Reads the current value for an item definition on the channel. The value comes from the
        /// adapter as object; on failure it is null, with the exception in the result. A
        /// Read-switch trace line then records context, value and error flag.
        /// </summary>
        public IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition)
        {
            tracing.EnterService(channel, itemDefinition);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemDefinition == null)
                throw new ArgumentNullException("itemDefinition");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IItemDefinition, object> result;
            try
            {
                result = communicationAdapter.Read(channel, itemDefinition);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Read failed.", e);
                result = new Result<IItemDefinition, object>(itemDefinition, null, e);
            }

            tracing.WriteIf("Read", "{0} = {1} (Error: {2})", result.ContextObject, result.ResultObject,
                result.HasError);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Same read flow as the definition overload, but for an item already added to the channel;
        /// the failure result carries the item as context.
        /// </summary>
        public IResult<IItem, object> Read(IChannel channel, IItem item)
        {
            tracing.EnterService(channel, item);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (item == null)
                throw new ArgumentNullException("item");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IItem, object> result;
            try
            {
                result = communicationAdapter.Read(channel, item);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Read failed.", e);
                result = new Result<IItem, object>(item, null, e);
            }

            tracing.WriteIf("Read", "{0} = {1} (Error: {2})", result.ContextObject, result.ResultObject,
                result.HasError);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Reads many definitions in one adapter call, with each result pairing a definition with
        /// its value. The fallback enumerates the definitions again and yields one null-valued
        /// failed result per definition, in input order.
        /// </summary>
        public ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            tracing.EnterService(channel, itemDefinitions);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemDefinitions == null)
                throw new ArgumentNullException("itemDefinitions");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IResult<IItemDefinition, object>> results;
            try
            {
                results = communicationAdapter.Read(channel, itemDefinitions);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Read failed.", e);
                var itemResults = new List<IResult<IItemDefinition, object>>();
                foreach (var itemDefinition in itemDefinitions)
                {
                    itemResults.Add(new Result<IItemDefinition, object>(itemDefinition, null, e));
                }
                results = new ReadOnlyCollection<IResult<IItemDefinition, object>>(itemResults);
            }

            // Lines are prefixed with their 1-based position, for example (1) and (2) for a
            // two-element read.
            if (tracing.IsSwitchEnabled("Read"))
            {
                int i = 1;
                foreach (var result in results)
                {
                    tracing.WriteIf("Read", "({0}): {1} = {2} (Error: {3})", i, result.ContextObject, result.ResultObject,
                        result.HasError);
                    i++;
                }
            }

            tracing.LeaveService(results);
            return results;
        }

        /// <summary>
        /// Batch read for items already added to the channel, using the same failure and tracing
        /// scheme as the definition batch.
        /// </summary>
        public ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items)
        {
            tracing.EnterService(channel, items);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (items == null)
                throw new ArgumentNullException("items");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IResult<IItem, object>> results;
            try
            {
                results = communicationAdapter.Read(channel, items);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Read failed.", e);
                var itemResults = new List<IResult<IItem, object>>();
                foreach (var item in items)
                {
                    itemResults.Add(new Result<IItem, object>(item, null, e));
                }
                results = new ReadOnlyCollection<IResult<IItem, object>>(itemResults);
            }

            if (tracing.IsSwitchEnabled("Read"))
            {
                int i = 1;
                foreach (var result in results)
                {
                    tracing.WriteIf("Read", "({0}): {1} = {2} (Error: {3})", i, result.ContextObject, result.ResultObject,
                        result.HasError);
                    i++;
                }
            }

            tracing.LeaveService(results);
            return results;
        }

        /// <summary>
        /// Writes one value to the item that itemDefinition describes. A null value is rejected
        /// with ArgumentNullException before the adapter is called. The bool result reports
        /// success, and is false with the exception on adapter failure.
        /// </summary>
        public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value)
        {
            tracing.EnterService(channel, itemDefinition, value);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemDefinition == null)
                throw new ArgumentNullException("itemDefinition");
            if (value == null)
                throw new ArgumentNullException("value");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IItemDefinition, bool> result;
            try
            {
                result = communicationAdapter.Write(channel, itemDefinition, value);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Write failed.", e);
                result = new Result<IItemDefinition, bool>(itemDefinition, false, e);
            }

            // The written value is taken from the argument for tracing, because the result carries
            // only the bool outcome.
            tracing.WriteIf("Write", "{0} = {1} : {2} (Error: {3})", result.ContextObject, value, result.ResultObject,
                result.HasError);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Writes one value to an added item, with the same null checks and failure shape as the
        /// definition overload.
        /// </summary>
        public IResult<IItem, bool> Write(IChannel channel, IItem item, object value)
        {
            tracing.EnterService(channel, item, value);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (item == null)
                throw new ArgumentNullException("item");
            if (value == null)
                throw new ArgumentNullException("value");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            IResult<IItem, bool> result;
            try
            {
                result = communicationAdapter.Write(channel, item, value);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Write failed.", e);
                result = new Result<IItem, bool>(item, false, e);
            }

            tracing.WriteIf("Write", "{0} = {1} : {2} (Error: {3})", result.ContextObject, value, result.ResultObject,
                result.HasError);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Writes a map of definitions to values in one adapter call. On failure, one false result
        /// per dictionary entry is built, in the dictionary's enumeration order.
        /// </summary>
        public ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues)
        {
            tracing.EnterService(channel, itemValues);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemValues == null)
                throw new ArgumentNullException("itemValues");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IResult<IItemDefinition, bool>> results;
            try
            {
                results = communicationAdapter.Write(channel, itemValues);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Write failed.", e);
                var itemResults = new List<IResult<IItemDefinition, bool>>();
                foreach (var key in itemValues)
                {
                    itemResults.Add(new Result<IItemDefinition, bool>(key.Key,false, e));
                }
                results = new ReadOnlyCollection<IResult<IItemDefinition, bool>>(itemResults);
            }
            
            if (tracing.IsSwitchEnabled("Write"))
            {
                int i = 1;
                foreach (var result in results)
                {
                    // The logged value is looked up in itemValues by each result's context object,
                    // so this tracing expects the adapter's contexts to be keys of the dictionary.
                    // With the switch off no lookup happens.
                    tracing.WriteIf("Write", "({0}): {1} = {2} : {3} (Error: {4})", i, result.ContextObject, itemValues[result.ContextObject], result.ResultObject,
                        result.HasError);
                    i++;
                }
            }

            tracing.LeaveService(results);
            return results;
        }

        /// <summary>
        /// Item-keyed batch write, mirroring the definition-keyed one, including the dictionary
        /// lookup when Write tracing is on.
        /// </summary>
        public ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues)
        {
            tracing.EnterService(channel, itemValues);

            if (channel == null)
                throw new ArgumentNullException("channel");
            if (itemValues == null)
                throw new ArgumentNullException("itemValues");
            ICommunicationAdapter communicationAdapter = channel.CommunicationAdapter;
            if (communicationAdapter == null)
                throw new InvalidOperationException("No CommunicationAdapter set.");

            ReadOnlyCollection<IResult<IItem, bool>> results;
            try
            {
                results = communicationAdapter.Write(channel, itemValues);
            }
            catch (Exception e)
            {
                tracing.Exception("ICommunicationAdapter.Write failed.", e);
                var itemResults = new List<IResult<IItem, bool>>();
                foreach (var key in itemValues)
                {
                    itemResults.Add(new Result<IItem, bool>(key.Key, false, e));
                }
                results = new ReadOnlyCollection<IResult<IItem, bool>>(itemResults);
            }

            if (tracing.IsSwitchEnabled("Write"))
            {
                int i = 1;
                foreach (var result in results)
                {
                    tracing.WriteIf("Write", "({0}): {1} = {2} : {3} (Error: {4})", i, result.ContextObject, itemValues[result.ContextObject], result.ResultObject,
                        result.HasError);
                    i++;
                }
            }

            tracing.LeaveService(results);
            return results;
        }
        #endregion

        #region Data change.

        /// <summary>
        /// Raised for data changes reported by any registered adapter, with this component as
        /// sender and the adapter's event arguments passed on unchanged.
        /// </summary>
        public event EventHandler<OnDataChangeEventArgs> OnDataChange;

        /// <summary>
        /// Increments the suspension depth and tells the adapters to suspend only on the first call
        /// of a nested series. With the counter at 0 a call makes it 1 and suspends all adapters; a
        /// further call makes it 2 and touches no adapter.
        /// </summary>
        public void SuspendDataChange()
        {
            tracing.EnterService();

            lock (adapters)
            {
                dataChangeSuspensionCounter++;
                if (dataChangeSuspensionCounter == 1)
                {
                    // An adapter that throws while suspending is logged, and the remaining
                    // adapters are still suspended.
                    foreach (var adapter in adapters)
                        try
                        {
                            adapter.SuspendDataChange();
                        }
                        catch (Exception e)
                        {
                            tracing.Exception("ICommunicationAdapter.SuspendDataChange failed.", e);
                        }
                }
            }

            // The Suspended trace line is written on every call, including nested calls that left
            // the adapters untouched.
            tracing.WriteIf("DataChange", "Suspended");
            tracing.LeaveService();
        }

        /// <summary>
        /// Decrements the suspension depth, or sets it to 0 when forceResume is true, and resumes
        /// all adapters whenever the depth is then 0. After two suspends, the first resume leaves 1
        /// and does nothing, and the second reaches 0 and resumes. A resume with the depth already
        /// at 0 keeps it at 0 and resumes the adapters again.
        /// </summary>
        public void ResumeDataChange(bool forceResume = false)
        {
            tracing.EnterService();

            lock (adapters)
            {
                // forceResume discards any nesting, so a single call undoes any number of pending
                // suspends.
                if (forceResume)
                {
                    dataChangeSuspensionCounter = 0;
                }
                else if (dataChangeSuspensionCounter > 0)
                {
                    // The guard keeps the counter from going below zero when resumes outnumber
                    // suspends.
                    dataChangeSuspensionCounter--;
                }
                if (dataChangeSuspensionCounter == 0)
                {
                    foreach (var adapter in adapters)
                        try
                        {
                            adapter.ResumeDataChange();
                        }
                        catch (Exception e)
                        {
                            tracing.Exception("ICommunicationAdapter.ResumeDataChange failed.", e);
                        }
                }
            }

            tracing.WriteIf("DataChange", "Resumed");
            tracing.LeaveService();
        }

        #endregion

        /// <summary>
        /// Forwards shutdown to each registered adapter in order, logging and skipping any that
        /// throw so the rest still shut down. The adapter list and the event subscriptions stay as
        /// they are.
        /// </summary>
        public void ShutDown()
        {
            tracing.EnterService();
            foreach (var adapter in adapters)
            {
                try
                {
                    adapter.ShutDown();
                }
                catch (Exception e)
                {
                    tracing.Exception("ICommunicationAdapter.ShutDown failed.", e);
                }
            }
            tracing.LeaveService();
        }

        #endregion

        /// <summary>
        /// Handles an adapter's data change. When SystemManager.Main exists and reports that an
        /// invoke is required, the handler posts itself through BeginInvoke with this component as
        /// sender and returns. The rest then runs in the posted call, where no invoke is required.
        /// </summary>
        private void CommunicationAdapter_OnDataChange(object sender, OnDataChangeEventArgs e)
        {
            var main = SystemManager.Main;
            if (main != null && main.InvokeRequired)
            {
                // BeginInvoke does not wait, so the adapter's raising call returns before the
                // subscribers of this component run.
                main.BeginInvoke(new EventHandler<OnDataChangeEventArgs>(CommunicationAdapter_OnDataChange), new object[] {this, e});
                return;
            }

            if (tracing.IsSwitchEnabled("DataChange"))
            {
                int i = 1;
                // Each item result in the event is traced with a 1-based position, only while the
                // DataChange switch is enabled.
                foreach (var result in e.ItemResults)
                {
                    tracing.WriteIf("DataChange","({0}): {1} = {2} (Error: {3})", i, result.ContextObject, result.ResultObject, result.HasError);
                    i++;
                }
            }

            // Re-raised with this component as sender. The null-conditional call skips raising
            // when nobody has subscribed.
            OnDataChange?.Invoke(this, e);
        }

        /// <summary>
        /// Uses the same marshalling as the data-change handler, then re-raises the channel state
        /// change with this component as sender and the original event arguments.
        /// </summary>
        private void CommunicationAdapter_ChannelStateChanged(object sender, ChannelEventArgs e)
        {
            var main = SystemManager.Main;
            if (main != null && main.InvokeRequired)
            {
                main.BeginInvoke(new EventHandler<ChannelEventArgs>(CommunicationAdapter_ChannelStateChanged), new object[] { this, e });
                return;
            }

            ChannelStateChanged?.Invoke(this, e);
        }
    }
}
