/*
 * Gives the OS loader's localized texts: each property reads its own key through one
 * ResourceManager, which is built on first use, and all of them look up under the same Culture, so
 * they follow one language setting.
 */
namespace Lanrovel.OSLoader.Properties
{
    /// <summary>
    /// The OS loader's strings, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read, then kept for every later lookup.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name has to match the embedded resource's name in this assembly, or the string
        /// lookups find no resources and throw.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.OSLoader.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// While null, GetString uses the current thread's UI culture; setting it makes every text
        /// below come in that one language.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read repeats the lookup, so a change to Culture shows on the next read; a key
        /// absent from the resources gives null.
        /// </summary>
        internal static string CommunicationHelper_ConnectionText_Ethernet_IP => ResourceManager.GetString("CommunicationHelper_ConnectionText_Ethernet_IP", Culture);
        internal static string CommunicationHelper_ConnectionText_Modbus_TCP => ResourceManager.GetString("CommunicationHelper_ConnectionText_Modbus_TCP", Culture);
        internal static string CommunicationHelper_ConnectionText_PROFINET => ResourceManager.GetString("CommunicationHelper_ConnectionText_PROFINET", Culture);
        internal static string Ethernet_or_to_device => ResourceManager.GetString("Ethernet_or_to_device", Culture);
        internal static string FirmwareDownloadControl_BackgroundWorkerFwDownloadProgressChanged_Programming_firmware_ => ResourceManager.GetString("FirmwareDownloadControl_BackgroundWorkerFwDownloadProgressChanged_Programming_firmware_", Culture);
        internal static string LocalDownloadStrategies_TransferFirmware => ResourceManager.GetString("LocalDownloadStrategies_TransferFirmware", Culture);
        internal static string Log_Failed => ResourceManager.GetString("Log_Failed", Culture);
        internal static string Log_Read => ResourceManager.GetString("Log_Read", Culture);
        internal static string Log_Success => ResourceManager.GetString("Log_Success", Culture);
        internal static string Log_Write => ResourceManager.GetString("Log_Write", Culture);
        internal static string PreparationControl_DownloadRemovableDataMedia => ResourceManager.GetString("PreparationControl_DownloadRemovableDataMedia", Culture);
        internal static string PreparationControl_Ethernet_Connection => ResourceManager.GetString("PreparationControl_Ethernet_Connection", Culture);
        internal static string PreparationControl_Ethernet_To_LanrovelController => ResourceManager.GetString("PreparationControl_Ethernet_To_LanrovelController", Culture);
        internal static string PreparationControl_USB_Steps_Default => ResourceManager.GetString("PreparationControl_USB_Steps_Default", Culture);
        internal static string PreparationControl_USB_Steps_Module => ResourceManager.GetString("PreparationControl_USB_Steps_Module", Culture);
    }
}
