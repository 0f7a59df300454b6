namespace Lanrovel.Services.ApplicationController
{
    using System;

    /// <summary>
    /// The switches the program runs with.
    /// </summary>
    [Flags]
    public enum ApplicationSwitches
    {
        None = 0,

        /// <summary>Values are shown but not written.</summary>
        ViewOnly = 1,

        /// <summary>The user interface offers online devices only.</summary>
        UiSwitchOnlineOnly = 2,

        /// <summary>The user interface offers online devices only, in view-only mode.</summary>
        UiSwitchOnlineAndViewOnly = 4,

        ReadOnlyMode = ViewOnly,

        /// <summary>The program ends after its start arguments are handled.</summary>
        Exit = 8,

        /// <summary>The list of online devices is fixed: devices are neither added nor removed.</summary>
        FixOnlineDevices = 16,

        /// <summary>The program works on offline data: device mappings are shown, not edited.</summary>
        OfflineData = 32,

        /// <summary>A control information client is connected: the favourites are not changed meanwhile.</summary>
        ControlInformationClientIsConnected = 64,

        /// <summary>The main program's name for <see cref="ViewOnly"/>.</summary>
        ViewOnlyMode = ViewOnly,

        /// <summary>The controller platform's logbook window's name for <see cref="ViewOnly"/>.</summary>
        ViewModeRequested = ViewOnly,

        /// <summary>The device's error may not be reset while it operates.</summary>
        DisallowErrorResetDuringOperation = 64,

        /// <summary>The dual-rating page's name for <see cref="ViewOnly"/>.</summary>
        UserDisabled = ViewOnly,

        /// <summary>The fieldbus pages' and the i900 quick stop page's name for <see cref="ViewOnly"/>.</summary>
        ReadOnly = ViewOnly,

        /// <summary>The CANopen page's name for <see cref="UiSwitchOnlineOnly"/>.</summary>
        Online = UiSwitchOnlineOnly,
        /// <summary>The ixxx dialogs' names for <see cref="ViewOnly"/> (the min/max page stays write-protected while it is set).</summary>
        ViewOnlyProtection = ViewOnly,
        FullAccess = ViewOnly,

        /// <summary>The device may not be commissioned from here (no start argument of the program sets it).</summary>
        DeviceCommunicationDisabled = 128,

        /// <summary>The i900 halt page keeps its velocity basis fixed (legacy quick stop; no start argument of the program sets it).</summary>
        QstopLegacyMode = 1 << 20,

        /// <summary>The sequencer's name for <see cref="OfflineData"/>.</summary>
        OfflineMode = OfflineData,
        /// <summary>The i900 pages' names for <see cref="ViewOnly"/>.</summary>
        SystemReadOnly = ViewOnly,
        DisableParameterWriteAccess = ViewOnly,
        /// <summary>The i900 speed profiles grid's name for <see cref="ViewOnly"/>.</summary>
        Read = ViewOnly,
        /// <summary>The i900 friction curve grid's name for <see cref="ViewOnly"/>.</summary>
        IoLocked = ViewOnly,

        /// <summary>A device report is being written: the i900 system bus table is not edited meanwhile.</summary>
        IsDeviceReportProcessing = 1 << 12,

        /// <summary>The technology application of an i900 may not be changed.</summary>
        ChangeTechApplicationNotAllowed = 1 << 13,

        /// <summary>The velocity source of the i900 quick stop pages is fixed: by a technology application, a fieldbus,
        /// manual inverter operation or the program.</summary>
        TAs = 1 << 14,
        FB = 1 << 15,
        InverteroperationManual = 1 << 16,
        DisableI500ASub5Bit12_Radiobuttons = 1 << 17,

        /// <summary>The program may not switch a device between offline and online: the i900 motor control page does not write.</summary>
        OfflineOnlineSwitchOverForbidden = 1 << 18,

        /// <summary>The program runs as a demonstration: the i900 motor page does not initialize the controller (no start argument of the program sets it).</summary>
        Demomode = 1 << 19,
    }
}
