/*
 * Holds the window's fixed English texts as static properties, each returning its literal on every
 * read; those containing {0} are composite format strings that need one argument.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.Properties
{
    /// <summary>
    /// The texts of the logbook window.
    /// </summary>
    internal static class Resources
    {
        internal static string ClearLogbookCaption => "Clear logbook";

        internal static string ClearLogbookFailed => "The logbook of the device could not be cleared.";

        internal static string ClearLogbookText => "Clear all entries of the device's logbook?";

        internal static string CounterCaption => "Counter";

        internal static string CurrentDeviceTime => "Current device time: {0}";

        internal static string CurrentDeviceTimeNotRead => "not read";

        internal static string CurrentTime => "Current time: {0}";

        internal static string CurrentTimeZone => "Current time zone: {0}";

        internal static string DeviceName => "Device name: {0}";

        internal static string EntryNumberCaption => "Number";

        /// <summary>
        /// Caption of the error box the view model opens when a loader state change asks for a
        /// dialog.
        /// </summary>
        internal static string Error => "Error";

        internal static string EventIdCaption => "Id";

        internal static string EventTextCaption => "Event";

        internal static string ExportLogBookToFileFailed => "The logbook could not be exported.";

        internal static string ExportLogbookFileDialog => "Export logbook";

        internal static string FilterAll => "All";

        internal static string LayerCaption => "Layer";

        /// <summary>
        /// Status text the view model shows instead of starting a read when the connection manager
        /// reports the device as anything other than connected.
        /// </summary>
        internal static string NoConnection => "The device is not connected.";

        internal static string SeverityCaption => "Severity";

        internal static string TimeCaption => "Time";
    }
}
