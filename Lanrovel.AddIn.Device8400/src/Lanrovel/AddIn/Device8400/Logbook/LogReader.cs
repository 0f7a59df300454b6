/*
 * Reads a device's logbook one entry at a time and keeps a sorted, de-duplicated copy of the
 * entries for a UI. To read an entry, the code writes a 0-based index to parameter 171.0 and waits
 * for NotifyFinished to report that the write succeeded. It then reads parameter 167.0
 * synchronously and parses the bytes into a LogBookEntry8400. A 500 ms System.Timers.Timer watches
 * each step for timeouts and restarts from Step.Init when a step takes too long. Ticks, write
 * notifications and StartLogbook all run the state machine only while they hold stateLock. Init
 * must run before StartLogbook, and Close or Dispose stops the cycle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Timers;
using System.Windows.Forms;

using DorsaVo;

using Lanrovel.Engineering;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.Device8400.Logbook
{
    /// <summary>
    /// Implements IParameterResultNotification so that write completions reach NotifyFinished, and
    /// IParameterSubscriber so that subscribed value updates reach Notify.
    /// </summary>
    public class LogReader : IParameterResultNotification, IParameterSubscriber, IDisposable
    {
        #region Fields

        #region Member-Standards
        /// <summary>
        /// Makes the body of Dispose(bool) run at most once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Kept sorted by LogBookEntry8400's own ordering, renumbered from Position 1, and capped
        /// at min(255, MaxRingBufferItems) entries by InsertLogEntry.
        /// </summary>
        private List<LogBookEntry8400> logBookEntries = new List<LogBookEntry8400>();
        /// <summary>
        /// AllParameters subscribes the non-null values of this dictionary at the start of Init.
        /// </summary>
        private readonly Dictionary<IParameterMonitorClient, IParameter> parameters =
            new Dictionary<IParameterMonitorClient, IParameter>();
        #endregion

        #region Member-Parameter
        /// <summary>
        /// Parameter 171.0: the state machine writes currentLogIndex here to choose which entry
        /// parameter 167.0 returns next. It stays null if Init ran while the device was not online.
        /// </summary>
        private IParameter parameterLogEntryIndex;
        /// <summary>
        /// Parameter 2.21: StartClearEntries writes 1 here to clear the device's logbook.
        /// </summary>
        private IParameter parameterCommandClearEntries;
        /// <summary>
        /// Parameter 167.0: its byte[] value is parsed into currentLogEntry.
        /// </summary>
        private IParameter parameterLogEntryData;
        /// <summary>
        /// Parameter 180.1, or 179.0 when 180.1 is absent. Notify forwards its updates as the
        /// operation-time text.
        /// </summary>
        private IParameter parameterCurrentTime;
        #endregion

        #region Member-Device-Zeug
        private IDevice deviceLanrovel;
        /// <summary>
        /// The entry parsed by the last successful read. The WaitForLogEntryRead step compares its
        /// ResponseIndex with currentLogIndex before using it.
        /// </summary>
        private LogBookEntry8400 currentLogEntry;
        /// <summary>
        /// True while the next read is an extra read of index 0. After that read, the index goes
        /// back to nextRegularCurrentLogIndex.
        /// </summary>
        private bool ModeUpdateNewestEntry;
        private bool logbookFullyRead;
        /// <summary>
        /// A clear request that is only acted on at the end of the WaitForLogEntryRead step, which
        /// also resets it.
        /// </summary>
        private bool cmdClearEntries = false;
        /// <summary>
        /// 0-based index of the entry being requested. An entry read from index i gets Position i +
        /// 1.
        /// </summary>
        private int currentLogIndex;
        private System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Holds the regular index that was interrupted while index 0 is read again.
        /// </summary>
        private int nextRegularCurrentLogIndex;

        /// <summary>
        /// Four tick counters, each tick being 500 ms. A counter is raised on each tick until it
        /// reaches its limit, and the tick after that runs the timeout or retry. The write, read
        /// and error counters stop at 5, so the sixth tick acts. _timerTickCount stops at 1, so the
        /// second tick acts.
        /// </summary>
        private int _writeWaitCount;
        private int _readWaitCount;
        private int _timerTickCount;
        private int _errorTickCount;

        /// <summary>
        /// Guards the step, status flags and entry list against concurrent timer ticks and
        /// parameter result notifications.
        /// </summary>
        private readonly object stateLock = new object();
        #endregion

        #region Member-G = Geräteabhängige Einstellungen
        /// <summary>
        /// Built from the LXD description in Init. Supplies MaxRingBufferItems for the index wrap
        /// and for the list cap.
        /// </summary>
        private LogBookSetting logbookSetting;
        /// <summary>
        /// The device's LXD error list, with the errors of every device module added to it in Init.
        /// It is passed to each new entry.
        /// </summary>
        private LXDErrorList lxdErrorList;
        #endregion

        #region Services
        /// <summary>
        /// Set at the start of Init. The catch blocks that only trace exceptions use it.
        /// </summary>
        private ITracing tracing;

        private IConnectionManager connectionManager;
        private IParameterManager parameterManager;
        private ILxdDescriptionManager lxdDescriptionManager;
        #endregion Services

        /// <summary>
        /// Chooses which format GetRelativeTime produces for the exported text.
        /// </summary>
        private TimeMode timeMode;

        /// <summary>
        /// Bit flags from the Status enum, changed only through SetStatus and tested through
        /// IsStatus.
        /// </summary>
        private Status status;

        /// <summary>
        /// The current state-machine step. Its default value is Step.Init, so the first run starts
        /// by writing index 0.
        /// </summary>
        private Step step;
        #endregion Fields

        #region Properties
        #region Service-Properties
        /// <summary>
        /// ConnectionManager.
        /// </summary>
        [Unity.Dependency]
        public IConnectionManager ConnectionManager
        {
            // Lazy injection: when the field is still null, SystemManager.InjectServices(this) is
            // called to fill the Unity.Dependency properties. The getter then returns whatever the
            // field holds afterwards.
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
        /// ParameterManager.
        /// </summary>
        [Unity.Dependency]
        public IParameterManager ParameterManager
        {
            // Same lazy-injection pattern as ConnectionManager.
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
        /// ILxdDescriptionManager.
        /// </summary>
        [Unity.Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            // Same lazy-injection pattern as ConnectionManager.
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

        #endregion

        #region Property LogFinished
        /// <summary>
        /// Liefert, ob das Auslesen des Logbuches abgeschlossen ist.
        /// </summary>
        public bool LogbookFullyRead
        {
            get { return this.logbookFullyRead; }
            // Also set by the state machine: true after a full pass and false when a clear is
            // started.
            set { this.logbookFullyRead = value; }
        }
        #endregion

        #region Property LogbookEntries
        /// <summary>
        /// Liefert die Logbucheintäge als
        /// read-only Array von LogEntries.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<LogBookEntry8400> LogbookEntries
        {
            // AsReadOnly wraps the live list instead of copying it, so later inserts, removals and
            // clears show through this view.
            get { return this.logBookEntries.AsReadOnly(); }
        }
        #endregion

        #region Property CurrentLogIndex
        /// <summary>
        /// The 0-based index currently being requested. During the extra read of index 0 it is 0.
        /// </summary>
        public int CurrentLogIndex
        {
            get
            {
                return this.currentLogIndex;
            }
        }
        #endregion

        #region Property ParameterCommandClearEntries
        /// <summary>
        /// Null until Init runs while the device is online.
        /// </summary>
        public IParameter ParameterCommandClearEntries
        {
            get
            {
                return this.parameterCommandClearEntries;
            }
        }
        #endregion

        #region Property LogBookSetting
        public LogBookSetting LogbookSetting
        {
            get
            {
                return this.logbookSetting;
            }
        }
        #endregion

        #region Property DeviceErrorList
        public LXDErrorList LXDErrorList
        {
            get { return this.lxdErrorList; }
            // Init replaces this value with the list taken from the LXD description.
            set { this.lxdErrorList = value; }
        }
        #endregion
        #region Property LogTimeMode
        public TimeMode LogTimeMode
        {
            get { return this.timeMode; }
            set { this.timeMode = value; }
        }
        #endregion

        #region Property CmdClearEntries
        /// <summary>
        /// Setting this to true asks for the device logbook to be cleared. The state machine picks
        /// it up at the end of its next WaitForLogEntryRead pass.
        /// </summary>
        public bool CmdClearEntries
        {
            get
            {
                return this.cmdClearEntries;
            }
            set
            {
                this.cmdClearEntries = value;
            }
        }
        #endregion
        #endregion Properties

        #region Funktionen
        /// <summary>
        /// Liefert Time-String mit führendem +/- wenn abhängig vom eingestellten TimeMode (LogTimeMode)
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        private string GetRelativeTime(LogBookEntry8400 entry)
        {
            // Builds the relative-time column for the exported text from the entry's Time and
            // TimeBase.
            string relativeTime;

            if (this.timeMode == TimeMode.RelativeToTimeBase)
            {
                // When Time equals TimeBase, two spaces stand where the sign would be, which keeps
                // the column aligned with signed values.
                if (entry.TimeBase == entry.Time)
                {
                    relativeTime = "  " + LogBookEntry8400.GetTimeAsString(entry.Time);
                }
                else
                {
                    // The subtraction is done in Int64 so that a TimeBase larger than Time gives a
                    // negative number instead of wrapping. For example, Time 100 and TimeBase 250
                    // give -150, which is shown as "-" followed by the text for 150.
                    Int64 time = ((Int64)entry.Time - (Int64)entry.TimeBase);
                    relativeTime = (time > 0 ? "+" : "-") + LogBookEntry8400.GetTimeAsString((uint)Math.Abs(time));
                }
            }
            else if (this.timeMode == TimeMode.RelativeToPreviousRow)
            {
                // Unlike the branch above, the difference here is passed on without a sign and
                // without widening to Int64.
                relativeTime = "Δ " + LogBookEntry8400.GetTimeAsString(entry.Time - entry.TimeBase);
            }
            else
            {
                // Any other mode shows the entry's absolute time.
                relativeTime = LogBookEntry8400.GetTimeAsString(entry.Time);
            }
            return relativeTime;
        }

        #region Init, Close, StartRead
        /// <summary>
        /// Initialisierung anhand der übergebenen Parameter
        /// </summary>
        /// <param name="actDeviceLanrovel"></param>
        public void Init(IDevice actDeviceLanrovel)
        {
            // Called before each StartLogbook. It subscribes the parameters and fetches the four
            // device parameters only if the device is online at this moment. It then loads the
            // logbook settings and error list from the LXD description.
            this.tracing = SystemManager.GetTracing(typeof(IParameter));

            // Runs before deviceLanrovel is assigned, and subscribes only what AllParameters
            // returns. A failure is traced, and Init goes on.
            this.SubscribeParameters();

            this.deviceLanrovel = actDeviceLanrovel;
            // When the device is not online, the four parameter fields keep their earlier values,
            // which are null on the first call.
            if (ConnectionManager.GetConnectionState(deviceLanrovel) == ConnectionState.Online)
            {
                // Removing the handler before adding it leaves exactly one subscription, however
                // often Init is called.
                ConnectionManager.ConnectionStateChanged -= this.DeviceLanrovel_ConnectionStateChanged;
                ConnectionManager.ConnectionStateChanged += this.DeviceLanrovel_ConnectionStateChanged;

                // Register ParameterSet-Parameters:
                this.parameterLogEntryData = ParameterManager.GetParameter(deviceLanrovel, new CodeId(167, 0));
                this.parameterLogEntryIndex = ParameterManager.GetParameter(deviceLanrovel, new CodeId(171, 0));
                this.parameterCommandClearEntries = ParameterManager.GetParameter(deviceLanrovel, new CodeId(2, 21));
                this.parameterCurrentTime = ParameterManager.GetParameter(deviceLanrovel, new CodeId(180, 1));
                // GetParameter returned nothing for 180.1, so 179.0 is used as the operation-time
                // source instead.
                if (this.parameterCurrentTime == null)
                {
                    this.parameterCurrentTime = ParameterManager.GetParameter(deviceLanrovel, new CodeId(179, 0));
                }
                // Subscribes each parameter on its own, so updates of the current-time parameter
                // reach Notify.
                SetOnline(this.parameterLogEntryData);
                SetOnline(this.parameterLogEntryIndex);
                SetOnline(this.parameterCommandClearEntries);
                SetOnline(this.parameterCurrentTime);
            }

            // The entry list is emptied whether or not the device is online.
            this.logBookEntries.Clear();

            #region Devicelogbuch

            // LXD-File laden
            LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(deviceLanrovel);

            // LogbookSettings auf LXD holen
            this.logbookSetting = new LogBookSetting(deviceLanrovel, lxdDevice, this.ParameterManager);
            // LXDErrorList auf LXD holen
            this.lxdErrorList = lxdDevice.ErrorList;

            #endregion

            #region DeviceModules

            // When no module manager service is available, only the device's own error list is
            // used.
            IDeviceModuleManager moduleManager = SystemManager.GetService<IDeviceModuleManager>();

            if (null != moduleManager)
            {
                foreach (IDeviceModule module in moduleManager.GetDeviceModules(deviceLanrovel))
                {
                    LXDDeviceModuleBase lxdModule = LxdDescriptionManager.GetLxd(module);

                    // Modules that have no LXD description or no error list add nothing.
                    if (null != lxdModule && null != lxdModule.ErrorList)
                    {
                        foreach (LXDError error in lxdModule.ErrorList.Errors)
                        {
                            this.lxdErrorList.AddError(error);
                        }
                    }
                }
            }

            #endregion

            // The handler is attached here, once however often Init is called, but the timer only
            // starts in StartLogbook.
            this.timer.Elapsed -= this.timer_Tick;
            this.timer.Elapsed += this.timer_Tick;
        }

        /// <summary>
        /// Subscribes the AllParameters snapshot. Exceptions are only traced, so Init continues.
        /// </summary>
        private void SubscribeParameters()
        {
            try
            {
                ParameterManager.Subscribe(this, this.AllParameters);
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Unlike SetOffline, this call does not catch exceptions.
        /// </summary>
        private void UnSubscribeParameters()
        {
            ParameterManager.Unsubscribe(this);
        }

        /// <summary>
        /// Standard dispose pattern. SuppressFinalize is called after the cleanup has run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Stops the timer and drops all subscriptions through Close(true), then detaches the
        /// connection handler. When disposing is true, it also unsubscribes once more and disposes
        /// the timer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                Close(true);
                this.ConnectionManager.ConnectionStateChanged -= this.DeviceLanrovel_ConnectionStateChanged;
                if (disposing)
                {
                    this.UnSubscribeParameters();
                    this.timer.Dispose();
                }
                this.disposed = true;
            }
        }

        /// <summary>
        /// Returns a new list on each call, so changes to the dictionary do not affect a list
        /// already returned.
        /// </summary>
        private IEnumerable<IParameter> AllParameters
        {
            get
            {
                List<IParameter> a = new List<IParameter>();
                foreach (KeyValuePair<IParameterMonitorClient, IParameter> kvp in this.parameters)
                    if (kvp.Value != null)
                        a.Add(kvp.Value);
                return a;
            }
        }

        /// <summary>
        /// Start des Logbuchs zum Auslesen
        /// damit wird konstant in den Eintragen hin und her gescrollt und 
        /// die Werte ausgelesen, bis das Logbuch geschlossen wird.
        /// </summary>
        public void StartLogbook()
        {
            //Check, ob der Agent noch online ist
            //damit nicht endlos ein Kommunikationsfehler auftritt.
            if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
            {
                // Tick = 500m/s
                this.timer.Interval = 500;
                // The first step runs at once instead of waiting for the first 500 ms tick. While a
                // tick still runs, that tick goes on instead: waiting for it here could block the
                // UI thread that the tick's notifications invoke.
                this.timer.Start();
                // NotifyFinished checks timer.Enabled, so write completions are acted on only
                // while the timer is running.
                this.timer.Enabled = true;

                if (System.Threading.Monitor.TryEnter(this.stateLock))
                {
                    try
                    {
                        // The machine continues from the current step. A fresh reader starts at
                        // Step.Init.
                        this.CalculateStatemachine();
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(this.stateLock);
                    }
                }
            }
        }

        /// <summary>
        /// Close(false) leaves the timer running. A step timeout then subscribes the parameters
        /// again when the device is online.
        /// </summary>
        public void Close(bool stopTimer)
        {
            if (stopTimer)
            {
                this.timer.Stop();
                this.timer.Enabled = false;
            }
            // Drops every subscription this reader holds with the parameter manager. A failure is
            // only traced.
            SetOffline();
        }

        /// <summary>
        /// Subscribes a single parameter. Exceptions are traced instead of passed on, so the
        /// timeout handlers can call this four times in a row.
        /// </summary>
        private void SetOnline(IParameter par)
        {
            try
            {
                this.ParameterManager.Subscribe(this, new IParameter[] { par });
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        private void SetOffline()
        {
            try
            {
                this.ParameterManager.Unsubscribe(this);
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Unsubscribes a single parameter. StartReadLogEntry uses it with SetOnline to resubscribe
        /// after a read error.
        /// </summary>
        private void SetOffline(IParameter par)
        {
            try
            {
                this.ParameterManager.Unsubscribe(this, new IParameter[] { par });
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Erzeugt einen Logbucheintrag aus den gelesenen Daten.
        /// </summary>
        /// <param name="index">Index des Logbucheintrags</param>
        /// <param name="logEntryData">Einzelner Logbucheintrag</param>
        private LogBookEntry8400 CreateLogEntry(int index, byte[] logEntryData)
        {
            // A new entry is built from the current setting, error list and parameter manager, and
            // Read parses the raw bytes into it.
            LogBookEntry8400 logEntry = new LogBookEntry8400(this.deviceLanrovel, this.logbookSetting, this.lxdErrorList, this.ParameterManager);
            logEntry.Read(logEntryData);
            // The Position is 1-based: index 0 gives Position 1. InsertLogEntry renumbers all
            // positions again after sorting.
            logEntry.Position = index + 1;

            return logEntry;
        }
        #endregion

        #region Timer-Zeug


        /// <summary>
        /// Progress normally happens inside NotifyFinished after each successful write. This tick
        /// mostly counts timeouts, and only the Init and WaitForSystemCommandWritten branches and
        /// the final else branch run the state machine.
        /// </summary>
        private void timer_Tick(object sender, ElapsedEventArgs e)
        {
            // A tick that finds the previous one still running is skipped.
            if (!System.Threading.Monitor.TryEnter(this.stateLock))
            {
                return;
            }
            try
            {
            // *** Error-Behandlung
            if (this.IsStatus(Status.Error))
            {
                // The error branch is checked first, so step timeouts are not counted while
                // Status.Error is set. Five ticks are counted, and the sixth one retries from
                // Step.Init.
                if (this._errorTickCount < 5)
                {
                    this._errorTickCount++;
                }
                else
                {
                    this._errorTickCount = 0;
                    this._writeWaitCount = 0;
                    this._readWaitCount = 0;
                    this._timerTickCount = 0;
                    if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
                    {
                        // Es wird falls nötig online gegangen (siehe Kommentar bei ElseIf Step.WaitForLogIndexWritten):
                        SetOnline(this.parameterLogEntryData);
                        SetOnline(this.parameterLogEntryIndex);
                        SetOnline(this.parameterCommandClearEntries);
                        SetOnline(this.parameterCurrentTime);
                    }
                    // Im Fehlerfall - zum Resettieren - wieder mit vorne beginnen:
                    this.step = Step.Init;
                    this.CalculateStatemachine();
                }
            }
            // *** Timeout-Behandlung
            // = Virtueller Fehler
            // Im Fall von Fehlern (z.B. Unterbrechung RPC-Verbindung (Kabelabziehen)) tritt der Fehler erst im nächsten Schritt auf.
            // Somit entstehen die Fehler in völlig falschen Steps.
            // Um das zu umgehen (und den Fehler unmittelbar zu erkennen) werden die Steps auf Zeitüberschreitung überwacht.
            // Virtuellen Fehler von außen setzen, falls die Clients deaktiviert sind
            else if (this.step == Step.Init || this.step == Step.WaitForSystemCommandWritten)
            {
                // - Step "Init", "WaitForSystemCommandWritten" = 0,5 Sekunden -
                if (this._timerTickCount < 1)
                {
                    // After NotifyFinished reports an error and sets Step.Init, the restart
                    // happens here on the second tick.
                    this._timerTickCount++;
                }
                else
                {
                    this._errorTickCount = 0;
                    this._writeWaitCount = 0;
                    this._readWaitCount = 0;
                    this._timerTickCount = 0;
                    // Es wird falls nötig online gegangen (siehe Kommentar bei ElseIf Step.WaitForLogIndexWritten):
                    if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
                    {
                        SetOnline(this.parameterLogEntryData);
                        SetOnline(this.parameterLogEntryIndex);
                        SetOnline(this.parameterCommandClearEntries);
                        SetOnline(this.parameterCurrentTime);
                    }
                    // Falls zu lange gewartet wird, mit vorne beginnen:
                    this.step = Step.Init;
                    // Neue Event provozieren:
                    this.CalculateStatemachine();
                }
            }
            else if (this.step == Step.WaitForLogIndexWritten)
            {
                // - Step "WaitForLogIndexWritten" = 2,5 Sekunden -
                if (this._writeWaitCount < 5)
                {
                    // Five ticks are counted, and the sixth restarts the cycle when no successful
                    // write completion has arrived.
                    this._writeWaitCount++;
                }
                else
                {
                    this._errorTickCount = 0;
                    this._writeWaitCount = 0;
                    this._readWaitCount = 0;
                    this._timerTickCount = 0;
                    // Es wird falls nötig online gegangen:
                    // - Falls z.B. das Kabel gezogen wird und wieder angesteckt wird, ist der Parameter "offline" geschaltet
                    // - Somit käme es unweigerlich bei wiederverbinden in einen Deadlock
                    // - Es wird nur notwendig falls die Verbindung so unterbrochen wird, sonst nicht notwendig.
                    if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
                    {
                        // Zuerst Fehler erstellen, damit nicht zweimal in das nächste StepCount gelaufen wird
                        SetStatus(Status.Error, false);

                        SetOnline(this.parameterLogEntryData);
                        SetOnline(this.parameterLogEntryIndex);
                        SetOnline(this.parameterCommandClearEntries);
                        SetOnline(this.parameterCurrentTime);
                    }
                    //im Fehlerfall mit vorne beginnen
                    this.step = Step.Init;
                    this.CalculateStatemachine();
                }
            }
            else if (this.step == Step.WaitForLogEntryRead)
            {
                // - Step "WaitForLogEntryRead" = 2,5 Sekunden -
                if (this._readWaitCount < 5)
                {
                    // The read itself is synchronous and runs inside CalculateStatemachine. This
                    // branch only ends a pass that has stalled, for example when ResponseIndex did
                    // not match the index or the read failed.
                    this._readWaitCount++;
                }
                else
                {
                    this._errorTickCount = 0;
                    this._writeWaitCount = 0;
                    this._readWaitCount = 0;
                    this._timerTickCount = 0;
                    // Es wird falls nötig online gegangen (siehe Kommentar bei ElseIf Step.WaitForLogIndexWritten):
                    if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
                    {
                        SetOnline(this.parameterLogEntryData);
                        SetOnline(this.parameterLogEntryIndex);
                        SetOnline(this.parameterCommandClearEntries);
                        SetOnline(this.parameterCurrentTime);
                    }
                    // Falls zu lange gewartet wird, mit vorne beginnen:
                    this.step = Step.Init;
                    this.CalculateStatemachine();
                }
            }
            else
            {
                // Step values that no branch above names are handled here.
                this.CalculateStatemachine();
            }

            // Backcolor abhängig von den Zuständen setzen
            this.NotifyUpdateBackColor();
            this.NotifyUpdateStatusLabel();
            }
            finally
            {
                System.Threading.Monitor.Exit(this.stateLock);
            }
        }

        #region Log Status
        /// <summary>
        /// Setzt ein Bit (sts) im Status...
        /// </summary>
        /// <param name="sts">Statusbits</param>
        /// <param name="bset">true -> gesetzt / false -> nicht gesetzt</param>
        internal void SetStatus(Status sts, bool bset)
        {
            // Sets or clears all bits in sts. For example, with status DataWritten|Error (257),
            // SetStatus(Error, false) leaves 1.
            if (bset)
            {
                this.status |= sts;
            }
            else
            {
                this.status &= ~sts;
            }
        }

        /// <summary>
        /// Prüft, ob ein Bit (sts) im Status gesetzt ist...
        /// </summary>
        /// <param name="sts">Statusbits</param>
        /// <returns>true -> ist im Status gesetzt / false -> nicht im Status gesetzt</returns>
        internal bool IsStatus(Status sts)
        {
            // Returns true when any bit of sts is set. With a combined mask such as
            // DataWritten|LogEntryRead, one set bit is enough.
            return ((this.status & sts) != 0);
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Entries count as the same when their LogEntryId matches. If the stored entry also holds
        /// the same data, nothing changes and no grid update is raised. Otherwise the stored entry
        /// is replaced.
        /// </summary>
        private void InsertLogEntry(LogBookEntry8400 entry)
        {
            // Ältesten Eintrag suchen und gleichen neuesten mit Error löschen
            foreach (LogBookEntry8400 n in this.logBookEntries)
            {
                // Bei gleicher ErrorNumber muss Counter verglichen werden
                if (entry.LogEntryId == n.LogEntryId)
                {
                    if (n.ContainsSameData(entry))
                    {
                        return;
                    }
                    this.logBookEntries.Remove(n);
                    // The loop must stop after Remove, because moving on through a List after
                    // changing it throws.
                    break;
                }
            }

            entry.ErrorList = this.lxdErrorList;

            // Erzeuge neuen
            this.logBookEntries.Add(new LogBookEntry8400(entry));

            if (this.logBookEntries.Count >= 2)
            {
                // After sorting, positions are renumbered in list order starting at 1.
                this.logBookEntries.Sort();
            }

            for (int k = 0; k < this.logBookEntries.Count; k++)
            {
                this.logBookEntries[k].Position = IndexToPosition(k);
            }

            int maxIndex = this.logbookSetting.MaxRingBufferItems;
            // max as possible number of lines for scrolling
            maxIndex = Math.Min(255, maxIndex);
            while (this.logBookEntries.Count > maxIndex)
            {
                // Trims from the end, so the entries that sort last are the ones dropped.
                this.logBookEntries.RemoveAt(this.logBookEntries.Count - 1);
            }

            // Damit das Logge-Screen-Element updatet:
            this.NotifyUpdateGrid();
        }

        /// <summary>
        /// Converts the 0-based index of a log entry 
        /// into its 1-based position.
        /// </summary>
        /// <param name="index">0-based index</param>
        /// <returns>1-based index</returns>
        private static int IndexToPosition(int index)
        {
            return index + 1;
        }

        #region StatusMachine

        /// <summary>
        /// Each call handles one step, or several when a step finishes at once and calls itself
        /// again. Every caller holds stateLock, and the Thread.Sleep calls inside keep that lock
        /// held while they sleep.
        /// </summary>
        private void CalculateStatemachine()
        {
            switch (this.step)
            {
                case Step.Init:
                    // Initialisierung!
                    this.SetStatus(Status.DataWritten | Status.LogEntryRead, false);
                    this.currentLogIndex = 0;
                    this.nextRegularCurrentLogIndex = 0;
                    this.step = Step.WaitForLogIndexWritten;
                    this._errorTickCount = 0;
                    this._writeWaitCount = 0;
                    this._readWaitCount = 0;
                    System.Threading.Thread.Sleep(50);
                    // Writes index 0. When the write succeeds, NotifyFinished sets DataWritten and
                    // runs the machine again.
                    this.StartWriteLogIndex();
                    break;
                case Step.WaitForLogIndexWritten:
                    // NotifyFinished sets DataWritten for any successful result this reader
                    // receives.
                    if (IsStatus(Status.DataWritten))
                    {
                        System.Threading.Thread.Sleep(50);
                        // Nach geschriebenem Wert 
                        // (in currentLogIndex = "Log Entry Index" = Parameter 171) 
                        // kann nun der Wert des aktuellen LogIndex 
                        // in logEntryParameter ("Log Entry Data" = Parameter 167) 
                        // ausgelesen werden
                        this._writeWaitCount = 0;
                        this.SetStatus(Status.LogEntryRead, false);
                        this.step = Step.WaitForLogEntryRead;

                        // Runs the read right away, inside the same notification, instead of
                        // waiting for a tick.
                        this.CalculateStatemachine();
                    }
                    break;
                case Step.WaitForLogEntryRead:
                    if (!IsStatus(Status.LogEntryRead))
                    {
                        System.Threading.Thread.Sleep(50);
                        // On success, StartReadLogEntry sets currentLogEntry and LogEntryRead. On
                        // failure, the flag stays clear until the read timeout restarts the cycle.
                        this.StartReadLogEntry();
                    }
                    if (IsStatus(Status.LogEntryRead))
                    {
                        this._readWaitCount = 0;
                        // When the answer belongs to a different index, nothing is done, and the
                        // read timeout later restarts from Init.
                        if (currentLogIndex == this.currentLogEntry.ResponseIndex)
                        {
                            if (this.currentLogEntry.IsEmpty)
                            {
                                // An empty entry at an index below the number of stored entries
                                // means the device holds fewer entries than the list. For example,
                                // an empty entry at index 3 while 10 are stored clears the list
                                // and restarts.
                                if (this.currentLogIndex < this.logBookEntries.Count)
                                {
                                    // Delete all old data
                                    this.logBookEntries.Clear();
                                    this.NotifyUpdateGrid();
                                    this.step = Step.Init;
                                    // Returning here skips the clear-request check and the
                                    // status-label event. The timer then restarts from Init.
                                    return;
                                }
                                else
                                {
                                    // An empty entry at or beyond the stored count marks the end
                                    // of the logbook, so the index goes back to 0 and the text
                                    // export is raised.
                                    this.currentLogIndex = 0;
                                    // End of read procress
                                    this.logbookFullyRead = true;
                                    this.NotifyReadOperationComplete();
                                }
                            }
                            else
                            {
                                // Eintrag gültig => in den Puffer einfügen
                                this.InsertLogEntry(this.currentLogEntry);
                                this.NotifyLoglinesAdded();

                                if (!this.ModeUpdateNewestEntry)
                                {
                                    // Zähler für die normale Abfrage...
                                    this.currentLogIndex++;
                                    // After the last ring-buffer slot, the pass is complete and
                                    // reading starts again at 0.
                                    if (this.currentLogIndex == this.logbookSetting.MaxRingBufferItems)
                                    {
                                        // Erneut von vorne beginnen
                                        this.currentLogIndex = 0;
                                        this.logbookFullyRead = true;
                                        this.NotifyReadOperationComplete();
                                    }
                                    // After every fifth regular entry, index 0 is read once more.
                                    // For example, after index 4 is read the index becomes 5, 5 is
                                    // saved, 0 is read, and reading then resumes at 5. A wrap to 0
                                    // also matches, because 0 % 5 is 0.
                                    if (this.currentLogIndex % 5 == 0)
                                    {
                                        // Aktuellster Eintrag soll ausgelesen werden
                                        this.nextRegularCurrentLogIndex = this.currentLogIndex;
                                        this.currentLogIndex = 0;
                                        this.ModeUpdateNewestEntry = true;
                                    }
                                }
                                else
                                {
                                    this.ModeUpdateNewestEntry = false;
                                    this.currentLogIndex = this.nextRegularCurrentLogIndex;
                                }
                            }
                            this.step = Step.WaitForLogIndexWritten;
                            // The next index is written before the clear request below is checked.
                            this.StartWriteLogIndex();
                            // Resets the counter used for the Init and WaitForSystemCommandWritten
                            // timeout.
                            this._timerTickCount = 0;
                        }
                    }
                    this.NotifyUpdateBackColor();

                    if (this.cmdClearEntries)
                    {
                        this.cmdClearEntries = false;
                        this.logbookFullyRead = false;
                        this.StartClearEntries();
                        // From here, the next successful write completion clears the local list
                        // and returns the machine to Init.
                        this.step = Step.WaitForSystemCommandWritten;
                    }
                    else
                    {
                        this.NotifyUpdateStatusLabel();
                    }
                    break;
                case Step.WaitForSystemCommandWritten:
                    if (IsStatus(Status.DataWritten))
                    {
                        // Nach dem Löschen
                        // Alles im DataGridView löschen...
                        this.logBookEntries.Clear();
                        // Replaces currentLogEntry with a new, unread entry.
                        this.currentLogEntry = new LogBookEntry8400(this.deviceLanrovel, this.logbookSetting, this.lxdErrorList , this.ParameterManager);

                        this.NotifyUpdateGrid();

                        // Nothing writes an index here; the Init step itself runs from a tick or
                        // StartLogbook.
                        this.step = Step.Init;
                    }
                    break;
            }
        }

        /// <summary>
        /// The three Notify helpers raise their events on whichever thread called them, which may
        /// be a timer thread or the thread of a parameter notification.
        /// </summary>
        private void NotifyUpdateGrid()
        {
            if (this.UpdateDataGrid != null)
                this.UpdateDataGrid(this, new EventArgs());
        }

        private void NotifyUpdateBackColor()
        {
            // Backcolor abhängig von den Zuständen setzen
            if (this.UpdateBackColor != null)
                this.UpdateBackColor(this, new EventArgs());
        }

        private void NotifyUpdateStatusLabel()
        {
            // SetStatusLabel abhängig von den Zuständen setzen
            if (this.UpdateStatusLabel != null)
                this.UpdateStatusLabel(this, new EventArgs());
        }

        /// <summary>
        /// Runs without taking stateLock. An Error state sets the error flag and Online clears it;
        /// other states leave the flag unchanged.
        /// </summary>
        private void DeviceLanrovel_ConnectionStateChanged(object sender, EventArgs e)
        {
            if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Error)
            {
                this.SetStatus(Status.Error, true);
            }
            else if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
            {
                this.SetStatus(Status.Error, false);
            }
        }

        #endregion

        #region StartXXX

        /// <summary>
        /// Schreiben von Werten am Gerät.
        /// </summary>
        /// <param name="Id">Parameter-Id</param>
        /// <param name="paramValue">Parameter-Wert</param>
        internal void WriteValueToDevice(ParameterId Id, object paramValue)
        {
            // Looks the parameter up again by Id. Exceptions are swallowed, so a failed write
            // shows up only as a missing NotifyFinished and then a step timeout.
            IParameterValue paramValueOut;

            IParameter parameter = this.ParameterManager.GetParameter(this.deviceLanrovel, Id);
            try
            {
                if (parameter != null)
                {
                    paramValueOut = this.ParameterManager.CreateParameterValue(parameter, paramValue, null);
                    // Passes this as the result target, so the completion is reported through
                    // NotifyFinished.
                    this.ParameterManager.StartWrite(this, paramValueOut);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Löscht den Inhalt des Logbuches.
        /// </summary>
        private void StartClearEntries()
        {
            // Clear Log in Gerät
            if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
            {
                // Writes the value 1 to parameter 2.21.
                this.WriteValueToDevice(this.parameterCommandClearEntries.Id, 1);
            }
        }
        /// <summary>
        /// Schreibt Log-Index in Parameter 171.0 
        /// (der Status currentLogIndex ist 0-basiert)
        /// </summary>
        private void StartWriteLogIndex()
        {
            if (this.parameterLogEntryData != null)
            {
                // DataWritten is cleared before the write, so only the completion of this write
                // can advance the machine.
                SetStatus(Status.DataWritten, false);

                if (this.ConnectionManager.GetConnectionState(this.deviceLanrovel) == ConnectionState.Online)
                {
                    // currentLogIndex is 0-based, as the device expects.
                    Object val = this.currentLogIndex;
                    this.WriteValueToDevice(this.parameterLogEntryIndex.Id, val);
                }
            }
        }

        /// <summary>
        /// Liest einen Eintrag im Logbuch und wertet den Eintrag aus.
        /// </summary>
        private void StartReadLogEntry()
        {
            byte[] itemValue = null;
            IParameterResult paramResult = null;

            try
            {
                if (this.parameterLogEntryData != null)
                {
                    // mit Dependencies da im LogBookEntry8400 die Parameter 712.1 = ActFaultCauseText gelesen wird
                    paramResult = this.ParameterManager.Read(this.parameterLogEntryData);
                    if (!paramResult.HasError)
                    {
                        try
                        {
                            if (paramResult.ParameterValue != null)
                            {
                                // A value that is not a byte[] gives null here and is only traced.
                                itemValue = paramResult.ParameterValue.Value as byte[];
                            }
                        }
                        catch
                        {
                            itemValue = null;
                        }
                        if (itemValue == null)
                        {
                            tracing.Debug(string.Format(CultureInfo.CurrentCulture, "Parameter {0} contains null value!", this.parameterLogEntryData.DisplayName));
                        }
                        else
                        {
                            // The entry is built for the index that was just written, so its
                            // Position is currentLogIndex + 1.
                            this.currentLogEntry = this.CreateLogEntry(this.currentLogIndex, itemValue);
                            this.SetStatus(Status.LogEntryRead, true);
                            this.SetStatus(Status.Error, false);
                            // Event-Coding übernimmt den Rest
                        }
                    }
                    else
                    {
                        // Falls hier ein Fehler geschieht, 
                        // muss es bei Wiederverbinden online gestellt werden,
                        // wie in Timer_Tick in Step.WaitForLogIndexWritten beschrieben
                        this.SetOffline(this.parameterLogEntryData);
                        this.SetOffline(this.parameterLogEntryIndex);
                        System.Threading.Thread.Sleep(500);
                        this.SetOnline(this.parameterLogEntryData);
                        this.SetOnline(this.parameterLogEntryIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }
        #endregion

        #endregion
        #endregion
        #endregion

        #region IParameterResultNotification Member

        /// <summary>
        /// Wird aufgerufen wenn das Schreiben oder Lesen beendet ist.
        /// Speziell im Zusammenhang mit dem Abfragen des Logbuches
        /// wird ein neuer Schritt gefordert falls das Schreiben 
        /// des Log-Index erfolgt ist, 171.0.
        /// </summary>
        /// <param name="result">Ergebnis des Parameter-Zugriffs.</param>
        public void NotifyFinished(IParameterResult result)
        {
            try
            {
                // Unlike the tick, this waits for the lock. The lock covers only the if statement
                // that follows, and nothing happens unless the timer is running.
                lock (this.stateLock)
                if (this.timer.Enabled)
                {
                    if (!result.HasError)
                    {
                        // Any successful result counts, whether it comes from the index write or
                        // the clear command.
                        SetStatus(Status.DataWritten, true);
                        this.SetStatus(Status.Error, false);
                        this.CalculateStatemachine();
                    }
                    else
                    {
                        // A failed write only moves the machine back to Init. The tick then
                        // restarts it after its Init timeout.
                        this.step = Step.Init;
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Debug(ex.Message);
            }
        }
        #endregion

        #region IParameterSubscriber Members

        /// <summary>
        /// Achtung: Kann nicht von anderen Services verwendet werden
        /// Parameter werden immer vom Parameter-Service verwendet
        /// </summary>
        /// <param name="parameterResult"></param>
        public void Notify(IParameterResult parameterResult)
        {
            // Only updates of the current-time parameter are handled. The value is converted to
            // UInt32 with invariant settings and formatted like entry times.
            if (!parameterResult.HasError && parameterResult.Parameter == this.parameterCurrentTime)
            {
                UInt32 actTime = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureSettings.InvariantSettings);
                LogbookDataEventArgs e = new LogbookDataEventArgs() { OperationTimeText = LogBookEntry8400.GetTimeAsString(actTime) };
                if (this.UpdateOperationTime != null)
                    this.UpdateOperationTime(this, e);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// UpdateStatusLabel and UpdateBackColor carry no data; handlers read this reader's state
        /// themselves.
        /// </summary>
        public event EventHandler<EventArgs> UpdateStatusLabel;
        public event EventHandler<EventArgs> UpdateBackColor;
        public event EventHandler<EventArgs> UpdateDataGrid;
        public event EventHandler<LogbookDataEventArgs> UpdateOperationTime;

        /// <summary>
        /// Raised after a full pass, carrying the header line and one text line for each entry.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;
        /// <summary>
        /// Raised after each inserted entry, with the current number of stored entries.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesAdded;

        void NotifyLoglinesAdded()
        {
            LogbookDataEventArgs e = new LogbookDataEventArgs() { Count = logBookEntries.Count };
            
            if (this.LogbookEntriesAdded != null)
            {
                this.LogbookEntriesAdded(this, e);
            }
        }

        void NotifyReadOperationComplete()
        {
            // Build text list
            List<String> list = new List<string>();

            // Clears the cached regional data, so the list separator reflects the current regional
            // settings.
            CultureSettings.RegionalSettings.ClearCachedData();

            string separator = CultureSettings.RegionalSettings.TextInfo.ListSeparator;
            list.Add(CreateHeaderText(separator));

            foreach (LogBookEntry8400 v in this.logBookEntries)
            {
                StringBuilder t = new StringBuilder();

                t.Append(v.Position.ToString(CultureSettings.RegionalSettings) + separator);
                // The Active column holds "  X " for active entries and stays empty otherwise.
                t.Append((v.Active ? "  X " : "") + separator);
                t.Append(v.Counter.ToString(CultureSettings.RegionalSettings) + separator);
                t.Append(v.ErrorTypeText + separator);
                t.Append(v.ErrorSubjectText + separator);
                t.Append(v.ErrorText + separator);
                t.Append(v.TimeAsString + separator);
                t.Append(this.GetRelativeTime(v) + separator);
                t.Append(v.ErrorNumberDecimal + separator);

                // At most three trace items are written, each as an empty source column followed
                // by its value, or " - " when the item does not exist.
                for (int n = 0; n < Math.Min(v.TraceItemCount, 3); n++)
                {
                    t.Append(string.Empty + separator);
                    t.Append((v.TraceItemExist(n) ? v.TraceItemValue(n) : " - ") + separator);
                }
                // Removes the last character, which is the trailing separator when that separator
                // is one character long.
                list.Add(t.ToString().Remove(t.Length - 1));
            }

            // Count includes the header line, so it is one more than the number of entries.
            LogbookDataEventArgs e = new LogbookDataEventArgs() { LogbookEntries = new Lanrovel.Engineering.ReadOnlyCollection<string>(list), Count = list.Count };
            if (this.LogbookEntriesReady != null)
            {
                this.LogbookEntriesReady(this, e);
            }
        }

        /// <summary>
        /// Builds 15 columns: the nine fixed columns each row has, then three source/value pairs
        /// for the trace items.
        /// </summary>
        static string CreateHeaderText(string sep)
        {
            return Strings.ConsNo + sep + 
                Strings.Active + sep + 
                Strings.Counter + sep + 
                Strings.Type + sep + 
                Strings.SubjectArea + sep + 
                Strings.ErrorText + sep +
                Strings.Timestamp + sep + 
                Strings.RelativeTime + sep +
                Strings.ErrorNumber + sep + 
                Strings.SourceAnalogValue1 + sep + 
                Strings.AnalogValue1 + sep + 
                Strings.SourceDigitalValue1 + sep + 
                Strings.DigitalValue1 + sep + 
                Strings.SourceDigitalValue2 + sep + 
                Strings.DigitalValue2;
        }
        #endregion Events

        #region Private Klassen

        /// <summary>
        /// Bit flags combined into the status field.
        /// </summary>
        [Flags()]
        internal enum Status : int
        {
            Init = 0,
            DataWritten = 1,
            LogEntryRead = 2,
            Error = 256,
            /// <summary>
            /// 255 covers the DataWritten and LogEntryRead bits, so IsStatus(Busy) is true when
            /// either of them is set.
            /// </summary>
            Busy = 255
        }

        /// <summary>
        /// Steps of the read cycle. After Init, the values are numbered 1 to 5 in the order listed.
        /// </summary>
        enum Step : int
        {
            Init = 0,
            StartWriteLogIndex,
            WaitForLogIndexWritten,
            WaitForLogEntryRead,
            StartWriteNewestLogEntry,
            WaitForSystemCommandWritten
        }

        #endregion
    }
}
