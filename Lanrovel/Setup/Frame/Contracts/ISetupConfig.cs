/*
 * Declares the read-only view of the setup that plug-ins get. It covers the launch action, build
 * and release state, controller state, detected installation state and bundle content. It also
 * covers the paths and version, the licence and its accepted terms, and the silent and reboot
 * flags. Only PayloadPath can be set.
 */
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;

namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>
    /// What the setup knows, as the plug-ins see it.
    /// </summary>
    public interface ISetupConfig
    {
        LaunchActionType BootstrapperAction { get; }
        BuildConfigurationType BuildConfiguration { get; }
        ReleaseStateType ReleaseState { get; }
        ControllerState State { get; }
        InstallState DetectedInstallationState { get; }
        IBundle Content { get; }

        string InstallPath { get; }
        string WorkingFolderPath { get; }
        string SourcePath { get; }
        string TempFolder { get; }
        string ConfigurationFile { get; }
        string Version { get; }
        VersionHandlingMode VersionMode { get; }
        string PayloadPath { get; set; }
        string SourceLicenseFolder { get; }
        string TargetLicensePath { get; }

        ILicenseInfo License { get; }
        bool LicenseTermsAccepted { get; }

        bool IsSilent { get; }
        bool IsRebootRequired { get; }
        bool IsRebootApproved { get; }

        CustomSetting[] GetCustomSettings();
        string[] GetForbiddenProcessNames();
        /// <summary>
        /// showAsStep defaults to false, so a plain Log call adds an ordinary line.
        /// </summary>
        void Log(string message, LogLevelType level, bool showAsStep = false);
    }
}
