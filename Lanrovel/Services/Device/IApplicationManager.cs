using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Knows the application of each device.
    /// </summary>
    [Service]
    public interface IApplicationManager
    {
        IApplication GetApplication(IDevice device);
    }
}
