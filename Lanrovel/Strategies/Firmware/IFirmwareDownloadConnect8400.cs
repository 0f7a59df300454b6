namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Connects a firmware download to the boot loader of a device through the adapter with the given serial number.
    /// </summary>
    public interface IFirmwareDownloadConnect8400
    {
        bool Connect(string serialNumber);
    }
}
