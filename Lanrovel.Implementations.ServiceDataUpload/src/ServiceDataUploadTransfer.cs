/*
 * Reads a device's service data in two steps: first its identification parameters, then its log
 * book. Execute runs both steps on the calling thread. Parameters come from a function extension
 * or from identification menus and are read in chunks of 32. The log book is read either through a
 * LogbookReader that reports back to this object as its observer, or through a function extension
 * whose events release a wait handle. Progress goes to the message handler on a doubled scale,
 * with Step choosing the half. Abort and a disconnect of the device set State, and Execute checks
 * State at the end.
 */
using System.Linq;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterMenu;
using Unity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace Lanrovel.Implementations.ServiceDataUpload
{
    /// <summary>
    /// Device independent implementation of service data transfer.
    /// </summary>
    public class ServiceDataUploadTransfer : IServiceDataUploadTransfer, ILogbookReaderObserver, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Result of a strategy-based read; reset to null at the start of every Execute, and while
        /// null LogbookItems falls back to LogbookEntries.
        /// </summary>
        private ILogbook _logbook;
        /// <summary>
        /// Non-null only while a strategy-based read is running; written under _logbookReadLock so
        /// Abort sees either the live reader or null.
        /// </summary>
        private LogbookReader _logbookReader;

        private readonly object _logbookReadLock = new object();
        /// <summary>
        /// Set only when the device has no log book strategy; GetLogbookEntries clears it again
        /// once its wait ends.
        /// </summary>
        private ILogbookFunctionExtension _logbookExtension;
        /// <summary>
        /// An unnamed wait handle, so every transfer uses its own kernel event.
        /// </summary>
        private readonly EventWaitHandle _eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDataUploadTransfer"/> class.
        /// </summary>
        /// <param name="device">The internal device data.</param>
        public ServiceDataUploadTransfer(IDevice device)
        {
            Device = device;
            // Fills the [Dependency] properties ParameterMenu, ParameterManager and
            // ConnectionManager, which Execute and GetParametersToRead rely on.
            SystemManager.InjectServices(this);
            IsSequential = IsSequentialDevice(device);
        }

        /// <summary>
        /// Returns true only when the device has a connection whose channel name equals the literal
        /// below; a missing connection manager or connection gives false.
        /// </summary>
        internal static bool IsSequentialDevice(IDevice device)
        {
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            if(connectionManager == null)
                return false;
            var connection = connectionManager.GetConnection(device);
            if(connection == null)
                return false;
            // The == comparison is exact and case-sensitive, so any other spelling or casing of
            // the channel name gives false.
            if (connection.Channel.Name == "Lanrovel Alrotec OPC Tunnel")
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set by Execute; before the first Execute it is null and NotifyProgress does nothing.
        /// </summary>
        private ITransferMessageHandler TransferMessageHandler { get; set; }

        /// <summary>
        /// Internal step counter, 0 == parameter, 1== logbook transfer
        /// </summary>
        private int Step { get; set; }

        /// <summary>
        /// Access to the parameter menu to read the device menu configuration.
        /// </summary>
        [Dependency]
        public IParameterMenu ParameterMenu { get; set; }

        /// <summary>
        /// Access to the parameter manager for parameter transfer.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Access to the connection manager.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }
        #endregion

        #region Private Methods

        /// <summary>
        /// Notify progress
        /// </summary>
        /// <param name="current">Number of actual item.</param>
        /// <param name="max">MAximum number of items.</param>
        /// <param name="message">Message to show.</param>
        private void NotifyProgress(int current, int max, string message)
        {
            if (TransferMessageHandler == null)
            {
                return;
            }
            // Each step fills one half of a scale twice as long as its own max. With 40 items and
            // current 10, step 0 reports 10 of 80 and step 1 reports 50 of 80.
            if (Step == 0)
            {
                TransferMessageHandler.NotifyProgress(this, current, max * 2, message);
            }
            else
            {
                TransferMessageHandler.NotifyProgress(this, current + max, max * 2, message);
            }
        }
        #endregion

        #region IServiceDataUploadTransfer Members

        /// <summary>
        /// Transfer state of the transfer.
        /// </summary>
        public TransferState State { get; private set; }

        /// <summary>
        /// Sequential missing?
        /// </summary>
        public bool IsSequential { get; private set; }

        /// <summary>
        /// Execute the transfer.
        /// </summary>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            // All result state is reset here, so the same transfer object can be executed again.
            TransferMessageHandler = messageHandler;
            Step = 0;
            State = TransferState.Running;
            Error = null;
            _logbook = null;
            try
            {
                // Subscribed before any reading so a disconnect during either step is seen; the
                // finally block always removes the handler.
                ConnectionManager.ConnectionStateChanged += OnConnectionStateChanged;

                List<IParameterValue> parameterValues = new List<IParameterValue>();
                List<IParameterResult> parameterErrors = new List<IParameterResult>();
                IList<IParameter> identificationMenuParameters = GetParametersToRead();
                ReadParameters(identificationMenuParameters, parameterValues, parameterErrors);
                // The collections are assigned only after ReadParameters returns; if it throws,
                // the previous run's values stay in place.
                ParameterValues = new ReadOnlyCollection<IParameterValue>(parameterValues);
                ParameterErrors = new ReadOnlyCollection<IParameterResult>(parameterErrors);

                // From here on NotifyProgress reports into the second half of the scale.
                Step = 1;
                // The reader is created under the lock that Abort also takes, so an abort never
                // sees a half-published reference.
                lock (_logbookReadLock)
                {
                    _logbookReader = new LogbookReader(Device);
                }
                if (_logbookReader.HasStrategy)
                {
                    _logbookReader.Subscribe(this);
                    try
                    {
                        // Runs synchronously; the strategy reports states and progress through the
                        // reader, which forwards them to this object's observer methods.
                        _logbook = _logbookReader.Read();
                    }
                    finally
                    {
                        // Unsubscribing and clearing the reference in finally means that even if
                        // Read throws, a later Abort or disconnect no longer reaches this reader.
                        _logbookReader.Unsubscribe(this);
                        lock (_logbookReadLock)
                        {
                            _logbookReader = null;
                        }
                    }
                }
                else
                {
                    _logbookExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<ILogbookFunctionExtension>(Device);
                    if (_logbookExtension == null)
                    {
                        // No log book source exists; reporting 1 of 1 in step 1 maps to 2 of 2, so
                        // the progress bar ends full.
                        LogbookEntries = null;
                        NotifyProgress(1, 1, string.Empty);
                    }
                    else
                    {
                        GetLogbookEntries();
                    }

                }
                // Abort, a disconnect or an observer error may already have changed State; only a
                // run that is still Running becomes Finished.
                if (State != TransferState.Aborted && State != TransferState.Error)
                {
                    State = TransferState.Finished;
                }
            }
            catch (Exception ex)
            {
                // Storing the exception makes HasError true; the handler receives only its
                // message.
                Error = ex;
                State = TransferState.Error;
                messageHandler.NotifyError(this, ex.Message);
            }
            finally
            {
                ConnectionManager.ConnectionStateChanged -= OnConnectionStateChanged;
            }
        }

        /// <summary>
        /// Ignores other devices and any state except Disconnected. For this device it aborts a
        /// running strategy read and marks the transfer as Error, so Execute does not later turn it
        /// into Finished.
        /// </summary>
        private void OnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            if (deviceEventArgs.Device != Device)
                return;
            var state = ConnectionManager.GetConnectionState(Device);
            if (state != ConnectionState.Disconnected)
                return;
            if (_logbookReader != null)
            {
                _logbookReader.Abort();
            }

            State = TransferState.Error;
        }

        /// <summary>
        /// Abort this transfer.
        /// </summary>
        public void Abort()
        {
            // Same lock as in Execute, so the reader cannot be replaced or cleared while it is
            // being aborted.
            lock (_logbookReadLock)
            {
                if (_logbookReader != null)
                {
                    _logbookReader.Abort();
                }
            }
            if (_logbookExtension != null)
            {
                _logbookExtension.Abort();
            }
            // Releases the WaitOne in GetLogbookEntries. The handle is AutoReset: if no thread is
            // waiting, the signal stays set and the next WaitOne returns immediately.
            _eventWaitHandle.Set();
            State = TransferState.Aborted;
        }

        /// <summary>
        /// The device to that this transfer is bound for.
        /// </summary>
        public IDevice Device { get; private set; }

        /// <summary>
        /// The list of read parameter values.
        /// </summary>
        public ReadOnlyCollection<IParameterValue> ParameterValues { get; private set; }

        /// <summary>
        /// The list of read parameter errors. It can happened that read one or more parameter failed.
        /// </summary>
        public ReadOnlyCollection<IParameterResult> ParameterErrors { get; private set; }

        /// <summary>
        /// An error object. Type of object depend from transfer type.
        /// </summary>
        public object Error { get; private set; }

        /// <summary>
        /// There is no error. A transfer could has successfully ended or there is one or more parameter with a error.
        /// </summary>
        public bool HasError
        {
            get
            {
                return Error != null;
            }
        }

        /// <summary>
        /// The logbook entries as list of strings, formatted in csv format.
        /// </summary>
        public ReadOnlyCollection<string> LogbookItems
        {
            get
            {
                // The text is rebuilt on every access. The first line holds the column display
                // names, and each item follows as its values joined by ";". Columns Time and Event
                // give the header "Time;Event".
                if (_logbook != null)
                {
                    List<string> logbookEntries = new List<string>();
                    StringBuilder line = new StringBuilder();
                    foreach (LogbookColumn column in _logbook.Columns)
                    {
                        if (line.Length > 0)
                        {
                            line.Append(";");
                        }
                        line.Append(column.DisplayName);
                    }
                    logbookEntries.Add(line.ToString());
                    foreach (ILogbookItem logbookItem in _logbook.Items)
                    {
                        string itemValues = string.Join(";", logbookItem.Values.ToArray());
                        logbookEntries.Add(itemValues);
                    }
                    return new ReadOnlyCollection<string>(logbookEntries);
                }
                // Falls back to the extension's entries, or to an empty collection, so this
                // property never returns null.
                return LogbookEntries ?? new ReadOnlyCollection<string>(new string[0]);
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Get all parameter which have to transfer.
        /// </summary>
        /// <returns></returns>
        internal IList<IParameter> GetParametersToRead()
        {
            // A service data extension takes precedence; its list is returned as is and the menus
            // are not searched.
            IServiceDataFunctionExtension serviceDataExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IServiceDataFunctionExtension>(Device);
            if (serviceDataExtension != null)
            {
                return serviceDataExtension.IdentificationParameters;
            }
            List<IParameter> parameters = new List<IParameter>();
            IMenuDescription deviceMenu = ParameterMenu.GetParameterMenu(Device);
            if (deviceMenu == null)
            {
                return parameters;
            }
            // Only two levels are searched: the top-level submenus and their direct children. A
            // matching parent and a matching child both add their parameters.
            foreach (IMenuDescription submenu in deviceMenu.SubMenus)
            {
                if (IsIdentificationMenu(submenu))
                {
                    parameters.AddRange(GetIdentificationParameters(submenu));
                }
                foreach (IMenuDescription subSubMenu in submenu.SubMenus)
                {
                    if (IsIdentificationMenu(subSubMenu))
                    {
                        parameters.AddRange(GetIdentificationParameters(subSubMenu));
                    }
                }
            }
            return parameters;
        }

        private bool IsIdentificationMenu(IMenuDescription menu)
        {
            // Matches any text that starts with "Identi", ignoring case; null or empty text never
            // matches.
            return (menu != null) && (!string.IsNullOrEmpty(menu.Text)) && (menu.Text.StartsWith("Identi", StringComparison.OrdinalIgnoreCase));
        }
        private IEnumerable<IParameter> GetIdentificationParameters(IMenuDescription menu)
        {
            List<IParameter> parameters = new List<IParameter>();
            // When the menu has submenus, only their parameters are used, skipping any submenu
            // whose text starts with "All" (ignoring case); the menu's own parameters are read
            // only when it has no submenus.
            if (menu.SubMenus.Count > 0)
            {
                foreach (IMenuDescription menuDescription in menu.SubMenus)
                {
                    if (!menuDescription.Text.StartsWith("All", StringComparison.OrdinalIgnoreCase))
                    {
                        parameters.AddRange(ParameterMenu.GetParameters(Device, menuDescription));
                    }
                }
            }
            else
            {
                parameters.AddRange(ParameterMenu.GetParameters(Device, menu));
            }
            return parameters;
        }

        /// <summary>
        /// Read all parameter values for the given list of parameters.
        /// </summary>
        /// <param name="parameters">The list of parameters.</param>
        /// <param name="parameterValues">A list to store the read parameter values.</param>
        /// <param name="parameterErrors">A list to store the parameter errors.</param>
        private void ReadParameters(IList<IParameter> parameters, List<IParameterValue> parameterValues, List<IParameterResult> parameterErrors)
        {
            // Parameters are read in chunks of 32. With 70 parameters, reads happen after indices
            // 31, 63 and 69, for 32, 32 and 6 parameters.
            List<IParameter> parameterChunk = new List<IParameter>(32);
            for (int index = 0; index < parameters.Count; index++)
            {
                // An abort or the first null entry ends the loop at once. The chunk collected so
                // far is not read, and the final progress call is skipped.
                if (State == TransferState.Aborted || parameters[index] == null)
                {
                    return;
                }
                parameterChunk.Add(parameters[index]);
                if (parameterChunk.Count == 32 || index == parameters.Count - 1)
                {
                    // The values are read from the device itself; each result is either an error
                    // or carries a value, and results with neither are dropped.
                    ReadOnlyCollection<IParameterResult> valueResults = ParameterManager.Read(parameterChunk, ParameterValueDataSource.Device);
                    parameterChunk.Clear();
                    foreach (IParameterResult valueResult in valueResults)
                    {
                        if (valueResult.HasError)
                        {
                            parameterErrors.Add(valueResult);
                        }
                        else if (valueResult.ParameterValue != null)
                        {
                            parameterValues.Add(valueResult.ParameterValue);
                        }
                    }
                    // Reports the index of the chunk's last parameter, for example 31 of 70 after
                    // the first chunk.
                    NotifyProgress(index, parameters.Count, string.Empty);
                }
            }
            // Reports the full count, which closes the first half of the progress scale.
            NotifyProgress(parameters.Count, parameters.Count, string.Empty);
        }

        /// <summary>
        /// Get the logbook entries through the function extension
        /// </summary>
        private void GetLogbookEntries()
        {
            if (_logbookExtension != null)
            {
                // Handlers are attached before ReadLogbookEntries is called, so events raised
                // during that call are not lost. The thread then blocks until Ready, Aborted or
                // Abort sets the handle.
                _logbookExtension.LogbookEntriesReady += extension_LogbookEntriesReady;
                _logbookExtension.LogbookEntriesAdded += extension_LogbookEntriesAdded;
                _logbookExtension.LogbookAborted += extension_LogbookAborted;
                _logbookExtension.ReadLogbookEntries();
                _eventWaitHandle.WaitOne();
                _logbookExtension.LogbookEntriesReady -= extension_LogbookEntriesReady;
                _logbookExtension.LogbookEntriesAdded -= extension_LogbookEntriesAdded;
                _logbookExtension.LogbookAborted -= extension_LogbookAborted;
                // Cleared so that a later Abort does not reach an extension that has already
                // finished.
                _logbookExtension = null;
            }
        }

        private void extension_LogbookAborted(object sender, EventArgs e)
        {
            _eventWaitHandle.Set();
        }

        private void extension_LogbookEntriesAdded(object sender, LogbookDataEventArgs e)
        {
            // Uses a fixed maximum of 400. In step 1, a count of 100 is reported as 500 of 800.
            NotifyProgress(e.Count, 400, "");
        }

        private void extension_LogbookEntriesReady(object sender, LogbookDataEventArgs e)
        {
            // The entries are stored before the handle is set, so they are in place when Execute
            // resumes.
            LogbookEntries = e.LogbookEntries;
            NotifyProgress(400, 400, "");
            _eventWaitHandle.Set();
        }
        private ReadOnlyCollection<string> LogbookEntries { get;set; }

        /// <summary>
        /// Only an explicit Dispose call closes the kernel event; there is no finalizer path that
        /// does.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_eventWaitHandle != null) 
                    _eventWaitHandle.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

#endregion

        #region ILogbookReaderObserver Members

        /// <inheritdoc />
        public void OnStateChanged(LogbookReaderState state, string text, Image stateImage)
        {
            // Error moves the bar to the end of the current half with the failure text and marks
            // the transfer as failed; Aborted only sets the state, and other states are ignored.
            if (state == LogbookReaderState.Error)
            {
                NotifyProgress(1, 1, Resources.LogbookReadFailed);
                State = TransferState.Error;
            }
            else if (state == LogbookReaderState.Aborted)
            {
                State = TransferState.Aborted;
            }
        }

        /// <inheritdoc />
        public void OnProgressChanged(int maximum, int progressValue)
        {
            // The observer passes maximum first, but NotifyProgress takes current first, so the
            // arguments are swapped here.
            NotifyProgress(progressValue, maximum, string.Empty);
        }

        /// <inheritdoc />
        public void OnItemRead(ILogbookItem logbookItem)
        {
        }

        #endregion
    }
}
