using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The modules and slots of the project's devices.
    /// </summary>
    [Service]
    public interface IDeviceModuleManager
    {

    }
}
