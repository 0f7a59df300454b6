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
        SuppressLogfileLink = 0x08
    }
}
