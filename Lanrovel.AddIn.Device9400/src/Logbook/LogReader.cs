namespace Lanrovel.AddIn.Device9400.Logbook
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// This class defines a worker thread for reading the logbook entries.
    /// </summary>
    internal class LogReader : BackgroundWorker
    {
        /// <summary>
        /// Reading lets both loops run, Done still lets ReadNewEntries run, and Error or Canceled
        /// stops both; SetState is the only place that changes it after construction.
        /// </summary>
        private LogbookReadState state = LogbookReadState.Ready;
        /// <summary>
        /// Holds the entries newest first. Adds, inserts and the Id search take a lock on the list
        /// itself, while Count, the indexer and LogbookEntries read it directly.
        /// </summary>
        private readonly List<LogbookEntry> logbookEntries = new List<LogbookEntry>();
        private readonly IDevice deviceLanrovel;

#pragma warning disable
        private ITracing tracing;

#pragma warning restore
        private const double timerInterval = 2500.0f;
        private System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Saves the error texts used to avoid multiple requests of the same error code.
        /// </summary>
        private Dictionary<uint, string> errorTexts = new Dictionary<uint, string>();

        // English = 0x00
        // German = 0x01,
        // Russian = 0x02,
        // Unknown --> error
        private byte currentLanguage = 0xff;

        /// <summary>
        /// Stays Undefined until IdentifyDeviceType can read the logbook text, and ReadValue
        /// retries identification for as long as it is Undefined.
        /// </summary>
        private DeviceType deviceType = DeviceType.Undefined;
        /// <summary>
        /// True when bit 0 of parameter 0xA9 reads as 0. If that read fails, the flag stays false,
        /// which leaves ReadNewEntries able to merge a repeated error into the newest entry.
        /// </summary>
        private bool multiEntriesEnabled;
        /// <summary>
        /// Set while a timer tick is inside ReadNewEntries, so that a later tick arriving in the
        /// meantime returns at once instead of reading in parallel.
        /// </summary>
        private bool readingNewEntries = false;

        private Lanrovel.Services.Parameter.ICodeParameterManager codeParameterManager;
        private Lanrovel.Services.ConnectionManager.IConnectionManager connectionManager;
        private Lanrovel.Model.GciManager.IGciConnection gciConnection;
        private Lanrovel.Services.GciManager.IGciManager gciManager;
        private Lanrovel.Services.Parameter.IParameterManager parameterManager;

        public LogReader(IDevice device, IParameterManager paramManage)
        {
            // GCIManager is resolved first because the device's GCI connection is taken from it;
            // later ReadValue calls use this connection field directly.
            this.GCIManager = SystemManager.GetService<Services.GciManager.IGciManager>();
            this.tracing = SystemManager.GetTracing(this.GetType());
            this.gciConnection = this.GCIManager.GetGciConnection(device);

            this.parameterManager = paramManage;

            // The connection state handler is attached only when SystemManager is initialized;
            // Stop detaches it again.
            if (SystemManager.IsInitialized)
            {
                this.ConnectionManager = SystemManager.GetService<Lanrovel.Services.ConnectionManager.IConnectionManager>();
                this.ConnectionManager.ConnectionStateChanged += this.ConnectionState_ConnectionStateChanged;
            }

            this.deviceLanrovel = device;

            // set current language value
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID)
            {
                // LCID 1033 selects language 0x00, 1031 selects 0x01 and 1036 selects 0x02; any
                // other UI culture leaves 0xff, which GetLogText then receives as is.
                case 1033:
                    this.currentLanguage = 0x00;
                    break;
                case 1031:
                    this.currentLanguage = 0x01;
                    break;
                case 1036:
                    this.currentLanguage = 0x02;
                    break;
            }

            // Restarts entry ids at zero, so the ids of entries read by this reader count up from
            // 0.
            LogbookEntry.Reset();

            // Read if logentries are added or overwrite the older one
            IParameter parameter;
            IParameterResult result;
            try
            {
                parameter = this.ParameterManager.GetParameter(
                    this.deviceLanrovel,
                    new CodeId(0xA9, 0));

                result = this.ParameterManager.Read(parameter);
                if (!result.HasError)
                {
                    uint value = (uint)result.ParameterValue.Value;
                    // A clear bit 0 sets multiEntriesEnabled; for example, a value of 2 gives true
                    // and 3 gives false. A failed read or an exception leaves it false.
                    this.multiEntriesEnabled = (value & 0x01) == 0;
                }
            }
            catch (System.Exception exc)
            {
                this.tracing.Exception(exc);
            }
            finally
            {
                parameter = null;
                result = null;
            }

            // The read itself runs only once the worker is started through
            // BackgroundWorker.RunWorkerAsync.
            this.DoWork += this.LogReader_DoWork;
        }

        private void ConnectionState_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Only a Conflict state of this reader's own device matters; switching to Error ends
            // both read loops at their next state check.
            if ((e.Device == this.deviceLanrovel) && (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == Lanrovel.Model.ConnectionManager.ConnectionState.Conflict))
            {
                this.SetState(LogbookReadState.Error);
            }
        }

        public event LogbookEventHandler LogLinesAdded;

        public event LogbookEventHandler LogLinesUpdated;

        public event LogbookEventHandler StateChanged;

        /// <summary>
        /// Gets or sets the code parameter manager
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.Parameter.ICodeParameterManager CodeParameterManager
        {
            // Each of these getters calls SystemManager.InjectServices(this) while its field is
            // null and then returns the field, which can still be null if injection supplied
            // nothing.
            get
            {
                if (this.codeParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.codeParameterManager;
            }

            set
            {
                this.codeParameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the connection manager
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.ConnectionManager.IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the gci connection
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Model.GciManager.IGciConnection GCIConnection
        {
            get
            {
                if (this.gciConnection == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.gciConnection;
            }

            set
            {
                this.gciConnection = value;
            }
        }

        /// <summary>
        /// Gets or sets the gci manager
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.GciManager.IGciManager GCIManager
        {
            get
            {
                if (this.gciManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.gciManager;
            }

            set
            {
                this.gciManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter manager
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.Parameter.IParameterManager ParameterManager
        {
            get
            {
                // The constructor sets this field from its argument, so injection runs here only
                // when null was passed.
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// This returns the logbook entry at a specific index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public LogbookEntry this[int index]
        {
            get
            {
                // Out-of-range indexes, negative ones included, return null instead of throwing.
                if ((index >= 0) && (index < this.logbookEntries.Count))
                {
                    return this.logbookEntries[index];
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the logbook entry which has the specified Id.
        /// </summary>
        /// <param name="id">The logbook entry id.</param>
        /// <returns>The entry, or null if there is no entry with that id.</returns>
        public LogbookEntry GetLogbookEntry(int id)
        {
            try
            {
                // Searches linearly by Id under the list lock; any exception is swallowed and also
                // yields null.
                lock (this.logbookEntries)
                {
                    foreach (LogbookEntry entry in this.logbookEntries)
                    {
                        if (entry.Id == id)
                        {
                            return entry;
                        }
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        public LogbookReadState State
        {
            get { return this.state; }
        }

        public int Count
        {
            get { return this.logbookEntries.Count; }
        }

        /// <summary>
        /// Gets the log book entries.
        /// </summary>
        /// <value>The log book entries.</value>
        public IEnumerable<LogbookEntry> LogbookEntries
        {
            // Returns the live list rather than a copy, so its contents change as the reader adds
            // entries.
            get { return this.logbookEntries; }
        }

        /// <summary>
        /// To stop cancel the automatically readment of logbook entries.
        /// </summary>
        public bool Cancel
        {
            get { return this.state == LogbookReadState.Canceled; }
        }

        /// <summary>
        /// To stop cancel the automatically readment of logbook entries.
        /// </summary>
        public void Stop()
        {
            // Only a running read is marked Canceled, so a Done or Error state stays as it is; the
            // timer stops and the connection handler is removed in every case.
            if (this.state == LogbookReadState.Reading)
            {
                this.SetState(LogbookReadState.Canceled);
            }

            this.timer.Stop();
            this.ConnectionManager.ConnectionStateChanged -= this.ConnectionState_ConnectionStateChanged;
        }

        internal void StartTimer()
        {
            // Each tick runs ReadNewEntries every 2500 ms on a timer thread, separate from the
            // DoWork thread.
            this.timer.Elapsed += this.timer_Elapsed;
            this.timer.Interval = timerInterval;
            this.timer.Start();
        }

        private void LogReader_DoWork(object sender, DoWorkEventArgs e)
        {
            // Device index of the next line to read; it keeps counting upward even after
            // ReadNewEntries has prepended newer entries.
            uint line = 0;
            bool readNewEntries = false;

            this.SetState(LogbookReadState.Reading);

            while (this.state == LogbookReadState.Reading)
            {
                // CancelAsync on the worker ends the loop here, while Stop ends it through the
                // state check instead.
                if (this.CancellationPending)
                {
                    this.SetState(LogbookReadState.Canceled);
                    return;
                }

                // A line already held means newer lines may have appeared at the top of the device
                // log; this pass prepends them before reading further.
                if (readNewEntries)
                {
                    this.ReadNewEntries();
                    readNewEntries = false;
                }

                LogbookEntry logLine = this.ReadValue(line++);
                if (logLine == null)
                {
                    // Fehlerfall, Ende
                    this.SetState(LogbookReadState.Error);
                    return;
                }

                // An entry with error code 0 and timestamp 0 marks the end of the filled log, so
                // the run ends as Done.
                if ((logLine.ErrorCode == 0) && (logLine.TimeStampSeconds == 0))
                {
                    // aus irgendeinem Grund angehalten
                    this.SetState(LogbookReadState.Done);
                    return;
                }

                // Contains compares with LogbookEntry.Equals, so a line that matches a held entry
                // in error code, event counter and timestamp is not added twice.
                if (this.logbookEntries.Contains(logLine))
                {
                    readNewEntries = true;
                }
                else
                {
                    lock (this.logbookEntries)
                    {
                        this.logbookEntries.Add(logLine);
                    }

                    // Each line found here is reported on its own, as a one-entry list, on the
                    // worker thread.
                    if (this.LogLinesAdded != null)
                    {
                        List<LogbookEntry> l = new List<LogbookEntry>();
                        l.Add(logLine);
                        this.LogLinesAdded(this, new LogbookEventArgs(this.state, l));
                    }
                }
            }
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.readingNewEntries)
            {
                return;
            }

            try
            {
                this.readingNewEntries = true;
                this.ReadNewEntries();
            }
            finally
            {
                this.readingNewEntries = false;
            }
        }

        private void ReadNewEntries()
        {
            uint line = 0;
            List<LogbookEntry> newEntries = new List<LogbookEntry>();

            // Runs only while the state is Reading or Done; in Ready, Error or Canceled the method
            // returns without changing anything.
            while (this.state == LogbookReadState.Reading || this.state == LogbookReadState.Done)
            {
                LogbookEntry logLine = this.ReadValue(line);
                if (logLine == null)
                {
                    // Fehlerfall, Ende
                    this.SetState(LogbookReadState.Error);
                    break;
                }

                if ((logLine.ErrorCode == 0) && (logLine.TimeStampSeconds == 0))
                {
                    // in Device getriggerte Fehlerzeit gelöscht.
                    this.SetState(LogbookReadState.Done);
                    break;
                }

                if (this.logbookEntries.Contains(logLine))
                {
                    break;
                }

                // A line seen twice within one pass is collected only once.
                if (!newEntries.Contains(logLine))
                {
                    newEntries.Add(logLine);
                }

                line++;
            }

            // With multiple entries disabled, this case applies when the oldest new line (the last
            // in newEntries) has the same error code as the current newest entry (index 0). The
            // held entry then takes over that line's power-up time, timestamps and counter, and
            // the line is dropped from newEntries. So if the device logs the same error again, the
            // list keeps one entry carrying the later time.
            if ((newEntries.Count > 0) && (this.logbookEntries.Count > 0) && (newEntries[newEntries.Count - 1].ErrorCode == this.logbookEntries[0].ErrorCode) && !this.multiEntriesEnabled)
            {
                // last logentry in log off the devcie now is the same and is not listed buch new
                // multiple entries are disabled only update
                List<LogbookEntry> updatedEntries = new List<LogbookEntry>();
                lock (this.logbookEntries)
                {
                    this.logbookEntries[0].PowerUpTime = newEntries[newEntries.Count - 1].PowerUpTime;
                    this.logbookEntries[0].TimeStampSeconds = newEntries[newEntries.Count - 1].TimeStampSeconds;
                    this.logbookEntries[0].TimeStampMilliSeconds = newEntries[newEntries.Count - 1].TimeStampMilliSeconds;
                    this.logbookEntries[0].EventTypeCounter = newEntries[newEntries.Count - 1].EventTypeCounter;
                    updatedEntries.Add(this.logbookEntries[0]);
                }

                newEntries.RemoveAt(newEntries.Count - 1);

                if (this.LogLinesUpdated != null)
                {
                    // The updated entry is reported through LogLinesUpdated before any remaining
                    // new lines are added.
                    this.LogLinesUpdated(this, new LogbookEventArgs(this.state, updatedEntries));
                }
            }

            if (newEntries.Count > 0)
            {
                lock (this.logbookEntries)
                {
                    // New lines go to the front as a block, which keeps the list newest first.
                    this.logbookEntries.InsertRange(0, newEntries);
                }

                if (this.LogLinesAdded != null)
                {
                    this.LogLinesAdded(this, new LogbookEventArgs(this.state, newEntries));
                }

                // line numbers after new entries need to be updated
                for (int i = newEntries.Count; i < this.logbookEntries.Count; i++)
                {
                    this.logbookEntries[i].LineNumber = (uint)i;
                }
            }
        }

        /// <summary>
        /// This method reads the value from device.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        private LogbookEntry ReadValue(uint line)
        {
            try
            {
                uint errorCode = 0;
                uint powerUpTime = 0;
                uint timeStampSeconds = 0;
                ushort timeStampMilliSeconds = 0;
                byte eventTypeCounter = 0;
                string errorText = null;

                var logLineResult = this.GCIManager.GetLogLineByIndex(this.gciConnection, (ushort)line);
                if (logLineResult != null)
                {
                    errorCode = logLineResult.ErrorCode;
                    powerUpTime = logLineResult.PowerUpTime;
                    timeStampMilliSeconds = logLineResult.RtcTimestampMS;
                    timeStampSeconds = logLineResult.RtcTimestampS;
                    eventTypeCounter = logLineResult.EventTypeCounter;
                }
                else
                {
                    // A null read is returned as null, which callers treat as a read error.
                    return null;
                }

                // Texts are requested only when error code and seconds are both non-zero; other
                // lines take a text from the cache further down or stay empty.
                if ((errorCode != 0x00) && (timeStampSeconds != 0x00))
                {
                    // Once a text is stored for a code, later lines with that code reuse it
                    // without a device request.
                    if (this.errorTexts.ContainsKey(errorCode))
                    {
                        errorText = this.errorTexts[errorCode];

                        // remove the \0 at the end ...
                        errorText = errorText.TrimEnd(new char[]
                        {
                            (char)0
                        });
                    }
                    else
                    {
                        var logTextResult = this.GCIManager.GetLogText(this.gciConnection, errorCode, this.currentLanguage);

                        // If the text request returns nothing, the entry gets a fixed placeholder
                        // text and nothing is cached, so the next line with this code asks again.
                        // This early return also skips device type identification.
                        if (logTextResult == null)
                        {
                            return new LogbookEntry(line, errorCode, powerUpTime, timeStampSeconds, timeStampMilliSeconds, eventTypeCounter, "Unknown error text");
                        }

                        string text = logTextResult.LogText;
                        // A text starting with "Unknown" is requested again with language 0xff; if
                        // that request returns nothing, the first text is kept and cached.
                        if (text.StartsWith("Unknown"))
                        {
                            // try in english if couldn't read in current language
                            logTextResult = this.GCIManager.GetLogText(this.gciConnection, errorCode, 0xff);

                            if (logTextResult != null)
                            {
                                text = logTextResult.LogText;
                            }
                        }

                        this.errorTexts.Add(errorCode, text.TrimEnd(new char[]
                        {
                            (char)0
                        }));
                    }
                }

                if (this.deviceType == DeviceType.Undefined)
                {
                    // we have to identify the device type
                    this.IdentifyDeviceType();
                }

                // no event type counter (124 144 0 120 164 0)
                if (this.deviceType == DeviceType.WithoutEventTypeCounter)
                {
                    // the event type counter is used as instance counter, but 7200 has no third controller
                    eventTypeCounter = 1;
                }

                if (this.errorTexts.ContainsKey(errorCode))
                {
                    errorText = this.errorTexts[errorCode];
                }

                if (errorText == null)
                {
                    errorText = string.Empty;
                }

                return new LogbookEntry(line, errorCode, powerUpTime, timeStampSeconds, timeStampMilliSeconds, eventTypeCounter, errorText.ToString());
            }
            catch
            {
                // Any exception, from the GCI calls or from the text handling, also returns null.
                return null;
            }
        }

        /// <summary>
        /// Identify the device type
        /// </summary>
        private void IdentifyDeviceType()
        {
            IParameterResult result = null;
            IParameter parameter = null;
            IParameterValue parameterValue = null;

            try
            {
                // Writes 0 to parameter 0xAB before reading 0xA7. If the write reports an error,
                // identification stops and the type stays Undefined, so ReadValue tries again with
                // the next line.
                parameter = this.ParameterManager.GetParameter(
                    this.deviceLanrovel,
                    new CodeId(0xAB, 0));

                parameterValue = this.ParameterManager.CreateParameterValue(parameter, 0, null);

                result = this.ParameterManager.Write(parameterValue);

                if (result.Error != null)
                {
                    return;
                }
            }
            catch (System.Exception exc)
            {
                this.tracing.Exception(exc);
            }

            try
            {
                parameter = this.ParameterManager.GetParameter(
                    this.deviceLanrovel,
                    new CodeId(0xA7, 0));

                result = this.ParameterManager.Read(parameter); // now the client index is in device valid
                // A read error also leaves the type Undefined. An exception in either step is only
                // traced, and the method carries on to the text step.
                if (result.HasError)
                {
                    return;
                }
            }
            catch (System.Exception exc)
            {
                this.tracing.Exception(exc);
            }

            try
            {
                 // identify the device type by counting the $
                string logBookText = result.ParameterValue.ToString();
                if (!string.IsNullOrEmpty(logBookText))
                {
                    // Fewer than six parts, that is at most four '$', marks a device without an
                    // event type counter; "a$b$c$d$e" splits into five parts and gives
                    // WithoutEventTypeCounter. An empty text leaves the type Undefined.
                    var entries = logBookText.Split('$');
                    if (entries.Length < 6)
                    {
                        this.deviceType = DeviceType.WithoutEventTypeCounter;
                    }
                    else
                    {
                        this.deviceType = DeviceType.WithEventTypeCounter;
                    }
                }
            }
            catch (System.Exception exc)
            {
                this.tracing.Exception(exc);
            }
            finally
            {
                parameter = null;
                result = null;
                parameterValue = null;
            }
        }

        /// <summary>
        /// Raises StateChanged on whichever thread made the change (worker, timer or connection
        /// event) and passes the live entry list, not a copy.
        /// </summary>
        private void SetState(LogbookReadState value)
        {
            this.state = value;

            if (this.StateChanged != null)
            {
                this.StateChanged(this, new LogbookEventArgs(this.state, this.logbookEntries));
            }
        }
    }
}
