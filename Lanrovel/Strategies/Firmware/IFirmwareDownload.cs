/*
 * Declares the strategy that downloads firmware to a device. Download takes the firmware and int
 * timeouts keyed by string, and three events report progress limits, progress and new messages.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Downloads a firmware file to a device, telling its progress and messages.
    /// </summary>
    [Strategy]
    public interface IFirmwareDownload
    {
        event ProgressLimitsChangedEventHandler ProgressLimitsChanged;

        event ProgressChangedFirmwareEventHandler ProgressChanged;

        event NewMessageEventHandler NewMsg;

        bool UsesBootLoaderCommunication { get; }

        IMessageHandler Message { get; set; }

        uint DownloadProgress { get; set; }

        int LastError { get; }

        bool Download(IFirmware firmware, Dictionary<string, int> timeouts);

        /// <summary>
        /// Disconnect, like Download, reports its outcome as a bool.
        /// </summary>
        bool Disconnect();
    }
}
