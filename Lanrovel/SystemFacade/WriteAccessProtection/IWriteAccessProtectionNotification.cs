using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.WriteAccessProtection;

namespace Lanrovel.SystemFacade.WriteAccessProtection
{
    /// <summary>
    /// Told the write access protection state a device reports.
    /// </summary>
    [Service]
    public interface IWriteAccessProtectionNotification
    {
        void NotifyWriteProtectionStateChanged(IDevice device, WriteProtectionState newProtectionState);
    }
}
