// Stand-in for the WiX bootstrapper application library
// (Microsoft.Tools.WindowsInstallerXml.Bootstrapper), as the setup frame engine (part 030) uses
// it. The Burn engine that hosts a bootstrapper application is a host and is not rebuilt: this
// is a plain BootstrapperApplication with the events and Engine calls the part makes.
using System;
using System.Collections.Generic;

namespace Microsoft.Tools.WindowsInstallerXml.Bootstrapper
{
    public enum LaunchAction { Unknown, Help, Layout, Uninstall, Cache, Install, Modify, Repair, UpdateReplace, UpdateReplaceEmbedded }
    public enum Display { Unknown, Embedded, None, Passive, Full }
    public enum Restart { Unknown, Never, Prompt, Automatic, Always }
    public enum RelationType { None, Detect, Upgrade, Addon, Patch, Dependent, Update }
    public enum ResumeType { None, Invalid, Interrupted, RebootPending, Reboot, Suspend, Arp }
    public enum LogLevel { None, Standard, Verbose, Debug, Error }
    public enum PackageState { Unknown, Obsolete, Absent, Cached, Present, Superseded }
    public enum FeatureState { Unknown, Absent, Advertised, Local, Source }
    public enum FeatureAction { None, AddLocal, AddSource, AddDefault, Reinstall, Advertise, Remove }
    public enum RequestState { None, ForceAbsent, Absent, Cache, Present, Repair }
    public enum RelatedOperation { None, Downgrade, MinorUpdate, MajorUpgrade, Remove, Install, Repair }
    public enum ActionState { None, Uninstall, Install, AdminInstall, Modify, Repair, MinorUpgrade, MajorUpgrade, Patch }
    public enum ErrorType { Elevate, WindowsInstaller, ExePackage, HttpServerAuthentication, HttpProxyAuthentication, Apply }
    public enum Result { Error = -1, None = 0, Ok = 1, Cancel = 2, Abort = 3, Retry = 4, Ignore = 5, Yes = 6, No = 7, Close = 8, Help = 9, TryAgain = 10, Continue = 11, Restart = 12 }
    public enum ApplyRestart { None, RestartRequired, RestartInitiated }

    /// <summary>How the bootstrapper was started.</summary>
    public interface IBootstrapperCommand
    {
        LaunchAction Action { get; }
        Display Display { get; }
        Restart Restart { get; }
        string CommandLine { get; }
        string LayoutDirectory { get; }
        string[] Passthrough { get; }
        RelationType Relation { get; }
        ResumeType Resume { get; }
    }

    /// <summary>A bundle variable table.</summary>
    public interface IVariables<T>
    {
        T this[string name] { get; set; }
        bool Contains(string name);
    }

    /// <summary>The engine the host hands in: variables, logging and the detect, plan and apply phases.</summary>
    public class Engine
    {
        /// <summary>
        /// Nothing in this stub fills these tables, so they read as null unless a derived class
        /// assigns them. The library's engine always supplies them from the bundle.
        /// </summary>
        public virtual IVariables<string> StringVariables { get; protected set; }
        public virtual IVariables<long> NumericVariables { get; protected set; }
        public virtual IVariables<Version> VersionVariables { get; protected set; }
        /// <summary>
        /// The message is discarded here, while the library's engine writes it to the bundle log.
        /// </summary>
        public virtual void Log(LogLevel level, string message) { }
        /// <summary>
        /// Detect, Plan and Apply return at once and raise no events here. In the library they
        /// start the engine's phase, whose results arrive as the Detect, Plan, Execute and Apply
        /// events. In this stub those events fire only when a derived class calls the matching On
        /// method itself.
        /// </summary>
        public virtual void Detect() { }
        public virtual void Plan(LaunchAction action) { }
        public virtual void Apply(IntPtr hwndParent) { }
        /// <summary>
        /// The exit code is ignored and nothing shuts down, unlike the library's Quit, which makes
        /// the engine end the run with that code.
        /// </summary>
        public virtual void Quit(int exitCode) { }
        /// <summary>
        /// Returns the text unchanged, while the library's engine replaces bracketed variable
        /// references such as [Name] with the variables' values.
        /// </summary>
        public virtual string FormatString(string format) { return format; }
        /// <summary>
        /// Returns the input unchanged, while the library escapes the characters, such as square
        /// brackets, that FormatString would otherwise treat as formatting.
        /// </summary>
        public virtual string EscapeString(string input) { return input; }
    }

    public abstract class ResultEventArgs : EventArgs
    {
        public Result Result { get; set; }
    }

    public abstract class StatusEventArgs : EventArgs
    {
        public int Status { get; protected set; }
    }

    public class DetectCompleteEventArgs : StatusEventArgs
    {
        public DetectCompleteEventArgs(int status) { Status = status; }
    }
    public class DetectRelatedBundleEventArgs : ResultEventArgs
    {
        public string ProductCode { get; protected set; }
        public RelationType RelationType { get; protected set; }
        public string BundleTag { get; protected set; }
        public bool PerMachine { get; protected set; }
        public Version Version { get; protected set; }
        public RelatedOperation Operation { get; protected set; }
        public DetectRelatedBundleEventArgs(string productCode, RelationType relationType, string bundleTag, bool perMachine, Version version, RelatedOperation operation)
        {
            ProductCode = productCode; RelationType = relationType; BundleTag = bundleTag; PerMachine = perMachine; Version = version; Operation = operation;
        }
    }
    public class DetectMsiFeatureEventArgs : ResultEventArgs
    {
        public DetectMsiFeatureEventArgs(string packageId, string featureId, FeatureState state) { PackageId = packageId; FeatureId = featureId; State = state; }
        public string PackageId { get; protected set; }
        public string FeatureId { get; protected set; }
        public FeatureState State { get; protected set; }
    }
    public class DetectPackageCompleteEventArgs : StatusEventArgs
    {
        public DetectPackageCompleteEventArgs(string packageId, int status, PackageState state) { PackageId = packageId; Status = status; State = state; }
        public string PackageId { get; protected set; }
        public PackageState State { get; protected set; }
    }
    public class DetectRelatedMsiPackageEventArgs : ResultEventArgs
    {
        public DetectRelatedMsiPackageEventArgs(string packageId, string productCode, bool perMachine, Version version, RelatedOperation operation)
        {
            PackageId = packageId; ProductCode = productCode; PerMachine = perMachine; Version = version; Operation = operation;
        }
        public string PackageId { get; protected set; }
        public string ProductCode { get; protected set; }
        public bool PerMachine { get; protected set; }
        public Version Version { get; protected set; }
        public RelatedOperation Operation { get; protected set; }
    }
    public class PlanCompleteEventArgs : StatusEventArgs
    {
        public PlanCompleteEventArgs(int status) { Status = status; }
    }
    public class PlanMsiFeatureEventArgs : ResultEventArgs
    {
        public PlanMsiFeatureEventArgs(string packageId, string featureId, FeatureState state) { PackageId = packageId; FeatureId = featureId; State = state; }
        public string PackageId { get; protected set; }
        public string FeatureId { get; protected set; }
        public FeatureState State { get; set; }
    }
    public class PlanPackageBeginEventArgs : ResultEventArgs
    {
        public PlanPackageBeginEventArgs(string packageId, RequestState state) { PackageId = packageId; State = state; }
        public string PackageId { get; protected set; }
        public RequestState State { get; set; }
    }
    public class ApplyBeginEventArgs : ResultEventArgs { }
    public class ApplyCompleteEventArgs : ResultEventArgs
    {
        public ApplyCompleteEventArgs(int status, ApplyRestart restart) { Status = status; Restart = restart; }
        public int Status { get; protected set; }
        public ApplyRestart Restart { get; protected set; }
    }
    public class ExecuteMsiMessageEventArgs : ResultEventArgs
    {
        public ExecuteMsiMessageEventArgs(string packageId, Microsoft.Deployment.WindowsInstaller.InstallMessage messageType, int displayParameters, string message, string[] data)
        {
            PackageId = packageId; MessageType = messageType; DisplayParameters = displayParameters; Message = message; Data = data;
        }
        public string PackageId { get; protected set; }
        public Microsoft.Deployment.WindowsInstaller.InstallMessage MessageType { get; protected set; }
        public int DisplayParameters { get; protected set; }
        public string Message { get; protected set; }
        public string[] Data { get; protected set; }
    }
    public class ExecutePackageBeginEventArgs : ResultEventArgs
    {
        public ExecutePackageBeginEventArgs(string packageId, bool shouldExecute) { PackageId = packageId; ShouldExecute = shouldExecute; }
        public string PackageId { get; protected set; }
        public bool ShouldExecute { get; protected set; }
    }
    public class ExecutePackageCompleteEventArgs : ResultEventArgs
    {
        public ExecutePackageCompleteEventArgs(string packageId, int status, ApplyRestart restart) { PackageId = packageId; Status = status; Restart = restart; }
        public string PackageId { get; protected set; }
        public int Status { get; protected set; }
        public ApplyRestart Restart { get; protected set; }
    }
    public class ProgressEventArgs : ResultEventArgs
    {
        public ProgressEventArgs(int progressPercentage, int overallPercentage) { ProgressPercentage = progressPercentage; OverallPercentage = overallPercentage; }
        public int ProgressPercentage { get; protected set; }
        public int OverallPercentage { get; protected set; }
    }
    public class ShutdownEventArgs : ResultEventArgs { }
    /// <summary>
    /// No constructor is defined here, so these properties keep their defaults unless a derived
    /// class sets them: null, zero and Elevate. The library's ErrorEventArgs receives their values
    /// in its constructor.
    /// </summary>
    public class ErrorEventArgs : ResultEventArgs
    {
        public string PackageId { get; protected set; }
        public ErrorType ErrorType { get; protected set; }
        public int ErrorCode { get; protected set; }
        public string ErrorMessage { get; protected set; }
        public int UIHint { get; protected set; }
        public IList<string> Data { get; protected set; }
    }

    /// <summary>
    /// The bootstrapper application the engine loads. The host sets Engine and Command and
    /// raises the events; Run is what a derived application does with them.
    /// </summary>
    public abstract class BootstrapperApplication
    {
        /// <summary>
        /// Nothing in this stub assigns Engine or Command, so both stay null until a derived class
        /// sets them.
        /// </summary>
        public Engine Engine { get; protected set; }
        public IBootstrapperCommand Command { get; protected set; }

        public event EventHandler<DetectRelatedBundleEventArgs> DetectRelatedBundle;
        public event EventHandler<DetectPackageCompleteEventArgs> DetectPackageComplete;
        public event EventHandler<DetectRelatedMsiPackageEventArgs> DetectRelatedMsiPackage;
        public event EventHandler<DetectMsiFeatureEventArgs> DetectMsiFeature;
        public event EventHandler<DetectCompleteEventArgs> DetectComplete;
        public event EventHandler<PlanPackageBeginEventArgs> PlanPackageBegin;
        public event EventHandler<PlanMsiFeatureEventArgs> PlanMsiFeature;
        public event EventHandler<PlanCompleteEventArgs> PlanComplete;
        public event EventHandler<ExecuteMsiMessageEventArgs> ExecuteMsiMessage;
        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;
        public event EventHandler<ExecutePackageCompleteEventArgs> ExecutePackageComplete;
        public event EventHandler<ApplyBeginEventArgs> ApplyBegin;
        public event EventHandler<ApplyCompleteEventArgs> ApplyComplete;
        public event EventHandler<ShutdownEventArgs> Shutdown;
        public event EventHandler<ErrorEventArgs> Error;

        protected abstract void Run();

        protected virtual void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args) { DetectRelatedBundle?.Invoke(this, args); }
        protected virtual void OnDetectPackageComplete(DetectPackageCompleteEventArgs args) { DetectPackageComplete?.Invoke(this, args); }
        protected virtual void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args) { DetectRelatedMsiPackage?.Invoke(this, args); }
        protected virtual void OnDetectMsiFeature(DetectMsiFeatureEventArgs args) { DetectMsiFeature?.Invoke(this, args); }
        protected virtual void OnDetectComplete(DetectCompleteEventArgs args) { DetectComplete?.Invoke(this, args); }
        protected virtual void OnPlanPackageBegin(PlanPackageBeginEventArgs args) { PlanPackageBegin?.Invoke(this, args); }
        protected virtual void OnPlanMsiFeature(PlanMsiFeatureEventArgs args) { PlanMsiFeature?.Invoke(this, args); }
        protected virtual void OnPlanComplete(PlanCompleteEventArgs args) { PlanComplete?.Invoke(this, args); }
        protected virtual void OnExecuteMsiMessage(ExecuteMsiMessageEventArgs args) { ExecuteMsiMessage?.Invoke(this, args); }
        protected virtual void OnProgress(ProgressEventArgs args) { Progress?.Invoke(this, args); }
        protected virtual void OnExecutePackageBegin(ExecutePackageBeginEventArgs args) { ExecutePackageBegin?.Invoke(this, args); }
        protected virtual void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args) { ExecutePackageComplete?.Invoke(this, args); }
        protected virtual void OnApplyBegin(ApplyBeginEventArgs args) { ApplyBegin?.Invoke(this, args); }
        protected virtual void OnApplyComplete(ApplyCompleteEventArgs args) { ApplyComplete?.Invoke(this, args); }
        protected virtual void OnShutdown(ShutdownEventArgs args) { Shutdown?.Invoke(this, args); }
        protected virtual void OnError(ErrorEventArgs args) { Error?.Invoke(this, args); }
    }
}
