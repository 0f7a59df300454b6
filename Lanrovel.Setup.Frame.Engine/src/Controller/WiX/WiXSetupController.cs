/*
 * Drives a WiX Burn bootstrapper through its three engine phases (detect, plan, apply) by
 * attaching handlers to BootstrapperApplication events before each engine call and detaching most
 * of them when that phase's completion event arrives. Initialize reads the bundle data into
 * Content and starts detection, whose handlers record current package, feature and
 * related-operation states. InstallNow starts planning, where the engine's planned states are
 * overwritten from the requested states kept in Content; plan completion runs plugins and, unless
 * cancelled, starts apply. Apply handlers report progress, copy per-package logs into TempFolder
 * and flag reboots, while most settings properties pass straight through to the IWiXVariables
 * store.
 */
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.Engine.Controller.Common;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX
{
    public class WiXSetupController : ControllerBase
    {
        public WiXSetupController(BootstrapperApplication ba, ILicenseAccess access, IWiXVariables variables, IWxlTranslations translations) : base(access)
        {
            this.translations = translations;

            this.ba = ba;
            // A missing bootstrapper application stops construction before any engine event is
            // subscribed.
            if (this.ba == null) { throw new InvalidOperationException(WiXTextData.ErrorWiXControllerNeedsBootstrapperApplication); }

            // The error handler is attached for the controller's whole lifetime, unlike the phase
            // handlers, which are attached and detached per phase.
            this.ba.Error += OnEngineError;

            this.variables = variables;
            // The hidden-uninstall flag is computed once here from the command's display mode and
            // action, and pushed into the variables store; variables is dereferenced, so it must
            // not be null.
            this.variables.SetIsHiddenUninstall(GetIsSilentUninstall());

            // Messages access
            Messages = new WiXMessageRepository(translations);

            // change required to enforce bootstrapperapplicationdata tag to be able to bocome non system assembly
            Debug.WriteLine(typeof(FeatureInstallation));
        }

        // request state the BA was executed with
        public override LaunchActionType BootstrapperAction { get { return EnumConverter.Convert(ba.Command.Action); } }
        public override BuildConfigurationType BuildConfiguration { get { return variables.BuildConfiguration; } }

        public override string Company { get { return variables.LicenseCompanyName; } }
        public override string InstallPath { get { return variables.InstallPath; } }

        /// <summary>
        /// Any display mode other than Full, such as None or Passive, counts as silent.
        /// </summary>
        public override bool IsSilent { get { return (!ba.Command.Display.Equals(Display.Full)); } }
        public override bool IsSilentUninstall { get { return GetIsSilentUninstall(); } }

        public override IMessageRepository Messages { get; }

        public override string PayloadPath { get { return variables.PayloadPath; } set { variables.PayloadPath = value; } }
        public override ReleaseStateType ReleaseState { get { return variables.ReleaseState; } }

        public override string SourceLicenseFolder { get { return variables.SourceLicenseFolder; } }

        public override string SourcePath { get { return variables.OriginalSource; } }

        /// <summary>
        /// The advanced view is suppressed unless the command line carries the switch named by
        /// ShowAdvancedModeSwitch; with a configured switch that is absent, Advanced is OR-ed into
        /// the stored flags, and with no switch configured the stored flags are returned unchanged.
        /// </summary>
        public override ViewCompositionOptions SuppressUiFlags { get
            {
                var flags = variables.SuppressUiFlags;

                var showAdvSwitch = variables.ShowAdvancedModeSwitch;
                if (string.IsNullOrWhiteSpace(showAdvSwitch)) return flags;

                if (!CommandParameters.HasSwitch(showAdvSwitch))
                {
                    flags |= ViewCompositionOptions.Advanced;
                }

                return flags;
            }
        }
        public override string TargetLicensePath { get { return variables.TargetLicenseFolder; } }
        public override string TempFolder { get { return variables.TargetLogFolder; } }

        public override string Version { get { return variables.Version; } }
        public override VersionHandlingMode VersionMode { get { return variables.VersionMode; } }

        public override CustomSetting[] GetCustomSettings() { return variables.GetCustomSettings(); }

        /// <summary>
        /// A null expression is replaced by an empty string before the lookup.
        /// </summary>
        public override string[] GetForbiddenProcessNames() { return GetProcessNamesByExpression(variables.ForbiddenProcessNameExpression ?? ""); }

        public override void Initialize()
        {
            // The command's action and the upgrade code are logged before base initialization, so
            // they appear even if initialization fails.
            Log(string.Format(WiXTextData.LogMessageWiXControllerCreated, new object[] { ba.Command.Action, variables.UpgradeCode }), LogLevelType.Debug);
            Log(string.Format("{0} Display:{1}, LayoutDirectory:{2}, ", WiXTextData.LogMessageCommandContent, ba.Command.Display, ba.Command.LayoutDirectory)
                + string.Format("Passthrough:{0}, Relation:{1} Restart:{2}, ", ba.Command.Passthrough, ba.Command.Relation, ba.Command.Restart) 
                + string.Format("Resume:{0}", ba.Command.Resume), LogLevelType.Debug);
            base.Initialize();
            // Detection starts only after base initialization has finished.
            StartPhase1();
        }

        public override void InstallNow()
        {
            base.InstallNow();
            // Planning begins after the base class has handled the install request; apply then
            // follows from the plan-complete handler.
            StartPhase2();
        }

        public override void Log(string message, LogLevelType level, bool showAsStep = false)
        {
            var bl = EnumConverter.Convert(level);
            // Text that already starts with the MSI message marker is passed to the engine log
            // unprefixed; everything else gets the log file prefix. The base log always receives
            // the original message.
            var msg = message.StartsWith("MsiMessage:") ? message : WiXTextData.LogFilePrefix + " " + message;

            // The null-conditional calls let the message still reach the base log when ba or its
            // Engine is null.
            ba?.Engine?.Log(bl, msg);
            base.Log(message, level, showAsStep);
        }

        public override void QuitApplication(ActionResultType result)
        {
            base.QuitApplication(result);
            // The numeric value of the result becomes the engine's exit code, after the base class
            // has handled the quit.
            ba.Engine.Quit((int)result);
        }

        /// <summary>
        /// Install enablement is re-evaluated after the path changes.
        /// </summary>
        public override void SetInstallPath(string path) { variables.InstallPath = path; ValdidateEnableInstall(); }

        public override void SetLicense(ILicenseInfo lic)
        {
            base.SetLicense(lic);

            // Blank or missing license fields leave the stored company and user names unchanged; a
            // null lic is tolerated here, after base.SetLicense has already received it.
            if (!string.IsNullOrWhiteSpace(lic?.CompanyName)) variables.LicenseCompanyName = lic.CompanyName;
            if (!string.IsNullOrWhiteSpace(lic?.UserName)) variables.LicenseUserName = lic.UserName;

            ValdidateEnableInstall();
        }

        public override void SetOverride(string variableName, string value)
        {
            variables.SetVariableOverride(variableName, value);
        }

        /// <summary>
        /// Returns true and forces a Cancel result once cancellation is requested; the warning is
        /// logged only when the engine had not already proposed Cancel. Without a request, it
        /// returns false and leaves the result untouched.
        /// </summary>
        protected bool HandleCancellation(ResultEventArgs e)
        {
            if (!CancelToken.IsCancellationRequested) return false;

            // cancel
            if (!e.Result.Equals(Result.Cancel)) { Log(WiXTextData.LogMessageCancelEvent, LogLevelType.Warning); }
            e.Result = Result.Cancel;

            // stop processing for the event we got
            return true;
        }

        protected void OnPhase1_DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            // All detect handlers are detached once detection completes, so they do not stay
            // attached to the engine's events.
            ba.DetectRelatedBundle -= OnPhase1_DetectRelatedBundle;
            ba.DetectPackageComplete -= OnPhase1_PackageDetected;
            ba.DetectRelatedMsiPackage -= OnPhase1_RelatedMsiPackageDetected;
            ba.DetectMsiFeature -= OnPhase1_FeatureMsiDetected;
            ba.DetectComplete -= OnPhase1_DetectComplete;

            // Exceptions from ending initialization go to FireError instead of propagating back
            // into the engine's callback.
            try { EndInitialization(); } catch (Exception ex) { FireError(ex); }
        }

        protected void OnPhase1_DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            Log(string.Format(WiXTextData.LogMessagePhase1BundleDetected, e.Operation, e.BundleTag, e.ProductCode, e.RelationType, e.Version), LogLevelType.Debug);
            
            Content.SetOperation(e.Operation);
        }

        // fill individual features
        protected void OnPhase1_FeatureMsiDetected(object sender, DetectMsiFeatureEventArgs e)
        {
            Log(string.Format(WiXTextData.LogMessagePhase1MsiFeatureDetected, e.FeatureId, e.PackageId, e.State), LogLevelType.Debug);
            // Feature events for packages that are not in Content are ignored.
            var package = Content.Packages.FirstOrDefault(pkg => pkg.Id == e.PackageId);
            if (package != null)
            {
                var feature = package.Features.FirstOrDefault(feat => feat.FeatureId == e.FeatureId);
                feature.SetCurrentState(e.State);
            }
        }

        protected void OnPhase1_PackageDetected(object sender, DetectPackageCompleteEventArgs e)
        {
            var p = Content.Packages.FirstOrDefault(pkg => pkg.Id == e.PackageId);
            Log(string.Format(WiXTextData.LogMessagePhase1PackageDetected, e.PackageId, p?.DisplayName, e.State), LogLevelType.Debug);
            // The detection is logged even for unknown packages (with a null display name) before
            // being ignored.
            if (p == null) return;
            p.SetCurrentState(e.State);
        }

        protected void OnPhase1_RelatedMsiPackageDetected(object sender, DetectRelatedMsiPackageEventArgs e)
        {
            Log(string.Format(WiXTextData.LogMessagePhase1RelatedMsiPackageDetected, e.PackageId, e.Operation, e.PerMachine, e.ProductCode, e.Version), LogLevelType.Debug);
            var p = Content.Packages.FirstOrDefault(pkg => pkg.Id == e.PackageId);
            if (p == null) return;
            // The related package's version is stored as its string form.
            p.SetRelatedOperation(e.Operation, e.Version.ToString());
        }

        protected void OnPhase2_PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            // Plan handlers are detached before plugins run.
            ba.PlanPackageBegin -= OnPhase2_SetPackagePlannedState;
            ba.PlanMsiFeature -= OnPhase2_SetFeaturePlannedState;
            ba.PlanComplete -= OnPhase2_PlanComplete;

            try
            {
                RunPlugins(a => a.OnStep4PlanningComplete(this));

                // Cancellation is checked after the step-4 plugins, so a request made up to this
                // point stops apply from starting.
                if (CancelToken.IsCancellationRequested) return;
                StartPhase3();
            }
            catch (Exception ex) { FireError(ex); }
        }

        protected void OnPhase2_SetFeaturePlannedState(object sender, PlanMsiFeatureEventArgs e)
        {
            // Packages with an install condition requested as NONE are left out, so their features
            // keep whatever state the engine planned; this lines up with the package handler
            // skipping conditional packages requested as NONE.
            var state = Content.Packages
                .Where(a => a.Id == e.PackageId && !(a.HasInstallCondition && a.RequestedState.Equals(RequestStateType.NONE)))
                .SelectMany(a => a.Features)
                .FirstOrDefault(a => a.FeatureId == e.FeatureId);

            // Null means no match: either the feature is unknown or its package is conditional and
            // requested as NONE. In both cases the engine's planned state is kept and an error is
            // logged.
            if (state != null)
            {
                e.State = EnumConverter.Convert(state.RequestedState);
                Log(string.Format(WiXTextData.LogMessagePhase2SettingFeatureState, e.FeatureId, e.State), LogLevelType.Info);
            }
            else
            {
                Log(string.Format(WiXTextData.LogMessagePhase2MissingFeature, e.FeatureId, e.PackageId), LogLevelType.Error);
            }
        }

        protected void OnPhase2_SetPackagePlannedState(object sender, PlanPackageBeginEventArgs e)
        {
            var package = Content.Packages.FirstOrDefault(a => a.Id == e.PackageId);
            if (package == null) return;

            // A conditional package requested as NONE keeps the engine's own planned state; every
            // other known package gets its requested state converted to the engine's type.
            if (package.HasInstallCondition && package.RequestedState.Equals(RequestStateType.NONE))
            {
                Log(string.Format(WiXTextData.LogMessagePhase2SettingPackageStateSkipped, e.PackageId), LogLevelType.Info);
            }
            else
            {
                e.State = EnumConverter.Convert(package.RequestedState);
                Log(string.Format(WiXTextData.LogMessagePhase2SettingPackageState, e.PackageId, e.State), LogLevelType.Info);
            }
        }

        protected void OnPhase3_ApplyBegin(object sender, ApplyBeginEventArgs e) { Log(WiXTextData.LogMessagePhase3StartApply, LogLevelType.Debug); }

        protected void OnPhase3_ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            // Apply handlers are detached here, but Shutdown is not, so the reboot decision still
            // runs when the engine shuts down.
            ba.ApplyComplete -= OnPhase3_ApplyComplete;
            ba.ExecuteMsiMessage -= OnPhase3_ExecuteMsiMessage;
            ba.Progress -= OnPhase3_Progress;
            ba.ExecutePackageBegin -= OnPhase3_ExecutePackageBegin;
            ba.ApplyBegin -= OnPhase3_ApplyBegin;
            ba.ExecutePackageComplete -= OnPhase3_ExecutePackageComplete;

            try
            {
                var health = GetHealth();
                Log(string.Format(WiXTextData.LogMessagePhase3Complete, e.Result, health, e.Status), LogLevelType.Debug);
                // The phase succeeds only when health carries none of the Warnings, EmptyTasks or
                // Errors bits. For example, with health equal to Warnings, anythingDone is false
                // even when e.Result is not Error.
                var phaseSucceed = (health & (ProgressHealth.Warnings | ProgressHealth.EmptyTasks | ProgressHealth.Errors)) == 0;
                var anythingDone = e.Result != Result.Error && phaseSucceed;
                SetProgressAllDone(anythingDone);
            }
            catch (Exception ex) { FireError(ex); }
        }
        
        protected void OnPhase3_ExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("\t{0} ({1}): {2}", e.PackageId, e.MessageType, e.Message);
            if (e.Result != Result.None) { sb.Append(string.Format(" --> {0}", e.Result)); }

            if (e.Data.Any()) { sb.Append(" Data:"); }
            // Each data item is followed by ", " and the trailing separator is then removed, so
            // the items "a" and "b" give " Data:a, b".
            foreach (var item in e.Data) { sb.Append(item); sb.Append(", "); }
            if (e.Data.Any())
            {
                sb.Remove(sb.Length - 2, 2);
            }
            
            Log(sb.ToString(), LogLevelType.Info);
        }

        protected void OnPhase3_ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            var p = Content.Packages.Where(a => a.Id == e.PackageId).Select(a => a.DisplayName).FirstOrDefault();
            // The display name is looked up among the packages first, then among the
            // prerequirements; it stays null if neither matches.
            if (string.IsNullOrEmpty(p)) { p = Content.Prerequirements.Where(a => a.Id == e.PackageId).Select(a => a.DisplayName).FirstOrDefault(); }
            // A package the engine will not execute is treated as a rollback: SetRollback is
            // called and an error is logged.
            var rollback = !e.ShouldExecute;
            if (rollback) { SetRollback(); }

            // The package's progress starts at 0 under its display name, with null passed for the
            // overall value.
            SetProgress(null, 0, p);

            Log(string.Format(WiXTextData.LogMessagePhase3ExecutePackageBegin, e.PackageId, p, rollback), LogLevelType.Debug);
            if (rollback) { Log(string.Format(WiXTextData.LogMessagePhase3Rollback, e.PackageId), LogLevelType.Error); }
        }

        protected void OnPhase3_ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            Log(string.Format(WiXTextData.LogMessagePhase3ExecutePackageComplete, e.PackageId, e.Restart, e.Status, e.Result), LogLevelType.Debug);

            // Logs are copied as each package finishes, not only at the end.
            SavePackageLogFile(e.PackageId);

            // Any restart value other than None sets the flag; nothing in this class clears it
            // again.
            if (e.Restart != ApplyRestart.None) { IsRebootRequired = true; }
            SetProgress(null, 100);
        }

        protected void OnPhase3_Progress(object sender, ProgressEventArgs e)
        {
            // Once cancellation is requested, progress is not updated and the engine receives
            // Cancel.
            if (HandleCancellation(e)) return;
            SetProgress(e.OverallPercentage, e.ProgressPercentage);
        }

        protected void StartPhase1()
        {
            SetProgress(0, 0, "");
            // Content must be read before the detect handlers are attached, because each of them
            // looks up packages in it.
            var reader = new BootstrapperApplicationDataReader(translations, WorkingFolderPath);
            Content = reader.Read(null);
            ConfigurationFile = reader.ConfigFilePath;

            // Debug builds also write debug output for the working folder and the config file that
            // was read.
            if (BuildConfiguration == BuildConfigurationType.Debug)
            {
                var w = new DebugInfoWriter((string msg, LogLevelType lvl) => { Log(msg, lvl); });
                w.CreateDebugOutputInTemp(WorkingFolderPath, reader.ConfigFilePath);
            }
            
            RunPlugins(a => a.OnStep1PreInitialize(this));

            ba.DetectRelatedBundle += OnPhase1_DetectRelatedBundle;
            ba.DetectPackageComplete += OnPhase1_PackageDetected;
            ba.DetectRelatedMsiPackage += OnPhase1_RelatedMsiPackageDetected;
            ba.DetectMsiFeature += OnPhase1_FeatureMsiDetected;
            ba.DetectComplete += OnPhase1_DetectComplete;

            // When Engine is null, detection is not started and none of the detect handlers fire.
            ba.Engine?.Detect();
        }

        protected void StartPhase2()
        {
            ba.PlanPackageBegin += OnPhase2_SetPackagePlannedState;
            ba.PlanMsiFeature += OnPhase2_SetFeaturePlannedState;
            ba.PlanComplete += OnPhase2_PlanComplete;
            
            // The plan uses the action the bundle was launched with.
            ba.Engine?.Plan(ba.Command.Action);
        }

        protected void StartPhase3()
        {
            ba.ExecuteMsiMessage += OnPhase3_ExecuteMsiMessage;       
            ba.Progress += OnPhase3_Progress;
            ba.ExecutePackageBegin += OnPhase3_ExecutePackageBegin;
            ba.ExecutePackageComplete += OnPhase3_ExecutePackageComplete;
            ba.ApplyBegin += OnPhase3_ApplyBegin;
            ba.ApplyComplete += OnPhase3_ApplyComplete;
            ba.Shutdown += OnPhase3_Shutdown;

            // Handlers are attached before Apply; IntPtr.Zero gives Apply no parent window handle.
            ba.Engine?.Apply(IntPtr.Zero);
        }

        protected override void WriteLog()
        {
            Log(string.Format(WiXTextData.LogMessageLogTargetFolder, TempFolder), LogLevelType.Info);
            // A failure while copying the main log is only logged, so base.WriteLog still runs.
            try
            {
                // src
                string logFile = variables.MainLogFile;
                Log(string.Format(WiXTextData.LogMessageLogMainLog, logFile), LogLevelType.Info);
                CopyLogfile(logFile);                   
            }
            catch (Exception rollbackEx)
            {
                Log(rollbackEx.ToString(), LogLevelType.Error);
            }

            base.WriteLog();
        }

        private void CopyLogfile(string logFile)
        {
            // dest
            if (!Directory.Exists(TempFolder))
            {
                Directory.CreateDirectory(TempFolder);
            }

            // copy file
            if (string.IsNullOrWhiteSpace(logFile) || !File.Exists(logFile))
            {
                Log(string.Format(WiXTextData.LogMessageLogFileMissing, logFile), LogLevelType.Info);
            }
            else
            {
                // The copy keeps the source file name and overwrites, so two logs with the same
                // name leave only the later copy.
                File.Copy(logFile, System.IO.Path.Combine(TempFolder, System.IO.Path.GetFileName(logFile)), true);
            }
        }

        /// <summary>
        /// Requires both a non-Full display and the Uninstall action.
        /// </summary>
        private bool GetIsSilentUninstall() { return IsSilent && ba.Command.Action == LaunchAction.Uninstall; }

        private void OnEngineError(object sender, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs e)
        {
            try
            {
                // A positive error code becomes a WixEngineException handed to FireError, leaving
                // e.Result untouched. A zero or negative code is only logged, and Ignore lets the
                // engine continue.
                if (e.ErrorCode > 0) throw new WixEngineException(e);

                Log(string.Format("{0}: {1} @{2} ({3})", e.ErrorType, e.ErrorMessage, e.PackageId, e.ErrorCode), LogLevelType.Error);
                e.Result = Result.Ignore;
            }
            catch (Exception ex) { FireError(ex); }
        }
        
        private void OnPhase3_Shutdown(object sender, ShutdownEventArgs e)
        {
            // only exit when reboot requires it and user agrees
            if (IsRebootRequired && IsRebootApproved)
            {
                // Otherwise the engine's proposed shutdown result is left unchanged.
                e.Result = Result.Restart;
            }
        }

        /// <summary>
        /// Set once in the constructor and never null afterwards; all phase handlers are attached
        /// to its events.
        /// </summary>
        private readonly BootstrapperApplication ba;
        private readonly IWxlTranslations translations;
        private readonly IWiXVariables variables;

        private void SavePackageLogFile(string packageId)
        {
            try
            {
                // The package log and the rollback log are each copied only when the variables
                // store names them; any exception goes to FireError, so package completion still
                // reports progress.
                string logFile = variables.GetLogFile(packageId);
                if (!string.IsNullOrWhiteSpace(logFile))
                {
                    Log(string.Format(WiXTextData.LogMessageLogFilePackage, packageId, logFile), LogLevelType.Info);
                    CopyLogfile(logFile);
                }

                // kopiere RollbackLog falls gesetzt
                string rollbackLog = variables.GetRollbackLogFile(packageId);
                if (!string.IsNullOrWhiteSpace(rollbackLog))
                {
                    Log(string.Format(WiXTextData.LogMessageLogFilePackageRollback, packageId, rollbackLog), LogLevelType.Info);
                    CopyLogfile(rollbackLog);
                }
            }
            catch (Exception ex) { FireError(ex); }
        }
    }
}
