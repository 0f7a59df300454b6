using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The devices with an integrated safety controller that the installed packages support.
    /// </summary>
    [Service]
    public interface ISafetyDevices
    {
        bool IsSafetyDeviceSupported(string encodedType, HostApplication application);
    }
}
