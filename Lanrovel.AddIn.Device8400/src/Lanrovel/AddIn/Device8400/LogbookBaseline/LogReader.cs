/*
 * Reads a drive's fault logbook one slot at a time over a parameter connection and keeps the
 * newest entries in a sorted, de-duplicated list for display. Init subscribes to the data, index
 * and command parameters, merges the device and module error lists, and starts a 250 ms UI timer.
 * Each tick runs CalculateStatemachine, which writes a slot index, waits for NotifyFinished to
 * report that write, reads the slot synchronously and inserts the decoded entry. The status flags
 * and the step field are the state shared between the timer, the write callback and the read path.
 * Events tell the view when the grid, colour, status label or text export should refresh, and
 * setting CmdResetLogBook makes the entry step send a reset command and clear the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DorsaVo;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Engineering;
using static Lanrovel.Engineering.CultureSettings;
using Lanrovel.Model.Device;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Safety;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.Device8400.LogbookBaseline
{
    /// <summary>
    /// Implements the write-result callback (NotifyFinished) and the subscriber callback (Notify),
    /// so this same instance is passed as the requester to StartWrite and Subscribe.
    /// </summary>
    internal class LogReader : IParameterResultNotification, IParameterSubscriber, IDisposable
    {
        /// <summary>
        /// A Windows Forms timer, so Timer_Tick and the state machine it drives run on the UI
        /// message thread; Init starts it only while the device is online.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Sorted store of decoded entries, trimmed to MaxRingBufferItems by InsertLogEntry and
        /// exposed read-only through LogbookEntries.
        /// </summary>
        private List<LogBookEntry8400BL> logBookEntries = new List<LogBookEntry8400BL>();
        private readonly Dictionary<Gui.ParameterToolbox.IParameterMonitorClient, IParameter> parameters =
          new Dictionary<Gui.ParameterToolbox.IParameterMonitorClient, IParameter>();

        #region events/delegates

        public event EventHandler<EventArgs> UpdateStatusLabel;
        public event EventHandler<EventArgs> UpdateBackColor;
        public event EventHandler<EventArgs> UpdateDataGrid;
        /// <summary>
        /// Carries the text export built when reading reaches an empty slot at the end of the log.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;
        /// <summary>
        /// Raised after each non-empty entry is processed and carries only the stored count.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesAdded;

        #endregion

        /// <summary>
        /// Copies the non-null dictionary values into a new list, so callers cannot change the
        /// dictionary through the result.
        /// </summary>
        private IEnumerable<IParameter> AllParameters
        {
            get
            {
                var list = new List<IParameter>();

                foreach (var pair in parameters)
                {
                    if (pair.Value != null)
                    {
                        list.Add(pair.Value);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Bit flags combined with SetStatus and tested with IsStatus. DataWritten marks a finished
        /// write, LogEntryRead marks a decoded slot, and Error marks a lost connection; Busy covers
        /// the whole low byte and so overlaps both of the first two flags.
        /// </summary>
        [Flags]
        public enum Status
        {
            Init = 0,
            DataWritten = 0x01,
            LogEntryRead = 0x02,
            Error = 0x0100,
            Busy = 0xFF,
        }
        /// <summary>
        /// Guards CalculateStatemachine. The monitor is re-entrant, so the nested call made from
        /// StartReadLogEntry on the same thread does not block.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Steps handled by CalculateStatemachine: Init writes slot 0, WaitForLogIndexWritten reads
        /// once the index write is done, WaitForLogEntryRead stores the result and writes the next
        /// index, and WaitForSystemCommandWritten waits for the reset command.
        /// </summary>
        private enum Step
        {
            Init = 0,
            StartWriteLogIndex,
            WaitForLogIndexWritten,
            WaitForLogEntryRead,
            StartWriteNewestLogEntry,
            WaitForSystemCommandWritten
        }

        IDevice deviceLanrovel;
        IParameter parameterLogEntryIndex;
        IParameter parameterCommand;
        IParameter parameterLogEntryData;
        /// <summary>
        /// Zero-based device slot being read; CreateLogEntry sets the entry's Position to this
        /// value plus one.
        /// </summary>
        int currentLogIndex;
        /// <summary>
        /// Slot at which regular reading resumes after the interleaved re-read of slot 0.
        /// </summary>
        int nextRegularCurrentLogIndex;
        LogBookEntry8400BL currentLogEntry;
        /// <summary>
        /// True while the next read is the interleaved re-read of slot 0 rather than the next slot
        /// in sequence.
        /// </summary>
        bool modeUpdateNewestEntry;
        bool logBookFullyRead;
        bool cmdResetLogBook;
        bool disposed;
        /// <summary>
        /// Count of failed reads and writes, only ever incremented.
        /// </summary>
        int errors;
        IConnectionManager connectionManager;
        LXDErrorList lxdErrorList;
        ILxdDescriptionManager lxdDescriptionManager;
        IParameterManager parameterManager;
        ITracing tracing;
        Status status;
        Step step;

        /// <summary>
        /// When the field is null, the getter asks SystemManager to inject all dependencies into
        /// this instance, so the getter works whether or not the container built the object.
        /// </summary>
        [Unity.DependencyAttribute]
        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    SystemManager.InjectServices(this);

                }
                return parameterManager;
            }
            set
            {
                parameterManager = value;
            }
        }

        /// <summary>
        /// Uses the same lazy injection as ParameterManager.
        /// </summary>
        [Unity.DependencyAttribute]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);

                }
                return connectionManager;
            }
            set
            {
                connectionManager = value;
            }
        }

        /// <summary>
        /// Uses the same lazy injection as ParameterManager.
        /// </summary>
        [Unity.DependencyAttribute]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return lxdDescriptionManager;
            }
            set
            {
                lxdDescriptionManager = value;
            }
        }

        public LXDErrorList LXDErrorList
        {
            get
            {
                return lxdErrorList;
            }
            set
            {
                lxdErrorList = value;
            }
        }

        /// <summary>
        /// The state machine sets this when the slot index wraps or an empty slot ends the read,
        /// and clears it when a reset is requested.
        /// </summary>
        public bool LogbookFullyRead
        {
            get
            {
                return logBookFullyRead;
            }
            set
            {
                logBookFullyRead = value;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<LogBookEntry8400BL> LogbookEntries
        {
            get
            {
                return logBookEntries.AsReadOnly();
            }
        }

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unhooks the connection handler on the first call only, and disposes the timer only when
        /// called with true. The disposed flag turns later calls into no-ops.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                ConnectionManager.ConnectionStateChanged -= DeviceLanrovel_ConnectionStateChanged;

                if (disposing)
                {
                    timer.Dispose();
                }
                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Polled only in the WaitForLogEntryRead step, which clears it once it sends the reset
        /// command.
        /// </summary>
        public bool CmdResetLogBook
        {
            get
            {
                return cmdResetLogBook;
            }
            set
            {
                cmdResetLogBook = value;
            }
        }

        /// <summary>
        /// Hooks only the tick handler; the timer runs only after Init sets its interval and starts
        /// it.
        /// </summary>
        public LogReader()
        {
            timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// Handles an asynchronous read result. On success it decodes the bytes into
        /// currentLogEntry and sets LogEntryRead; on error it stores an empty entry, counts the
        /// failure and sends the machine back to Init. In both cases it then advances the state
        /// machine once, and null data is traced but still passed to CreateLogEntry.
        /// </summary>
        internal void Instance_ReadCodeParameterComplete(IParameterResult result)
        {
            byte[] logEntryData = null;

            try
            {
                if (!result.HasError)
                {
                    logEntryData = result.ParameterValue.Value as byte[];
                    if (logEntryData == null)
                    {
                        tracing.Debug("Parameter {0} contains null value!", parameterLogEntryData.DisplayName);
                    }
                    currentLogEntry = CreateLogEntry(currentLogIndex, logEntryData);
                    SetStatus(Status.LogEntryRead, true);
                    SetStatus(Status.Error, false);
                }
                else
                {
                    currentLogEntry = new LogBookEntry8400BL(deviceLanrovel);
                    errors++;
                    step = Step.Init;
                }

                CalculateStatemachine();
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
                logEntryData = null;
            }
        }

        /// <summary>
        /// Looks up the parameter for Id on the current device and starts an asynchronous write
        /// with this instance as receiver, so the outcome arrives in NotifyFinished. If the lookup
        /// returns null nothing is written and DataWritten stays cleared, so a waiting step keeps
        /// waiting.
        /// </summary>
        void WriteValueToDevice(ParameterId Id, object paramValue)
        {
            IParameter myParameter = ParameterManager.GetParameter(deviceLanrovel, Id);

            try
            {
                if (myParameter != null)
                {
                    var paramValue_ = ParameterManager.CreateParameterValue(myParameter, paramValue, null);
                    ParameterManager.StartWrite(this, paramValue_);
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Receives the completion of every write started by WriteValueToDevice, for both the index
        /// and the reset command. Success sets DataWritten, which lets the waiting step continue;
        /// failure counts the error and restarts from Init, which writes slot 0 again.
        /// </summary>
        public void NotifyFinished(IParameterResult result)
        {
            try
            {
                if (!result.HasError)
                {
                    SetStatus(Status.DataWritten, true);
                    SetStatus(Status.Error, false);
                    if (step == Step.WaitForLogEntryRead)
                    {
                        logBookFullyRead = true;
                        SetStatus(Status.LogEntryRead, true);
                        SetStatus(Status.Error, false);
                    }
                }
                else
                {
                    errors++;
                    step = Step.Init;
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Reads the data parameter synchronously for the slot whose index was just written. A
        /// decoded entry sets LogEntryRead and moves the step to WaitForLogEntryRead. A read error
        /// stores an empty entry without changing the step. When the device is not online, only
        /// Error is set and the machine is not advanced.
        /// </summary>
        void StartReadLogEntry()
        {
            byte[] logEntryData = null;
            IParameterResult result = null;

            try
            {
                if (parameterLogEntryData != null)
                {
                    if (ConnectionManager.GetConnectionState(deviceLanrovel) ==  ConnectionState.Online)
                    {
                        SetStatus(Status.Error, false);
                        result = ParameterManager.Read(parameterLogEntryData);
                        if (!result.HasError)
                        {
                            if (result.ParameterValue != null)
                            {
                                if (result.ParameterValue.Value != null)
                                {
                                    logEntryData = result.ParameterValue.Value as byte[];
                                }
                                if (logEntryData == null)
                                {
                                    tracing.Debug("Parameter {0} contains null value!", parameterLogEntryData.DisplayName);
                                }
                                else
                                {
                                    currentLogEntry = CreateLogEntry(currentLogIndex, logEntryData);
                                    SetStatus(Status.LogEntryRead, true);
                                    SetStatus(Status.Error, false);
                                    step = Step.WaitForLogEntryRead;
                                }
                             }
                        }
                        else
                        {
                            currentLogEntry = new LogBookEntry8400BL(deviceLanrovel);
                            errors++;
                        }

                        // Re-enters the state machine on the same thread under the same lock. With
                        // the step now WaitForLogEntryRead, the entry is inserted and the next
                        // index write starts before this method returns.
                        CalculateStatemachine();
                    }
                    else
                    {
                        SetStatus(Status.Error, true);
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
                result = null;
                logEntryData = null;
            }
        }

        /// <summary>
        /// Writes command value 1 to the command parameter. Its completion comes back through
        /// NotifyFinished as DataWritten, which WaitForSystemCommandWritten waits for.
        /// </summary>
        void StartResetLogBook()
        {
            try
            {
                if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Online)
                {
                    WriteValueToDevice(parameterCommand.Id, 1);  //Device command : LogData_Reset
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Clears DataWritten before writing, so the following wait reacts to this write's
        /// completion and not to an earlier one. When offline it returns the machine to Init, which
        /// retries from slot 0 once the device is online.
        /// </summary>
        void StartWriteLogIndex()
        {
            object indexValue = null;

            try
            {
                if (parameterLogEntryData != null)
                {
                    SetStatus(Status.DataWritten, false);
                    if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Online)
                    {
                        indexValue = currentLogIndex;
                        WriteValueToDevice(parameterLogEntryIndex.Id, indexValue);
                    }
                    else
                    {
                        step = Step.Init;
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
                indexValue = null;
            }
        }

        /// <summary>
        /// Value notifications from the subscriptions are ignored; reading is driven by the timer
        /// and by the read and write results.
        /// </summary>
        public void Notify(IParameterResult parameterResult)
        {
        }

        /// <summary>
        /// Must run before the timer ticks, because it sets the device, tracing and parameters the
        /// state machine uses. When online it hooks connection changes, resolves the logbook data,
        /// index and command parameters and subscribes to them. It then loads the device error
        /// list, appends every module's errors, and starts the 250 ms timer only if still online.
        /// </summary>
        internal void Init(IDevice actDeviceLanrovel)
        {
            deviceLanrovel = actDeviceLanrovel;
            tracing = SystemManager.GetTracing(typeof(IParameter));

            if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Online)
            {
                ConnectionManager.ConnectionStateChanged += DeviceLanrovel_ConnectionStateChanged;

                //Setting the parameters
                parameterLogEntryData = ParameterManager.GetParameter(deviceLanrovel, new CodeId(167, 0)); 
                parameterLogEntryIndex = ParameterManager.GetParameter(deviceLanrovel, new CodeId(171, 0));
                parameterCommand = ParameterManager.GetParameter(deviceLanrovel, new CodeId(2, 21));
                
                // If the connection dropped after the lookups, return before subscribing, loading
                // error texts or starting the timer.
                if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Offline)
                {
                    return;
                }
                SetOnline(parameterLogEntryData);
                SetOnline(parameterLogEntryIndex);
                SetOnline(parameterCommand);
            }

            LXDDevice LXDDev = LxdDescriptionManager.GetLxd(deviceLanrovel);
            // Module errors are appended to this list below before InsertLogEntry hands it to each
            // stored entry.
            lxdErrorList = LXDDev.ErrorList;

            //Add LXD-Device-Module-Error-list
            var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
            if (deviceModuleManager != null)
            {
                foreach (IDeviceModule imodule in deviceModuleManager.GetDeviceModules(deviceLanrovel))
                {
                    LXDDeviceModuleBase lxdModule = LxdDescriptionManager.GetLxd(imodule);
                    if (lxdModule != null && lxdModule.ErrorList != null && lxdModule.ErrorList.Errors != null)
                    {
                        foreach (LXDError error in lxdModule.ErrorList.Errors)
                        {
                            lxdErrorList.AddError(error);
                        }
                    }
                }
            }

            if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Online)
            {
                timer.Interval = 250;  // cmdReadLogBook - statemachine
                timer.Start();
            }
        }

        /// <summary>
        /// Runs one state machine step per tick on the UI thread.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            CalculateStatemachine();
        }

        /// <summary>
        /// Unhooks connection changes, drops all subscriptions and stops the timer; the timer is
        /// disposed only by Dispose.
        /// </summary>
        public void Destroy()
        {
            ConnectionManager.ConnectionStateChanged -= DeviceLanrovel_ConnectionStateChanged;
            SetOffline();
            timer.Stop();
        }
 
        void SetOnline(IParameter par)
        {
            try
            {
                ParameterManager.Subscribe(this, par);
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        void SetOffline()
        {
            try
            {
              ParameterManager.Unsubscribe(this);
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Decodes raw slot bytes into an entry. InsertLogEntry replaces the 1-based Position set
        /// here after sorting.
        /// </summary>
        LogBookEntry8400BL CreateLogEntry(int index, byte[] logEntryData)
        {
            LogBookEntry8400BL entry = new LogBookEntry8400BL(deviceLanrovel);

            entry.Read(logEntryData);
            entry.Position = index + 1;

            return entry;
        }

        /// <summary>
        /// Offline or not connected only sets Error. Any other state clears Error and subscribes
        /// the three parameters again.
        /// </summary>
        void DeviceLanrovel_ConnectionStateChanged(object sender, EventArgs e)
        {
            if ((ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Offline) ||
             (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.NotConnected))
            {
                SetStatus(Status.Error, true);
                return;
            }
            SetStatus(Status.Error, false);
            SetOnline(parameterLogEntryData);
            SetOnline(parameterLogEntryIndex);
            SetOnline(parameterCommand);
        }

        /// <summary>
        /// Sets or clears every bit in sts. For example, clearing DataWritten | LogEntryRead
        /// removes both bits and leaves Error as it was.
        /// </summary>
        internal void SetStatus(Status sts, bool bset)
        {
            if (bset)
            {
                status = status |= sts;
            }
            else
            {
                status = status &= ~sts;
            }
        }

        /// <summary>
        /// True if any bit of sts is set, not necessarily all of them.
        /// </summary>
        internal bool IsStatus(Status sts)
        {
            return ((status & sts) != 0);
        }

        /// <summary>
        /// Skips the entry when one with the same LogEntryId and the same data is already stored,
        /// returning without notifying. An entry with the same id but changed data replaces the old
        /// one. The list is then sorted by the entries' own ordering, renumbered from 1, and cut
        /// from the end down to MaxRingBufferItems capped at 255.
        /// </summary>
        void InsertLogEntry(LogBookEntry8400BL entry)
        {
            int maxRingBufferItems;

            foreach (LogBookEntry8400BL l in logBookEntries)
            {
                if (entry.LogEntryId == l.LogEntryId)
                {
                    if (l.ContainsSameData(entry))
                    {
                        return;
                    }
                    logBookEntries.Remove(l);
                    break;
                }
            }

            // Stores a new entry built from the read one plus the error list, not the read object
            // itself.
            logBookEntries.Add(new LogBookEntry8400BL(entry, lxdErrorList));
            if (logBookEntries.Count >= 2)
            {
                logBookEntries.Sort();    // Only needed if we got more than 1 entry
            }

            for (int i = 0; i < logBookEntries.Count; i++)
            {
                logBookEntries[i].Position = IndexToPosition(i);
            }

            maxRingBufferItems = MaxRingBufferItems;
            maxRingBufferItems = Math.Min(maxRingBufferItems, 255);

            // With the limit of 8, a ninth entry after sorting is dropped from the end of the
            // list.
            while (logBookEntries.Count > maxRingBufferItems)
            {
                logBookEntries.RemoveAt(logBookEntries.Count - 1);
            }

            NotifyUpdateGrid();
        }

        /// <summary>
        /// Number of slots in the device ring; the state machine wraps its slot index at this
        /// value.
        /// </summary>
        static int MaxRingBufferItems
        {
            get
            {
                return 8;
            }
        }

        // cmdReadLogBook - statemachine
        void CalculateStatemachine()
        {
           // Runs one step of the read cycle per call, whether from the timer, from a read result
           // or nested inside StartReadLogEntry. The lock keeps callers from interleaving steps.
           lock (lockObject)
            {
                switch (step)
                {
                    case Step.Init:                                     // Start state
                        // Init is left only while online; it clears both progress flags, resets
                        // both indices and writes slot 0.
                        if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Online)
                        {
                            SetStatus(Status.DataWritten | Status.LogEntryRead, false);
                            currentLogIndex = 0;
                            nextRegularCurrentLogIndex = 0;
                            step = Step.WaitForLogIndexWritten;
                            StartWriteLogIndex();
                        }
                        NotifyUpdateBackColor();
                        break;

                    case Step.WaitForLogIndexWritten:
                        // Once the index write has finished, read the slot. The nested call inside
                        // StartReadLogEntry normally starts the next index write already, leaving
                        // the step at WaitForLogIndexWritten.
                        if (IsStatus(Status.DataWritten))
                        {
                            StartReadLogEntry();
                            NotifyUpdateBackColor();
                            if (step == Step.WaitForLogEntryRead)
                                step = Step.WaitForLogIndexWritten;   //  StartReadLogEntry set's step to Step.WaitForLogEntryRead;
                        }
                        break;

                    case Step.WaitForLogEntryRead:
                        if (IsStatus(Status.LogEntryRead))
                        {
                            if (currentLogEntry.IsEmpty)
                            { // Log-Entries has been cleared
                                // An empty slot below the stored count means the device log
                                // shrank, for example slot 3 empty while 8 entries are stored, so
                                // the list is cleared and reading restarts from Init. An empty
                                // slot at or beyond the count, for example slot 3 with 3 entries
                                // stored, ends the log: the index returns to 0 and the text export
                                // is raised.
                                if (currentLogIndex < logBookEntries.Count)
                                {
                                    logBookEntries.Clear();
                                    NotifyUpdateGrid();
                                    step = Step.Init;
                                    break;
                                }
                                currentLogIndex = 0;
                                logBookFullyRead = true;
                                NotifyReadOperationComplete();
                            }
                            else
                            {
                                InsertLogEntry(currentLogEntry);
                                NotifyLoglinesAdded();
                                // Regular reading steps through slots 0 to 7, and slot 0 is read
                                // again whenever the index is a multiple of 5. After slot 4 the
                                // index is 5, so slot 0 is re-read and reading resumes at 5. After
                                // slot 7 the index wraps to 0 and the log is marked read; since 0
                                // % 5 is 0, the next two reads are both slot 0.
                                if (!modeUpdateNewestEntry)
                                {
                                    currentLogIndex++;

                                    if (currentLogIndex == MaxRingBufferItems)
                                    {
                                        currentLogIndex = 0;
                                        logBookFullyRead = true;
                                        NotifyUpdateStatusLabel();
                                    }
                                    if (currentLogIndex % 5 == 0)    //every 5-N Log-Item update index 0
                                    {
                                        nextRegularCurrentLogIndex = currentLogIndex;
                                        currentLogIndex = 0;
                                        modeUpdateNewestEntry = true;
                                    }
                                }
                                else
                                {
                                    modeUpdateNewestEntry = false;
                                    currentLogIndex = nextRegularCurrentLogIndex;
                                }
                            }
                            // Whatever the entry was, write the next index and wait for that
                            // write.
                            step = Step.WaitForLogIndexWritten;
                            StartWriteLogIndex();
                        }
                        // The reset request is taken only in this step. It clears the read flag,
                        // sends the command and replaces the step set just above with the wait for
                        // the command write.
                        if (cmdResetLogBook)
                        {
                            cmdResetLogBook = false;
                            logBookFullyRead = false;
                            StartResetLogBook();
                            step = Step.WaitForSystemCommandWritten;
                        }
                        else
                        {
                            NotifyUpdateStatusLabel();
                            NotifyUpdateBackColor();
                        }
                        break;

                    case Step.WaitForSystemCommandWritten:
                        // After the reset command is written, drop the stored entries, store an
                        // empty current entry and refresh the grid. It then pauses this thread for
                        // 200 ms and restarts from Init.
                        if (IsStatus(Status.DataWritten))
                        {
                            logBookEntries.Clear();
                            currentLogEntry = new LogBookEntry8400BL(deviceLanrovel);
                            NotifyUpdateGrid();
                            Thread.Sleep(200);
                            step = Step.Init;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Converts a zero-based list index to the 1-based Position shown, so index 0 gives 1.
        /// </summary>
        static int IndexToPosition(int index)
        {
            return index + 1;
        }

        /// <summary>
        /// Raised after every change to the stored list.
        /// </summary>
        void NotifyUpdateGrid()
        {
            if (UpdateDataGrid != null)
            {
                UpdateDataGrid(this, new EventArgs());
            }
        }

        void NotifyUpdateBackColor()
        {
            if (UpdateBackColor != null)
            {
                UpdateBackColor(this, new EventArgs());
            }
        }

        void NotifyUpdateStatusLabel()
        {
            if (UpdateStatusLabel != null)
            {
                UpdateStatusLabel(this, new EventArgs());
            }
        }

        void NotifyLoglinesAdded()
        {
            var args = new LogbookDataEventArgs()
            {
                Count = logBookEntries.Count
            };

            if (LogbookEntriesAdded != null)
            {
                LogbookEntriesAdded(this, args);
            }
        }

        /// <summary>
        /// Builds a text export: a header line, then one line per stored entry with seven fields
        /// joined by the list separator and no separator after the last field. Count includes the
        /// header, so three stored entries give Count 4.
        /// </summary>
        void NotifyReadOperationComplete()
        {
            var entries = new List<string>();

            // Clears cached culture data before taking the list separator, so the separator
            // reflects the current regional settings.
            RegionalSettings.ClearCachedData();
            var separator = RegionalSettings.TextInfo.ListSeparator;

            entries.Add(CreateHeaderText(separator));
            foreach (LogBookEntry8400BL l in logBookEntries)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(l.Position.ToString(RegionalSettings) + separator);
                sb.Append(l.Counter.ToString(RegionalSettings) + separator);
                sb.Append(l.ErrorTypeText + separator);
                sb.Append(l.ErrorSubjectText + separator);
                sb.Append(l.ErrorText + separator);
                sb.Append(l.TimeAsString + separator);
                sb.Append(l.ErrorNumberDecimal);
                entries.Add(sb.ToString());
            }

            var args = new LogbookDataEventArgs()
            {
                LogbookEntries = new Lanrovel.Engineering.ReadOnlyCollection<string>(entries),
                Count = entries.Count
            };
            if (LogbookEntriesReady != null)
            {
                LogbookEntriesReady(this, args);
            }
        }

        /// <summary>
        /// Column titles in the same order as the seven fields written for each entry in
        /// NotifyReadOperationComplete.
        /// </summary>
        private static string CreateHeaderText(string sep)
        {
            return
                Strings.ConsNo + sep +
                Strings.Counter + sep +
                Strings.Type + sep +
                Strings.SubjectArea + sep +
                Strings.ErrorText + sep +
                Strings.Timestamp + sep +
                Strings.ErrorNumber;
        }
    }
}
