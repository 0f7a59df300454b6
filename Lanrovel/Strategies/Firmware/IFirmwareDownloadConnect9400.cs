using System.Collections.Generic;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Connects a 9400 firmware download to the device at the given serial number, with the further firmware to load with it.
    /// </summary>
    public interface IFirmwareDownloadConnect9400
    {
        bool Connect(string serialNumber, IList<IFirmware9400> additionalFirmware);
    }
}
