namespace Lanrovel.AddIn.DeviceI900
{
    using System;
    using System.IO;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.GciManager;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The placeholders of an i900's event texts: whether the device fills them (it describes the data event
    /// monitor's counter 0x2010:7), and the upload of its data event monitor, the record of the current event with
    /// the placeholders' values, which the diagnosis reads with the logbook reader's DataEventMonitorReader.
    /// </summary>
    public class SubstituteEventTextPlaceholder
    {
        /// <summary>
        /// The device's data event monitor file. Its path is in no file: it is put beside the logbook's export file.
        /// </summary>
        public const string FileAddressDataEventMonitor = "/tmp/LogBook/Export/DataEventMonitor.bin";

        /// <summary>
        /// Tells whether the device fills the placeholders of its event texts.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True where the device describes 0x2010:7.</returns>
        public static bool CheckPlaceholderFeature(IDevice device)
        {
            return SystemManager.GetService<IParameterManager>().GetParameter(device, new IndexId(0x2010, 7)) != null;
        }

        /// <summary>
        /// Reads the device's data event monitor over GCI.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The record's bytes; null where it cannot be read.</returns>
        public byte[] UploadDataEventMonitor(IDevice device)
        {
            try
            {
                var gciManager = SystemManager.GetService<IGciManager>();
                var gciConnection = gciManager.GetGciConnection(device);
                var fileSize = gciManager.GetFileSize(gciConnection, FileAddressDataEventMonitor);
                if (fileSize == null)
                {
                    return null;
                }

                var buffer = new byte[fileSize.FileSize];
                using (var writer = new BinaryWriter(new MemoryStream(buffer)))
                {
                    return gciManager.ReadFile(gciConnection, FileAddressDataEventMonitor, writer) ? buffer : null;
                }
            }
            catch (Exception exception)
            {
                SystemManager.GetTracing(this).Exception("Upload of the data event monitor failed.", exception);
                return null;
            }
        }
    }
}
