using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The devices of the current project.
    /// </summary>
    [Service]
    public interface IDeviceManager
    {
        ReadOnlyCollection<IDevice> Devices { get; }
    }
}
