using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Knows the modules of each device and the slots they sit in.
    /// </summary>
    [Service]
    public interface IDeviceModuleManager
    {
        ReadOnlyCollection<IDeviceModule> GetDeviceModules(IDevice device);

        ISlot GetSlot(IDeviceModule deviceModule);
    }
}
