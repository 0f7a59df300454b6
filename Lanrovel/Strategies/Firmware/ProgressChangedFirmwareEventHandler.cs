namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Tells the progress of a firmware download.
    /// </summary>
    public delegate void ProgressChangedFirmwareEventHandler(uint oldValue, uint newValue);
}
