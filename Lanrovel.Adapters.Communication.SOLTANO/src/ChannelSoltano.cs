/*
 * Wraps one SOLTANO driver channel behind IChannel. Each operation is sent as a request to
 * CommunicationAdapterSoltano.Service with the adapter's client handle, and the adapter's
 * RefreshLifetimeEvent is signalled after every call that returns. Open gets a channel handle and
 * a monitoring group handle, then starts a thread that polls the group and passes the values to
 * the adapter's data-change event; Close undoes these steps in reverse. Connections are kept per
 * id, while monitored items sit in a locked list that the polling thread also reads, matched to
 * values by monitoring handle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Model.Communication;
using Lanrovel.Engineering;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
	public class ChannelSoltano : IChannel
	{
		/// <summary>
		/// These error codes are compared in ConcatMonitoringResult when the batches of one poll
		/// are merged; the second is also written as the merged code when an EE415Ok batch follows
		/// a batch with a different code.
		/// </summary>
		private const uint EE415Ok = 0xDDE00002u;
		private const uint EE4093202 = 0xDDE0000Eu;

		/// <summary>
		/// Runs UpdateItemsThread; a new thread is created on each successful Open and joined in
		/// Close.
		/// </summary>
		private Thread updateThread;
		/// <summary>
		/// Maps known driver ids to display names; a driver id not listed here is used as its own
		/// name.
		/// </summary>
		private Dictionary<string, string> channelIdToName = new Dictionary<string, string>() {
                                                 {"{BEFE7F49-8639-4348-9156-5BD41CA3ED25}", "EASY USB"},
                                                 {"{4E5C5AE5-363F-48A2-8EBB-C0B12BE286BA}", "EASY TCP/IP"},
                                                 {"{9C4DFAE0-AD00-48DE-8CAD-741CD7D8ED21}", "SOLTANO.Simulation"}
                                                   };

		/// <summary>
		/// Keyed by connection id; entries are only added, by Scan and CreateConnection, and
		/// nothing in this class removes them, Close included.
		/// </summary>
		private readonly Dictionary<string, ConnectionSoltano> connections = new Dictionary<string, ConnectionSoltano>();
		/// <summary>
		/// Shared between caller threads and the polling thread, so every access locks on this
		/// list; the polling thread reads it only through the Items snapshot.
		/// </summary>
		private readonly List<ItemSoltano> items = new List<ItemSoltano>();

		/// <summary>
		/// The channel starts closed but operational, so the first SetChannelState(true) in the
		/// polling loop fires no event.
		/// </summary>
		public ChannelSoltano(CommunicationAdapterSoltano communicationAdapter, string driverId)
        {
            CommunicationAdapterSoltano = communicationAdapter;
            CommunicationAdapter = communicationAdapter;
            Id = driverId;	// Id is the driverId

			string name;
			if (channelIdToName.ContainsKey(driverId) == true)
				channelIdToName.TryGetValue(driverId, out name);
			else
                name = driverId;

            this.Name = name;	// Name is the official driver-name
            IsOpen = false;
            IsOperational = true;
        }

        public ICommunicationAdapter CommunicationAdapter { get; }
        public string Id { get; }
        public string Name { get; }
        public string GetDisplayName()
        {
			// None of the three mapped names begins with this prefix, so for those drivers the
			// name comes back unchanged; a null or empty Name is returned as is.
			if (!string.IsNullOrEmpty(Name) && Name.StartsWith("Lanrovel"))
				return Name.Substring(5).Trim();

			return Name;
        }

        public bool IsOpen { get; private set; }
        public string ScanPath { get; set; }
        public bool IsOperational { get; private set; }
        public CommunicationAdapterSoltano CommunicationAdapterSoltano { get; }
        /// <summary>
        /// Read from the adapter on each access, so every request carries the adapter's current
        /// client handle.
        /// </summary>
        public uint ClientHandle => CommunicationAdapterSoltano.ClientHandle;
        public uint Handle { get; private set; }
		public ClientLog Log => CommunicationAdapterSoltano.Log;

        /// <summary>
        /// Open SOLTANO-Driver-Channel
        /// </summary>
        public void Open()
        {
			// Calling Open on an open channel does nothing, so no second channel, group or polling
			// thread is created.
			if (IsOpen == true)
				return;

			OpenChannelRequest request = new OpenChannelRequest {HandleClient = ClientHandle, IdDriver = Id};
			HandleResult result;
			CreateMonitoringGroupRequest monitorRequest;
			HandleResult monitorResult;

			// A service exception and a false Success flag are both logged with the driver id and
			// turned into a plain Exception with the same message, so callers cannot tell the two
			// apart.
			try {
                result = CommunicationAdapterSoltano.Service.OpenChannel(request);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
			}
			catch (Exception e) {
				this.Log.ROn?.Error2ClientLog("OpenChannel Exception - " + Id + Environment.NewLine + e?.ToString());
				throw new Exception("Error in OpenChannel");
			}
			if (result.Success == false) {
				this.Log.ROn?.Error2ClientLog("abort on OpenChannel error- " + Id + ", " + result.Error.ErrorCode.ToString());
				throw new Exception("Error in OpenChannel");
            }
			// The channel handle is kept for Scan, ScanExtended, ConfigureDevice and the final
			// CloseChannel request.
			this.Handle = result.Handle;

			// The group is requested with the client handle only, not the channel handle; the zero
			// refresh time is passed to the service as is.
			monitorRequest = new CreateMonitoringGroupRequest {HandleClient = ClientHandle, RefreshTime = 0 };
			try {
                monitorResult = CommunicationAdapterSoltano.Service.CreateMonitoringGroup(monitorRequest);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
			}
			catch (Exception e) {
				this.Log.ROn?.Error2ClientLog("CreateMonitoringGroup Exception - " + Environment.NewLine + e?.ToString());
				throw new Exception("Error in CreateMonitoringGroup");
			}
			if (monitorResult.Success == false) {
				this.Log.ROn?.Error2ClientLog("abort on CreateMonitoringGroup error- " + Id + ", " + monitorResult.Error.ErrorCode.ToString());
				throw new Exception("Error in CreateMonitoringGroup");
            }

            HandleGroup = monitorResult.Handle;

            // The update thread starts only after HandleGroup is set, because every poll uses that
            // group handle. IsOpen is set only now, so a failed open leaves the channel closed and
            // the update loop sees it open.
            IsOpen = true;
            updateThread = new Thread(UpdateItemsThread);
            updateThread.Start();
        }

        /// <summary>
        /// Close SOLTANO-Driver-Channel
        /// </summary>
        public void Close()
        {
			// Closing a closed channel returns at once, so Close may be called repeatedly.
			if (IsOpen == false)
				return;

            // Clearing IsOpen first ends the polling loop at its next condition check, before the
            // group it polls is closed.
            IsOpen = false;

            // Waits at most ten seconds for the current poll and its 250 ms sleep to finish; if
            // the thread is still running then, Close continues anyway.
            updateThread.Join(10000);

			CloseMonitoringGroupRequest request = new CloseMonitoringGroupRequest {HandleClient = ClientHandle, HandleGroup = HandleGroup};

			// If this call fails, the exception propagates before connections and the channel are
			// closed, and HandleGroup keeps its value.
			try {
                CommunicationAdapterSoltano.Service.CloseMonitoringGroup(request);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
			}
			catch (Exception e) {
				this.Log.ROn?.Error2ClientLog("CloseMonitoringGroup Exception - " + HandleGroup.ToString() + Environment.NewLine + e?.ToString());
				throw new Exception("Error in SOLTANO.CloseMonitoringGroup");
            }

            // Zero marks no group, which SuspendDataChange and ResumeDataChange check before
            // sending requests.
            HandleGroup = 0;

            // Every known connection is closed before the channel itself, but the connections stay
            // in the dictionary for a later Open.
            foreach (ConnectionSoltano connectionSoltano in Connections)
            {
                connectionSoltano.Close();
            }

			CloseChannelRequest closeChannelRequest = new CloseChannelRequest {HandleClient = ClientHandle, HandleChannel = Handle};

			try {
                CommunicationAdapterSoltano.Service.CloseChannel(closeChannelRequest);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
            }
			catch (Exception e) {
				this.Log.ROn?.Error2ClientLog("CloseChannel Exception - " + Handle.ToString() + Environment.NewLine + e?.ToString());
				throw new Exception("Error in SOLTANO.CloseChannel");
			}

			Handle = 0;
        }

        /// <summary>
        /// Updates IsOperational and notifies the adapter only on an actual change, so repeated
        /// reports of the same state fire no event.
        /// </summary>
        private void SetChannelState(bool isOperational)
        {
            if (IsOperational == isOperational)
                return;

            IsOperational = isOperational;
            CommunicationAdapterSoltano.FireChannelStateChanged(this);
        }


        /// <summary>
        /// A live view of the dictionary values, not a copy, so it reflects later Scan or
        /// CreateConnection calls and must not be enumerated while they run.
        /// </summary>
        public ICollection<ConnectionSoltano> Connections => connections.Values;
        /// <summary>
        /// Scan for connections and store the information in this object
        /// </summary>
        public void Scan()
        {
            // Scan on a closed channel only logs and returns; it neither throws nor changes the
            // known connections.
            if (IsOpen == false)
			{
				this.Log.ROn?.Error2ClientLog("channel not open - " + Handle.ToString());
                return;
            }

			ScanRequest scanReq = new ScanRequest {
					HandleClient = ClientHandle,
					HandleChannel = this.Handle,
					ConfigData = null
            };

			ScanResult scanRes;

            try {
                scanRes = CommunicationAdapterSoltano.Service.Scan(scanReq);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
			}
			catch (Exception e) {
				this.Log.ROn?.Error2ClientLog("Scan Exception - " + HandleGroup.ToString() + Environment.NewLine + e?.ToString());
				throw new Exception("Error in SOLTANO.Scan");
			}

			// Only unknown ids get a new ConnectionSoltano, so existing objects survive a rescan
			// and ids missing from the new result are kept; for example, with A and B known and a
			// scan returning B and C, the dictionary holds A, B and C.
			foreach (string connectionId in scanRes.AvailableConnections)
			{
				if (connections.ContainsKey(connectionId) == false)
					connections.Add(connectionId, new ConnectionSoltano(this, connectionId));
            }

            // The logged count is the number of ids the service reported, not the number newly
            // added.
            this.Log.RStd?.Message2ClientLog("leave, " + Id + ", " + Handle.ToString() + ", " + scanRes.AvailableConnections.Length.ToString());
        }

        public Collection<IDictionary<string, object>> ScanExtended()
        {
            Collection<IDictionary<string, object>> collection = new Collection<IDictionary<string, object>>();

            // A closed channel yields an empty collection rather than an exception.
            if (IsOpen == false)
            {
				this.Log.ROn?.Error2ClientLog("channel not open - " + Handle.ToString());
                return collection;
            }

			ScanRequest req = new ScanRequest {
					HandleClient = this.ClientHandle,
					HandleChannel = Handle,
					ConfigData = null
            };

			ScanResultExtended res;

            try
            {
                res = CommunicationAdapterSoltano.Service.ScanExtended(req);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
            }
            catch (Exception e)
            {
				this.Log.ROn?.Error2ClientLog("ScanExtended Exception - " + HandleGroup.ToString() + Environment.NewLine + e?.ToString());
                throw new Exception("Error in SOLTANO.ScanExtended");
            }

            int count = 0;

			// One property dictionary is added per scan entry, in the order the service returned
			// them; nothing is added to the connections dictionary.
			foreach (ScanResultEntry scanResultEntry in res.Entries) {
                count++;
                collection.Add(scanResultEntry.Items);
            }

            this.Log.RStd?.Message2ClientLog("leave, " + Id + ", " + Handle.ToString() + ", " + collection.Count.ToString());

            return collection;
        }

        public bool ConfigureDevice(IDictionary<string, object> configureRequest)
        {
            if (IsOpen == false)
			{
				this.Log.ROn?.Error2ClientLog("channel not open - " + Handle.ToString());
                return false;
            }

			ConfigureDeviceRequest req = new ConfigureDeviceRequest {
                    HandleClient = ClientHandle,
                    HandleChannel = Handle,
					ConfigData = new Dictionary<string, object>(configureRequest)
            };

			ServerResult res;

            try {
                res = CommunicationAdapterSoltano.Service.ConfigureDevice(req);
                CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
			}
			catch (Exception e) {
				this.Log.ROn?.Error2ClientLog("ConfigureDevice Exception - " + HandleGroup.ToString() + Environment.NewLine + e?.ToString());
				throw new Exception("Error in SOLTANO.ConfigureDevice");
			}

			this.Log.RStd?.Message2ClientLog("leave, " + Id + ", " + Handle.ToString() + ", " + res.Error.ErrorCode.ToString());

			// Returns the service's success flag; a false result does not throw, while a service
			// exception does.
			return res.Success;
        }

        /// <summary>
        /// Returns the existing connection for an id, so each id maps to at most one ConnectionSoltano.
        /// </summary>
        public ConnectionSoltano CreateConnection(string idConnection)
        {
			if (connections.TryGetValue(idConnection, out ConnectionSoltano connectionSoltano))
				return connectionSoltano;

			// A new connection is registered under the given id and returned without any service
			// call here.
			connectionSoltano = new ConnectionSoltano(this, idConnection);
            connections.Add(idConnection, connectionSoltano);

			return connectionSoltano;
        }

        public IEnumerable<ConnectionSoltano> CreateMultiConnections(IEnumerable<string> connectionIds)
        {
			// Copying the ids first enumerates the caller's sequence exactly once; a repeated id
			// yields the same ConnectionSoltano twice in the returned list.
			List<string> listOfIds = new List<string>(connectionIds);
			List<ConnectionSoltano> connectionLdds = new List<ConnectionSoltano>();

			foreach (string id in listOfIds)
			{
				ConnectionSoltano connectionSoltano = this.CreateConnection(id);
				connectionLdds.Add(connectionSoltano);
			}
			return connectionLdds;
        }

        public ConnectionSoltano GetConnectionByHandle(uint connectionHandle)
        {
			// Linear search over all connections, returning the first with the given handle, or
			// null if none matches.
			foreach (ConnectionSoltano connectionSoltano in Connections)
			{
				if (connectionSoltano.Handle == connectionHandle)
					return connectionSoltano;
			}
			return null;
        }

        public ConnectionSoltano GetConnectionById(string connectionId)
        {
			// Linear search using ordinal string equality on Id; returns null when no connection
			// matches.
			foreach (ConnectionSoltano connectionSoltano in Connections)
			{
				if (connectionSoltano.Id == connectionId)
					return connectionSoltano;
			}
			return null;
        }

		/// <summary>
		/// Returns a copy made under the lock, so the polling thread can iterate while other
		/// threads add or remove items.
		/// </summary>
		private List<ItemSoltano> Items {
			get {
				lock (items) {
					return new List<ItemSoltano>(items);
				}
			}
		}

		public IItem CreateItem(ItemDefinitionSoltano itemDefinition)
		{
			lock (items) {
				// The whole method holds the items lock, including the service call, so a polling
				// snapshot taken meanwhile waits and then sees the item with its handle already
				// set.
				ItemSoltano newItemSoltano = new ItemSoltano(itemDefinition);
				items.Add(newItemSoltano);

				// Inactive items are listed but not registered, so they get no monitoring handle
				// here and no values are matched to them.
				if (itemDefinition.IsActive == true) {
					AddMonitoringParameterRequest parameterRequest = new AddMonitoringParameterRequest {
						HandleClient = ClientHandle,
						HandleGroup = HandleGroup,
						MonitoringParameter = itemDefinition.ServiceParameter
					};
					HandleResult itemResult;

					try {
						itemResult = CommunicationAdapterSoltano.Service.AddMonitoringParameter(parameterRequest);
						CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
					}
					catch (Exception e) {
						string id = "Item:" + itemDefinition.ServiceParameter.HandleConnection.ToString() + "/pari" + itemDefinition.ServiceParameter.Index.ToString() + "s" + itemDefinition.ServiceParameter.SubIndex.ToString() + "d" + itemDefinition.ServiceParameter.DataType.ToString();
						this.Log.ROn?.Error2ClientLog("AddMonitoringParameter Exception - " + HandleGroup.ToString() + id + Environment.NewLine + e?.ToString());
						throw new Exception("Error in SOLTANO.AddMonitoringParameter");
					}

					// This handle is what UpdateItemsThread compares with each incoming
					// HandleMonitoringParameter, and what RemoveItem sends back to unregister.
					newItemSoltano.MonitoringHandle = itemResult.Handle;
					this.Log.RStd?.Message2ClientLog("leave, " + Id + ", " + HandleGroup.ToString() + ", " + itemDefinition.Id + ", " + newItemSoltano.MonitoringHandle.ToString() + ", " + items.Count.ToString());
				}
				return newItemSoltano;
			}
		}

		/// <summary>
		/// Parameters are compared by connection handle, index, subindex and data type rather than
		/// by reference, so a parameter echoed in a batch result can be matched to the one sent
		/// even when it is a different object.
		/// </summary>
		private static bool AreIdenticalParameters(Parameter p1, Parameter p2)
		{
			if (p1.HandleConnection != p2.HandleConnection)
				return false;

			if (p1.Index != p2.Index)
				return false;

			if (p1.SubIndex != p2.SubIndex)
				return false;

			if (p1.DataType != p2.DataType)
				return false;

			return true;
		}

		public List<IResult<IItemDefinition,ItemSoltano>> CreateItems(List<IItemDefinition> itemDefinitions)
		{
			lock (items) {
				List<IResult<IItemDefinition, ItemSoltano>> results = new List<IResult<IItemDefinition, ItemSoltano>>();
				// Active definitions are keyed by their service parameter so the batch result can
				// be matched back to the item; Dictionary.Add throws if the same key is added
				// twice.
				Dictionary<Parameter, ItemSoltano> activeParameters = new Dictionary<Parameter, ItemSoltano>();

				foreach (IItemDefinition itemDefinition in itemDefinitions) {
					ItemDefinitionSoltano itemDefinitionSoltano = (ItemDefinitionSoltano)itemDefinition;
					ItemSoltano item = new ItemSoltano(itemDefinitionSoltano);

					// Inactive items are listed and reported at once; active ones wait until the
					// batch registration returns a handle.
					if (itemDefinition.IsActive == true)
						activeParameters.Add(itemDefinitionSoltano.ServiceParameter, item);
					else {
						items.Add(item);
						results.Add(new Result<IItemDefinition, ItemSoltano>(itemDefinition, item, null));
					}
				}
				
				// All active parameters go out in one request, which is sent even when none are
				// active, with an empty array.
				Parameter[] parameters = activeParameters.Keys.ToArray();
				AddMonitoringParametersRequest parametersRequest = new AddMonitoringParametersRequest {
					HandleClient = ClientHandle,
					HandleGroup = HandleGroup,
					MonitoringParameters = parameters
				};
				AddMonitoringParametersResult itemsResult;

				try {
					itemsResult = CommunicationAdapterSoltano.Service.AddMonitoringParameters(parametersRequest);
					CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
				}
				catch (Exception e) {
					this.Log.ROn?.Error2ClientLog("AddMonitoringParameters Exception - " + HandleGroup.ToString() + ", " + activeParameters.Count.ToString() + Environment.NewLine + e?.ToString());
					throw new Exception("Error in SOLTANO.AddMonitoringParameters");
				}

				try {
					// Each active parameter is compared with every add result; an active
					// definition with no matching result is neither listed nor returned, and the
					// handle is taken from a match without checking that result's own success.
					foreach (Parameter activeParameter in activeParameters.Keys) {
						foreach (AddMonitoringParameterResult addResult in itemsResult.AddResults) {
							if (AreIdenticalParameters(activeParameter, addResult.Parameter) == true) {
								ItemSoltano activeItem = activeParameters[activeParameter];
								activeItem.MonitoringHandle = addResult.Handle;

								items.Add(activeItem);
								results.Add(new Result<IItemDefinition, ItemSoltano>(activeItem.ItemDefinitionSoltano, activeItem, null));
							}
						}
					}
				}
				catch (Exception e) {
					this.Log.ROn?.Error2ClientLog(e.ToString());
					throw;
				}
				// Results list inactive items first in input order, then active items in the
				// dictionary's key order.
				this.Log.RStd?.Message2ClientLog("leave, " + Id + ", " + HandleGroup.ToString() + ", " + itemDefinitions.Count.ToString() + ", " + activeParameters.Count.ToString() + ", " + items.Count.ToString());
				return results;
			}
		}

		public void RemoveItem(ItemSoltano item)
		{
			lock (items) {
				items.Remove(item);

				// A zero handle is taken to mean the item was never registered, so no request is
				// sent for it.
				if (item.MonitoringHandle != 0) {
					RemoveMonitoringParameterRequest parameterRequest = new RemoveMonitoringParameterRequest {
						HandleClient = ClientHandle,
						HandleGroup = HandleGroup,
						HandleMonitoringParameter = item.MonitoringHandle
					};

					try {
						CommunicationAdapterSoltano.Service.RemoveMonitoringParameter(parameterRequest);
						CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
					}
					catch (Exception e) {
						string id = "Item:" + item.ItemDefinitionSoltano.ServiceParameter.HandleConnection.ToString() + "/pari" + item.ItemDefinitionSoltano.ServiceParameter.Index.ToString() + "s" + item.ItemDefinitionSoltano.ServiceParameter.SubIndex.ToString() + "d" + item.ItemDefinitionSoltano.ServiceParameter.DataType.ToString() + " ";
						this.Log.ROn?.Error2ClientLog("RemoveMonitoringParameter Exception -" + HandleGroup.ToString() + id + Environment.NewLine + e?.ToString());
						throw new Exception("Error in SOLTANO.RemoveMonitoringParameter");
					}

					items.Remove(item);
					// Resetting the handle marks the item unregistered, so a later RemoveItem
					// sends no request and polled values no longer match it.
					item.MonitoringHandle = 0;
					this.Log.RStd?.Message2ClientLog("leave, " + items.Count.ToString());
				}
			}
		}

		public Lanrovel.Engineering.ReadOnlyCollection<IResult<IItem,bool>> RemoveItems(List<IItem> itemsToRemove)
		{
			lock (items) {
				// One handle per item, in input order, all sent in a single request; each item is
				// cast to ItemSoltano, so any other IItem implementation throws
				// InvalidCastException.
				List<uint> handles = new List<uint>();
				foreach (IItem iItem in itemsToRemove) {
					handles.Add(((ItemSoltano)iItem).MonitoringHandle);
				}
				RemoveMonitoringParametersRequest request = new RemoveMonitoringParametersRequest {
					HandleClient = ClientHandle,
					HandleGroup = HandleGroup,
					HandleMonitoringParameters = handles.ToArray()
				};
				RemoveMonitoringParametersResult result;

				try {
					result = CommunicationAdapterSoltano.Service.RemoveMonitoringParameters(request);
					CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
				}
				catch (Exception e) {
					this.Log.ROn?.Error2ClientLog("RemoveMonitoringParameters Exception - " + HandleGroup.ToString() + ", " + itemsToRemove.Count.ToString() + Environment.NewLine + e?.ToString());
					// Each item is logged with its parameter fields before the generic exception
					// is thrown, and the items list is left unchanged.
					foreach (ItemSoltano item in itemsToRemove) {
						this.Log.ROn?.Error2ClientLog("RemoveMonitoringParameters Exception - Item: " + item.ItemDefinitionSoltano.ServiceParameter.HandleConnection.ToString() + "/pari" + item.ItemDefinitionSoltano.ServiceParameter.Index.ToString() + "s" + item.ItemDefinitionSoltano.ServiceParameter.SubIndex.ToString() + "d" + item.ItemDefinitionSoltano.ServiceParameter.DataType.ToString());
					}
					throw new Exception("Error in SOLTANO.RemoveMonitoringParameters");
				}

				List<IResult<IItem, bool>> dataItemResults = new List<IResult<IItem, bool>>();
				// On overall success each item is matched to the per-handle results by its
				// monitoring handle; a matched item is removed from the list and reported with
				// value true, carrying the per-handle error if that removal failed, while an
				// unmatched item gets no entry and stays listed.
				if (result.Success == true) {
					foreach (IItem item in itemsToRemove) {
						ItemSoltano itemSoltano = (ItemSoltano)item;
						foreach (RemoveMonitoringParameterResult removeResult in result.RemoveResults) {
							if (removeResult.Handle == itemSoltano.MonitoringHandle) {
								dataItemResults.Add(new Result<IItem, bool>(item, true, removeResult.Success == true ? null : removeResult.Error));
								items.Remove(itemSoltano);
							}
						}
						handles.Add(itemSoltano.MonitoringHandle);
					}
				}
				else {
					// On overall failure every item is reported with value false and the overall
					// error, and none is removed from the list.
					foreach (IItem item in itemsToRemove) {
						dataItemResults.Add(new Result<IItem, bool>(item, false, result.Error));
					}
				}
				this.Log.RStd?.Message2ClientLog("leave, " + handles.Count.ToString() + ", " + items.Count.ToString());
				return new Lanrovel.Engineering.ReadOnlyCollection<IResult<IItem, bool>>(dataItemResults);
			}
		}

		/// <summary>
		/// Zero means no monitoring group; set by Open, cleared by Close, and sent with every item
		/// request.
		/// </summary>
		private uint HandleGroup { get; set; }

		/// <summary>
		/// Appends one batch of a poll to the collected values and folds its error code into the
		/// running error.
		/// </summary>
		private void ConcatMonitoringResult(List<MonitoringParameterResult> totalResults, ref Error error, MonitoringResult newResult)
		{
			// The first batch sets the running error directly, whatever its code.
			if (totalResults.Count == 0)
			{
				error = newResult.Error; 
			}
			else 
			{
				switch (newResult.Error.ErrorCode)
				{
					// A later batch without an error leaves the running error unchanged.
					case 0:
					{
						break;
					}
					// Example: a first batch with code 0 followed by an EE415Ok batch gives
					// EE4093202 with class 0x1000, while EE415Ok followed by EE415Ok stays
					// EE415Ok.
					case EE415Ok:
					{
						if (error.ErrorCode != EE415Ok)
						{
							error.ErrorCode = EE4093202;
							error.ErrorClass = 0x1000;
						}
						break;
					}
					// Any other code, EE4093202 included, replaces the running error with the
					// batch's own error.
					case EE4093202:
					{
						error = newResult.Error;
						break;
					}
					default:
					{
						error = newResult.Error;
						break;
					}
				}
			}
			// Values are appended after the error is merged, in batch order.
			totalResults.AddRange(newResult.MonitoringResults);
		}

		/// <summary>
		/// Polls the monitoring group about every 250 ms plus call time while the channel is open
		/// and operational, and delivers the collected values through the adapter's data-change
		/// event.
		/// </summary>
		private void UpdateItemsThread() {
			while ((IsOpen == true) && (IsOperational == true))
			{
				try
				{
					this.Log.RStd?.Message2ClientLog("loop, " + HandleGroup.ToString());
					GetMonitoringUpdatesRequest request = new GetMonitoringUpdatesRequest
					{
						HandleClient = ClientHandle,
						HandleGroup = this.HandleGroup
					};

					// Reused for every overrun follow-up within this poll; PreRxItemsCnt tells the
					// service how many values of this poll were already received.
					GetMonitoringUpdatesOverrunDataRequestWithPreRxItemsCnt requestOverrunData = new GetMonitoringUpdatesOverrunDataRequestWithPreRxItemsCnt
					{
						HandleClient = request.HandleClient,
						HandleGroup = request.HandleGroup,
						PreRxItemsCnt = 0
					};

					List<MonitoringParameterResult> valuesOverall = new List<MonitoringParameterResult>();
					Error errorOverall = new Error();

					MonitoringResultWithOverrun result = new MonitoringResultWithOverrun();
					try {
						result = CommunicationAdapterSoltano.Service.GetMonitoringUpdatesWithOverrun(request);
						// Follow-up requests are made only when the first call returned values.
						if ((result.MonitoringResults != null) && (result.MonitoringResults.Length > 0)) {
							this.ConcatMonitoringResult(valuesOverall, ref errorOverall, result);
							while (result.DataOverrun) {
								// Example: a first batch of 100 values with DataOverrun set asks
								// for more with PreRxItemsCnt 100; a second batch of 50, still
								// overrun, raises it to 150.
								requestOverrunData.PreRxItemsCnt += result.MonitoringResults.Length;
								result = CommunicationAdapterSoltano.Service.GetMonitoringUpdatesOverrunDataWithOverrun(requestOverrunData);
								this.ConcatMonitoringResult(valuesOverall, ref errorOverall, result);
							}
						}
						// The lifetime event is signalled only when the whole poll, overrun
						// follow-ups included, succeeded.
						CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
					}
					catch (Exception e) {
						this.Log.ROn?.Error2ClientLog("GetMonitoringUpdates Exception - " + HandleGroup.ToString() + Environment.NewLine + e?.ToString());
						// A failed poll reports the channel non-operational and drops any partial
						// values; the following SetChannelState(true) then reports it operational
						// again in the same pass, so the loop keeps running.
						SetChannelState(false);
						valuesOverall.Clear();
					}

					if (result.MonitoringResults != null)
						this.Log.RStd?.Message2ClientLog("complete, " + HandleGroup.ToString() + ", " + result.MonitoringResults.Length.ToString());
					else
						this.Log.RStd?.Message2ClientLog("no result, " + HandleGroup.ToString());

					SetChannelState(true);
					bool data = false;
					if (valuesOverall.Count > 0)
					{
						switch (errorOverall.ErrorCode)
						{
							case 0:
							case EE415Ok:
							case EE4093202:
							{
								data = true;
								break;
							}
							default:
							{
								data = true;
								break;
							}
						}

						if (data == true)
						{
							List<IResult<IItem, object>> dataItemResults = new List<IResult<IItem, object>>();
							// Each value goes to the first item whose monitoring handle matches,
							// and values with no matching item are dropped; Items is copied again,
							// under the lock, for every value.
							foreach (MonitoringParameterResult monitoringParameterResult in valuesOverall) {
								foreach (ItemSoltano itemSoltano in Items) {
									if (itemSoltano.MonitoringHandle == monitoringParameterResult.HandleMonitoringParameter) {
										// Each result carries the value converted by the item's
										// definition and the error object the adapter derives from
										// that single value's result.
										dataItemResults.Add(new Result<IItem, object>(itemSoltano, itemSoltano.ItemDefinitionSoltano.ConvertDataType(monitoringParameterResult.Value), CommunicationAdapterSoltano.GetErrorObject(monitoringParameterResult)));
										break;
									}
								}
							}
							// Raised whenever values were collected, even if none matched an item
							// and the list is empty.
							CommunicationAdapterSoltano.FireOnDataChange(this, dataItemResults);
						}
					}
				}
				catch (Exception)
				{
					// An exception outside the service call reports the channel non-operational,
					// and the loop condition then ends the thread.
					SetChannelState(false);
				}
				Thread.Sleep(250);
			}
		}

		/// <summary>
		/// Sets the monitoring group inactive on the service; the polling thread keeps polling.
		/// </summary>
		public void SuspendDataChange()
		{
			// Without a group there is nothing to suspend, so the call does nothing before Open or
			// after Close.
			if (HandleGroup != 0) {
				SetMonitoringGroupStateRequest setMonitoringGroupStateRequest = new SetMonitoringGroupStateRequest {
					HandleClient = ClientHandle,
					HandleGroup = HandleGroup,
					IsActive = false
				};

				try
				{
					CommunicationAdapterSoltano.Service.SetMonitoringGroupState(setMonitoringGroupStateRequest);
					CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
				}
				catch (Exception e)
				{
					// Unlike most service calls here, a failure is only logged, so callers are not
					// interrupted.
					this.Log.ROn?.Error2ClientLog("SetMonitoringGroupState Exception - " + HandleGroup.ToString() + " " + false + " " + e?.ToString());
				}
			}
		}

		/// <summary>
		/// Counterpart of SuspendDataChange that sets the group active again; it too does nothing
		/// without a group and only logs failures.
		/// </summary>
		public void ResumeDataChange()
		{
			if (HandleGroup != 0) {
				SetMonitoringGroupStateRequest setMonitoringGroupStateRequest = new SetMonitoringGroupStateRequest {
					HandleClient = ClientHandle,
					HandleGroup = HandleGroup,
					IsActive = true
				};
				try {
					CommunicationAdapterSoltano.Service.SetMonitoringGroupState(setMonitoringGroupStateRequest);
					CommunicationAdapterSoltano.RefreshLifetimeEvent.Set();
				}
				catch (Exception e) {
					this.Log.ROn?.Error2ClientLog("SetMonitoringGroupState Exception - " + HandleGroup.ToString() + " " + true + " " + e?.ToString());
				}
			}
		}
    }
}
