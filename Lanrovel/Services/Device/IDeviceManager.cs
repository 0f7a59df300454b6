using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The project's devices.
    /// </summary>
    [Service]
    public interface IDeviceManager
    {
        string GetDeviceName(IDevice device);
    }
}
