namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Connects a Global Drive firmware download to the serial port, with the bootstrap and transfer data rates.
    /// </summary>
    public interface IFirmwareDownloadConnectGlobalDrive
    {
        bool Connect(string serialNumber, int baudRateBootsTrap, int baudRateTransfer, string downloadModuleNumber, bool setBootstrapByDtr);
    }
}
