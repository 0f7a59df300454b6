namespace Lanrovel.Setup.Frame.Contracts.Gui
{
    /// <summary>
    /// Indicates the kind of UI to be displayed when a setup is started.  
    /// </summary>
    public enum ViewCompositionType
    {
        /// <summary>
        /// No Ui type.
        /// </summary>
        None,

        /// <summary>
        /// Blocked application still running.
        /// </summary>
        ForbiddenProcess,

        /// <summary>
        /// Ui for a first time installation.
        /// </summary>
        Install,

        /// <summary>
        /// Ui for an update/change installation.
        /// </summary>
        Update,

        /// <summary>
        /// Ui for deny downgrade.
        /// </summary>
        DenyOlderVersion,

        /// <summary>
        /// Already running.
        /// </summary>
        AlreadyRunning,

        /// <summary>
        /// Remove/Repair mode view.
        /// </summary>
        RemoveRepair,

        /// <summary>
        /// Advanced mode.
        /// </summary>
        Advanced,

        /// <summary>
        /// Show progress page after update completes.
        /// </summary>
        Progress,

        /// <summary>
        /// Ui is done.
        /// </summary>
        Done,

        // The names the wizard uses for the views above.
        DenyOldInstall = DenyOlderVersion,
        RepairInstall = RemoveRepair,
        ActionRepair = Advanced,
        ProgressInfo = Progress
    }
}
