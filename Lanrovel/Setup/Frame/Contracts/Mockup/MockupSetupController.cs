/*
 * Stands in for a real setup controller so the wizard's pages can run. Nearly every property
 * returns a fixed value, the few setters only store what they are given, and the actions either do
 * nothing or raise a single event. State moves once, to Collected, when Initialize runs. The
 * bundle and package classes below supply sample data: two packages with default versions and
 * types.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;

namespace Lanrovel.Setup.Frame.Contracts.Mockup
{
    /// <summary>
    /// The controller the wizard runs on when it is started without one (to look at its pages):
    /// an empty bundle, no licence access, and nothing is installed.
    /// </summary>
    public class MockupSetupController : ISetupController
    {
        public event EventHandler<InitializedEventArgs> Initialized;
        public event EventHandler<LogEventArgs> LogReceived;
        public event EventHandler<LicenceChangedEventArgs> LicenseChanged;
        public event EventHandler<ProgressEventArgs> Progress;
        public event EventHandler<StateChangedEventArgs> StateChanged;
        public event EventHandler<ControllerErrorEventArgs> Error;
        public event EventHandler ApplicationEnd;

        public LaunchActionType BootstrapperAction => LaunchActionType.Install;
        public BuildConfigurationType BuildConfiguration => BuildConfigurationType.Debug;
        public ReleaseStateType ReleaseState => ReleaseStateType.InternalTest;
        /// <summary>
        /// Starts at the enum's default value and changes only in Initialize.
        /// </summary>
        public ControllerState State { get; private set; }
        public InstallState DetectedInstallationState => InstallState.Absent;
        /// <summary>
        /// Builds a new bundle, with new package objects, on every read, so two reads never return
        /// the same instance; cache the value if identity matters.
        /// </summary>
        public IBundle Content => new MockupBundle("");
        /// <summary>
        /// Starts as an empty string rather than null; SetInstallPath replaces it with whatever is
        /// passed, null included.
        /// </summary>
        public string InstallPath { get; private set; } = "";
        public string WorkingFolderPath => AppDomain.CurrentDomain.BaseDirectory;
        public string SourcePath => "";
        public string TempFolder => System.IO.Path.GetTempPath();
        public string ConfigurationFile => "";
        public string PayloadPath { get; set; }
        public string SourceLicenseFolder => "";
        public string TargetLicensePath => "";
        public string Version => "1.0.0.0";
        public VersionHandlingMode VersionMode => VersionHandlingMode.Manual;
        /// <summary>
        /// License, Messages and LicenseManager all return null, so wizard code run against this
        /// controller must cope with all three being absent.
        /// </summary>
        public ILicenseInfo License => null;
        public bool LicenseTermsAccepted { get; private set; }
        public bool IsSilent => false;
        public bool IsRebootRequired => false;
        public bool IsRebootApproved { get; private set; }
        public string Company => "";
        public ViewCompositionOptions SuppressUiFlags => ViewCompositionOptions.None;
        public IMessageRepository Messages => null;
        public ILicenseAccess LicenseManager => null;
        /// <summary>
        /// Always false, and InstallNow is empty, so the wizard can never reach an installation
        /// through this class.
        /// </summary>
        public bool IsReadyToInstall => false;
        public bool IsSilentUninstall => false;

        public CustomSetting[] GetCustomSettings() => new CustomSetting[0];
        public string[] GetForbiddenProcessNames() => new string[0];
        /// <summary>
        /// Each call builds an entry with no exception, stamped with the current time, and raises
        /// LogReceived at once. Nothing is stored, so GetLogs stays empty.
        /// </summary>
        public void Log(string message, LogLevelType level, bool showAsStep = false) => LogReceived?.Invoke(this, new LogEventArgs(new LogEntry(message, null, level, showAsStep)));

        public void Initialize()
        {
            // State is set before Initialized fires, so handlers that read State see Collected;
            // the detected state passed along is always Absent here.
            State = ControllerState.Collected;
            Initialized?.Invoke(this, new InitializedEventArgs(DetectedInstallationState));
        }

        public void InstallNow() { }
        public void Cancel() { }
        /// <summary>
        /// The result is ignored. Through the interface the argument defaults to Success, but a
        /// call on this class type must pass it, since only the interface declares the default.
        /// </summary>
        public void QuitApplication(ActionResultType result) => ApplicationEnd?.Invoke(this, EventArgs.Empty);
        public void SetInstallPath(string path) { InstallPath = path; }
        public void SetLicense(ILicenseInfo license) { }
        public void SetLicenseTermsAccepted(bool accepted) { LicenseTermsAccepted = accepted; }
        public void ApproveReboot(bool approved) { IsRebootApproved = approved; }
        public void SetOverride(string variableName, string value) { }
        public ProgressHealth GetHealth() => ProgressHealth.None;
        public LogEntry[] GetLogs(ProgressHealth filter) => new LogEntry[0];

    }

    /// <summary>A bundle of a few sample packages, for looking at the wizard's pages.</summary>
    public class MockupBundle : IBundle
    {
        public MockupBundle(string id)
        {
            Id = id;
        }

        public string Id { get; }
        public string SetupTitle => "Setup";
        public RelatedOperationType Operation => RelatedOperationType.None;
        /// <summary>
        /// Created once per bundle, so repeated reads of Packages on one bundle return the same two
        /// packages.
        /// </summary>
        public IEnumerable<IPackage> Packages { get; } = new IPackage[] { new MockupPackage("Package 1"), new MockupPackage("Package 2") };
        public IEnumerable<IInstallGroup> InstallGroups => new IInstallGroup[0];
        public IEnumerable<IPrerequirement> Prerequirements => new IPrerequirement[0];
    }

    /// <summary>A sample package named as given.</summary>
    public class MockupPackage : IPackage
    {
        public MockupPackage(string displayName)
        {
            DisplayName = displayName;
            // Id is copied from the display name, so two packages made with the same name share an
            // Id; later changes to DisplayName leave Id as it was.
            Id = displayName;
        }

        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Version and PackageType start with sample values, while Description, RelatedVersion and
        /// Settings start as null.
        /// </summary>
        public string Version { get; set; } = "1.0.0.0";
        public string PackageType { get; set; } = "Msi";
        public long DownloadSize { get; set; }
        public long PackageSize { get; set; }
        public long InstalledSize { get; set; }
        public PackageFlags Flags { get; set; }
        public bool HasInstallCondition { get; set; }
        public bool IsDone { get; set; }
        public PackageStateType CurrentState { get; set; }
        public RelatedOperationType RelatedOperation { get; set; }
        public string RelatedVersion { get; set; }
        public RequestStateType RequestedState { get; set; }
        public IPackageSettings Settings { get; set; }
        public IEnumerable<IFeature> Features { get; set; } = new IFeature[0];
    }
}
