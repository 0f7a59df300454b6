/*
 * Provides an abstract base for device drivers that sends single and batch parameter reads and
 * writes to per-connection link objects kept in LinkManagement, and keeps a blacklist of
 * connections whose links reported connection errors. Batch calls group parameters by connection,
 * start one worker thread per usable connection, join them all and merge the per-connection
 * results into one total result. InitializeBlacklist starts a background thread that copies the
 * blacklist keys each cycle, probes every entry on its own thread with a reconnect and a test
 * read, and removes entries that pass. A subclass must set up logging through InitLog, fill
 * LinkManagement, call InitializeBlacklist and set Initialized before reads and writes can
 * succeed; Shutdown stops the blacklist thread. Helpers also load a flat XML config into
 * ConfigData and match target IPv4 addresses against the subnets of local interfaces.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using Soltano.Driver.Contracts;
using Soltano.Logger;
using Soltano.Logger.Contracts;
using Soltano.Service.Contracts;

namespace Soltano.Driver.Common
{
    /// <summary>
    /// Shared state is held in two dictionaries, LinkManagement and Blacklist, and each is used as
    /// its own lock object. Every access to them in this class goes through that lock, so worker
    /// threads, the blacklist thread and caller threads can use them at the same time.
    /// </summary>
    public abstract class DriverCommon : IDriver, IDisposable
    {
        #region Constructor / Destructor

        // ---------------------------------------------------------------------------------------------------------------

        protected DriverCommon()
        {
            // Name goes into every log call, into the header list entries and into the Logging
            // instance made by CreateSeparateDriverLog. A subclass should set it before InitLog if
            // a separate log is to carry the driver's name.
            Name = "undefined";
            Id = "undefined";
        }

        // ---------------------------------------------------------------------------------------------------------------

        /// <exclude />
        ~DriverCommon()
        {
            // The null-conditional calls cover a driver whose InitLog never ran. Dispose
            // suppresses finalization, so after Dispose the "remove" header entry is not written
            // here; Shutdown writes it instead.
            LogSvc?.LogHeaderBinaryList("remove", Name, "");
            Log?.Neop(LogMask);
        }
        // ---------------------------------------------------------------------------------------------------------------

        /// <summary>
        ///     Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) releases the blacklist wake-up event; SuppressFinalize then keeps the
            // finalizer's log calls from running later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // ---------------------------------------------------------------------------------------------------------------

        /// <summary>
        ///     Dispose
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the AutoResetEvent is released here; the blacklist thread waits on it and
                // is not stopped by Dispose, so Shutdown has to run first. The null check covers
                // drivers that never called InitializeBlacklist.
                TriggerBlacklistThreadEvent?.Dispose();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     The name of this <see cref="IDriver" />.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        ///     The id of this <see cref="IDriver" />.
        /// </summary>
        public string Id { get; protected set; }

        // ---------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Local IPv4 address information found by FindIpAddresses
        /// </summary>
        public List<UnicastIPAddressInformation> LokalIpAdressInfos;

        /// <summary>
        /// Milliseconds between blacklist checks when ConfigData has no "BlacklistCycle" entry. The
        /// value is used as a WaitOne timeout and, doubled, as the Shutdown join timeout.
        /// </summary>
        private const int BlackListCycleDefault = 5000;

        /// <summary>
        /// Fallback for the "RxTimeout" config entry; InitializeBlacklist doubles it, so the
        /// default gives each probe thread 2000 ms.
        /// </summary>
        private const int ReceiveTimeoutDefault = 1000;

        /// <summary>
        /// How long the blacklist thread waits for each probe thread before aborting it; it is set
        /// to twice RxTimeout in InitializeBlacklist.
        /// </summary>
        private int _checkBlacklistNodeThreadTimeout;

        /// <summary>
        /// True if driver is initialized. False if not
        /// </summary>
        protected bool Initialized { get; set; }

        /// <summary>
        /// Log
        /// </summary>
        protected ISoltanoLog Log { get; set; }

        /// <summary>
        /// Receives the "add" and "remove" header list entries. InitLog stores whatever logSvc it
        /// gets, even null, while Shutdown and LogLoggerBinaryVersions call it without a null
        /// check, so it must be set before either one runs.
        /// </summary>
        protected ISoltanoLogSvc LogSvc { get; set; }

        /// <summary>
        /// Category mask passed to every log call of the driver.
        /// </summary>
        protected LogCat LogMask { get; set; }

        /// <summary>
        /// True only when CreateSeparateDriverLog built the driver's own logger. Shutdown then
        /// shuts that logger down; a logger passed in through InitLog is left running.
        /// </summary>
        protected bool SeparateDriverLogCreated { get; set; }

        /// <summary>
        /// In this class it is only read as a value in the log calls of the invalid-connection
        /// paths.
        /// </summary>
        protected int ConnectionCnt { get; set; }

        /// <summary>
        /// Filled by ReadConfigFromXml from the attributes of Config elements and read by
        /// InitializeBlacklist through DriverHelper.GetConfigValue. A non-empty dictionary makes
        /// ReadConfigFromXml skip the file.
        /// </summary>
        protected Dictionary<string, string> ConfigData { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Set by FindIpAddresses to the number of IPv4 addresses it collected.
        /// </summary>
        protected int IpAddressCount;

        /// <summary>
        /// Maps a connection string to its link. Readers and writers in this class always lock on
        /// this dictionary, and RemoveConnectionFromLinkManagement uses the link's ReferenceCnt to
        /// decide when to drop an entry.
        /// </summary>
        protected IDictionary<string, ILinkCommon> LinkManagement { get; } =
            new Dictionary<string, ILinkCommon>();

        #endregion

        #region Operations

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        ///     Initialize the driver.
        /// </summary>
        /// <returns>
        ///     <see cref="DriverResult" />
        /// </returns>
        public abstract DriverResult Initialize();

        // -----------------------------------------------------------------------------------------------------

        protected abstract void LogBinaryVersions();

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        ///     Scans for reachable devices.
        /// </summary>
        /// <param name="configData">configuration data</param>
        /// <returns>
        ///     <see cref="ScanResult" />
        /// </returns>
        public abstract ScanResult Scan(string configData);

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        ///     Opens a connection.
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="configData">configuration data</param>
        /// <returns>
        ///     <see cref="DriverResult" />
        /// </returns>
        public abstract DriverResult Connect(string connection, string configData = "");

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        ///     Closes a connection.
        /// </summary>
        /// <param name="connection">connection</param>
        /// <returns>
        ///     <see cref="DriverResult" />
        /// </returns>
        public abstract DriverResult Disconnect(string connection);

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        ///     InitLog
        /// </summary>
        /// <param name="log">
        ///     <see cref="ISoltanoLog" />
        /// </param>
        /// <param name="logSvc">
        ///     <see cref="ISoltanoLogSvc" />
        /// </param>
        public virtual void InitLog(ISoltanoLog log = null, ISoltanoLogSvc logSvc = null)
        {
            // A supplied log takes priority and logSvc is stored as given. Without a log, the
            // driver builds its own Logging instance, which then serves as both interfaces.
            if (log != null)
            {
                Log = log;
                LogSvc = logSvc;
            }
            else
            {
                CreateSeparateDriverLog();
            }
        }

        // -----------------------------------------------------------------------------------------------------

        protected void LogLoggerBinaryVersions()
        {
            // Logs the versions of both logger assemblies and adds each one to the header list
            // under the driver's Name; Log and LogSvc must both be set first.
            Log.Any(SoltanoLoggerInfo.Version(), LogMask);
            LogSvc.LogHeaderBinaryList("add", Name, SoltanoLoggerInfo.Version());
            Log.Any(SoltanoLoggerContractsInfo.Version(), LogMask);
            LogSvc.LogHeaderBinaryList("add", Name, SoltanoLoggerContractsInfo.Version());
        }
        #region LOG

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        ///     The CreateSeparateDriverLog
        /// </summary>
        protected void CreateSeparateDriverLog()
        {
            // A single Logging object fills both roles, so Shutdown only has one logger to close.
            var ld = new Logging(Name);
            Log = ld;
            LogSvc = ld;
            SeparateDriverLogCreated = true;
        }
        #endregion

        // -----------------------------------------------------------------------------------------------------

        /// <summary>
        /// Terminates the driver and its blacklist thread
        /// </summary>
        public virtual void Shutdown()
        {
            // Shutdown stops the blacklist thread, clears Initialized, removes the header entry
            // and, when the driver owns its logger, shuts that logger down.
            Log.Neop("enter", Name, LogMask, LogEvt.Evt0001);

            // An uninitialized driver only logs an error here and leaves the blacklist thread
            // alone; the steps after this branch still run in both cases.
            if (!Initialized)
            {
                Log.Error("driver not initialized", Name, LogMask);
            }
            else
            {
                // The flag is set before the event. The woken thread falls out of WaitOne, comes
                // back to the loop test, sees the flag and exits. With the order reversed, the
                // thread could test the flag while it is still false and start another full cycle.
                TerminateBlacklistThread = true;
                Log.Sync(SyncSteps.SetEvent, "TriggerBlacklistThreadEvent",
                    TriggerBlacklistThreadEvent.GetHashCode());
                TriggerBlacklistThreadEvent.Set();

                // Waits up to two blacklist cycles, for example 10000 ms with the 5000 ms default,
                // before aborting. A cycle that is busy joining probe threads can take longer than
                // that.
                if (!BlacklistThread.Join(BlackListCycle*2))
                {
                    BlacklistThread.Abort();
                }
            }

            // Cleared on both paths, so later reads and writes return NotInitialized.
            Initialized = false;
            LogSvc.LogHeaderBinaryList("remove", Name, "");

            // Only a logger created by CreateSeparateDriverLog is shut down; a logger owned by the
            // caller keeps running.
            if (SeparateDriverLogCreated)
            {
                Log.Std("leave, shutdown logging", LogMask);
                Log.Shutdown();
            }
            else
            {
                Log.Std("leave", Name, LogMask, LogEvt.Evt0001);
            }
        }

        // ------------------------------------------------------------------------------------------------------

        #region Monitoring specific members

        // ------------------------------------------------------------------------------------------------------

        public uint MonitoringReadCycle { get; protected set; }

        // --------------------------------------------------------------------------------------------------------

        #endregion



        // ---------------------------------------------------------------------------------------------------------------

        /// <param name="parameter">
        ///     <see cref="Parameter" />
        /// </param>
        /// <returns>
        ///     <see cref="ReadParameterResult" />
        /// </returns>
        public virtual ReadParameterResult ReadParameter(Parameter parameter)
        {
            // The parameter is dereferenced for logging before any check, so it must not be null.
            // The checks run in a fixed order: initialization, then blacklist, then link lookup,
            // and only then is the link contacted.
            Log.Neop("enter", parameter.Id, LogMask, LogEvt.Evt0001|LogAop.OnXmit);

            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, parameter.Id, SoltanoErrDrv.NotInitialized, 
                    LogMask, LogEvt.Evt0001|LogAop.OnXmit);
                return new ReadParameterResult(parameter, SoltanoErrDrv.NotInitialized);
            }

            // A blacklisted connection is refused at once without touching the link; it stays
            // refused until the blacklist thread's probe succeeds.
            if (IsInBlacklist(parameter.Connection))
            {
                Log.Abort("blacklist", parameter.Connection, parameter.Id, SoltanoErrDrv.Blacklisted, 
                    LogMask, LogEvt.Evt0001|LogAop.OnXmit);
                return new ReadParameterResult(parameter, SoltanoErrDrv.Blacklisted);
            }

            // GetLink returns null when the connection was never added to LinkManagement.
            var link = GetLink(parameter.Connection);

            if (link == null)
            {
                Log.Abort("invalid connection", parameter.Id, parameter.Connection, 
                    SoltanoErrDrv.InvalidConnection, LogMask, LogAop.OnXmit|LogAop.Neharm);
                return new ReadParameterResult(parameter, SoltanoErrDrv.InvalidConnection);
            }

            // The single read goes straight to the link on the caller's thread; no worker thread
            // is started, unlike ReadParameters.
            var result = link.ReadParameter(parameter);

            if (result.Success)
            {
                Log.Neop("leave", parameter.Id, result.Value, result.ErrorCode, 
                    LogMask, LogEvt.Evt0001|LogEvt.OnToApp|LogAop.OnXmit);
            }
            else
            {
                // Only errors that the link classifies as connection errors blacklist the
                // connection. The IsInBlacklist test keeps a connection that another thread has
                // already blacklisted from having its counter raised a second time.
                if (link.IsConnectionError(result.ErrorCode) && !IsInBlacklist(parameter.Connection))
                {
                    PutToBlacklist(parameter.Connection);
                }

                Log.Abort(Name, parameter.Id, result.ErrorCode, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
            }

            // The link's result is returned unchanged on both success and failure.
            return result;
        }

        // ---------------------------------------------------------------------------------------------------------------

        /// <param name="parameter">
        ///     <see cref="Parameter" />
        /// </param>
        /// <returns>
        ///     <see cref="ReadParameterResult" />
        /// </returns>
        protected virtual ReadParameterResult TestReadParameter(Parameter parameter)
        {
            // Works like ReadParameter but skips the blacklist check and never blacklists.
            // CheckBlacklistNode needs exactly that, because it probes connections that are still
            // on the blacklist.
            Log.Neop("enter", parameter.Id, LogMask, LogAop.OnXmit|LogAop.Neharm);

            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, parameter.Id,
                    SoltanoErrDrv.NotInitialized, LogMask, LogAop.OnXmit|LogAop.Neharm);
                return new ReadParameterResult(parameter, SoltanoErrDrv.NotInitialized);
            }

            // An unknown connection fails with InvalidConnection before the link is contacted.
            var link = GetLink(parameter.Connection);

            if (link == null)
            {
                Log.Abort("invalid connection", parameter.Id, parameter.Connection, SoltanoErrDrv.InvalidConnection, 
                    LogMask, LogAop.OnXmit|LogAop.Neharm);
                return new ReadParameterResult(parameter, SoltanoErrDrv.InvalidConnection);
            }

            // The result is passed back without any blacklist handling; the caller decides what a
            // failure means.
            var res = link.ReadParameter(parameter);
            Log.Std("leave", parameter.Id, res.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
            return res;
        }

        // ---------------------------------------------------------------------------------------------------------------

        /// <param name="parameter">
        ///     <see cref="Parameter" />
        /// </param>
        /// <param name="data">
        ///     <see cref="object" />
        /// </param>
        /// <returns>
        ///     <see cref="WriteParameterResult" />
        /// </returns>
        public virtual WriteParameterResult WriteParameter(Parameter parameter, object data)
        {
            // Data is checked before initialization, so null data yields WriteFailed even on an
            // uninitialized driver. As in ReadParameter, the parameter itself must not be null.
            if (data != null)
            {
                Log.Std("enter", parameter.Id, data, LogMask, LogEvt.Evt0001|LogEvt.OnToApp|LogAop.OnXmit);
            }
            else
            {
                Log.Abort("invalid data", Name, parameter.Id, 
                    SoltanoErrDrv.WriteFailed, LogMask, LogEvt.Evt0001|LogEvt.OnToApp|LogAop.OnXmit);
                return new WriteParameterResult(parameter, SoltanoErrDrv.WriteFailed);
            }

            // Same order of checks as ReadParameter once the data is known to be present.
            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, parameter.Id, Name, 
                    SoltanoErrDrv.NotInitialized, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
                return new WriteParameterResult(parameter, SoltanoErrDrv.NotInitialized);
            }

            // A blacklisted connection gets Blacklisted without the link being called.
            if (IsInBlacklist(parameter.Connection))
            {
                Log.Abort("blacklist", parameter.Connection, parameter.Id, 
                    SoltanoErrDrv.Blacklisted, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
                return new WriteParameterResult(parameter, SoltanoErrDrv.Blacklisted);
            }

            var link = GetLink(parameter.Connection);

            if (link == null)
            {
                Log.Abort("invalid connection", Name, parameter.Id, parameter.Connection, 
                    SoltanoErrDrv.InvalidConnection,LogMask,LogEvt.Evt0001|LogAop.OnXmit|LogAop.Neharm);
                return new WriteParameterResult(parameter, SoltanoErrDrv.InvalidConnection);
            }

            // The link performs the write on the caller's thread.
            var result = link.WriteParameter(parameter, data);

            if (result.Success)
            {
                Log.Std("leave", parameter.Id, result.ErrorCode, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
            }
            else
            {
                // Same blacklisting rule as ReadParameter: only link-classified connection errors,
                // and only if the connection is not already listed.
                if (link.IsConnectionError(result.ErrorCode) && !IsInBlacklist(parameter.Connection))
                {
                    PutToBlacklist(parameter.Connection);
                }

                Log.Abort(Name, parameter.Id, result.ErrorCode, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
            }

            return result;
        }

        // ---------------------------------------------------------------------------------------------------------------

        /// <param name="parameters">
        ///     <see cref="IEnumerable{T}" />
        /// </param>
        /// <returns>
        ///     <see cref="ReadParametersResult" />
        /// </returns>
        public virtual ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters)
        {
            // A null list yields InvalidParameter with no per-parameter results.
            if (parameters == null)
            {
                Log.Abort("invalid parameter list",Name, SoltanoErrDrv.InvalidParameter, 
                    LogMask, LogEvt.Evt0001|LogAop.OnXmit);
                return new ReadParametersResult(SoltanoErrDrv.InvalidParameter);
            }

            // A list that comes in is used as is; any other sequence is copied once, so it is not
            // enumerated again for the count and the grouping.
            var parameterList = parameters is IList<Parameter>
                ? (IList<Parameter>)parameters
                : parameters.ToList();

            Log.Neop("enter", Name, parameterList.Count, LogMask, LogEvt.Evt0001|LogAop.OnXmit);

            // An empty list is rejected the same way as a null list.
            if (parameterList.Count == 0)
            {
                Log.Abort("invalid parameter list", Name, parameterList.Count, 
                    SoltanoErrDrv.InvalidParameter,LogMask,LogEvt.Evt0001|LogAop.OnXmit);
                return new ReadParametersResult(SoltanoErrDrv.InvalidParameter);
            }

            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, parameterList.Count, 
                    SoltanoErrDrv.NotInitialized,LogMask,LogEvt.Evt0001|LogAop.OnXmit);
                // Unlike the earlier exits, this result carries every parameter, each marked
                // NotInitialized.
                return new ReadParametersResult(parameterList, SoltanoErrDrv.NotInitialized);
            }

            // Groups the parameters by connection and drops duplicates within a connection, so
            // each connection's batch can go to its link as one call.
            var sortedParameters = SortParametersByConnection(parameterList);
            var result = new ReadParametersResult();
            var links = new Dictionary<string, ILinkCommon>();
            var threads = new Dictionary<string, Thread>();
            var readResults = new ConcurrentDictionary<string, ReadParametersResult>();

            if (sortedParameters != null)
            {
                // First pass: an unknown connection fails all its parameters at once, and a known
                // connection that is not blacklisted gets a worker thread. A blacklisted
                // connection gets nothing here and is handled in the second pass.
                foreach (var connection in sortedParameters.Keys)
                {
                    // The link, or null, is stored for every connection so the second pass can
                    // tell unknown connections from started or blacklisted ones without looking
                    // them up again.
                    var link = GetLink(connection);
                    links.Add(connection, link);

                    // Each parameter of an unknown connection gets its own InvalidConnection
                    // result.
                    if (link == null)
                    {
                        foreach (var param in sortedParameters[connection])
                        {
                            Log.Error("invalid connection", Name, param.Id,
                                SoltanoErrDrv.InvalidConnection,LogMask,LogAop.OnXmit|LogAop.Neharm);
                            result.Add(new ReadParameterResult(param, SoltanoErrDrv.InvalidConnection));
                        }
                    }
                    else
                    {
                        // The blacklist state is read once here; a connection that becomes
                        // blacklisted after its thread started is still collected in the second
                        // pass.
                        if (!IsInBlacklist(connection))
                        {
                            Log.Std("read", Name, connection, sortedParameters[connection].Count,LogMask,LogAop.OnXmit|LogAop.Neharm);
                            // The lambda captures this local, so each worker thread reads its own
                            // connection key.
                            var con = connection;
                            // The worker runs at the caller's priority and writes only under its
                            // own connection key in readResults, so workers never share an entry.
                            var thread = new Thread(() => ReadPerConnectionThread(con, link, sortedParameters[con], readResults)) {
                                Priority = Thread.CurrentThread.Priority };
                            thread.Start();
                            threads.Add(connection, thread);
                        }
                    }
                }

                // Second pass: all workers already run at the same time, so the joins in key order
                // take about as long as the slowest connection.
                foreach (var connection in sortedParameters.Keys)
                {
                    // Connections with no link were fully reported in the first pass and are
                    // skipped.
                    if (links[connection] != null)
                    {
                        if (threads.ContainsKey(connection))
                        {
                            // Reached for every connection whose read thread was started, even if
                            // it was blacklisted meanwhile, so its results are always collected.
                            threads[connection].Join();
                            // A worker that caught an exception stored no result; its parameters
                            // are then reported as failed.
                            ReadParametersResult connectionResult;

                            if (!readResults.TryGetValue(connection, out connectionResult))
                            {
                                // Every parameter of the connection is marked FailedButUnclear.
                                connectionResult = new ReadParametersResult(sortedParameters[connection], SoltanoErrDrv.FailedButUnclear);
                            }

                            // The connection's results go into the total no matter whether they
                            // succeeded.
                            result.Add(connectionResult);

                            // The decision uses the connection's overall error code. There is no
                            // IsInBlacklist test here, so a connection that is already listed has
                            // its counter raised again, for example from 1 to 2.
                            if (links[connection].IsConnectionError(connectionResult.ErrorCode))
                            {
                                PutToBlacklist(connection);
                                Log.Error("offline", connection, sortedParameters[connection].Count, 
                                    SoltanoErrDrv.Blacklisted,LogMask,LogAop.OnXmit|LogAop.Neharm);
                            }
                        }
                        else
                        {
                            // Reached only for a connection that was blacklisted during the first
                            // pass; each of its parameters is reported as Blacklisted and one
                            // summary line is logged.
                            foreach (var param in sortedParameters[connection])
                            {
                                result.Add(new ReadParameterResult(param, SoltanoErrDrv.Blacklisted));
                            }
                            Log.Error("offline", connection, sortedParameters[connection].Count, SoltanoErrDrv.Blacklisted,LogMask,LogAop.OnXmit|LogAop.Neharm);
                        }
                    }
                }
            }

            // Counts the successes and picks one overall error code; see
            // SetReadParametersTotalDrvRes.
            result=SetReadParametersTotalDrvRes(result);
            Log.Neop("leave", Name, parameterList.Count,result.NoErrCnt,result.ErrorCode,LogMask,LogEvt.Evt0001|LogAop.OnXmit);
            return result;
        }

        /// <summary>
        /// Runs on a worker thread started by ReadParameters. Any exception is caught and only
        /// logged, which leaves no entry for the connection.
        /// </summary>
        private void ReadPerConnectionThread(string connection, ILinkCommon link,ICollection<Parameter> parameters,
            ConcurrentDictionary<string, ReadParametersResult> results)
        {
            try
            {
                Log.Neop("start", Name, connection, parameters.Count, LogMask, LogAop.OnXmit|LogAop.Neharm);
                var r = link.ReadParameters(parameters);
                // The result is stored under the connection key before anything else is logged.
                // TryAdd cannot collide, because each connection has exactly one worker.
                results.TryAdd(connection, r);

                if (r.Success)
                {
                    Log.Neop("terminate", Name, connection, parameters.Count, r.NoErrCnt,
                        r.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
                }
                else
                {
                    // On failure the success count is set to 0 before it is logged.
                    r.NoErrCnt = 0;
                    Log.Error("terminate", Name, connection, parameters.Count, r.NoErrCnt,
                        r.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps an exception from ending the process through an unhandled
                // worker-thread exception; the collecting loop supplies the failure result
                // instead.
                Log.Abort("on exception", ex.ToString(), LogMask, LogAop.OnXmit|LogAop.Neharm);
            }
        }

        // ---------------------------------------------------------------------------------------------------------------

        /// <param name="valuesPerParameter">
        ///     <see cref="IDictionary{TKey,TValue}" />
        /// </param>
        /// <returns>
        ///     <see cref="WriteParametersResult" />
        /// </returns>
        public virtual WriteParametersResult WriteParameters(
            IDictionary<Parameter, object> valuesPerParameter)
        {
            // A null dictionary yields InvalidParameter with no per-parameter results.
            if (valuesPerParameter == null)
            {
                Log.Abort("invalid parameter list",Name, SoltanoErrDrv.InvalidParameter,
                    LogMask,LogEvt.Evt0001|LogAop.OnXmit);
                return new WriteParametersResult(SoltanoErrDrv.InvalidParameter);
            }

            Log.Std("enter", Name, valuesPerParameter.Count, LogMask, LogEvt.Evt0001|LogAop.OnXmit);

            // An empty dictionary is rejected like a null one.
            if (valuesPerParameter.Count == 0)
            {
                Log.Abort("invalid parameter list",Name, SoltanoErrDrv.InvalidParameter,
                    LogMask,LogEvt.Evt0001|LogAop.OnXmit);
                return new WriteParametersResult(SoltanoErrDrv.InvalidParameter);
            }

            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, valuesPerParameter.Count, Name,
                    SoltanoErrDrv.NotInitialized, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
                // Each key of the dictionary gets a NotInitialized result.
                return new WriteParametersResult(valuesPerParameter.Keys, SoltanoErrDrv.NotInitialized);
            }

            // Splits the parameter-value pairs into one dictionary per connection, so each link
            // receives one batch.
            var sortedValuesPerParameter = SortValuesPerParameterByConnection(valuesPerParameter);
            var result = new WriteParametersResult();
            var links = new Dictionary<string, ILinkCommon>();
            var threads = new Dictionary<string, Thread>();
            var writeResults = new ConcurrentDictionary<string, WriteParametersResult>();

            if (sortedValuesPerParameter != null)
            {
                // First pass, as in ReadParameters, except that blacklisted connections get their
                // Blacklisted results right away, one log line per parameter.
                foreach (var connection in sortedValuesPerParameter.Keys)
                {
                    var link = GetLink(connection);
                    links.Add(connection, link);

                    if (link == null)
                    {
                        foreach (var item in sortedValuesPerParameter[connection])
                        {
                            Log.Error("invalid connection", Name, item.Key.Id, LogMask, 
                                LogAop.OnXmit|LogAop.Neharm);
                            result.Add(new WriteParameterResult(item.Key, 
                                SoltanoErrDrv.InvalidConnection));
                        }
                    }
                    else
                    {
                        // The lambda below captures a per-iteration copy of the connection, and
                        // each worker writes only under its own key in writeResults.
                        if (!IsInBlacklist(connection))
                        {
                            Log.Std("write", Name, connection, sortedValuesPerParameter[connection].Count,
                                LogMask, LogAop.OnXmit|LogAop.Neharm);
                            var con = connection;
                            var thread = new Thread(() => WritePerConnectionThread(con, link, sortedValuesPerParameter[con], writeResults)){
                                Priority = Thread.CurrentThread.Priority };
                            thread.Start();
                            threads.Add(connection, thread);
                        }
                        else
                        {
                            foreach (var item in sortedValuesPerParameter[connection])
                            {
                                Log.Error("Blacklist", connection, item.Key.Id, SoltanoErrDrv.Blacklisted, 
                                    LogMask, LogAop.OnXmit|LogAop.Neharm);
                                // These connections start no thread, so the second pass skips
                                // them.
                                result.Add(new WriteParameterResult(item.Key, SoltanoErrDrv.Blacklisted));
                            }
                        }
                    }
                }

                foreach (var connection in sortedValuesPerParameter.Keys)
                {
                    // Connections whose write thread was started are always joined and collected.
                    // Connections blacklisted before the threads started already got a Blacklisted
                    // result.
                    if (links[connection] != null && threads.ContainsKey(connection))
                    {
                        threads[connection].Join();
                        WriteParametersResult connectionResult;

                        // A missing entry means the worker caught an exception before storing its
                        // result.
                        if (!writeResults.TryGetValue(connection, out connectionResult))
                        {
                            // Every parameter of the connection is marked WriteFailed.
                            connectionResult = new WriteParametersResult(sortedValuesPerParameter[connection].Keys, SoltanoErrDrv.WriteFailed);
                        }

                        result.Add(connectionResult);

                        // As in ReadParameters, a connection error raises the blacklist counter
                        // even when the connection is already listed; here no extra log line is
                        // written.
                        if (links[connection].IsConnectionError(connectionResult.ErrorCode))
                        {
                            PutToBlacklist(connection);
                        }
                    }
                }
            }

            // Counts the successes and picks the overall error code with the same rule as for
            // reads.
            result = SetWriteParametersTotalDrvRes(result);

            // One debug line per parameter records the final error code.
            foreach(var x in result.WriteResults)
            {
                Log.Dbg("res", x.Parameter.Id, x.ErrorCode, LogMask, LogAop.OnXmit);
            }
            
            Log.Std("leave",valuesPerParameter.Count,result.NoErrCnt,result.ErrorCode, LogMask, LogEvt.Evt0001|LogAop.OnXmit);
            return result;
        }

        /// <summary>
        /// Worker for WriteParameters; it runs the link's batch write and catches and logs every
        /// exception.
        /// </summary>
        private void WritePerConnectionThread(string connection, ILinkCommon link, 
            IDictionary<Parameter, object> valuesPerParameter,
            ConcurrentDictionary<string, WriteParametersResult> results)
        {
            try
            {
                Log.Neop("start", Name, connection, valuesPerParameter.Count, LogMask, LogAop.OnXmit|LogAop.Neharm);
                var r = link.WriteParameters(valuesPerParameter);
                // The write result is stored under the connection key for the collecting loop in
                // WriteParameters. An exception before this point leaves no entry, and the
                // collecting loop then reports the parameters as failed.
                results.TryAdd(connection, r);
                Log.Neop("terminate", Name, connection, r.WriteResults.Count, r.NoErrCnt, r.ErrorCode, 
                    LogMask, LogAop.OnXmit|LogAop.Neharm);
            }
            catch (Exception ex)
            {
                // Logging here keeps an exception from ending the process; the collecting loop
                // then reports WriteFailed.
                Log.Abort("on exception", ex.ToString(), LogMask, LogAop.OnXmit|LogAop.Neharm);
            }
        }

        // ---------------------------------------------------------------------------------------------------------------

        // ---------------------------------------------------------------------------------------------------------------

        private static ReadParametersResult SetReadParametersTotalDrvRes(ReadParametersResult totalRes)
        {
            // Derives the overall result. Any single success makes the whole batch succeed.
            // Otherwise exactly one counted error code is returned as it is, and anything else,
            // including an empty result, becomes FailedButUnclear.
            var firstRe = new DriverResult();
            int resCnt = 0;

            foreach (var x in totalRes.ReadResults)
            {
                // NoErrCnt is raised from the value the result already holds.
                if (x.Success)
                {
                    totalRes.NoErrCnt++;
                }
                else
                {
                    // resCnt counts each failure whose code differs from the last counted one,
                    // starting from a default DriverResult. Codes A, A give 1 and return that
                    // failure; A, A, B give 2; A, B, A give 3. In both of the latter cases the
                    // result is FailedButUnclear, and firstRe holds the most recent change, not
                    // the first failure.
                    if (x.ErrorCode != firstRe.ErrorCode)
                    {
                        firstRe = x;
                        resCnt++;
                    }
                }
            }

            // A batch with three successes and two failures is still reported as overall success;
            // the per-parameter results keep the failures.
            if (totalRes.NoErrCnt > 0)
            {
                totalRes.SetDrvRes(new DriverResult());
            }
            else
            {
                // Only one counted code means every failure shares it, so that failure can stand
                // for the whole batch.
                if (resCnt == 1)
                {
                    totalRes.SetDrvRes(firstRe);
                }
                else
                {
                    totalRes.SetDrvRes(new DriverResult(SoltanoErrDrv.FailedButUnclear));
                }
            }

            return totalRes;
        }

        // ---------------------------------------------------------------------------------------------------------------

        private static WriteParametersResult SetWriteParametersTotalDrvRes(WriteParametersResult totalRes)
        {
            // Same rule as SetReadParametersTotalDrvRes, applied to write results: any success
            // means overall success, a single counted failure code is passed on, and anything else
            // becomes FailedButUnclear.
            var firstRes = new DriverResult();
            int resCnt = 0;

            foreach (var x in totalRes.WriteResults)
            {
                if (x.Success)
                {
                    totalRes.NoErrCnt++;
                }
                else
                {
                    // A change of error code from the last counted failure raises resCnt, so
                    // alternating codes count more than once.
                    if (x.ErrorCode != firstRes.ErrorCode)
                    {
                        firstRes = x;
                        resCnt++;
                    }
                }
            }

            // Overall success as soon as one write succeeded.
            if (totalRes.NoErrCnt > 0)
            {
                totalRes.SetDrvRes(new DriverResult());
            }
            else
            {
                if (resCnt == 1)
                {
                    totalRes.SetDrvRes(firstRes);
                }
                else
                {
                    totalRes.SetDrvRes(new DriverResult(SoltanoErrDrv.FailedButUnclear));
                }
            }

            return totalRes;
        }

        // ---------------------------------------------------------------------------------------------------------------

        private Dictionary<string, IList<Parameter>> SortParametersByConnection(IList<Parameter> parameters)
        {
            // Keeps the input order within each connection. List.Contains uses Parameter's Equals
            // and scans the whole list, so the work grows with the square of the number of
            // parameters per connection.
            Log.Dbg("enter", parameters.Count, LogMask, LogAop.OnXmit);
            var resultOfsorting = new Dictionary<string, IList<Parameter>>();

            foreach (var param in parameters)
            {
                // The first parameter of a connection creates that connection's list; later ones
                // are appended.
                if (resultOfsorting.ContainsKey(param.Connection))
                {
                    // A parameter equal to one already grouped is dropped and logged, so the link
                    // never reads it twice.
                    if (resultOfsorting[param.Connection].Contains(param))
                    {
                        Log.Error("duplicated", param.Id, LogMask, LogAop.OnXmit);
                    }
                    else
                    {
                        resultOfsorting[param.Connection].Add(param);
                        Log.Dbg("add", param.Id, resultOfsorting[param.Connection].Count,
                            resultOfsorting.Count, LogMask, LogAop.OnXmit|LogAop.Neharm);
                    }
                }
                else
                {
                    resultOfsorting.Add(param.Connection, new List<Parameter> { param });
                    Log.Dbg("add", param.Id, resultOfsorting[param.Connection].Count,
                        resultOfsorting.Count,LogMask, LogAop.OnXmit|LogAop.Neharm);
                }
            }

            Log.Neop("leave", parameters.Count, resultOfsorting.Count,LogMask, LogAop.OnXmit);
            return resultOfsorting;
        }

        // ---------------------------------------------------------------------------------------------------------------

        private Dictionary<string, IDictionary<Parameter, object>> 
            SortValuesPerParameterByConnection(
            IDictionary<Parameter, object> valuesPerParameter)
        {
            // Same grouping for parameter-value pairs. Contains on the inner dictionary compares
            // whole key/value pairs.
            Log.Dbg("enter", valuesPerParameter.Count, LogMask, LogAop.OnXmit);
            var resultOfsorting = new Dictionary<string, IDictionary<Parameter, object>>();

            foreach (var y in valuesPerParameter)
            {
                if (resultOfsorting.ContainsKey(y.Key.Connection))
                {
                    // A pair already present is logged and skipped rather than added a second
                    // time.
                    if (resultOfsorting[y.Key.Connection].Contains(y))
                    {
                        Log.Error("duplicated", y.Key.Id, y.Value, LogMask, LogAop.OnXmit);
                    }
                    else
                    {
                        // Add on the inner dictionary throws if the key already exists there with
                        // a different value.
                        resultOfsorting[y.Key.Connection].Add(y);
                        Log.Dbg("add", y.Key.Id, resultOfsorting[y.Key.Connection].Count,
                           resultOfsorting.Count, LogMask, LogAop.OnXmit);
                    }
                }
                else
                {
                    // The first pair of a connection creates its dictionary.
                    resultOfsorting.Add(y.Key.Connection, new Dictionary<Parameter, object> { { y.Key, y.Value } });
                    Log.Dbg("add", y.Key.Id, resultOfsorting[y.Key.Connection].Count,
                        resultOfsorting.Count, LogMask, LogAop.OnXmit);
                }
            }

            Log.Std("leave", valuesPerParameter.Count, resultOfsorting.Count, LogMask, LogAop.OnXmit);
            return resultOfsorting;
        }

        // -----------------------------------------------------------------------------------------------------

        private ILinkCommon GetLink(string connection)
        {
            // The Sync log calls before, inside and after the lock trace waiting time on
            // LinkManagement.
            Log.Sync(SyncSteps.BeforeCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
            ILinkCommon link;

            // The lock only covers the lookup; the returned link is used afterwards without it.
            lock(LinkManagement)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
                LinkManagement.TryGetValue(connection, out link);
            }

            Log.Sync(SyncSteps.AfterCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
            return link;
        }





        #endregion

        #region Helper Functions



        // ---------------------------------------------------------------------------------------------------------------

        protected DriverResult ReadConfigFromXml(string configFileName)
        {
            // Loads the attributes of Config elements into ConfigData once; later calls return
            // success without touching the file as long as ConfigData is not empty.
            Log.Std("enter", configFileName, LogMask, LogEvt.Evt0100);

            // Because this test is the only guard, a read that stops partway leaves entries
            // behind, and the next call then returns success without reading the file again.
            if (ConfigData.Count == 0)
            {
                // The path is the ProgramData environment variable plus a fixed subfolder and the
                // given file name; if the variable is missing, C# concatenates null as empty,
                // which leaves a relative path.
                var filePath = Environment.GetEnvironmentVariable("ProgramData")+@"\Lanrovel\Communication\Soltano\" + configFileName;
                System.Xml.XmlReader reader;

                try
                {
                    reader = System.Xml.XmlReader.Create(filePath);
                }
                catch (System.Security.SecurityException se)
                {
                    Log.Catch("ABORT", "no permission", filePath, se.ToString(), se.HResult, SoltanoErrDrv.NoFilePermission, LogMask, LogEvt.Evt0100);
                    return new DriverResult(SoltanoErrDrv.NoFilePermission);
                }
                catch (Exception e)
                {
                    // This particular HResult is logged as config not found and gets its own error
                    // code; every other opening failure maps to the generic code.
                    if (e.HResult == -2147024894)
                    {
                        Log.Catch("ABORT, config not found", configFileName, SoltanoSys.XmlReadFailed, SoltanoErrDrv.T_0027_00020_00010, LogMask, LogEvt.Evt0100);
                        return new DriverResult(SoltanoErrDrv.T_0027_00020_00010);
                    }
                    Log.Catch("ABORT, any Exception", filePath, e.ToString(), e.HResult, SoltanoErrDrv.T_0000_00040_00000, LogMask, LogEvt.Evt0100);
                    return new DriverResult(SoltanoErrDrv.T_0000_00040_00000);
                }


                try
                {
                    // MoveToContent forces the first read, so a malformed document start is
                    // reported as XmlFormatExceptionRead before any entry is added.
                    reader.MoveToContent();
                }
                catch(System.Xml.XmlException xe)
                {
                    Log.Catch("ABORT", "invalid XML", filePath, xe.ToString(), SoltanoErrDrv.XmlFormatExceptionRead, LogMask, LogEvt.Evt0100);
                    return new DriverResult(SoltanoErrDrv.XmlFormatExceptionRead);
                }
                catch (Exception ex)
                {
                    Log.Catch("ABORT", "any Exception", filePath, ex.ToString(), SoltanoErrDrv.T_0000_00040_00000, LogMask, LogEvt.Evt0100);
                    return new DriverResult(SoltanoErrDrv.T_0000_00040_00000);
                }


                try
                {
                    // Each element named Config adds all of its attributes; other elements are
                    // ignored, and nesting does not matter.
                    while (reader.Read())
                    {
                        if (reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                // Attribute names become keys exactly as written.
                                case "Config":
                                    while (reader.MoveToNextAttribute())
                                    {
                                        Log.Std(reader.Name, reader.Value, LogMask, LogEvt.Evt0100);
                                        // Dictionary.Add throws on a name that is already present,
                                        // for example the same attribute on two Config elements.
                                        // The generic catch turns that into the generic error
                                        // code, and the entries read so far remain.
                                        ConfigData.Add(reader.Name, reader.Value);
                                    } // while (reader.MoveToNextAttribute())
                                    break;
                            }
                        }
                    } //while (reader.Read())
                }
                catch (System.Xml.XmlException xe)
                {
                    Log.Catch("ABORT", "invalid XML", filePath, xe.ToString(), SoltanoErrDrv.XmlFormatExceptionRead, LogMask, LogEvt.Evt0100);
                    return new DriverResult(SoltanoErrDrv.XmlFormatExceptionRead);
                }
                catch (Exception ex)
                {
                    Log.Catch("ABORT", "any Exception", filePath, ex.ToString(), SoltanoErrDrv.T_0000_00040_00000, LogMask,LogEvt.Evt0100);
                    return new DriverResult(SoltanoErrDrv.T_0000_00040_00000);
                }

                Log.Neop("leave", configFileName,0, LogMask, LogEvt.Evt0100);
            }
            else
            {
                Log.Neop("leave, config already read",0, LogMask, LogEvt.Evt0100);
            }

            return new DriverResult();
        }

        // -----------------------------------------------------------------------------------------------------

        protected Dictionary<string, uint> Blacklist { get; private set; }

        protected int BlackListCycle { get; set; }

        protected Thread BlacklistThread { get; set; }

        protected bool TerminateBlacklistThread { get; set; }

        protected AutoResetEvent TriggerBlacklistThreadEvent { get; set; }

        /// <summary>
        /// ReadConfigFromXml should run first, or the defaults apply. This must run before any
        /// read, write or Shutdown, because Blacklist and the event are null until now.
        /// </summary>
        protected void InitializeBlacklist()
        {
            Blacklist = new Dictionary<string, uint>();
            TriggerBlacklistThreadEvent = new AutoResetEvent(false);
            TerminateBlacklistThread = false;
            // BlacklistCycle is read in milliseconds; with no entry it is 5000.
            BlackListCycle = (int)DriverHelper.GetConfigValue(ConfigData, "BlacklistCycle", BlackListCycleDefault, typeof(int), Log, LogMask);
            // For example, RxTimeout 1500 gives each probe thread 3000 ms before it is aborted.
            _checkBlacklistNodeThreadTimeout= (int)DriverHelper.GetConfigValue(ConfigData, "RxTimeout", ReceiveTimeoutDefault, typeof(int), Log, LogMask)*2;
            // The thread runs below normal priority so blacklist probing yields to read and write
            // traffic.
            BlacklistThread = new Thread(BlacklistThreadProcedure) { Priority = ThreadPriority.BelowNormal };
            BlacklistThread.Start();
            Log.Neop("Blacklist initialized", LogMask, LogAop.OnXmit);
        }

        // -----------------------------------------------------------------------------------------------------

        protected void PutToBlacklist(string connection)
        {
            // The counter starts at 1 and every call raises it by one. The event then wakes the
            // blacklist thread, so the probe runs at once instead of after the rest of the cycle.
            Log.Sync(SyncSteps.BeforeCriticalSection, "Blacklist", Blacklist.GetHashCode());
            uint timeCounter;

            lock(Blacklist)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "Blacklist", Blacklist.GetHashCode());

                // A new entry starts at 1; an existing one is incremented inside the same lock, so
                // concurrent calls do not lose counts.
                if (!Blacklist.ContainsKey(connection))
                {
                    Blacklist.Add(connection, 1);
                }
                else
                {
                    Blacklist[connection]++;
                }

                timeCounter = Blacklist[connection];
            }

            Log.Sync(SyncSteps.AfterCriticalSection, "Blacklist", Blacklist.GetHashCode());
            Log.Sync(SyncSteps.SetEvent, "TriggerBlacklistThreadEvent", TriggerBlacklistThreadEvent.GetHashCode());
            // Ends the blacklist thread's WaitOne early; the AutoResetEvent releases one wait and
            // then resets itself.
            TriggerBlacklistThreadEvent.Set();
            Log.Std(connection, timeCounter, LogMask, LogAop.OnXmit|LogAop.Neharm);
        }

        // -----------------------------------------------------------------------------------------------------

        protected void RemoveFromBlacklist(string connection, bool all)
        {
            // Lowers the counter by one and removes the entry when it reaches 0 or when all is
            // true. For example, counter 3 with all false becomes 2 and is retained; with all true
            // it is removed.
            var action = "remove";
            uint timeCounter = 0;
            bool atBlacklist = true;
            Log.Sync(SyncSteps.BeforeCriticalSection, "Blacklist", Blacklist.GetHashCode());

            lock (Blacklist)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "Blacklist", Blacklist.GetHashCode());

                if (Blacklist.ContainsKey(connection))
                {
                    // The decrement always happens before the test, so all=true removes the entry
                    // whatever its count.
                    Blacklist[connection]--;
                    // A removed entry is logged with a counter of 0; a retained one is logged with
                    // its remaining count.
                    if (Blacklist[connection] == 0 || all)
                    {
                        Blacklist.Remove(connection);
                    }
                    else
                    {
                        action = "retain";
                        timeCounter = Blacklist[connection];
                    }
                }
                else
                {
                    atBlacklist = false;
                }
            }
            
            Log.Sync(SyncSteps.AfterCriticalSection, "Blacklist", Blacklist.GetHashCode());

            if (atBlacklist)
            {
                Log.Std(action, connection, timeCounter, all, LogMask, LogAop.OnXmit|LogAop.Neharm);
            }
            else
            {
                // A connection that is not listed is only logged; nothing changes.
                Log.Error("not found", connection, LogMask, LogAop.OnXmit|LogAop.Neharm);
            }
        }

        // -----------------------------------------------------------------------------------------------------

        protected bool IsInBlacklist(string connection)
        {
            // Returns whether the connection has any entry; the counter value plays no part in
            // refusing reads and writes.
            Log.Sync(SyncSteps.BeforeCriticalSection, "Blacklist", Blacklist.GetHashCode());
            bool found;

            lock (Blacklist)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "Blacklist", Blacklist.GetHashCode());
                // Only the lookup is locked; the answer can change as soon as the lock is
                // released.
                found = Blacklist.ContainsKey(connection);
            }

            Log.Sync(SyncSteps.AfterCriticalSection, "Blacklist", Blacklist.GetHashCode());

            if (found)
            {
                Log.Dbg(connection, LogMask, LogAop.OnXmit|LogAop.Neharm);
            }

            return found;
        }

        // -----------------------------------------------------------------------------------------------------

        protected void BlacklistThreadProcedure()
        {
            // Loop of the blacklist thread. Each cycle copies the keys, probes every listed
            // connection in parallel, then waits for the rest of the cycle unless the event fires
            // first.
            Log.Neop("start", LogMask, LogAop.OnXmit|LogAop.Neharm);

            while (!TerminateBlacklistThread)
            {
                // The cycle start time, so the time spent probing is subtracted from the wait.
                var dtB = DateTime.Now;

                var countStartedThreads = new List<string>();
                Log.Sync(SyncSteps.BeforeCriticalSection, "Blacklist", Blacklist.GetHashCode());

                // The keys are copied under the lock so the probes, which can take seconds, run
                // without holding it; a probe removes its entry through RemoveFromBlacklist.
                lock (Blacklist)
                {
                    Log.Sync(SyncSteps.BeginCriticalSection, "Blacklist", Blacklist.GetHashCode());

                    foreach (var key in Blacklist.Keys)
                    {
                        countStartedThreads.Add(key);
                    }
                }

                Log.Sync(SyncSteps.AfterCriticalSection, "Blacklist", Blacklist.GetHashCode());

                if (countStartedThreads.Count > 0)
                {
                    Log.Neop(countStartedThreads.Count, LogMask, LogAop.OnXmit|LogAop.Neharm);
                    var threads = new Dictionary<string, Thread>();
                    // One thread per listed connection, so a slow device does not delay the probes
                    // of the others.
                    foreach (var connection in countStartedThreads)
                    {
                        // Each lambda captures its own connection from the copied list, not from
                        // the live dictionary.
                        var thread = new Thread(() => CheckBlacklistNodeThreadProcedure(connection)) { Priority = ThreadPriority.BelowNormal };
                        thread.Start();
                        threads.Add(connection, thread);
                    }

                    foreach (var connection in countStartedThreads)
                    {
                        // The joins run one after another, each with the full timeout. If every
                        // probe hangs, three connections with 2000 ms keep this loop busy for up
                        // to 6000 ms.
                        if (!threads[connection].Join(_checkBlacklistNodeThreadTimeout))
                        {
                            threads[connection].Abort();
                        }
                    }
                }

                // Time left in the cycle. For example, a 5000 ms cycle with 1200 ms of probing
                // waits 3800 ms; if probing took longer than the cycle, the next cycle starts at
                // once.
                var dtDif = BlackListCycle - (DateTime.Now - dtB).TotalMilliseconds;

                if (dtDif > 0)
                {
                    Log.Sync(SyncSteps.BeforeEvent, "TriggerBlacklistThreadEvent", TriggerBlacklistThreadEvent.GetHashCode());
                    // PutToBlacklist and Shutdown set the event, which ends the wait early; a
                    // timeout simply starts the next cycle.
                    var res = TriggerBlacklistThreadEvent.WaitOne((int)dtDif);
                    Log.Sync(SyncSteps.AfterEvent, "TriggerBlacklistThreadEvent", TriggerBlacklistThreadEvent.GetHashCode(), res);
                }
            }

            Log.Neop("terminate", LogMask,LogAop.OnXmit|LogAop.Neharm);
        }

        // -----------------------------------------------------------------------------------------------------

        protected void CheckBlacklistNodeThreadProcedure(string connection)
        {
            Log.Neop(connection, LogMask, LogAop.OnXmit|LogAop.Neharm);

            // The check, including reconnect and test read, runs without holding the Blacklist
            // lock, so other threads are not blocked while it runs.
            if (CheckBlacklistNode(connection))
            {
                // all=true removes the entry whatever its counter, so one good probe clears a
                // connection however often it was blacklisted.
                RemoveFromBlacklist(connection, true);
            }
        }

        // --------------------------------------------------------------------------------------------------------

        public virtual bool CheckBlacklistNode(string connection)
        {
            // Probe for a blacklisted connection, which subclasses can override: a reconnect
            // followed by a test read. True removes the connection from the blacklist; a
            // connection with no link returns false and stays listed.
            Log.Neop("enter", connection, LogMask, LogAop.OnXmit|LogAop.Neharm);

            try
            {
                var link = GetLink(connection);

                if (link != null)
                {
                    // The link is asked to rebuild its bus connection before anything is read.
                    var r = link.ReconnectBus();

                    if (r.Success)
                    {
                        // A fixed test parameter on this connection; only whether reading it
                        // succeeds, or how it fails, matters.
                        var param = new Parameter(connection,0, 0x1000, 0, 4);

                        var paramRes = TestReadParameter(param);

                        // TestReadParameter skips the blacklist check, which a probe of a listed
                        // connection needs.
                        if (paramRes.Success)
                        {
                            Log.Std("reconnected", connection, paramRes.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
                            return true;
                        }

                        // A failure that the link does not class as a connection error still shows
                        // that the device answered, so it also counts as reconnected.
                        if (!GetLink(connection).IsConnectionError(paramRes.ErrorCode))
                        {
                            Log.Std("reconnected", connection, paramRes.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
                            return true;
                        }

                        Log.Error("no valid response", connection, r.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
                    }
                    else
                    {
                        Log.Error("no reconnect", connection, r.ErrorCode, LogMask, LogAop.OnXmit|LogAop.Neharm);
                    }
                }

                // Reached when the reconnect failed or the test read failed with a connection
                // error; the entry stays until the next cycle.
                return false; 
            }
            catch (Exception ex)
            {
                Log.Catch("ABORT", connection, ex.ToString(), LogMask, LogAop.OnXmit|LogAop.Neharm);
                // An exception during the probe also returns true, so the connection is taken off
                // the blacklist.
                return true;
            }
        }
        #endregion

        // --------------------------------------------------------------------------------------------------------

        public List<UnicastIPAddressInformation> FindIpAddresses()
        {
            // Collects the IPv4 unicast addresses of interfaces that are up and are Ethernet or
            // Wireless80211, logs one line per interface, and stores the list for
            // IsAdressableByRecentIpSetup.
            Log.Neop("enter", LogMask);
            var localIpAddresses = new List<UnicastIPAddressInformation>();

            foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
            {

                // Interfaces that are down and other interface types are skipped entirely,
                // gateways included.
                if (iface.OperationalStatus == OperationalStatus.Up)
                {
                    if (iface.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                        iface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        // Builds one log line made of the interface description, each address with
                        // A- and its mask with S-, and each gateway with G-.
                        var pr = new LStr(iface.Description);

                        foreach (var uaInf in iface.GetIPProperties().UnicastAddresses)
                        {
                            // Only IPv4 addresses are collected, which IpAddrToUint's four-byte
                            // arithmetic relies on.
                            if (uaInf.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                if (!localIpAddresses.Contains(uaInf))
                                {
                                    localIpAddresses.Add(uaInf);
                                    pr.AppendLeadingDelimited(uaInf.Address.ToString(), "; A-").AppendLeadingDelimited(uaInf.IPv4Mask.ToString(), ", S-");
                                }
                            }
                        }

                        // Gateways of every address family are logged but not stored.
                        foreach (var uaInf in iface.GetIPProperties().GatewayAddresses)
                        {
                            pr.AppendLeadingDelimited(uaInf.Address.ToString(), "; G-");
                        }

                        Log.Std(pr.ToString(), LogMask);
                    }
                }
            }

            // Stored here, so this must run before IsAdressableByRecentIpSetup reads
            // LokalIpAdressInfos.
            IpAddressCount = localIpAddresses.Count;
            LokalIpAdressInfos = localIpAddresses;
            Log.Neop("leave", localIpAddresses.Count, LogMask);
            return localIpAddresses;
        }

        // ------------------------------------------------------------------------------------------------------
        private static uint IpAddrToUint(IPAddress addr)
        {
            // Packs the address bytes in network order, most significant first; for an IPv4
            // address these four bytes are the whole address.
            byte[] ipBytes = addr.GetAddressBytes();
            return (uint)(ipBytes[0] << 24 | ipBytes[1] << 16 | ipBytes[2] << 8 | ipBytes[3]);
        }
        // ------------------------------------------------------------------------------------------------
        public bool IsAdressableByRecentIpSetup(IPAddress targetIp,ref IPAddress localIp)
        {
            // Returns true, and sets localIp, when the target lies in the subnet of a collected
            // local address. FindIpAddresses must have run first, because LokalIpAdressInfos is
            // null before that.
            uint tip = IpAddrToUint(targetIp);

            // The first matching local address wins; the order is the one FindIpAddresses
            // produced.
            foreach (var LokalIpAdressInfo in LokalIpAdressInfos)
            {
                uint lip = IpAddrToUint(LokalIpAdressInfo.Address);
                uint lmask = IpAddrToUint(LokalIpAdressInfo.IPv4Mask);

                if ((tip & lmask) == (lip & lmask))
                {
                    localIp = LokalIpAdressInfo.Address;
                    return true;
                }

            }
            // localIp keeps the value it had when no subnet matches.
            return false;
        }

        //----------------------------------------------------------------------------------------------------------
        protected bool IsConnectionInLinkManagement(string connection)
        {
            // Checks presence under the lock; the answer can be stale by the time the caller acts
            // on it.
            bool getsValue = false;
            Log.Sync(SyncSteps.BeforeCriticalSection, "LinkManagement", LinkManagement.GetHashCode());

            lock (LinkManagement)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "LinkManagement", LinkManagement.GetHashCode());

                if (LinkManagement.ContainsKey(connection))
                {
                    getsValue = true;
                }
            }

            Log.Sync(SyncSteps.AfterCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
            return getsValue;
        }

        // -----------------------------------------------------------------------------------------------------

        protected void AddConnectionToLinkManagement(string connection, LinkCommon link)
        {
            // Dictionary.Add throws if the connection is already present. The presence check in
            // IsConnectionInLinkManagement and this add are separate lock sections.
            Log.Sync(SyncSteps.BeforeCriticalSection, "LinkManagement", LinkManagement.GetHashCode());

            lock (LinkManagement)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
                // ReferenceCnt is not set here; IncreaseConnectionsReferenceCnt changes it for
                // connections added earlier.
                LinkManagement.Add(connection, link);
            }

            Log.Sync(SyncSteps.AfterCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
        }

        // ------------------------------------------------------------------------------------------------------

        protected void IncreaseConnectionsReferenceCnt(string connection)
        {
            // An unknown connection is only logged, and no counter changes.
            var done = GetLinkFromLinkManagement(connection, out var link);

            if (!done)
            {
                Log.Abort("invalid connection", connection, ConnectionCnt, SoltanoErrDrv.InvalidConnection, LogMask, LogEvt.Evt0001);
                return;
            }

            // The increment happens after the lookup's lock has been released.
            link.ReferenceCnt++;
        }

        // ------------------------------------------------------------------------------------------------------

        protected bool GetLinkFromLinkManagement(string connection, out ILinkCommon link)
        {
            // Returns false and a null link when the connection is not present.
            var done = true;
            Log.Sync(SyncSteps.BeforeCriticalSection, "LinkManagement", LinkManagement.GetHashCode());

            lock (LinkManagement)
            {
                Log.Sync(SyncSteps.BeginCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
                if (!LinkManagement.TryGetValue(connection, out link))
                {
                    done = false;
                }
            }

            Log.Sync(SyncSteps.AfterCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
            return done;
        }

        // ------------------------------------------------------------------------------------------------------

        protected DriverResult RemoveConnectionFromLinkManagement(string connection)
        {
            // Drops the entry when its ReferenceCnt is 1 and otherwise only lowers the count. Two
            // users sharing a link at ReferenceCnt 2 go to 1 and are retained on the first call,
            // and are removed on the second.
            var done = GetLinkFromLinkManagement(connection, out var link);

            if (!done)
            {
                Log.Abort("invalid connection", connection, ConnectionCnt, SoltanoErrDrv.InvalidConnection, LogMask, LogEvt.Evt0001);
                return new DriverResult(SoltanoErrDrv.InvalidConnection);
            }

            // The count is not lowered before removal; only the dictionary entry is dropped, and
            // the link itself is not contacted here.
            if (link.ReferenceCnt == 1)
            {
                Log.Sync(SyncSteps.BeforeCriticalSection, "LinkManagement", LinkManagement.GetHashCode());

                lock (LinkManagement)
                {
                    Log.Sync(SyncSteps.BeginCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
                    LinkManagement.Remove(connection);
                }

                Log.Sync(SyncSteps.AfterCriticalSection, "LinkManagement", LinkManagement.GetHashCode());
            }
            else
            {
                // The decrement runs outside the LinkManagement lock, like the increment in
                // IncreaseConnectionsReferenceCnt.
                link.ReferenceCnt--;
                Log.Std("retain", connection, link.ReferenceCnt, LogMask);
            }
            return new DriverResult();
        }
    }
}
