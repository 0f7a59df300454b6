/*
 * Holds the installer controller's shared state and reporting, leaving the install engine to
 * subclasses. Initialize loads the plug-ins sorted by priority and reads the licence. A subclass
 * calls EndInitialization once detection is over, InstallNow to start, SetProgress and
 * SetProgressAllDone while applying, and QuitApplication at the end; each step calls every plug-in
 * through RunPlugins. Log entries are kept in a locked list that feeds GetHealth, GetLogs and the
 * log file written on quit. State changes and readiness changes are reported through StateChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common
{
    /// <summary>
    /// The engine-independent part of the setup controller: state, log, progress, licence and the
    /// plug-ins, which it loads on Initialize and calls at each step.
    /// </summary>
    public abstract class ControllerBase : ISetupController
    {
        private const string LogFileName = "SetupFrame.log";
        /// <summary>
        /// One source for the controller's lifetime: after Cancel the token stays cancelled.
        /// </summary>
        private readonly CancellationTokenSource cancelSource = new CancellationTokenSource();
        /// <summary>
        /// Every access locks the list, so logging, health checks and writing the log file can run
        /// on different threads.
        /// </summary>
        private readonly List<LogEntry> logEntries = new List<LogEntry>();
        private readonly PackageStateHelper stateHelper;
        /// <summary>
        /// Empty until Initialize, so RunPlugins does nothing before then.
        /// </summary>
        private IPlugin[] plugins = new IPlugin[0];
        private ControllerState state = ControllerState.Created;
        /// <summary>
        /// The last known total, reused when SetProgress gets no total.
        /// </summary>
        private int totalProgress;
        /// <summary>
        /// Set by SetRollback and never cleared; GetHealth adds RollbackOccurred while it is true.
        /// </summary>
        private bool rollback;

        protected ControllerBase(ILicenseAccess access)
        {
            LicenseManager = access;
            // The helper's messages go into this controller's log.
            stateHelper = new PackageStateHelper((msg, level) => Log(msg, level));
        }

        public event EventHandler<InitializedEventArgs> Initialized;
        public event EventHandler<LogEventArgs> LogReceived;
        public event EventHandler<LicenceChangedEventArgs> LicenseChanged;
        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler<ControllerErrorEventArgs> Error;
        public event EventHandler ApplicationEnd;

        public abstract LaunchActionType BootstrapperAction { get; }
        public abstract BuildConfigurationType BuildConfiguration { get; }
        public abstract string Company { get; }
        public abstract string InstallPath { get; }
        public abstract bool IsSilent { get; }
        public abstract bool IsSilentUninstall { get; }
        public abstract IMessageRepository Messages { get; }
        public abstract string PayloadPath { get; set; }
        public abstract ReleaseStateType ReleaseState { get; }
        public abstract string SourceLicenseFolder { get; }
        public abstract string SourcePath { get; }
        public abstract ViewCompositionOptions SuppressUiFlags { get; }
        public abstract string TargetLicensePath { get; }
        public abstract string TempFolder { get; }
        public abstract string Version { get; }
        public abstract VersionHandlingMode VersionMode { get; }

        public IBundle Content { get; protected set; }
        public string ConfigurationFile { get; protected set; }
        public InstallState DetectedInstallationState { get; private set; }
        public bool IsReadyToInstall { get; private set; }
        public bool IsRebootApproved { get; private set; }
        public bool IsRebootRequired { get; protected set; }
        public ILicenseInfo License { get; private set; }
        public ILicenseAccess LicenseManager { get; }
        public bool LicenseTermsAccepted { get; private set; }

        public ControllerState State
        {
            get => state;
            protected set
            {
                // Setting the current state again neither logs nor raises StateChanged.
                if (state == value) return;
                var old = state;
                state = value;
                Log(string.Format(ControllerTextData.LogMessageControllerStateChanged, old, value), LogLevelType.Debug);
                // The change is logged at Debug before the handlers run.
                StateChanged?.Invoke(this, new StateChangedEventArgs(old, value));
            }
        }

        /// <summary>The folder the bootstrapper application runs from; its data file lies there.</summary>
        public string WorkingFolderPath => Path.GetDirectoryName(GetType().Assembly.Location) ?? "";

        protected CancellationToken CancelToken => cancelSource.Token;

        public abstract CustomSetting[] GetCustomSettings();
        public abstract string[] GetForbiddenProcessNames();
        public abstract void SetInstallPath(string path);
        public abstract void SetOverride(string variableName, string value);

        public void ApproveReboot(bool approved) { IsRebootApproved = approved; }

        public void Cancel()
        {
            Log(ControllerTextData.LogMessageErrorCancel, LogLevelType.Warning);
            // The token is cancelled before the state changes, so StateChanged handlers already
            // see it cancelled.
            cancelSource.Cancel();
            State = ControllerState.CancelSetupProcess;
        }

        public ProgressHealth GetHealth()
        {
            var health = ProgressHealth.None;
            lock (logEntries)
            {
                // Warnings counts only entries at exactly Warning level; Errors counts Error and
                // every level above it.
                if (logEntries.Any(a => a.Level == LogLevelType.Warning)) health |= ProgressHealth.Warnings;
                if (logEntries.Any(a => a.Level >= LogLevelType.Error)) health |= ProgressHealth.Errors;
            }
            if (rollback) health |= ProgressHealth.RollbackOccurred;
            return health;
        }

        public LogEntry[] GetLogs(ProgressHealth filter)
        {
            lock (logEntries)
            {
                // A filter without Warnings or Errors returns an empty array; entries below
                // Warning are never returned.
                return logEntries.Where(a =>
                    (filter.HasFlag(ProgressHealth.Warnings) && a.Level == LogLevelType.Warning) ||
                    (filter.HasFlag(ProgressHealth.Errors) && a.Level >= LogLevelType.Error)).ToArray();
            }
        }

        /// <summary>Loads the plug-ins; the engine then detects what is installed.</summary>
        public virtual void Initialize()
        {
            State = ControllerState.Initializing;
            // OrderBy is stable and ascending, so the lowest Priority runs first and equal
            // priorities keep their load order.
            plugins = new PluginLoader().Load().OrderBy(a => a.Priority).ToArray();
            foreach (var p in plugins) Log(string.Format(ControllerTextData.PluginLoaded, p.Name), LogLevelType.Debug);

            // Without licence access, License becomes null and LicenseChanged is still raised.
            License = LicenseManager?.Read();
            LicenseChanged?.Invoke(this, new LicenceChangedEventArgs(License));
        }

        /// <summary>Checks the requested package states and starts; the engine plans and applies.</summary>
        public virtual void InstallNow()
        {
            // Requested package states are checked against the content, taking silent uninstall
            // into account, before State changes.
            stateHelper.Validate(Content, IsSilentUninstall);
            State = ControllerState.Working;
            // Plug-ins are told only after State becomes Working.
            RunPlugins(a => a.OnStep5StartInstall(this));
        }

        public virtual void Log(string message, LogLevelType level, bool showAsStep = false)
        {
            var entry = new LogEntry(message, null, level, showAsStep);
            lock (logEntries) { logEntries.Add(entry); }
            // Handlers run outside the lock.
            LogReceived?.Invoke(this, new LogEventArgs(entry));
        }

        public virtual void QuitApplication(ActionResultType result)
        {
            State = ControllerState.QuitApplication;
            // The log is written before ApplicationEnd and already holds the QuitApplication state
            // change.
            WriteLog();
            ApplicationEnd?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Registers the licence through the licence access (a trial starts there) and keeps it as
        /// entered for this setup; the plug-ins are told.
        /// </summary>
        public virtual void SetLicense(ILicenseInfo lic)
        {
            try
            {
                // Register comes first. If it throws, License and the event stay unchanged, and
                // the exception goes to FireError, which logs it and raises Error.
                LicenseManager?.Register(lic);
                License = lic;
                LicenseChanged?.Invoke(this, new LicenceChangedEventArgs(License));
                RunPlugins(a => a.OnStep3LicenseChange(this));
            }
            catch (Exception ex) { FireError(ex); }
        }

        public void SetLicenseTermsAccepted(bool accepted)
        {
            LicenseTermsAccepted = accepted;
            // Accepting or declining the terms can change readiness, so it is rechecked.
            ValdidateEnableInstall();
        }

        /// <summary>
        /// Detection is done: the requested package states are set from what was found. An
        /// installed product, a repair and an uninstall are planned from here; a new install waits
        /// for the user's choice.
        /// </summary>
        protected void EndInitialization()
        {
            // The found state is read before the requested states are initialized from the launch
            // action and validated.
            DetectedInstallationState = stateHelper.GetCurrentState(Content);
            stateHelper.Initialize(Content, BootstrapperAction);
            stateHelper.Validate(Content, IsSilentUninstall);

            // For example, an installed product with an Install action becomes Planned, while an
            // absent one becomes Collected.
            var planned = DetectedInstallationState == InstallState.Present
                          || BootstrapperAction == LaunchActionType.Repair
                          || BootstrapperAction == LaunchActionType.Uninstall;
            State = planned ? ControllerState.Planned : ControllerState.Collected;
            RunPlugins(a => a.OnStep2Initialized(this));
            // A silent uninstall runs the hidden-removal step right after the initialized step.
            if (IsSilentUninstall)
            {
                Log(ControllerTextData.HiddenRemovalPluginAction, LogLevelType.Verbose);
                RunPlugins(a => a.OnStep7HiddenRemoval(this));
            }

            // Readiness is rechecked before Initialized is raised, so its handlers see the current
            // IsReadyToInstall.
            ValdidateEnableInstall();
            Initialized?.Invoke(this, new InitializedEventArgs(DetectedInstallationState));
        }

        protected void FireError(Exception ex)
        {
            Log(ex.ToString(), LogLevelType.Error);
            Error?.Invoke(this, new ControllerErrorEventArgs(ex));
        }

        /// <summary>Names of the running processes that match the expression; none for a blank one.</summary>
        protected string[] GetProcessNamesByExpression(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression)) return new string[0];
            try
            {
                // An invalid expression throws ArgumentException, which is logged as Error and
                // yields no names.
                var regex = new Regex(expression, RegexOptions.IgnoreCase);
                // Names are matched ignoring case and appear once per process, so Distinct lists a
                // program with two running instances only once.
                return Process.GetProcesses().Select(a => a.ProcessName).Where(a => regex.IsMatch(a)).Distinct().ToArray();
            }
            catch (ArgumentException ex)
            {
                Log(string.Format(ControllerTextData.ErrorInvalidBundleRegex, expression, ex.Message), LogLevelType.Error);
                return new string[0];
            }
        }

        /// <summary>Calls each plug-in in turn; a plug-in that fails is logged and the others still run.</summary>
        protected void RunPlugins(Action<IPlugin> step)
        {
            foreach (var p in plugins)
            {
                // A failure is logged with the plug-in's name and the loop continues.
                try { step(p); }
                catch (Exception ex) { Log($"{p.Name}: {ex}", LogLevelType.Error); }
            }
        }

        protected void SetProgress(int? total, int package, string packageName = null)
        {
            // For example, SetProgress(40, 10) followed by SetProgress(null, 70) reports 40 and
            // 70.
            if (total.HasValue) totalProgress = total.Value;
            Progress?.Invoke(this, new ProgressEventArgs(totalProgress, package, packageName, false));
        }

        /// <summary>The apply phase is over: the plug-ins hear whether it succeeded, and the wizard that all is done.</summary>
        protected void SetProgressAllDone(bool success)
        {
            Log(string.Format(ControllerTextData.AllDone, success), LogLevelType.Info);
            // Plug-ins run between the two state changes, so they see FinalizeInstallation; the
            // final progress event reports 100 and 100 with the done flag set.
            State = ControllerState.FinalizeInstallation;
            RunPlugins(a => a.OnStep6InstallationDone(this, success));
            State = ControllerState.FinishInstallation;
            Progress?.Invoke(this, new ProgressEventArgs(100, 100, null, true));
        }

        protected void SetRollback() { rollback = true; }

        /// <summary>Ready to install once there is an install folder and the licence terms are accepted.</summary>
        protected void ValdidateEnableInstall()
        {
            // A blank or whitespace install path is not ready, whatever the terms.
            var ready = !string.IsNullOrWhiteSpace(InstallPath) && LicenseTermsAccepted;
            if (ready == IsReadyToInstall) return;
            IsReadyToInstall = ready;
            Log(string.Format(ControllerTextData.ReadyToInstallChanged, ready), LogLevelType.Debug);
            // Readiness has no event of its own, so StateChanged is raised with the same old and
            // new state.
            StateChanged?.Invoke(this, new StateChangedEventArgs(State, State));
        }

        /// <summary>Writes the setup's own log into the log folder.</summary>
        protected virtual void WriteLog()
        {
            try
            {
                // Creating a folder that exists does nothing.
                Directory.CreateDirectory(TempFolder);
                LogEntry[] entries;
                // The entries are copied under the lock and written outside it.
                lock (logEntries) { entries = logEntries.ToArray(); }
                File.WriteAllLines(Path.Combine(TempFolder, LogFileName), entries.Select(a => a.ToString()));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Only I/O and access errors are caught; the warning enters the in-memory log but
                // not the file that was just attempted.
                Log(ex.Message, LogLevelType.Warning);
            }
        }
    }
}
