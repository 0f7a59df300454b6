/*
 * Extends the setup config with what the wizard needs to drive the setup. It adds events for
 * initialization, logging, licence changes, progress, state changes, errors and the end of the
 * application. It adds commands to initialise, install, cancel and quit, and to set the install
 * path, licence, terms acceptance, reboot approval and variable overrides. The wizard reads
 * outcomes through the events and through GetHealth and GetLogs.
 */
using System;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;

namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>
    /// The setup controller the wizard drives: detect on Initialize, then plan and apply on
    /// InstallNow, reporting through its events.
    /// </summary>
    public interface ISetupController : ISetupConfig
    {
        event EventHandler<InitializedEventArgs> Initialized;
        event EventHandler<LogEventArgs> LogReceived;
        event EventHandler<LicenceChangedEventArgs> LicenseChanged;
        event EventHandler<ProgressEventArgs> Progress;
        event EventHandler<StateChangedEventArgs> StateChanged;
        event EventHandler<ControllerErrorEventArgs> Error;
        event EventHandler ApplicationEnd;

        string Company { get; }
        ViewCompositionOptions SuppressUiFlags { get; }
        IMessageRepository Messages { get; }
        ILicenseAccess LicenseManager { get; }
        bool IsReadyToInstall { get; }
        bool IsSilentUninstall { get; }

        void Initialize();
        void InstallNow();
        void Cancel();
        /// <summary>
        /// The result defaults to Success when the argument is left out in a call through this
        /// interface.
        /// </summary>
        void QuitApplication(ActionResultType result = ActionResultType.Success);
        void SetInstallPath(string path);
        void SetLicense(ILicenseInfo license);
        void SetLicenseTermsAccepted(bool accepted);
        void ApproveReboot(bool approved);
        void SetOverride(string variableName, string value);
        ProgressHealth GetHealth();
        /// <summary>
        /// The health value filters the returned entries.
        /// </summary>
        LogEntry[] GetLogs(ProgressHealth filter);
    }
}
