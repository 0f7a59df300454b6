using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Password;

namespace Lanrovel.SystemFacade.Password
{
    /// <summary>
    /// Told the protection state a device reports.
    /// </summary>
    [Service]
    public interface IProtectionStateNotification
    {
        void NotifyProtectionStateChanged(IDevice device, ProtectionState newProtectionState);
    }
}
