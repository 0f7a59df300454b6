/*
 * Wraps OPC servers behind the communication adapter interface. It enumerates registered servers
 * through the COM server list and wraps each one as an OpcChannel or TCIChannel. Connection, item,
 * read and write calls are type-checked and then forwarded to OpcChannel and OpcConnection. Reads
 * and writes by item definition add temporary inactive items, run the operation and remove the
 * items again; the calls that take IItem expect items that were already added. The channels list
 * is shared with a background thread that polls channel state once a second and raises
 * ChannelStateChanged until ShutDown stops it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.ErrorTexts;

namespace Lanrovel.Adapters.Communication.Opc
{
    public class CommunicationAdapterOpc : ICommunicationAdapter
    {
        /// <summary>
        /// Static but assigned in every constructor, so the value comes from whichever adapter
        /// instance was created last.
        /// </summary>
        internal static IErrorTextManager ErrorTextManager { get; private set; }

        /// <summary>
        /// Class ID used to create the COM server list object in SearchAvailableChannels.
        /// </summary>
        static readonly Guid clsIdServerlist = new Guid("13486D51-4821-11D2-A494-3CB306C10000");
        /// <summary>
        /// Category ID passed to the server list, so only servers registered under this category
        /// are enumerated.
        /// </summary>
        static readonly Guid catIdBusserver = new Guid("276BC1C1-0BC1-11D4-A78F-525405F5B2CF");
        /// <summary>
        /// A server whose class ID equals this one is wrapped as a TCIChannel instead of an
        /// OpcChannel.
        /// </summary>
        static readonly Guid tciBusserverClsId = new Guid("301B9FA6-59E6-4E93-AED5-CA6B717CAB2B");

        readonly ITracing tracing;
        /// <summary>
        /// Null until SearchAvailableChannels or AddChannel creates it. Once it is non-null,
        /// SearchAvailableChannels returns it as it is and never enumerates again.
        /// </summary>
        List<IChannel> channels = null;
        private readonly object channelsLock = new object();

        public CommunicationAdapterOpc()
        {
            this.tracing = SystemManager.GetTracing(this);

            ErrorTextManager = SystemManager.GetService<IErrorTextManager>();

            // Runs ObserveChannels for the lifetime of this adapter; the loop ends only after
            // ShutDown clears observeChannelsActive.
            Thread thObserveChannels = new Thread(this.ObserveChannels);
            thObserveChannels.Start();
        }

        public virtual ReadOnlyCollection<IChannel> SearchAvailableChannels()
        {
            this.tracing.EnterMethod();
            // Enumeration happens once. Later calls reuse the cached list, including the empty
            // list ShutDown leaves behind.
            if (this.channels == null)
            {
                this.channels = new List<IChannel>();
                try
                {
                    var type = Type.GetTypeFromCLSID(clsIdServerlist);
                    if (type == null)
                    {
                        throw new InvalidOperationException("ServerList not found: " + clsIdServerlist.ToString());
                    }
                    var serverList = Activator.CreateInstance(type) as OpcRcw.Comn.IOPCServerList;
                    if (serverList == null)
                    {
                        throw new InvalidOperationException("Could not create ServerList: " + type.Name);
                    }
                    OpcRcw.Comn.IEnumGUID enumClsId;
                    // Asks the server list for the class IDs registered under catIdBusserver,
                    // returning them through a COM enumerator.
                    serverList.EnumClassesOfCategories(1, new Guid[1] { catIdBusserver }, 0, new Guid[1] { catIdBusserver }, out enumClsId);
                    // A single Next call fetches at most 100 class IDs. Slots that are not filled
                    // stay Guid.Empty, which is why the loop below stops at the first empty one
                    // instead of using count.
                    var clsIds = new Guid[100];
                    int count;
                    enumClsId.Next(100, clsIds, out count);
                    foreach (var clsId in clsIds)
                    {
                        if (clsId == Guid.Empty)
                        {
                            break;
                        }
                        // A foreach iteration variable is read-only and cannot be passed by ref,
                        // so GetClassDetails gets a copy.
                        var clsIdEx = clsId;
                        string progId, descr;
                        serverList.GetClassDetails(ref clsIdEx, out progId, out descr);
                        // Compares the ID returned by GetClassDetails, which is the copy passed by
                        // ref, to choose the channel type.
                        if (clsIdEx.Equals(tciBusserverClsId))
                        {
                            this.channels.Add(new TCIChannel(this, clsIdEx, progId, descr));
                        }
                        else
                        {
                            this.channels.Add(new OpcChannel(this, clsIdEx, progId, descr));
                        }
                    }

                    Marshal.FinalReleaseComObject(serverList);
                }
                catch (Exception ex)
                {
                    // Any failure, such as a missing server list, a COM error or a failing
                    // GetClassDetails, is traced. The fixed default list then replaces whatever
                    // channels the loop had already added.
                    this.tracing.Exception(ex);
                    this.channels = CreateDefaultChannels();
                }
            }
            this.tracing.LeaveMethod(this.channels);
            return new ReadOnlyCollection<IChannel>(this.channels);
        }

        /// <summary>
        /// Opens given channel.
        /// </summary>
        /// <returns>True if it is open, False otherwise.</returns>
        public IResult<IChannel, bool> Open(IChannel channel)
        {
            // Exceptions from Connect are not caught, so they reach the caller.
            this.tracing.EnterMethod(channel);

            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            // Any channel that is not an OpcChannel is rejected before Connect is called.
            if (!(channel is OpcChannel theChannel))
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            theChannel.Connect();

            // The result value is the constant true whenever Connect returns without throwing; the
            // channel's state is not read back.
            IResult<IChannel, bool> result = new Result<IChannel, bool>(channel, true, null);

            this.tracing.LeaveMethod(result);
            return result;
        }

        public void Close(IChannel channel)
        {
            this.tracing.EnterMethod(channel);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (!(channel is OpcChannel theChannel))
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            // Disconnects whether or not the channel is open; ShutDown checks IsOpen itself before
            // calling this.
            theChannel.Disconnect();
            this.tracing.LeaveMethod();
        }

        public ReadOnlyCollection<IConnection> SearchAvailableConnections(IChannel channel)
        {
            this.tracing.EnterMethod(channel);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            this.tracing.Debug("Get available connections of channel {0}", theChannel.Name);

            // The list of connections comes entirely from the channel.
            var result = theChannel.GetAvailableConnections();

            this.tracing.LeaveMethod(result);
            return result;
        }

        public ReadOnlyCollection<IDictionary<string, object>> ScanExtended(IChannel channel)
        {
            // Returns an empty collection and ignores the channel.
            return new ReadOnlyCollection<IDictionary<string, object>>(new IDictionary<string, object>[0]);
        }

        public bool ConfigureDevice(IChannel channel, IDictionary<string, object> configureRequest)
        {
            // Always reports failure and does nothing with the request.
            return false;
        }

        public IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId)
        {
            this.tracing.EnterMethod(channel, connectionId);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            // Both null checks run before the ID is inspected, so a null ID never reaches Split.
            if (connectionId == null)
            {
                throw new ArgumentNullException("connectionId");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            //Is network address?  XXX.XXX.XXX.XXX.
            //-->  EPL:/XXX_XXX_XXX_XXX/
            var array = connectionId.Split(new char[1] { '.' });
            // Any ID with exactly three dots is rewritten, whatever its parts contain. For example
            // "A.B.C.D" becomes "EPL:/A_B_C_D/", while "A.B" or "A.B.C.D.E" are passed on
            // unchanged.
            if(array.Length == 4)
            {
                connectionId = string.Format(CultureInfo.InvariantCulture, "EPL:/{0}_{1}_{2}_{3}/", array[0], array[1], array[2], array[3]);
            }

            // Exceptions from the channel's CreateConnection propagate; CreateMultiConnections
            // relies on that to record per-ID errors.
            var result = new Result<IChannel, IConnection>(channel, theChannel.CreateConnection(connectionId), null);

            this.tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel, IEnumerable<string> connectionIds)
        {
            bool succeeded = true;
            List<IResult<IChannel, IConnection>> results = new List<IResult<IChannel, IConnection>>();
            // A null connectionIds throws at the foreach; an empty one gives an empty list with
            // success true.
            foreach (string connectionId in connectionIds)
            {
                IResult<IChannel, IConnection> result;
                try
                {
                    result = CreateConnection(channel, connectionId);
                }
                catch (Exception ex)
                {
                    // The failed entry still carries a connection object built from the ID as it
                    // was passed in, before any address rewriting, and the exception's HResult is
                    // its error. The cast to OpcChannel is not guarded, so a channel of another
                    // type throws out of the whole method here.
                    var connection = new OpcConnection((OpcChannel)channel, connectionId);
                    result = new Result<IChannel, IConnection>(channel, connection, ex.HResult);
                }

                results.Add(result);
                // A single failed entry makes the overall flag false, but every ID is still
                // processed.
                if (result.HasError)
                {
                    succeeded = false;
                }
            }

            return new Result<IEnumerable<IResult<IChannel, IConnection>>, bool>(results, succeeded, succeeded);
        }

        /// <summary>
        /// Opens given connection.
        /// </summary>
        /// <returns>True if it is open, False otherwise.</returns>
        public IResult<IConnection, bool> Open(IConnection connection)
        {
            this.tracing.EnterMethod(connection);

            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if (!(connection is OpcConnection theConnection))
            {
                throw new ArgumentException("Invalid connection type!", "connection");
            }

            theConnection.Open();

            // Reads IsOpen after Open, so the result reflects the connection's actual state rather
            // than a constant.
            IResult<IConnection, bool> result = new Result<IConnection, bool>(connection, connection.IsOpen, null);

            this.tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections)
        {
            bool globalSuccess = true;
            var results = new List<IResult<IConnection, bool>>();

            foreach (var connection in connections)
            {
                Result<IConnection, bool> result;
                try
                {
                    // Open always builds a Result instance, which makes this downcast hold.
                    result = (Result<IConnection, bool>)Open(connection);
                }
                catch (Exception ex)
                {
                    // An exception for one connection becomes a false result carrying its HResult,
                    // and the loop goes on with the next connection.
                    result = new Result<IConnection, bool>(connection, false, ex.HResult);
                }

                results.Add(result);
                if (result.HasError)
                {
                    globalSuccess = false;
                }
            }

            return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, globalSuccess, globalSuccess);
        }

        public void Close(IConnection connection)
        {
            this.tracing.EnterMethod(connection);
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if ((connection as OpcConnection) == null)
            {
                throw new ArgumentException("Invalid connection type!", "connection");
            }

            (connection as OpcConnection).Close();
            this.tracing.LeaveMethod();
        }

        public IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections)
        {
            // Materialises the input once, so the returned result lists exactly the connections
            // that were enumerated here.
            var con = connections.ToList();
            foreach (var connection in con)
            {
                try
                {
                    this.Close(connection);
                }
                catch (Exception)
                {
                    // Failures to close are ignored, and the returned result is true regardless.
                    continue;
                }
            }
            return new Result<IEnumerable<IConnection>, bool>(con, true);
        }

        public void Authenticate(IConnection connection, string userName, string password)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The channel check comes before the name comparison, which dereferences
            // connection.Channel.
            if (connection.Channel == null)
            {
                throw new ArgumentException("Connection is not assigned to a channel.");
            }

            // Authentication applies only to the channel whose Name equals this exact string; for
            // any other channel the call returns silently. CreateDefaultChannels gives the first
            // default channel this name as its description.
            if (connection.Channel.Name != "Lanrovel OPC ADS Ethercat Server")
            {
                return;
            }

            // Connections or channels of other types are skipped silently rather than rejected.
            if (!(connection is OpcConnection))
            {
                return;
            }

            if (!(connection.Channel is OpcChannel))
            {
                return;
            }

            AdsEthercatAuthentification.Authenticate(connection.Channel, ((OpcConnection)connection).AccessPath, userName, password);
        }

        /// <summary>
        /// Raised from the ObserveChannels thread, not from the thread that called into the
        /// adapter.
        /// </summary>
        public event EventHandler<Model.Communication.ChannelEventArgs> ChannelStateChanged;

        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType)
        {
            this.tracing.EnterMethod(connection, index, subIndex, itemDataType);
            OpcConnection theConnection = connection as OpcConnection;
            // A null connection also ends up here through the as-cast, so it raises
            // ArgumentException rather than ArgumentNullException.
            if (theConnection == null)
            {
                throw new ArgumentException("Invalid connection type!", "connection");
            }

            // The index is mapped by subtraction from a fixed base. Index 0 gives 24575, index 100
            // gives 24475 and index 24575 gives 0; the subindex is passed through unchanged.
            var ndOpc = 24575 - index;
            var ndSubOpc = subIndex;

            var result = new Result<IConnection, IItemDefinition>(connection, new OpcItemDefinition(theConnection, theConnection.AccessPath, ndOpc, ndSubOpc, itemDataType, false));

            this.tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType)
        {
            this.tracing.EnterMethod(connection, code, subCode, itemDataType);
            var theConnection = connection as OpcConnection;
            if (theConnection == null)
            {
                throw new ArgumentException("Invalid channel type!", "connection");
            }

            // Unlike the index variant, code and subCode are used as given.
            var result = new Result<IConnection, IItemDefinition>(connection, new OpcItemDefinition(theConnection, theConnection.AccessPath, code, subCode, itemDataType, false));

            this.tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition)
        {
            this.tracing.EnterMethod(channel, itemDefinition);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemDefinition == null)
            {
                throw new ArgumentNullException("itemDefinition");
            }
            // AddItem leaves IsActive on the definition as it is, unlike AddItems, which sets it
            // to true.
            if (!(channel is OpcChannel theChannel))
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }
            var theItemDefinition = itemDefinition as OpcItemDefinition;
            if (theItemDefinition == null)
            {
                throw new ArgumentException("Invalid item definition type!", "itemDefinition");
            }

            var itemDefinitions = new List<OpcItemDefinition>(1) { theItemDefinition };
            var result = theChannel.AddItems(itemDefinitions);

            this.tracing.LeaveMethod(result);
            // One definition goes in, so the single result at index 0 is the only one returned.
            return result[0];
        }

        public ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            this.tracing.EnterMethod(channel, itemDefinitions);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemDefinitions == null)
            {
                throw new ArgumentNullException("itemDefinitions");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            var theItemDefinitions = new List<OpcItemDefinition>();
            // The type of every definition is checked while the list is built, so a bad entry
            // throws before any item is added to the channel. Definitions checked before it have
            // already had IsActive set, though.
            foreach (var itemDefinition in itemDefinitions)
            {
                var theItemDefinition = itemDefinition as OpcItemDefinition;
                if (theItemDefinition == null)
                {
                    throw new ArgumentException("Invalid item definition type!", "itemDefinitions");
                }
                // Changes the caller's definition object. The same definition passed later to Read
                // or Write is switched back to inactive.
                theItemDefinition.IsActive = true;
                theItemDefinitions.Add(theItemDefinition);
            }

            var result = theChannel.AddItems(theItemDefinitions);

            this.tracing.LeaveMethod(result);
            return new ReadOnlyCollection<IResult<IItemDefinition, IItem>>(result);
        }

        public IResult<IItem, bool> RemoveItem(IChannel channel, IItem item)
        {
            this.tracing.EnterMethod(channel, item);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (!(channel is OpcChannel theChannel))
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }
            var theItem = item as OpcItem;
            if (theItem == null)
            {
                throw new ArgumentException("Invalid item type!", "item");
            }

            var items = new List<OpcItem>(1) { theItem };
            // Exceptions from the channel propagate; if it returns, the result is true.
            theChannel.RemoveItems(items);

            var result = new Result<IItem, bool>(theItem, true);

            this.tracing.LeaveMethod(result);
            return result;
        }

        public ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items)
        {
            this.tracing.EnterMethod(channel, items);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            var theItems = new List<OpcItem>();
            foreach (var item in items)
            {
                var theItem = item as OpcItem;
                if (theItem == null)
                {
                    throw new ArgumentException("Invalid item type!", "items");
                }
                theItems.Add(theItem);
            }

            // All items are validated first, so a bad entry throws before anything is removed.
            theChannel.RemoveItems(theItems);

            var results = new List<IResult<IItem, bool>>(theItems.Count);
            // Returns one true result per item, in input order, as soon as RemoveItems returns.
            foreach (var theItem in theItems)
            {
                results.Add(new Result<IItem, bool>(theItem, true));
            }

            this.tracing.LeaveMethod(results);
            return new ReadOnlyCollection<IResult<IItem, bool>>(results);
        }

        public IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition)
        {
            this.tracing.EnterMethod(channel, itemDefinition);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemDefinition == null)
            {
                throw new ArgumentNullException("itemDefinition");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }
            var theItemDefinition = itemDefinition as OpcItemDefinition;
            if (theItemDefinition == null)
            {
                throw new ArgumentException("Invalid item definition type!", "itemDefinition");
            }
            // The definition is added as an inactive, temporary item used only for this single
            // read.
            theItemDefinition.IsActive = false;

            Result<IItemDefinition, object> result;
            var theItemDefinitions = new List<OpcItemDefinition>(1) { theItemDefinition };

            var itemResult = theChannel.AddItems(theItemDefinitions)[0];
            if (itemResult.HasError)
            {
                // When adding fails, nothing is read and the add error is returned with a null
                // value.
                result = new Result<IItemDefinition, object>(theItemDefinition, null, itemResult.ErrorObject);
            }
            else
            {
                var theItems = new System.Collections.ObjectModel.Collection<OpcItem>() { (OpcItem)itemResult.ResultObject };
                var itemValueResult = theChannel.ReadItems(theItems)[0];
                // Removed right after the read so the temporary item does not stay registered on
                // the channel.
                theChannel.RemoveItems(theItems);

                result = new Result<IItemDefinition, object>(theItemDefinition, itemValueResult.ResultObject, itemValueResult.ErrorObject);
            }

            this.tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IItem, object> Read(IChannel channel, IItem item)
        {
            this.tracing.EnterMethod(channel, item);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (!(channel is OpcChannel theChannel))
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }
            var theItem = item as OpcItem;
            if (theItem == null)
            {
                throw new ArgumentException("Invalid item type!", "item");
            }

            // The item must already be added to the channel; nothing is added or removed here.
            var items = new System.Collections.ObjectModel.Collection<OpcItem>() { theItem };
            var results = theChannel.ReadItems(items);

            this.tracing.LeaveMethod(results[0]);
            return results[0];
        }


        public ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
        {
            this.tracing.EnterMethod(channel, itemDefinitions);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemDefinitions == null)
            {
                throw new ArgumentNullException("itemDefinitions");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            var theItemDefinitions = new List<OpcItemDefinition>();
            foreach (IItemDefinition itemDefinition in itemDefinitions)
            {
                var theItemDefinition = itemDefinition as OpcItemDefinition;
                if (theItemDefinition == null)
                {
                    throw new ArgumentException("Invalid item definition type!", "itemDefinitions");
                }
                // Each definition is switched to inactive because the items exist only for this
                // read.
                theItemDefinition.IsActive = false;
                theItemDefinitions.Add(theItemDefinition);
            }

            var itemResults = theChannel.AddItems(theItemDefinitions);

            var itemToItemDefinitionMap = new Dictionary<IItem, IItemDefinition>();
            var theItems = new System.Collections.ObjectModel.Collection<OpcItem>();
            var failedResults = new List<IResult<IItemDefinition, object>>();
            foreach (var itemResult in itemResults)
            {
                // Items whose add failed are not read; their add error is reported instead.
                if (itemResult.HasError)
                {
                    failedResults.Add(new Result<IItemDefinition, object>(itemResult.ContextObject, null, itemResult.ErrorObject));
                    continue;
                }
                theItems.Add((OpcItem)itemResult.ResultObject);
                // The map links each added item back to its definition, so the read results, keyed
                // by item, can be reported per definition.
                itemToItemDefinitionMap.Add(itemResult.ResultObject, itemResult.ContextObject);
            }

            var itemValueResults = theChannel.ReadItems(theItems);

            // All temporary items are removed in one call after the read.
            theChannel.RemoveItems(theItems);

            var results = new List<IResult<IItemDefinition, object>>(theItems.Count);
            // Results do not follow the input order. Failed adds come first, followed by the read
            // results in the order ReadItems returns them.
            results.AddRange(failedResults);
            foreach (var itemValueResult in itemValueResults)
            {
                // Relies on ReadItems returning the same item objects as context that were passed
                // to it; any other object is missing from the map and the lookup throws.
                var itemDefinition = itemToItemDefinitionMap[itemValueResult.ContextObject];
                results.Add(new Result<IItemDefinition, object>(itemDefinition, itemValueResult.ResultObject, itemValueResult.ErrorObject));
            }

            this.tracing.LeaveMethod(results);
            return new ReadOnlyCollection<IResult<IItemDefinition, object>>(results);
        }

        public ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items)
        {
            this.tracing.EnterMethod(channel, items);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            // Every item is validated before any read, so a bad entry throws without touching the
            // channel.
            var theItems = new System.Collections.ObjectModel.Collection<OpcItem>();
            foreach (var item in items)
            {
                var theItem = item as OpcItem;
                if (theItem == null)
                {
                    throw new ArgumentException("Invalid item type!", "items");
                }
                theItems.Add(theItem);
            }

            var results = theChannel.ReadItems(theItems);

            this.tracing.LeaveMethod(results);
            return new ReadOnlyCollection<IResult<IItem, object>>(results);
        }

        public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value)
        {
            this.tracing.EnterMethod(channel, itemDefinition);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemDefinition == null)
            {
                throw new ArgumentNullException("itemDefinition");
            }
            // A null value is rejected before the channel is touched.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }
            var theItemDefinition = itemDefinition as OpcItemDefinition;
            if (theItemDefinition == null)
            {
                throw new ArgumentException("Invalid item definition type!", "itemDefinition");
            }
            // The definition becomes a temporary inactive item that is written once and then
            // removed.
            theItemDefinition.IsActive = false;

            var itemDefinitions = new List<OpcItemDefinition>(1) { theItemDefinition };
            var itemResults = theChannel.AddItems(itemDefinitions);
            // If adding fails, the add error is returned with false and nothing is written.
            if (itemResults[0].HasError)
            {
                var failResult = new Result<IItemDefinition, bool>(theItemDefinition, false, itemResults[0].ErrorObject);
                this.tracing.LeaveMethod(failResult);
                return failResult;
            }

            // The value is written as given; PrepareValueForServer is applied only in the overload
            // that takes a dictionary of definitions.
            var itemValues = new Dictionary<OpcItem, object>() { { (OpcItem)itemResults[0].ResultObject, value } };

            var valueResults = theChannel.WriteItems(itemValues);
            // The temporary item is removed whether the write succeeded or not, as long as
            // WriteItems returned.
            theChannel.RemoveItems(itemValues.Keys);
            var result = new Result<IItemDefinition, bool>(theItemDefinition, valueResults[0].ResultObject, valueResults[0].ErrorObject);


            this.tracing.LeaveMethod(result);
            return result;
        }

        public IResult<IItem, bool> Write(IChannel channel, IItem item, object value)
        {
            this.tracing.EnterMethod(channel, item, value);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (!(channel is OpcChannel theChannel))
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }
            var theItem = item as OpcItem;
            if (theItem == null)
            {
                throw new ArgumentException("Invalid item type!", "item");
            }

            // No value conversion is done here, and the item must already be added to the channel.
            var itemValues = new Dictionary<OpcItem, object>() { { theItem, value } };
            var results = theChannel.WriteItems(itemValues);

            this.tracing.LeaveMethod(results[0]);
            return results[0];
        }

        public ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues)
        {
            this.tracing.EnterMethod(channel, itemValues);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemValues == null)
            {
                throw new ArgumentNullException("itemValues");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            var theItemDefinitions = new List<OpcItemDefinition>();
            foreach (var itemValue in itemValues)
            {
                var theItemDefinition = itemValue.Key as OpcItemDefinition;
                if (theItemDefinition == null)
                {
                    throw new ArgumentException("Invalid item definition type!", "itemValues");
                }
                // Marking the definitions inactive treats them as temporary items for this write.
                // Null values inside the dictionary are not rejected here.
                theItemDefinition.IsActive = false;
                theItemDefinitions.Add(theItemDefinition);
            }

            var itemResults = theChannel.AddItems(theItemDefinitions);
            var itemToItemDefinitionMap = new Dictionary<IItem, IItemDefinition>();
            var theItemsAndValues = new Dictionary<OpcItem, object>();
            var failedResults = new List<IResult<IItemDefinition, bool>>();
            foreach (var itemResult in itemResults)
            {
                if (itemResult.HasError)
                {
                    failedResults.Add(new Result<IItemDefinition, bool>(itemResult.ContextObject, false, itemResult.ErrorObject));
                    continue;
                }
                var theItem = (OpcItem)itemResult.ResultObject;
                // Finds the value by the definition returned as the add result's context, so that
                // object must be the same key the caller put into itemValues. The value is
                // converted by data type before it is written.
                theItemsAndValues.Add(theItem, PrepareValueForServer((OpcItemDefinition)itemResult.ContextObject, itemValues[itemResult.ContextObject]));
                itemToItemDefinitionMap.Add(theItem, itemResult.ContextObject);
            }

            var valueResults = theChannel.WriteItems(theItemsAndValues);

            // Every successfully added item is removed after the write, including items whose
            // write failed.
            theChannel.RemoveItems(theItemsAndValues.Keys);

            var results = new List<IResult<IItemDefinition, bool>>(theItemsAndValues.Count);
            // As with the multi-read, failed adds come first and the write results follow in the
            // order WriteItems returns them.
            results.AddRange(failedResults);
            foreach (var valueResult in valueResults)
            {
                var itemDefinition = itemToItemDefinitionMap[valueResult.ContextObject];
                results.Add(new Result<IItemDefinition, bool>(itemDefinition, valueResult.ResultObject, valueResult.ErrorObject));
            }

            this.tracing.LeaveMethod(results);
            return new ReadOnlyCollection<IResult<IItemDefinition, bool>>(results);
        }

        /// <summary>
        /// Only Int8 values are changed; values of every other data type pass through unchanged.
        /// </summary>
        private object PrepareValueForServer(OpcItemDefinition itemDefinition, object itemValue)
        {
            switch (itemDefinition.DataType)
            {
                case ItemDataType.Int8:
                {
                    // Unboxing requires the boxed value to be exactly an sbyte; any other boxed
                    // type throws InvalidCastException.
                    var enumValue = (sbyte)itemValue;
                    // Widens to Int16 and returns the first byte of the result. On a little-endian
                    // machine that is the low byte, so 5 stays 5 and -1 (bytes FF FF) becomes the
                    // byte 255.
                    return BitConverter.GetBytes((Int16)enumValue)[0];
                }
                default:
                {
                    return itemValue;
                }
            }
        }

        public ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues)
        {
            this.tracing.EnterMethod(channel, itemValues);
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }
            if (itemValues == null)
            {
                throw new ArgumentNullException("itemValues");
            }
            var theChannel = channel as OpcChannel;
            if (theChannel == null)
            {
                throw new ArgumentException("Invalid channel type!", "channel");
            }

            // Builds a typed copy, validating every key before anything is written. Values are
            // passed on without PrepareValueForServer.
            var theItemsAndValues = new Dictionary<OpcItem, object>();
            foreach (var itemValue in itemValues)
            {
                var theItem = itemValue.Key as OpcItem;
                if (theItem == null)
                {
                    throw new ArgumentException("Invalid item type!", "itemValues");
                }
                theItemsAndValues.Add(theItem, itemValue.Value);
            }

            var results = theChannel.WriteItems(theItemsAndValues);

            this.tracing.LeaveMethod(results);
            return new ReadOnlyCollection<IResult<IItem, bool>>(results);
        }

        public event EventHandler<OnDataChangeEventArgs> OnDataChange;

        /// <summary>
        /// Works on a copy of the list, so the loop is not affected if the list changes meanwhile.
        /// Each entry is cast to OpcChannel, so a channel of another type added through AddChannel
        /// throws here.
        /// </summary>
        public void SuspendDataChange()
        {
            this.tracing.EnterMethod();
            if (this.channels != null)
            {
                foreach (OpcChannel channel in new List<IChannel>(this.channels))
                {
                    // Only open channels are suspended; closed ones are left as they are.
                    if (channel.IsOpen)
                    {
                        channel.SuspendUpdates();
                    }
                }
            }
            this.tracing.LeaveMethod();
        }

        public void ResumeDataChange()
        {
            this.tracing.EnterMethod();
            if (this.channels != null)
            {
                // Mirrors SuspendDataChange: the same copy, the same OpcChannel cast, and only
                // open channels are resumed.
                foreach (OpcChannel channel in new List<IChannel>(this.channels))
                {
                    if (channel.IsOpen)
                    {
                        channel.ResumeUpdates();
                    }
                }
            }
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Read by the ObserveChannels loop once per second; ShutDown sets it to false to end that
        /// loop.
        /// </summary>
        private bool observeChannelsActive = true;

        public void ShutDown()
        {
            this.tracing.EnterMethod();
            // The observer notices the flag only after its current one-second sleep finishes.
            this.observeChannelsActive = false;
            if (this.channels != null)
            {
                foreach (IChannel channel in new List<IChannel>(this.channels))
                {
                    if (channel.IsOpen)
                    {
                        // Goes through Close(IChannel), so every open channel in the list must be
                        // an OpcChannel or this throws.
                        this.Close(channel);
                    }
                }
                // The list is emptied but stays non-null, so SearchAvailableChannels afterwards
                // returns an empty collection without enumerating again.
                this.channels.Clear();
            }
            this.tracing.LeaveMethod();
        }

        protected List<IChannel> Channels
        {
            // Hands out the live list rather than a copy, so changes made by a subclass are seen
            // by every other member.
            get { return this.channels; }
        }

        protected void AddChannel(IChannel channel)
        {
            // channelsLock is taken only here; the other members read or replace channels without
            // it.
            lock (this.channelsLock)
            {
                // Lets a subclass add channels before SearchAvailableChannels has run. That later
                // makes the search skip enumeration, because the list is no longer null.
                if (this.channels == null)
                {
                    this.channels = new List<IChannel>();
                }

                this.channels.Add(channel);
            }
        }

        public void FireOnDataChange(OnDataChangeEventArgs e)
        {
            // Does nothing when there are no subscribers; otherwise the handlers run synchronously
            // on the calling thread with the adapter as sender.
            if (this.OnDataChange != null)
            {
                this.OnDataChange.Invoke(this, e);
            }
        }

        private void ObserveChannels()
        {
            while (this.observeChannelsActive)
            {
                // Sleeps before each check, so the first check comes about a second after
                // construction.
                System.Threading.Thread.Sleep(1000);

                List<IChannel> channels = null;
                if (this.channels != null)
                {
                    // Takes a snapshot so the loop works on a fixed set even if channels is
                    // changed or cleared meanwhile.
                    channels = new List<IChannel>(this.channels);
                }

                // CheckState is called only while someone is subscribed, and each entry is cast to
                // OpcChannel.
                if (this.ChannelStateChanged != null && channels != null)
                {
                    foreach (OpcChannel channel in channels)
                    {
                        // The event is raised once for each channel whose CheckState returns true
                        // in this pass.
                        if(channel.CheckState())
                        {
                            this.ChannelStateChanged.Invoke(this, new ChannelEventArgs(channel));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fallback used when the server list cannot be enumerated: a fixed set of seven channels
        /// with hard-coded class IDs, ProgIDs and descriptions. The second entry's ID matches
        /// tciBusserverClsId, so it is built as a TCIChannel, as enumeration would build it.
        /// </summary>
        private List<IChannel> CreateDefaultChannels()
        {
            IChannel[] result =
            {
                new OpcChannel(this, new Guid("{0ef0d0bc-c999-47ea-9173-fa1f080f166b}"), "Lanrovel.OPC_ADSEthercat.1", "Lanrovel OPC ADS Ethercat Server"),
                new TCIChannel(this, new Guid("{301b9fa6-59e6-4e93-aed5-ca6b717cab2b}"), "Lanrovel.OPC_TCI.1", "Lanrovel OPC TCI Server"),
                new OpcChannel(this, new Guid("{5608f7bb-00f9-4b54-a3e6-52c776c200f6}"), "Lanrovel.Digitec.OPCTunnel.DA.1", "Lanrovel Digitec OPC Tunnel"),
                new OpcChannel(this, new Guid("{57ee8e42-1a98-11d4-8993-006097711107}"), "Lanrovel.OPC_LECOM.1", "Lanrovel OPC Lecom Server"),
                new OpcChannel(this, new Guid("{85736b62-990e-445e-925b-95d98d357f99}"), "Lanrovel.OPC_Ethernet.1", "Lanrovel OPC Ethernet Server"),
                new OpcChannel(this, new Guid("{85736b63-990e-445e-925b-95d98d357f99}"), "Lanrovel.OPC_Diagnostics.1", "Lanrovel OPC Diagnostics Server"),
                new OpcChannel(this, new Guid("{d8f0e269-0760-4633-9a75-6605e7471c77}"), "Lanrovel.OPC_Systembus.1", "Lanrovel OPC Systembus Server")
            };
            return new List<IChannel>(result);
        }
    }
}
