using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;

using Lanrovel.Adapters.Communication.SOLTANO.ServiceReference;
using Lanrovel.Engineering;
using Lanrovel.Engineering.AddOns;
using Lanrovel.Model.Communication;

using Error = Lanrovel.Adapters.Communication.SOLTANO.ServiceReference.Error;

using ISoltanoService = Lanrovel.Adapters.Communication.SOLTANO.ServiceReference.ISoltanoService;
using ISoltanoServiceDebug = Lanrovel.Adapters.Communication.SOLTANO.ServiceReference.ISoltanoServiceDebug;
using Parameter = Lanrovel.Adapters.Communication.SOLTANO.ServiceReference.Parameter;

using System.ServiceProcess;

namespace Lanrovel.Adapters.Communication.SOLTANO
{
	public class CommunicationAdapterSoltano : ICommunicationAdapter
	{
		private readonly ITracing _tracing;
		/// <summary>
		/// Lifetime requested in RegisterClientRequest.TimeoutLifetime; the refresh thread has to
		/// reach the service again well inside it.
		/// </summary>
		private const uint ClientLifetimeTimeout = 60000;
		private const int ClientLifetimeRefreshLimit = 30000; // refresh at 30 seconds, need to be half of the ClientLifetimeTimeout value
		/// <summary>
		/// Starts signaled. Service calls Set it to tell the refresh thread the registration was
		/// just used; because it auto-resets, several Sets between two waits count as a single
		/// wakeup and simply restart the idle wait.
		/// </summary>
		public AutoResetEvent RefreshLifetimeEvent { get; } = new AutoResetEvent(true);
		/// <summary>
		/// Ends the refresh loop; set by ShutDown before unregistering and by the thread itself
		/// when a ClientLifetime call throws.
		/// </summary>
		private bool _terminateRefreshLifetimeThread;

		/// <summary>
		/// Copied into MaxBufferSize and MaxReceivedMessageSize of the pipe binding and reused by
		/// the block writes as the serialized-size threshold for splitting a request.
		/// </summary>
		private readonly int bindingBufferSize;
		/// <summary>
		/// Instance field initializer, so the XML config is read again for every new adapter; 100
		/// when the file or attribute is missing or unreadable. Sets the segment size of the block
		/// reads.
		/// </summary>
		private readonly int _maxItemsPerRequest = ReadMaxItemsPerRequestFromConfig(100);
		/// <summary>
		/// Created by a constructor once registration succeeded; every logging call goes through ?.
		/// on RStd or ROn, so a null value of either just skips that message.
		/// </summary>
		public ClientLog Log = null;


		/// <summary>
		/// Thread body started by the constructors. Each pass waits up to
		/// ClientLifetimeRefreshLimit ms: if the event is signaled in time, another call just used
		/// the registration and continue jumps straight to the while check and back into waiting.
		/// Only a full idle period without any Set leads to a ClientLifetime request carrying the
		/// current ClientHandle.
		/// </summary>
		private void RefreshClientLifetimeThread(object dummy)
		{
			do
			{
				if (RefreshLifetimeEvent.WaitOne(ClientLifetimeRefreshLimit)) continue;
				try
				{
					Log.RStd?.Message2ClientLog("ClientLifetime on Idle", "RefreshClientLifetimeThread");
					var timeOut = new ClientLifetimeRequest { HandleClient = ClientHandle };
					Service.ClientLifetime(timeOut);
				}
				catch (Exception)
				{
					/* In case the client lifetime refresh fails, finish the thread. */
					_terminateRefreshLifetimeThread = true;
				}
			}
			while (!_terminateRefreshLifetimeThread);
		}

		/// <summary>
		/// Filled by SearchAvailableChannels and emptied by ShutDown. Also the lock object for
		/// those two methods and for SuspendDataChange and ResumeDataChange; GetConnectionById and
		/// GetConnectionByHandle walk it without taking the lock.
		/// </summary>
		private readonly List<ChannelSoltano> _channels = new List<ChannelSoltano>();

		/// <summary>
		/// Order matters: the service must be running before the proxies are used, RegisterClient
		/// must succeed before ClientHandle exists, and the refresh thread and ClientLog are
		/// created only once the handle is known. If StartService fails the constructor returns
		/// early with no proxies and ClientHandle 0; a throwing or unsuccessful RegisterClient
		/// raises InvalidOperationException, without keeping the original exception.
		/// </summary>
		public CommunicationAdapterSoltano()
		{
			_tracing = SystemManager.GetTracing(this);

			if (StartService("LDirectDriver") == false) {
				_tracing.Error("SOLTANO service not started");
				return;
			}

			NetNamedPipeBinding binding = new NetNamedPipeBinding();

			EndpointAddress endpoint = new EndpointAddress("net.pipe://localhost/SOLTANOService");
			// Default 65536 bytes unless Soltano.Service.xml sets MaxReceiveSize; both proxies
			// share this binding, so the limit applies to the regular and the debug contract
			// alike.
			bindingBufferSize = ReadBindingBufferSizeFromConfig(65536);
			binding.MaxBufferSize = bindingBufferSize;
			binding.MaxReceivedMessageSize = bindingBufferSize;

			var factory = new ChannelFactory<ISoltanoService>(binding, endpoint);
			Service = factory.CreateChannel();

			var factoryDebug = new ChannelFactory<ISoltanoServiceDebug>(binding, endpoint);
			ServiceDebug = factoryDebug.CreateChannel();

			var processName = Process.GetCurrentProcess().ProcessName;
			// Process name plus a new GUID, for example "Host-<guid>", so two adapter instances in
			// one process still register as different clients.
			var clientId = processName + "-" + Guid.NewGuid();

			var request = new RegisterClientRequest { ClientId = clientId, TimeoutLifetime = ClientLifetimeTimeout };
			HandleResult resultRegisterClient;
			try {
				resultRegisterClient = Service.RegisterClient(request);
				// The event is already signaled from construction; the refresh thread's first
				// WaitOne consumes the signal and returns at once, so the first ClientLifetime
				// request comes one full idle period after the thread starts.
				RefreshLifetimeEvent.Set();
			} catch (Exception) {
				 throw new InvalidOperationException("Error at Soltano.RegisterClient");
			}

			if (resultRegisterClient.Success == false) {
				 throw new InvalidOperationException("Error at Soltano.RegisterClient");
			}

			ClientHandle = resultRegisterClient.Handle;

			// IsBackground is left false, so this thread runs, and keeps the process alive, until
			// ShutDown or a failed refresh ends its loop. Thread.Sleep(0) afterwards gives up the
			// rest of the current time slice.
			var thread = new Thread(RefreshClientLifetimeThread) { Priority = ThreadPriority.BelowNormal };
			thread.Start(ClientLifetimeRefreshLimit);
			Thread.Sleep(0);

			// ClientLog needs the handle and the debug proxy, which is why it is created only
			// after registration.
			Log = new ClientLog(ClientHandle, ServiceDebug);

			Log.RStd?.Message2ClientLog("new client, " + Version());
			Log.RStd?.Message2ClientLog("NetNamedPipeBinding - net.pipe://localhost/SOLTANOService" + " - " + bindingBufferSize.ToString("X"));

			// Sends the same version text to the service as client info through the debug
			// contract.
			ServiceDebug.SetClientInfo(new SetClientInfoRequest { HandleClient = ClientHandle, Info = Version() });
		}

		/// <summary>
		/// Same sequence as the parameterless constructor, but only when the development add-on is
		/// installed; otherwise it returns before any service work, leaving Service, ServiceDebug
		/// and Log null and ClientHandle 0. Only the wording of the first log line differs.
		/// </summary>
		public CommunicationAdapterSoltano(bool test)
		{
			_tracing = SystemManager.GetTracing(this);

			if (AddOnManager.IsInstalled(AddOns.LanrovelDevelopment)== false)
				return;

			if (StartService("LDirectDriver")== false) {
				_tracing.Error("SOLTANO service not started");
				return;
			}

			NetNamedPipeBinding binding = new NetNamedPipeBinding();
			EndpointAddress endpoint = new EndpointAddress("net.pipe://localhost/SOLTANOService");

			bindingBufferSize = ReadBindingBufferSizeFromConfig(65536);
			binding.MaxBufferSize = bindingBufferSize;
			binding.MaxReceivedMessageSize = bindingBufferSize;

			var factory = new ChannelFactory<ISoltanoService>(binding, endpoint);
			Service = factory.CreateChannel();

			var factoryDebug = new ChannelFactory<ISoltanoServiceDebug>(binding, endpoint);
			ServiceDebug = factoryDebug.CreateChannel();

			var processName = Process.GetCurrentProcess().ProcessName;
			var clientId = processName + "-" + Guid.NewGuid();

			var request = new RegisterClientRequest { ClientId = clientId, TimeoutLifetime = ClientLifetimeTimeout };
			HandleResult resultRegisterClient;
			try {
				resultRegisterClient = Service.RegisterClient(request);
				RefreshLifetimeEvent.Set();
			} catch (Exception) {
				throw new InvalidOperationException("Error at Soltano.RegisterClient");
			}

			if (resultRegisterClient.Success == false) {
				throw new InvalidOperationException("Error at Soltano.RegisterClient");
			}

			ClientHandle = resultRegisterClient.Handle;

			var thread = new Thread(RefreshClientLifetimeThread) { Priority = ThreadPriority.BelowNormal };
			thread.Start(ClientLifetimeRefreshLimit);
			Thread.Sleep(0);

			Log = new ClientLog(ClientHandle, ServiceDebug);

			Log.RStd?.Message2ClientLog("Client: " + Version());
			Log.RStd?.Message2ClientLog("NetNamedPipeBinding - net.pipe://localhost/SOLTANOService" + " - " + bindingBufferSize.ToString("X"));

			SetClientInfoRequest request2 = new SetClientInfoRequest { HandleClient = ClientHandle, Info = Version() };
			ServiceDebug.SetClientInfo(request2);
		}

		/// <summary>
		/// Unregisters on garbage collection only if ShutDown has not already reset ClientHandle to
		/// 0. It runs on the finalizer thread, so ShutDown's channel closing and service call
		/// happen there.
		/// </summary>
		~CommunicationAdapterSoltano()
		{
			if(ClientHandle != 0)
				ShutDown();
		}

		/// <summary>
		/// Starts the named Windows service only from Stopped or StopPending and waits up to 20
		/// seconds for Running. A timeout or any other ServiceController exception is traced and
		/// gives false. Other states such as StartPending or Paused are not acted on; the result is
		/// true only when the final status read is Running.
		/// </summary>
		public bool StartService(string name)
		{
			ServiceController serviceController = new ServiceController(name);
			try {
				if ((serviceController.Status == ServiceControllerStatus.Stopped) || (serviceController.Status == ServiceControllerStatus.StopPending)) {
					serviceController.Start();
					serviceController.WaitForStatus(ServiceControllerStatus.Running, System.TimeSpan.FromSeconds(20));
				}

			} catch (Exception ex) {
				_tracing.Exception(ex);
				return false;
			}

			if (serviceController.Status == ServiceControllerStatus.Running) {
				return true;
			}

			return false;
		}


		public event EventHandler<ChannelEventArgs> ChannelStateChanged;

		/// <summary>
		/// Raised through FireOnDataChange; ChannelStateChanged above is raised through
		/// FireChannelStateChanged.
		/// </summary>
		public event EventHandler<OnDataChangeEventArgs> OnDataChange;

		/// <summary>
		/// Returns a read-only view over the shared list itself, not a copy, so a later ShutDown
		/// clearing the list shows through it. Any exception, including one from
		/// GetAvailableDrivers, is logged and traced and yields null rather than an empty
		/// collection; a null AvailableDrivers array yields an empty one.
		/// </summary>
		public ReadOnlyCollection<IChannel> SearchAvailableChannels()
		{
			try {
				lock (_channels) {
					// The driver list is fetched only once. Later calls return the cached
					// ChannelSoltano objects until ShutDown clears the list.
					if (_channels.Count == 0) {
						var drivers = new GetAvailableDriversRequest { HandleClient = ClientHandle };
						var driversResult = Service.GetAvailableDrivers(drivers);
						RefreshLifetimeEvent.Set();

						if (driversResult.AvailableDrivers != null) {
							foreach (var driverName in driversResult.AvailableDrivers) {
								_channels.Add(new ChannelSoltano(this, driverName));
							}
						}
					}

					Log.RStd?.Message2ClientLog("leave, " + _channels.Count);
					return new ReadOnlyCollection<IChannel>(_channels);
				}
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);
				return null;
			}
		}

		/// <summary>
		/// A channel not created by this adapter fails the cast; that InvalidCastException, like
		/// any from ChannelSoltano.Open, is caught and returned as a false result carrying the
		/// exception.
		/// </summary>
		public IResult<IChannel, bool> Open(IChannel channel)
		{
			Log.RStd?.Message2ClientLog("enter, Channel: " + channel.Id);
			try {
				var channelSoltano = (ChannelSoltano)channel;

				channelSoltano.Open();

				Log.RStd?.Message2ClientLog("leave, Channel: " + channel.Id + ", " + channelSoltano.Name);
				return new Result<IChannel, bool>(channel, true);
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog(ex.ToString());

	            _tracing.Exception(ex);
	            return new Result<IChannel, bool>(channel, false, ex);
			}
		}

	    /// <summary>
	    /// Errors are only logged and traced; the caller gets no indication that closing failed.
	    /// </summary>
	    public void Close(IChannel channel)
		{
			Log.RStd?.Message2ClientLog("enter, Channel: " + channel.Name);

			try {
				var channelSoltano = (ChannelSoltano)channel;

				channelSoltano.Close();

				Log.RStd?.Message2ClientLog("leave, Channel: " + channel.Name);
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);
			}
	    }

	    /// <summary>
	    /// Scans the channel, then keeps only the connections that Open(IConnection) succeeds on.
	    /// Connections are keyed by Id, so two with the same Id make Dictionary.Add throw and the
	    /// whole call returns an empty collection. The opens done for checking are not undone here.
	    /// Example: the scan finds A, B and C and B fails to open; the result holds A and C.
	    /// </summary>
	    public ReadOnlyCollection<IConnection> SearchAvailableConnections(IChannel channel)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name);

			var mapIdToConnection = new Dictionary<string, IConnection>();
			try
			{
				var channelSoltano = (ChannelSoltano)channel;

				channelSoltano.Scan();
				foreach (var connection in channelSoltano.Connections)
				{
					mapIdToConnection.Add(connection.Id, connection);
				}

				// verifiy
				var listToBeDeleted = new List<string>();
				// Failures are collected first and removed afterwards because a Dictionary may not
				// be modified while it is being enumerated.
				foreach (var itemOfMap in mapIdToConnection)
				{
					if (!VerifyConnection(itemOfMap.Value))
					{
						Log.RStd?.Message2ClientLog("remove, " + itemOfMap.Key);

						listToBeDeleted.Add(itemOfMap.Key);
					}
				}

				foreach (var connectionId in listToBeDeleted)
				{
					mapIdToConnection.Remove(connectionId);
				}

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + mapIdToConnection.Count());
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);

				return new ReadOnlyCollection<IConnection>(new IConnection[0]);
			}

			return new ReadOnlyCollection<IConnection>(mapIdToConnection.Values);
		}

		/// <summary>
		/// The IConnection argument selects the Open(IConnection) overload, so checking means a
		/// real open request; its bool result object is the verdict.
		/// </summary>
		private bool VerifyConnection(IConnection connection)
		{
			var result = Open(connection);
			return result.ResultObject;
		}

		/// <summary>
		/// On any exception the initially empty collection is returned, so callers cannot tell a
		/// failure from a scan that found nothing.
		/// </summary>
		public ReadOnlyCollection<IDictionary<string, object>> ScanExtended(IChannel channel)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name);

			var itemDescriptionsCollection = new System.Collections.ObjectModel.Collection<IDictionary<string, object>>();
			try
			{
				var channelSoltano = (ChannelSoltano)channel;

				itemDescriptionsCollection = channelSoltano.ScanExtended();

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + channelSoltano.Connections.Count);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);
			}

			return new ReadOnlyCollection<IDictionary<string, object>>(itemDescriptionsCollection);
		}

		/// <summary>
		/// Exceptions, including a failed cast, give false, the same as a rejected configuration.
		/// </summary>
		public bool ConfigureDevice(IChannel channel, IDictionary<string, object> configureRequest)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name);

			try
			{
				var channelSoltano = (ChannelSoltano)channel;

				var configResult = channelSoltano.ConfigureDevice(configureRequest);

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + configResult.ToString());

				return configResult;
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);
				return false;
			}
		}

		/// <summary>
		/// Rewrites ids in the EPL form before delegating. Example: "EPL:/1_2_3/" loses "EPL:/" to
		/// give "1_2_3/", loses the slash to give "1_2_3" and becomes "1.2.3". The test is
		/// Contains("EPL"), so any id holding that text anywhere gets the slash and underscore
		/// rewrites too. connectionId must not be null, since Contains runs before the try block.
		/// </summary>
		public IResult<IChannel, IConnection> CreateConnection(IChannel channel, string connectionId)
		{
			/* Fix connectionId into SOLTANO format */
			if (connectionId.Contains("EPL")) {
				/* strip the "EPL:/" prefix and the slashes */
				var sbConnectionId = new StringBuilder(connectionId);
				sbConnectionId.Replace("EPL:/", "");
				sbConnectionId.Replace("/", "");

				/* underscores become dots */
				sbConnectionId.Replace('_','.');
				connectionId = sbConnectionId.ToString();
			}

			try
			{
				var channelSoltano = (ChannelSoltano)channel;

				var connection = channelSoltano.CreateConnection(connectionId);

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + connectionId);

				return new Result<IChannel, IConnection>(channel, connection);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);
				return new Result<IChannel, IConnection>(channel, null, ex);
			}
		}

		/// <summary>
		/// Unlike the single version there is no try block: cast failures and exceptions from
		/// ChannelSoltano.CreateMultiConnections reach the caller. Each returned connection gets a
		/// result with no error and the outer result is true. connectionIds is enumerated again by
		/// every Count(), so a lazily computed sequence is evaluated each time.
		/// </summary>
		public IResult<IEnumerable<IResult<IChannel, IConnection>>, bool> CreateMultiConnections(IChannel channel,
			IEnumerable<string> connectionIds)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + connectionIds.Count());

			var channelSoltano = (ChannelSoltano)channel;
			var connections = channelSoltano.CreateMultiConnections(connectionIds);
			var results = new List<IResult<IChannel, IConnection>>();
			foreach (var connection in connections)
				results.Add(new Result<IChannel, IConnection>(channel, connection, null));

			Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + connectionIds.Count());

			return new Result<IEnumerable<IResult<IChannel, IConnection>>, bool>(results, true);
		}

		/// <summary>
		/// Failures carry ex.HResult as the error rather than the exception object, unlike the
		/// channel overload.
		/// </summary>
		public IResult<IConnection, bool> Open(IConnection connection)
		{
			Log.RStd?.Message2ClientLog("enter, Connection: " + connection.Id);

			try
			{
				var connectionSoltano = (ConnectionSoltano)connection;
				var openResult = connectionSoltano.Open();

				Log.RStd?.Message2ClientLog("leave, Connection: " + connection.Id + ", result: " + openResult);

				return new Result<IConnection, bool>(connection, openResult);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);

				return new Result<IConnection, bool>(connection, false, ex.HResult);
			}
		}

		/// <summary>
		/// Linear search across all channels; the first channel that knows the id wins and null
		/// means none does. Used to map per-connection service replies back to their objects.
		/// </summary>
		private ConnectionSoltano GetConnectionById(string connectionId)
		{
			foreach (var channelSoltano in _channels)
			{
				var connectionSoltano = channelSoltano.GetConnectionById(connectionId);
				if(connectionSoltano != null)
					return connectionSoltano;
			}

			return null;
		}

		/// <summary>
		/// Opens all not-yet-open connections with one OpenConnections request. Already open ones
		/// get an immediate true result with code 0xDDB10201 and are not sent; if nothing needs
		/// opening the call returns true with 0xDDB1020D. Each single reply is mapped back by
		/// connection id: success sets IsOpen and the new Handle, failure records its code. The
		/// outer result is false when any open failed.
		/// </summary>
		public IResult<IEnumerable<IResult<IConnection, bool>>, bool> OpenMultiConnections(IEnumerable<IConnection> connections)

		{
			Log.RStd?.Message2ClientLog("enter, " + connections.Count());
			RefreshLifetimeEvent.Set();

			try {
				var openRequests = new List<OpenConnectionRequest>();
				int openRequestCount = 0;
				int openSuccessCount = 0;
				var results = new List<IResult<IConnection, bool>>();

				foreach (IConnection c in connections) {
					if (c.IsOpen)
						results.Add(new Result<IConnection, bool>(c, true, 0xDDB10201));
					else {
						/* might not scale */
						ConnectionSoltano connection = (ConnectionSoltano)c;
						var openRequest = new OpenConnectionRequest {
							HandleClient = ClientHandle,
							HandleChannel = connection.ChannelSoltano.Handle,
							IdConnection = connection.Id
						};
						openRequests.Add(openRequest);
						openRequestCount++;
					}
				}

				if (openRequestCount == 0) {
					Log.RStd?.Message2ClientLog("leave, " + connections.Count() + ", newCnt:0, res:" + 0xDDB1020D);
					return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, true, 0xDDB1020D);
				}

				var openConnectionsRequest = new OpenConnectionsRequest {
					HandleClient = ClientHandle,
					ConnRequests = openRequests.ToArray()
				};

				var openConnectionsResult = Service.OpenConnections(openConnectionsRequest);

				uint errorCode = 0;
				// results holds the already open connections first, then the others in the order
				// the service returns them, not in input order.
				foreach (var openSingleConnectionResult in openConnectionsResult.SingleConnectionResults) {
					var connection = GetConnectionById(openSingleConnectionResult.Request.IdConnection);
					if (openSingleConnectionResult.Success == true) {
						connection.IsOpen = true;
						connection.Handle = openSingleConnectionResult.Handle;
						results.Add(new Result<IConnection, bool>(connection, true));
						openSuccessCount++;
					} else {
						results.Add(new Result<IConnection, bool>(connection, false, openSingleConnectionResult.Error.ErrorCode));
						// Example of the code aggregation below: failures with codes X and X leave
						// X; failures X, Y, X end at 0xDDB20200, which no later code replaces.
						if (errorCode == 0)
							errorCode = openSingleConnectionResult.Error.ErrorCode;
						/* aggregate multiple errors to a single generic */
						else if ((errorCode != 0xDDB20200) && (errorCode != openSingleConnectionResult.Error.ErrorCode))
							errorCode = 0xDDB20200;
					}
				}
				Log.RStd?.Message2ClientLog("leave, " + connections.Count() + ", new:" + openRequestCount + ", opened:" + openSuccessCount + ", res:" + errorCode);

				if(errorCode != 0)
					return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, false, errorCode);

				return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(results, true);
			} catch (Exception ex) {
				Console.WriteLine(ex);

				Log.ROn?.Error2ClientLog(ex.ToString());
				var ret = new List<IResult<IConnection, bool>>();

				foreach (IConnection c in connections) {
					ret.Add(new Result<IConnection, bool>(c, false, ex.HResult));
				}

				return new Result<IEnumerable<IResult<IConnection, bool>>, bool>(ret, false, ex.HResult);
			}
		}

	    /// <summary>
	    /// Same pattern as Close(IChannel): errors are only logged and traced.
	    /// </summary>
	    public void Close(IConnection connection)
		{
			Log.RStd?.Message2ClientLog("enter, connection: " + connection.Id);

			try
			{
				var connectionSoltano = (ConnectionSoltano)connection;

				connectionSoltano.Close();

				Log.RStd?.Message2ClientLog("leave, connection: " + connection.Id);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog(ex.ToString());

				_tracing.Exception(ex);
			}
	    }

		/// <summary>
		/// Same linear search keyed by the service handle; a connection closed through
		/// CloseMultiConnections has Handle 0 and is no longer found by its old handle.
		/// </summary>
		private ConnectionSoltano GetConnectionByHandle(uint connectionHandle)
		{
			foreach (var channelSoltano in _channels)
			{
				var connectionSoltano = channelSoltano.GetConnectionByHandle(connectionHandle);
				if(connectionSoltano != null)
					return connectionSoltano;
			}

			return null;
		}

	    /// <summary>
	    /// Sends the handles of open connections in one CloseConnections request; closed ones are
	    /// skipped. With none open the call returns true with 0xDDB1020D. Successful closes are
	    /// matched back by handle and reset to IsOpen false and Handle 0. Failures aggregate their
	    /// codes as in OpenMultiConnections and make the result false.
	    /// </summary>
	    public IResult<IEnumerable<IConnection>, bool> CloseMultiConnections(IEnumerable<IConnection> connections)
		{
			Log.RStd?.Message2ClientLog("enter, " + connections.Count());
			RefreshLifetimeEvent.Set();

			try {
				var closeRequests = new List<uint>();
				int closeRequestCount = 0;
				int closeSuccessCount = 0;

				foreach (var c in connections) {
					/* might not scale */
					var connection = (ConnectionSoltano)c;
					if(connection.IsOpen) {
						closeRequests.Add(connection.Handle);
						closeRequestCount++;
					}
				}

				if (closeRequestCount == 0) {
					Log.RStd?.Message2ClientLog("leave, " + connections.Count() + ", valid:0, closed:0, res:" + 0xDDB1020D);
					return new Result<IEnumerable<IConnection>, bool>(connections, true, 0xDDB1020D);
				}

				var closeConnectionsRequest = new CloseConnectionRequests {
					HandleClient = ClientHandle,
					HandleConnections = closeRequests.ToArray()
				};

				var closeConnectionsResult = Service.CloseConnections(closeConnectionsRequest);

				uint errorCode = 0;
				foreach (var closeSingleConnectionResult in closeConnectionsResult.SingleConnectionResults) {
					if (closeSingleConnectionResult.Success == true) {
						var connection = GetConnectionByHandle(closeSingleConnectionResult.Request.HandleConnection);
						/* might not be necessary */
						if (connection != null) {
							connection.IsOpen = false;
							connection.Handle = 0;
							closeSuccessCount++;
						}
					}
					else {
						if (errorCode == 0)
							errorCode = closeSingleConnectionResult.Error.ErrorCode;
						/* aggregate multiple errors to a single generic */
						else if ((errorCode != 0xDDB20200) && (errorCode != closeSingleConnectionResult.Error.ErrorCode))
							errorCode = 0xDDB20200;
					}
				}

				// closeSuccessCount is compared with all input connections, including those never
				// sent because they were closed already. Example: three connections, two open,
				// both closed: 2 differs from 3, giving 0xDDB1020C, which is still returned with
				// true below.
				if ((errorCode == 0)  && (closeSuccessCount != connections.Count()))
					errorCode = 0xDDB1020C;

				Log.RStd?.Message2ClientLog("leave, " + connections.Count() + ", open:" + closeRequestCount + ", closed:" + closeSuccessCount + ", res:" + errorCode);


				if (errorCode != 0) {
					if (errorCode == 0xDDB1020C) {
						return new Result<IEnumerable<IConnection>, bool>(connections, true, 0xDDB1020C);
					}
					else {
						return new Result<IEnumerable<IConnection>, bool>(connections, false, errorCode);
					}
				}

				return new Result<IEnumerable<IConnection>, bool>(connections, true, 0u);
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog(ex.ToString());

				return new Result<IEnumerable<IConnection>, bool >(connections, false, ex.HResult);
			}
	    }

		/// <summary>
		/// A failing cast or ItemDefinitionSoltano constructor is returned as a result with a null
		/// definition and the exception.
		/// </summary>
		public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType)
		{
			try
			{
				var itemDefinitionSoltano = new ItemDefinitionSoltano((ConnectionSoltano)connection, index, subIndex, itemDataType);
				return new Result<IConnection, IItemDefinition>(connection, itemDefinitionSoltano);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog("Exception - " + connection.Id + ", " + index + ", " + subIndex + ", " + itemDataType + Environment.NewLine + ex);

				_tracing.Exception(ex);
				return new Result<IConnection, IItemDefinition>(connection, null, ex);
			}
		}

		public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType)
		{
			try
			{
				// Codes map onto indexes counting down from 0x5FFF: code 1 becomes index 0x5FFE
				// and code 0x100 becomes 0x5EFF; the subcode passes through unchanged.
				var itemDefinitionSoltano = new ItemDefinitionSoltano((ConnectionSoltano)connection, 0x5FFF-code, subCode, itemDataType);
				return new Result<IConnection, IItemDefinition>(connection, itemDefinitionSoltano);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog("Exception - " + connection.Id + ", " + code + ", " + subCode + ", " + itemDataType + Environment.NewLine + ex);

				_tracing.Exception(ex);
				return new Result<IConnection, IItemDefinition>(connection, null, ex);
			}
		}

		/// <summary>
		/// Both casts must succeed, so channel and definition must come from this adapter; any
		/// failure becomes a result with a null item and the exception.
		/// </summary>
		public IResult<IItemDefinition, IItem> AddItem(IChannel channel, IItemDefinition itemDefinition)
		{
			try
			{
				var itemSoltano = ((ChannelSoltano)channel).CreateItem((ItemDefinitionSoltano)itemDefinition);
				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + StandardItemId(itemDefinition.Id));

				return new Result<IItemDefinition, IItem> (itemDefinition, itemSoltano);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + StandardItemId(itemDefinition.Id) + Environment.NewLine + ex);

				_tracing.Exception(ex);
				return new Result<IItemDefinition, IItem>(itemDefinition, null, ex);
			}
		}

		/// <summary>
		/// itemDefinitions must really be a List&lt;IItemDefinition&gt;; the cast runs before the
		/// try block, so any other sequence type throws InvalidCastException to the caller.
		/// Exceptions inside the try give null after every requested id is logged.
		/// </summary>
		public ReadOnlyCollection<IResult<IItemDefinition, IItem>> AddItems(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
		{
			var lst = (List<IItemDefinition>)itemDefinitions;
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + lst.Count);

			try
			{
				var results = ((ChannelSoltano)channel).CreateItems(lst);

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + lst.Count);

				return new ReadOnlyCollection<IResult<IItemDefinition, IItem>>(results);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + lst.Count + Environment.NewLine + ex);
				foreach (var itemDefinition in lst) {
					Log.ROn?.Error2ClientLog("AddItems Exception - Item: " + itemDefinition.Id);
				}

				_tracing.Exception(ex);
				return null;
			}
		}

		public IResult<IItem, bool> RemoveItem (IChannel channel, IItem item)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + StandardItemId(item.Id));
			try
			{
				((ChannelSoltano)channel).RemoveItem((ItemSoltano)item);
				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + StandardItemId(item.Id));
				return new Result<IItem, bool>(item, true);
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + item.Id + Environment.NewLine + ex);

				_tracing.Exception(ex);
				return new Result<IItem, bool>(item, false, ex);
			}
		}

		/// <summary>
		/// Same List requirement as AddItems, here for List&lt;IItem&gt;; the collection built by
		/// ChannelSoltano.RemoveItems is returned as it is, and exceptions give null.
		/// </summary>
		public ReadOnlyCollection<IResult<IItem, bool>> RemoveItems(IChannel channel, IEnumerable<IItem> items)
		{
			var lst = (List<IItem>)items;
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + lst.Count);

			try
			{
				var results = ((ChannelSoltano)channel).RemoveItems(lst);

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + lst.Count);

				return results;
			}
			catch (Exception ex)
			{
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + lst.Count + Environment.NewLine + ex);
				foreach (var item in lst){
					Log.ROn?.Error2ClientLog("AddItems Exception - Item: " + StandardItemId(item.Id));
				}

				_tracing.Exception(ex);
				return null;
			}
		}

		/// <summary>
		/// Single read, outside the segmenting path. Only the service call is guarded: its
		/// exception gives a null value with the exception. Once a reply arrives, its value is
		/// converted with the definition's data type even when the reply reports a failure, and
		/// GetErrorObject supplies null on success or an error text otherwise.
		/// </summary>
		public IResult<IItemDefinition, object> Read (IChannel channel, IItemDefinition itemDefinition)
		{
			ItemDefinitionSoltano itemDefinitionSoltano = (ItemDefinitionSoltano)itemDefinition;

			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + StandardItemId(itemDefinition.Id));

			var readParameterRequest = new ReadParameterRequest { HandleClient = ClientHandle, Parameter = itemDefinitionSoltano.ServiceParameter };
			ReadParameterResult readParametersResult;
			try {
				readParametersResult = Service.ReadParameter(readParameterRequest);
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + StandardItemId(itemDefinition.Id) + Environment.NewLine + ex);
				_tracing.Exception(ex);
				return new Result<IItemDefinition, object>(itemDefinition, null, ex);
			}

			Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + StandardItemId(itemDefinition.Id) + ", " + itemDefinitionSoltano.ConvertDataType(readParametersResult.Value));

			return new Result<IItemDefinition, object>(itemDefinition, itemDefinitionSoltano.ConvertDataType(readParametersResult.Value), GetErrorObject(readParametersResult));
		}

		/// <summary>
		/// Same as the definition overload, using the definition stored inside the item.
		/// </summary>
		public IResult<IItem, object> Read(IChannel channel, IItem item)
		{
			ItemSoltano itemSoltano = (ItemSoltano)item;
			ItemDefinitionSoltano itemDefinitionSoltano = itemSoltano.ItemDefinitionSoltano;

			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + StandardItemId(item.Id));

			var readParameterRequest = new ReadParameterRequest { HandleClient = ClientHandle, Parameter = itemDefinitionSoltano.ServiceParameter };
			ReadParameterResult readParametersResult;
			try {
				readParametersResult = Service.ReadParameter(readParameterRequest);
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + StandardItemId(item.Id) + Environment.NewLine + ex);
				_tracing.Exception(ex);
				return new Result<IItem, object>(item, null, ex);
			}

			Log.RStd?.Message2ClientLog("leave - " + channel.Name + ", " + StandardItemId(item.Id) + ", " + itemDefinitionSoltano.ConvertDataType(readParametersResult.Value));

			return new Result<IItem, object>(item, itemSoltano.ItemDefinitionSoltano.ConvertDataType(readParametersResult.Value), GetErrorObject(readParametersResult));
		}

		/// <summary>
		/// Block read: ReadItemDefinitionsData turns the definitions into service parameters and
		/// later sorts the replies back into results. Duplicate addresses abort with
		/// ArgumentException before any request; otherwise the parameters are read in segments,
		/// each drained through overrun requests, and the concatenated replies are stored. The
		/// segment calls are not wrapped in a try block.
		/// </summary>
		public ReadOnlyCollection<IResult<IItemDefinition, object>> Read(IChannel channel, IEnumerable<IItemDefinition> itemDefinitions)
		{
			var readData = new ReadItemDefinitionsData(itemDefinitions);
			var parameters = readData.ServiceParameters;
			var lastMessagePosition = parameters.Length - 1;

			Log.RStd?.Message2ClientLog("enter, " + channel.Id + ", " + parameters.Length);

			/* check item duplication in this particular message */
			var duplicatedItemId = "";
			// Addresses are compared in their pari..s..d.. text form, which includes the
			// connection id, so the same parameter on two connections is no duplicate.
			// Collection.Contains scans linearly, making the check quadratic in the item count.
			var readItemIds = new System.Collections.ObjectModel.Collection<string>();
			foreach (var parameter in parameters) {
				var readItemId = StandardItemId(parameter);
				if (readItemIds.Contains(readItemId)) {
					duplicatedItemId = readItemId;
					Log.ROn?.Error2ClientLog("duplicated item address in read block command: " + channel.Name + ", " + duplicatedItemId);
					break;
				}
				readItemIds.Add(readItemId);
			}
			if(duplicatedItemId != "") {
				/* ABORT THIS DOCUMENT INTERPRETATION  */
				Log.ROn?.Error2ClientLog("ABORT by Exception: duplicated item address in read block command");
				// ArgumentException's second argument is the parameter name; here it carries the
				// duplicated address.
				var ex = new ArgumentException("Item address duplicated in read block command", duplicatedItemId);
				_tracing.Exception(ex);
				throw ex;
			}

			int index = 0;
			SegmentableReadParametersResult readConcatenatedMessages = new SegmentableReadParametersResult();
			// Full segments are sent while index plus _maxItemsPerRequest is below the last
			// position; the rest goes in the final segment. Example with 100 per request and 250
			// parameters (last position 249): segments 0-99 and 100-199, then a final 200-249.
			// With 101 parameters the loop never runs and all 101 go in one final segment. With no
			// parameters an empty final request is still sent.
			for (; index + _maxItemsPerRequest < lastMessagePosition; index += _maxItemsPerRequest) {
				Log.RStd?.Message2ClientLog("ReadSegment, start " + index + ", length " + _maxItemsPerRequest + ", end " + (index + _maxItemsPerRequest) + ", total " + parameters.Length);
				var readResult = ReadSegment(channel, parameters, index, _maxItemsPerRequest);

				readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(readResult);
				// A reply flagged DataOverrun did not carry all its data;
				// ReadParametersOverrunData is called until a reply arrives without the flag, and
				// every piece is appended in arrival order before the next segment goes out.
				while (readResult.DataOverrun) {
					Log.RStd?.Message2ClientLog("ReadSegmentDataOverrun");
					readResult = ReadSegmentDataOverrun();
					readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(readResult);
				}
			}
			Log.RStd?.Message2ClientLog("ReadSegment, final, start " + index + ", length " + (parameters.Length - index) + ", total " + parameters.Length);
			var finalReadResult = ReadSegment(channel, parameters, index, parameters.Length - index);

			readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(finalReadResult);
			while (finalReadResult.DataOverrun) {
				Log.RStd?.Message2ClientLog("ReadSegmentDataOverrun");
				finalReadResult = ReadSegmentDataOverrun();
				readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(finalReadResult);
			}

			// Any exception from combining or storing the replies is logged and swallowed, so the
			// caller still receives readData.Results as far as they were filled.
			try {
				readConcatenatedMessages.GetReadParametersResult();
				readData.StoreServiceResults(readConcatenatedMessages);
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("exception " + ex);
			}
			Log.RStd?.Message2ClientLog("leave, " + channel.Id + ", " + parameters.Length);

			return new ReadOnlyCollection<IResult<IItemDefinition, object>>(readData.Results);
		}

		/// <summary>
		/// Same block read as the definition overload, but the whole body sits in a try that logs
		/// and rethrows, so the duplicate ArgumentException is logged once more before reaching the
		/// caller. The ReadParametersRequest here only holds the parameter array; each segment is
		/// sent as its own request.
		/// </summary>
		public ReadOnlyCollection<IResult<IItem, object>> Read(IChannel channel, IEnumerable<IItem> items)
		{
			try {
				var readData = new ReadItemsData(items);

				var duplicatedItemId = "";
				var readItemIds = new System.Collections.ObjectModel.Collection<string>();
				foreach (var parameter in readData.ServiceParameters) {
					var readItemId = StandardItemId(parameter);
					if (readItemIds.Contains(readItemId)) {
						duplicatedItemId = readItemId;
						Log.ROn?.Error2ClientLog("duplicated item address in read block command: " + channel.Name + ", " + duplicatedItemId);
						break;
					}
					readItemIds.Add(readItemId);
				}
				if (duplicatedItemId != "") {
					/* ABORT THIS DOCUMENT INTERPRETATION  */
					Log.ROn?.Error2ClientLog("ABORT by Exception: duplicated item address in read block command");
					var ex = new ArgumentException("Item address duplicated in read block command", duplicatedItemId);
					_tracing.Exception(ex);
					throw ex;
				}

				Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + readData.ServiceParameters.Length);

				var request = new ReadParametersRequest { HandleClient = ClientHandle, Parameters = readData.ServiceParameters };

				var lastMessagePosition = request.Parameters.Length - 1;
				int index = 0;

				SegmentableReadParametersResult readConcatenatedMessages = new SegmentableReadParametersResult();

				for (; index + _maxItemsPerRequest < lastMessagePosition; index += _maxItemsPerRequest) {
					Log.RStd?.Message2ClientLog("ReadSegment, start " + index + ", length " + _maxItemsPerRequest + ", end " + (index + _maxItemsPerRequest) + ", total " + request.Parameters.Length);
					var readResult = ReadSegment(channel, request.Parameters, index, _maxItemsPerRequest);

					readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(readResult);
					while (readResult.DataOverrun) {
						Log.RStd?.Message2ClientLog("ReadSegmentDataOverrun");
						readResult = ReadSegmentDataOverrun();
						readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(readResult);
					}
				}
				Log.RStd?.Message2ClientLog("ReadSegment, final, start " + index + ", length " + (request.Parameters.Length - index) + ", total " + request.Parameters.Length);
				var finalReadResult = ReadSegment(channel, request.Parameters, index, request.Parameters.Length - index);

				readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(finalReadResult);
				while (finalReadResult.DataOverrun) {
					Log.RStd?.Message2ClientLog("ReadSegmentDataOverrun");
					finalReadResult = ReadSegmentDataOverrun();
					readConcatenatedMessages = readConcatenatedMessages.AppendSegmentResult(finalReadResult);
				}
				try {
					readConcatenatedMessages.GetReadParametersResult();
					readData.StoreServiceResults(readConcatenatedMessages);
				} catch (Exception ex) {
					Log.ROn?.Error2ClientLog("exception " + ex);
				}

				Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + readData.ServiceParameters.Length);

				return new ReadOnlyCollection<IResult<IItem, object>>(readData.Results);
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + ex);
				throw;
			}
		}

		/// <summary>
		/// Fetches the next piece of a reply flagged DataOverrun; the request carries only the
		/// client handle. Returns null when the call throws.
		/// </summary>
		private ReadParametersResult ReadSegmentDataOverrun()
		{
			var overrunRequest = new ReadParametersOverrunDataRequest { HandleClient = ClientHandle };

			ReadParametersResult overrunData;
			try {
				overrunData = Service.ReadParametersOverrunData(overrunRequest);
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + Environment.NewLine + ex);
				_tracing.Exception(ex);
				return null;
			}
			return overrunData;
		}

		/// <summary>
		/// Copies parameters[start] up to parameters[start + count - 1] into a fresh array and
		/// reads them in one ReadParameters call. Example: start 100 and count 100 copy elements
		/// 100 to 199. Array.Copy throws ArgumentException when the range runs past the end; a
		/// service exception is logged and gives null.
		/// </summary>
		private ReadParametersResult ReadSegment(IChannel channel, Parameter[] parameters, int start, int count)
		{
			var req_array = new Parameter[count];
			Array.Copy(parameters, start, req_array, 0, count);
			var request = new ReadParametersRequest { HandleClient = ClientHandle, Parameters = req_array };

			ReadParametersResult readParametersResult;
			try {
				readParametersResult = Service.ReadParameters(request);
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + req_array.Length + Environment.NewLine + ex);
				_tracing.Exception(ex);
				return null;
			}
			return readParametersResult;
		}

		/// <summary>
		/// Sends value as it is, with no data type conversion. Success is the negation of HasError,
		/// so a null reply also counts as failure, and GetErrorObject supplies the matching text.
		/// </summary>
		public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value)
		{
			ItemDefinitionSoltano itemDefinitionSoltano = (ItemDefinitionSoltano)itemDefinition;
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + StandardItemId(itemDefinition.Id) +", " + value);

			var writeParameterRequest = new WriteParameterRequest { HandleClient = ClientHandle, Parameter = itemDefinitionSoltano.ServiceParameter, Value = value };
			WriteParameterResult writeParametersResult;
			try {
				writeParametersResult = Service.WriteParameter(writeParameterRequest);
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + StandardItemId(itemDefinition.Id) + ", " + value + Environment.NewLine + ex);
				_tracing.Exception(ex);
				return new Result<IItemDefinition, bool>(itemDefinition, false, ex);
			}

			Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + StandardItemId(itemDefinition.Id) + ", " + value);

			return new Result<IItemDefinition, bool>(itemDefinition, !HasError(writeParametersResult), GetErrorObject(writeParametersResult));
		}

		/// <summary>
		/// Same as the definition overload, with the item's stored definition.
		/// </summary>
		public IResult<IItem, bool> Write(IChannel channel, IItem item, object value)
		{
			ItemDefinitionSoltano itemDefinitionSoltano = ((ItemSoltano)item).ItemDefinitionSoltano;
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + StandardItemId(item.Id) +", " + value);

			var writeParameterRequest = new WriteParameterRequest { HandleClient = ClientHandle, Parameter = itemDefinitionSoltano.ServiceParameter, Value = value };
			WriteParameterResult writeParametersResult;
			try {
				writeParametersResult = Service.WriteParameter(writeParameterRequest);
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + StandardItemId(item.Id) + ", " + value + Environment.NewLine + ex);
				_tracing.Exception(ex);
				return new Result<IItem, bool>(item, false, ex);
			}

			Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + StandardItemId(item.Id) + ", " + value);

			return new Result<IItem, bool>(item, !HasError(writeParametersResult), GetErrorObject(writeParametersResult));
		}

		/// <summary>
		/// Duplicate ids abort with ArgumentException before anything is sent. The whole request is
		/// then measured with GetMessageSize: below bindingBufferSize it goes out as one
		/// WriteParameters call, otherwise PerformSegmentedMultiWrite splits it. Example with the
		/// default 65536: a request serializing to 70000 bytes is split, one of 40000 is not.
		/// </summary>
		public ReadOnlyCollection<IResult<IItemDefinition, bool>> Write(IChannel channel, IDictionary<IItemDefinition, object> itemValues)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + itemValues.Count);

			var duplicatedItemId = "";
			var writeItemIds = new System.Collections.ObjectModel.Collection<string>();
			// The dictionary keeps keys unique by equality already; this check catches distinct
			// definition objects that share an Id, comparing the raw Id and reporting its
			// standardized form.
			foreach (var itemDefinition in itemValues.Keys) {
				if (writeItemIds.Contains(itemDefinition.Id)) {
					duplicatedItemId = StandardItemId(itemDefinition.Id);
					Log.ROn?.Error2ClientLog("duplicated item address in write block command: " + channel.Name + ", " + duplicatedItemId);
					break;
				}
				writeItemIds.Add(itemDefinition.Id);
			}
			if(duplicatedItemId != "") {
				/* ABORT THIS DOCUMENT INTERPRETATION  */
				Log.ROn?.Error2ClientLog("abort by Exception: duplicated item address in write block command");
				var ex = new ArgumentException("Item address duplicated in write block command", duplicatedItemId);
				_tracing.Exception(ex);
				throw ex;
			}

			var writeData = new WriteItemDefinitionsData(itemValues);
			var writeRequest = new WriteParametersRequest { HandleClient = ClientHandle, ParameterValues = writeData.ServiceParameterValues };
			var requestSize = GetMessageSize(writeRequest);
			WriteParametersResultHandler writeResult;
			if (requestSize < bindingBufferSize)
				 writeResult = PerformMultiWrite(channel, writeRequest);
			else {
				Log.RStd?.Message2ClientLog("segmented write, " + channel.Name + ", " +
					 itemValues.Count + ", " + requestSize + ", " + bindingBufferSize);
				writeResult = PerformSegmentedMultiWrite(channel, writeRequest);
			}
			writeData.StoreServiceResults(writeResult);

			Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + itemValues.Count);

			return new ReadOnlyCollection<IResult<IItemDefinition, bool>>(writeData.Results);
		}

		/// <summary>
		/// Same flow as the definition overload. Here the scan goes on after a duplicate, logging
		/// each one, so the exception names the last duplicate found.
		/// </summary>
		public ReadOnlyCollection<IResult<IItem, bool>> Write(IChannel channel, IDictionary<IItem, object> itemValues)
		{
			Log.RStd?.Message2ClientLog("enter, " + channel.Name + ", " + itemValues.Count);

			var duplicatedItemId = "";
			var writeItemIds = new System.Collections.ObjectModel.Collection<string>();
			foreach (var item in itemValues.Keys) {
				if (writeItemIds.Contains(item.Id)) {
					duplicatedItemId = StandardItemId(item.Id);
					Log.ROn?.Error2ClientLog("duplicated item address in write block command: " + channel.Name + ", " + duplicatedItemId);
				}
				writeItemIds.Add(item.Id);
			}
			if(duplicatedItemId != "")  {
				/* ABORT THIS DOCUMENT INTERPRETATION  */
				Log.ROn?.Error2ClientLog("abort by Exception: duplicated item address in write block command");
				var ex = new ArgumentException("Item address duplicated in write block command", duplicatedItemId);
				_tracing.Exception(ex);
				throw ex;
			}

			var writeData = new WriteItemsData(itemValues);
			var writeRequest = new WriteParametersRequest { HandleClient = ClientHandle, ParameterValues = writeData.ServiceParameterValues };

			var requestSize = GetMessageSize(writeRequest);
			WriteParametersResultHandler writeResult;
			if (requestSize < bindingBufferSize)
				 writeResult = PerformMultiWrite(channel, writeRequest);
			else {
				Log.RStd?.Message2ClientLog("segmented write, " + channel.Name + ", " +
					 itemValues.Count + ", " + requestSize + ", " + bindingBufferSize);
				writeResult = PerformSegmentedMultiWrite(channel, writeRequest);
			}
			writeData.StoreServiceResults(writeResult);

			Log.RStd?.Message2ClientLog("leave, " + channel.Name + ", " + itemValues.Count);

			return new ReadOnlyCollection<IResult<IItem, bool>>(writeData.Results);
		}

		/// <summary>
		/// Forwards to every channel under the _channels lock, so it cannot interleave with
		/// SearchAvailableChannels or ShutDown changing the list; ResumeDataChange below mirrors
		/// it.
		/// </summary>
		public void SuspendDataChange()
		{
			lock (_channels) {
				foreach (var channel in _channels) {
					channel.SuspendDataChange();
				}
			}
			Log.RStd?.Message2ClientLog("leave");
		}

		public void ResumeDataChange()
		{
			Log.RStd?.Message2ClientLog("enter");

			lock (_channels) {
				foreach (var channel in _channels) {
					channel.ResumeDataChange();
				}
			}

			Log.RStd?.Message2ClientLog("leave");
		}

		/// <summary>
		/// Closes open channels and empties _channels, so a later SearchAvailableChannels fetches
		/// the drivers again. The terminate flag is set before UnregisterClient, and the Set after
		/// a successful call wakes the refresh thread at once so it sees the flag and exits. If
		/// UnregisterClient throws, no Set follows; the thread leaves only after its next idle
		/// timeout, sending one more ClientLifetime first. ClientHandle is reset to 0 either way,
		/// so repeated calls and the finalizer skip unregistration.
		/// </summary>
		public void ShutDown()
		{
			Log.RStd?.Message2ClientLog("enter");

			// Captured before the reset so the closing log line still shows the handle that was
			// unregistered.
			var id = ClientHandle;

			lock (_channels) {
				foreach (var channel in _channels) {
					if(channel.IsOpen) {
						channel.Close();
					}
				}
				_channels.Clear();
			}

			if(ClientHandle != 0) {
				_terminateRefreshLifetimeThread = true;
				var request = new UnregisterClientRequest { HandleClient = ClientHandle };
				try {
					Service.UnregisterClient(request);
					RefreshLifetimeEvent.Set();
				} catch (Exception ex) {
					Log.ROn?.Error2ClientLog("UnregisterClient Exception:" + Environment.NewLine + ex);
					_tracing.Exception(ex);
				}
				ClientHandle = 0;
			}

			Log.RStd?.Message2ClientLog("leave " + id);
		}

		/// <summary>
		/// One WriteParameters call wrapped in a WriteParametersResultHandler. On an exception
		/// every id and value of the request is logged and null is returned in place of a handler.
		/// </summary>
		private WriteParametersResultHandler PerformMultiWrite (IChannel channel, WriteParametersRequest request)
		{
			WriteParametersResultHandler writeResult;
			try {
				writeResult = new WriteParametersResultHandler(Service.WriteParameters(request));
				RefreshLifetimeEvent.Set();
			} catch (Exception ex) {
				Log.ROn?.Error2ClientLog("Exception - " + channel.Name + ", " + request.ParameterValues.Count + Environment.NewLine + ex);
				foreach(var itemAndData in request.ParameterValues) {
					Log.ROn?.Error2ClientLog("WriteParameters Exception - " + StandardItemId(itemAndData.Key.ToString()) + ", " + itemAndData.Value);
				}
				_tracing.Exception(ex);
				return null;
			}
			return writeResult;
		}

		/// <summary>
		/// Splits the request in two halves by enumeration order, writes each half, and recurses on
		/// a half whose serialized size still reaches bindingBufferSize, so pieces keep halving
		/// until each one fits. Replies of all pieces are appended to one handler sized for the
		/// whole request. Example: 7 entries give position 3; the first request takes entries 1-3,
		/// the second entries 4-7.
		/// </summary>
		private WriteParametersResultHandler PerformSegmentedMultiWrite (IChannel channel, WriteParametersRequest requestToBeSegmented)
		{
			var writeResult = new WriteParametersResultHandler(requestToBeSegmented.ParameterValues.Count);

			int position = requestToBeSegmented.ParameterValues.Count / 2;
			int positionCnt = 0; /* 0 based */
			int positionWritten; /* 0 based */

			var writeRequest = new WriteParametersRequest { HandleClient = ClientHandle, ParameterValues = new Dictionary<Parameter, object>() };

			foreach (var itemAndData in requestToBeSegmented.ParameterValues) {
				writeRequest.ParameterValues.Add(itemAndData.Key, itemAndData.Value);
				positionCnt++;
				// Stops after exactly position entries; this count is compared below with the
				// value Append returns.
				if (positionCnt == position)
					break;
			}

			long requestSize = GetMessageSize(writeRequest);
			if (requestSize < bindingBufferSize)
				positionWritten = writeResult.Append(PerformMultiWrite(channel, writeRequest));
			else {
 				Log.RStd?.Message2ClientLog("segmented write, " + channel.Name + ", " +
					 writeRequest.ParameterValues.Count + ", " + requestSize + ", " + bindingBufferSize);
				positionWritten = writeResult.Append(PerformSegmentedMultiWrite(channel, writeRequest));
			}

			// A mismatch is only logged; the write goes on with the second half.
			if(positionCnt != positionWritten) {
				Log.ROn?.Error2ClientLog("PerformSegmentedMultiWrite index error - " + positionCnt + ", " + positionWritten);
			}

			// The same dictionary object is reused; clearing it keeps the first half out of the
			// second request, which is possible because the first write call has already returned.
			writeRequest.ParameterValues.Clear();
			positionCnt = 0;
			// This loop counts every entry, so afterwards positionCnt holds the full count (7 in
			// the example), not the size of the second half; that total is what the check after
			// the second write compares against.
			foreach (var itemAndData in requestToBeSegmented.ParameterValues) {
				positionCnt++;
				if (positionCnt > position) {
					writeRequest.ParameterValues.Add(itemAndData.Key, itemAndData.Value);
				}
			}

			requestSize = GetMessageSize(writeRequest);
			if (requestSize < bindingBufferSize)
				positionWritten = writeResult.Append(PerformMultiWrite(channel, writeRequest));
			else {
				Log.RStd?.Message2ClientLog("segmented write, " + channel.Name + ", " +
					 writeRequest.ParameterValues.Count + ", " + requestSize + ", " + bindingBufferSize);
				positionWritten = writeResult.Append(PerformSegmentedMultiWrite(channel, writeRequest));
			}

			if(positionCnt != positionWritten) {
				Log.ROn?.Error2ClientLog("PerformSegmentedMultiWrite index error - " + positionCnt + ", " + positionWritten);
			}

			return writeResult;
		}

		/// <summary>
		/// Internal so other types in this assembly, such as ChannelSoltano which receives this
		/// adapter in its constructor, can send requests through the same proxies.
		/// </summary>
		internal ISoltanoService Service { get; }
		internal ISoltanoServiceDebug ServiceDebug { get; }
		/// <summary>
		/// Taken from RegisterClient's reply and reset to 0 by ShutDown; 0 is what the finalizer
		/// and ShutDown test for "not registered".
		/// </summary>
		internal uint ClientHandle { get; private set; }

		/// <summary>
		/// Returns early when nobody subscribed; otherwise raises the event with this adapter as
		/// sender.
		/// </summary>
		internal void FireChannelStateChanged(ChannelSoltano channelSoltano)
		{
			if (ChannelStateChanged == null)
				return;

			ChannelStateChanged(this, new ChannelEventArgs(channelSoltano));
		}

		/// <summary>
		/// results must be a List&lt;IResult&lt;IItem, object&gt;&gt;, since it is cast for the
		/// logging loop; each value and error is logged before subscribers get a read-only view of
		/// that same list.
		/// </summary>
		internal void FireOnDataChange(ChannelSoltano channelSoltano, IEnumerable<IResult<IItem, object>> results)
		{
			if (OnDataChange == null)
				return;

			foreach (var result in (List<IResult<IItem, object>>)results)
				Log.RStd?.Message2ClientLog(StandardItemId(result.ContextObject.Id) + ", " + result.ResultObject + ", " + result.ErrorObject);

			OnDataChange(this, new OnDataChangeEventArgs(channelSoltano, new ReadOnlyCollection<IResult<IItem, object>>(results)));
		}

		/// <summary>
		/// Reinterprets the bits when the service delivers a value with the other signedness than
		/// the requested ItemDataType, or a 64-bit value as raw bytes. Example: short -1 with
		/// Unsigned16 becomes ushort 65535; byte 200 with Integer8 becomes sbyte -56. Byte arrays
		/// are read from their first eight bytes in the machine's byte order. Any other combination
		/// is returned unchanged.
		/// </summary>
		internal static object ConvertDataType(object value, ItemDataType itemDataType)
		{
			if (value is short && itemDataType == ItemDataType.Unsigned16)
				return BitConverter.ToUInt16(BitConverter.GetBytes((short)value), 0);

			if (value is ushort && itemDataType == ItemDataType.Integer16)
				return BitConverter.ToInt16(BitConverter.GetBytes((ushort)value), 0);

			if (value is int && itemDataType == ItemDataType.Unsigned32)
				return BitConverter.ToUInt32(BitConverter.GetBytes((int)value), 0);

			if (value is uint && itemDataType == ItemDataType.Integer32)
				return BitConverter.ToInt32(BitConverter.GetBytes((uint)value), 0);

			if (value is byte[] && itemDataType == ItemDataType.Unsigned64)
				return BitConverter.ToUInt64((byte[])value, 0);

			if (value is byte[] && itemDataType == ItemDataType.Integer64)
				return BitConverter.ToInt64((byte[])value, 0);

			if (value is byte && itemDataType == ItemDataType.Integer8)
				return unchecked((sbyte)(byte)value);

			if (value is sbyte && itemDataType == ItemDataType.Unsigned8)
				return unchecked((byte)(sbyte)value);

			return value;
		}

		/// <summary>
		/// A null reply counts as an error, so callers need no separate null check.
		/// </summary>
		internal static bool HasError(ServerResult result)
		{
			if (result == null)
				return true;
			return (!result.Success);
		}

		/// <summary>
		/// Null means success and is what the Result objects carry as no error; every other case
		/// gives a text. Example: ErrorClass 2 and ErrorCode 0x1F give "Error 0x2/0x1F".
		/// </summary>
		internal static object GetErrorObject(ServerResult result)
		{
			if (result == null)
				return "Result null";

			if (result.Success)
				return null;

			var error = result.Error;
			if (error == null)
				return "Error (null)";

			return string.Format(CultureInfo.InvariantCulture, "Error 0x{0:X}/0x{1:X}",
				error.ErrorClass, error.ErrorCode);
		}

		/// <summary>
		/// Serializes the object with BinaryFormatter into memory and takes the stream length. The
		/// pipe encodes messages differently, so this is a comparable measure rather than the exact
		/// wire size; Serialize throws SerializationException for a type not marked serializable.
		/// </summary>
		internal long GetMessageSize(object data)
		{
			using (var stream = new MemoryStream()) {
				var formatter = new BinaryFormatter();
				formatter.Serialize(stream, data);
				return stream.Length;
			}
		}

		/// <summary>
		/// Code base, assembly version and the file's last write time in local time, formatted with
		/// the invariant culture.
		/// </summary>
		private static string VersionString {
			get {
				var fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
				var date = fi.LastWriteTime;
				return Assembly.GetExecutingAssembly().GetName().CodeBase + " - "
					+ Assembly.GetExecutingAssembly().GetName().Version + " - "
					+ date.ToString(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Scans Soltano.Service.xml under %ProgramData%\Lanrovel\Communication\Soltano for
		/// elements named Config; each MaxReceiveSize attribute found overrides the previous one,
		/// so the last wins. A missing file, bad XML or a non-numeric value anywhere makes the
		/// whole read return the default, even after a valid earlier attribute. Example: a Config
		/// element with MaxReceiveSize="131072" yields 131072.
		/// </summary>
		private static int ReadBindingBufferSizeFromConfig(int defaultBufferSize)
		{
			try {
				var fileName = Environment.GetEnvironmentVariable("ProgramData") +
					"\\" + "Lanrovel" + "\\" + "Communication" + "\\" + "Soltano" + "\\" + "Soltano.Service.xml";
				XmlReader reader = XmlReader.Create(fileName);
				reader.MoveToContent();

				/* search for configuration entry in Soltano.Service.xml */
				int receiveSize = defaultBufferSize;
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.Element) {
						if (reader.Name != "Config")
							continue;
						while (reader.MoveToNextAttribute()) {
							if(reader.Name == "MaxReceiveSize")
								receiveSize = Convert.ToInt32(reader.Value, CultureInfo.InvariantCulture);
						}
					}
				}

				return receiveSize;
			} catch (Exception) {
				return defaultBufferSize;
			}
		}

		/// <summary>
		/// Appends one line stamped with the UTC time of day, such as "13:05:42.120 text", to
		/// SOLTANO_Adapter.log in the folder named by the Tmp environment variable; File.AppendText
		/// creates the file if needed, and each call opens and closes it.
		/// </summary>
		public void DebugLog(string txt)
		{
			const string storePath = "SOLTANO_Adapter.log";
			string writePath = Environment.GetEnvironmentVariable("Tmp") + "\\" + storePath;

			using (StreamWriter sw = File.AppendText(writePath))
				sw.WriteLine(DateTime.UtcNow.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + txt);
		}

		/// <summary>
		/// Same scan as ReadBindingBufferSizeFromConfig, for the MaxItemsPerRequest attribute, with
		/// the same last-wins and fall-back-to-default rules.
		/// </summary>
		private static int ReadMaxItemsPerRequestFromConfig(int defaultMaxItemsPerRequest)
		{
			try {
				var fileName = Environment.GetEnvironmentVariable("ProgramData") +
					"\\" + "Lanrovel" + "\\" + "Communication" + "\\" + "Soltano" + "\\" + "Soltano.Service.xml";
				XmlReader reader = XmlReader.Create(fileName);
				reader.MoveToContent();

				var maxItemsPerRequest = defaultMaxItemsPerRequest;
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.Element) {
						if (reader.Name != "Config")
							continue;
						while (reader.MoveToNextAttribute()) {
							if (reader.Name == "MaxItemsPerRequest")
								maxItemsPerRequest = Convert.ToInt32(reader.Value, CultureInfo.InvariantCulture);
						}
					}
				}
				return maxItemsPerRequest;
			} catch (Exception) {
				return defaultMaxItemsPerRequest;
			}
		}

		/// <summary>
		/// Turns the first three underscores into i, s and d in that order; later underscores stay.
		/// Example: "par_1_2_7" becomes "pari1s2d7", the same shape of text the Parameter overload
		/// below builds.
		/// </summary>
		private static string StandardItemId(string itemId)
		{
			char[] chArray = itemId.ToCharArray();
			int index = 0;
			for (int i = 0; i < chArray.Length; i++) {
				if (chArray[i] == '_') {
					switch (index) {
					case 0:
						chArray[i] = 'i';
						break;

					case 1:
						chArray[i] = 's';
						break;

					case 2:
						chArray[i] = 'd';
						break;
					}
					index++;
				}
			}
			return new string(chArray);
		}

		/// <summary>
		/// Looks up the owning connection by handle and appends a pari{Index}s{SubIndex}d{DataType}
		/// suffix. Example: connection "1.2.3" with index 5, subindex 0 and data type 7 gives
		/// "1.2.3/pari5s0d7".
		/// </summary>
		private string StandardItemId(Parameter par)
		{
	    		var c =  GetConnectionByHandle(par.HandleConnection);
	    		return c.Id + "/" + string.Format("pari{0:D}s{1:D}d{2:D}", par.Index, par.SubIndex, par.DataType);
	    }

		public static string Version()
		{
			var assembly = Assembly.GetExecutingAssembly();
			var linkerTimestamp = GetUtcLinkerTime(assembly);

			return assembly.GetName().CodeBase.Remove(0, 8) + " - " + assembly.GetName().Version + " - " +
				linkerTimestamp.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads the first 256 bytes of the assembly file. Offset 60 of the DOS header holds the
		/// offset of the PE signature; 8 bytes past it, after the 4-byte signature, the 2-byte
		/// machine field and the 2-byte section count, lies the link time as seconds since the Unix
		/// epoch. A read error, or a header beyond the buffer where BitConverter throws, returns
		/// the fixed fallback time instead.
		/// </summary>
		private static DateTime GetUtcLinkerTime(Assembly assembly)
		{
			var filePath = assembly.Location;
			const int cPeHeaderOffset = 60;
			const int cLinkerTimestampOffset = 8;
			var b = new byte[256];
			try {
				using (var str = new FileStream(filePath, FileMode.Open, FileAccess.Read))
					str.Read(b, 0, 256);
				// Example: if the value at offset 60 is 0x80, the timestamp is read from bytes
				// 0x88 to 0x8B.
				var i = BitConverter.ToInt32(b, cPeHeaderOffset);
				var secondsSince1970 = BitConverter.ToInt32(b, i + cLinkerTimestampOffset);
				var dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				dt = dt.AddSeconds(secondsSince1970);
				return dt;
			} catch (Exception) {
				return new DateTime(1800, 1, 1, 1, 1, 1, DateTimeKind.Utc);
			}
		}
	}
}
