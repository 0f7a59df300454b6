using System;

// The setup frame's enums. Those that the engine casts to and from the WiX bootstrapper's enums
// (EnumConverter) keep the WiX members' order and values; the second names stand for the same
// values as the plug-ins and the wizard spell them.
namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>The state a package was detected in (WiX PackageState).</summary>
    public enum PackageStateType
    {
        Unknown, Obsolete, Absent, Cached, Present, Superseded,
        Undefined = Unknown, InstalledNewer = Obsolete, NewerInstalled = Obsolete, NotInstalled = Absent,
        Installed = Present, Superseeded = Superseded, Broken = Cached
    }

    /// <summary>The state a package is asked to reach (WiX RequestState); None leaves the engine's default.</summary>
    public enum RequestStateType
    {
        None, ForceAbsent, Absent, Cache, Present, Repair,
        NONE = None, Default = None, Undefined = None, Force = ForceAbsent, Remove = Absent, RequestAbsent = Absent,
        Cached = Cache, RevertToCache = Cache, RemoveCache = ForceAbsent, Obsolete = ForceAbsent, Install = Present, INSTALL = Present, RequestPresent = Present, RequestRepair = Repair
    }

    /// <summary>The state of an MSI feature (WiX FeatureState).</summary>
    public enum FeatureStateType
    {
        Unknown, Absent, Advertised, Local, Source,
        None = Unknown, Remove = Absent, Install = Local
    }

    /// <summary>What is done to an MSI feature (WiX FeatureAction).</summary>
    public enum FeatureActionType { None, AddLocal, AddSource, AddDefault, Reinstall, Advertise, Remove }

    /// <summary>How an installed product relates to this bundle (WiX RelatedOperation).</summary>
    public enum RelatedOperationType
    {
        None, Downgrade, MinorUpdate, MajorUpgrade, Remove, Install, Repair,
        Undefined = None, Lower = Downgrade, Superseeded = Downgrade, Minor = MinorUpdate, Major = MajorUpgrade
    }

    /// <summary>The action the bootstrapper was started with.</summary>
    public enum LaunchActionType
    {
        Unknown, Install, Modify, Repair, Uninstall, Standalone,
        ModifyPackages = Modify, Remove = Uninstall
    }

    public enum LogLevelType
    {
        Verbose, Debug, Info, Standard, Warning, Error, Critical, Fatal,
        DEBUG = Debug, Information = Info, INFORMATION = Info, WARNING = Warning
    }

    /// <summary>The product's release state, a numeric bundle variable.</summary>
    public enum ReleaseStateType { Released, InternalTest }

    /// <summary>The bundle's build configuration, read by name.</summary>
    public enum BuildConfigurationType { Public, Debug, Release }

    /// <summary>What the detected packages tell of the product on this machine.</summary>
    public enum InstallState
    {
        Absent, Upgrade, Incomplete, Present,
        NoInstall = Absent, Update = Upgrade, RunningSetup = Incomplete, Repair = Present
    }

    /// <summary>The controller's steps, in the order it passes them.</summary>
    public enum ControllerState
    {
        Created, Initializing, Collected, Planned, Working, FinalizeInstallation, FinishInstallation,
        CancelSetupProcess, QuitApplication
    }

    /// <summary>What the log collected during a run.</summary>
    [Flags]
    public enum ProgressHealth
    {
        None = 0, Warnings = 0x1, Errors = 0x2, EmptyTasks = 0x4, RollbackOccurred = 0x8,
        Warning = Warnings, WarningsOccurrred = Warnings, Error = Errors, ErrorsOccurrred = Errors, RollbackActive = RollbackOccurred
    }

    /// <summary>The exit code the application ends with.</summary>
    public enum ActionResultType { Success = 0, AbortedByUser = 1602, BackendError = 1603 }

    /// <summary>The WiX package properties as flags.</summary>
    [Flags]
    public enum PackageFlags { None = 0, Permanent = 0x1, Vital = 0x2, NonRemovable = Permanent }

    /// <summary>How the setup treats a package, from the bundle's package settings.</summary>
    [Flags]
    public enum PackageModeFlags { None = 0, MainPackage = 0x1, Unremovable = 0x2, AlwaysInstalled = 0x4, UserSelectable = 0x8 }

    public enum InstallGroupType { Default, GuiGroup, Option, RelaxedAccept }
}
