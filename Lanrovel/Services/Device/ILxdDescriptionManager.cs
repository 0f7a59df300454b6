using Lanrovel.Engineering;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Gives the LXD description of a device.
    /// </summary>
    [Service]
    public interface ILxdDescriptionManager
    {
        LXD GetLxd(IDescription description);

        LXDDevice GetLxd(IDevice device);

        LXDDeviceModuleBase GetLxd(IDeviceModule deviceModule);

        LXDApplication GetLxd(IApplication application);
    }
}
