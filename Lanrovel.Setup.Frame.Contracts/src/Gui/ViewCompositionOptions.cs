using System;

namespace Lanrovel.Setup.Frame.Contracts.Gui
{
    /// <summary>
    /// View composition options.
    /// </summary>
    [Flags]
    public enum ViewCompositionOptions
    {
        /// <summary>
        /// No options.
        /// </summary>
        None = 0,

        /// <summary>
        /// License should not be shown.
        /// <remarks>(Used if Software is installed within an OEM installation.)</remarks>
        /// </summary>
        SuppressLicense = 0x01,

        /// <summary>
        /// Suppress advanced mode.
        /// </summary>
        SuppressAdvancedMode = 0x02,

        /// <summary>
        /// Suppress reboot options.
        /// </summary>
        SuppressRebootOptions = 0x04,

        /// <summary>
        /// Suppress logfile link.
        /// </summary>
        SuppressLogfileLink = 0x08,

        /// <summary>
        /// The licence is not checked before installing.
        /// </summary>
        IgnoreLicenseCheck = 0x10,

        // The names the engine and the wizard use for the options above.
        NoLicense = SuppressLicense,
        Advanced = SuppressAdvancedMode,
        NoAdvanced = SuppressAdvancedMode,
        NoReboot = SuppressRebootOptions,
        HideProcessTools = SuppressLogfileLink
    }
}
