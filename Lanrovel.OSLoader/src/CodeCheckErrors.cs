/*
 * Numbers the errors a firmware code check can report, with None at zero; most of the others pair
 * a failed check with a missing value, such as TypeKeyCheck and TypeKeyMissing.
 */
namespace Lanrovel.OSLoader
{
    /// <summary>
    /// Errors of the firmware code check.
    /// </summary>
    internal enum CodeCheckErrors
    {
        None = 0,
        InvalidFirmware = 1,
        ArgumentException = 2,
        TypeKeyCheck = 3,
        TypeKeyMissing = 4,
        FirmwareVersionCheck = 5,
        FirmwareVersionMissing = 6,
        FirmwareVersionFormat = 7,
        EthernetModuleVersionCheck = 8,
        EthernetModuleVersionMissing = 9,
        HwRevisionCheck = 10,
        HwRevisionMissing = 11,
    }
}
