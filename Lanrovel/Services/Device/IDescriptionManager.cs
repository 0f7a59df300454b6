using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Knows the description of each device.
    /// </summary>
    [Service]
    public interface IDescriptionManager
    {
        IDeviceDescription GetDescription(IDevice device);

        ReadOnlyCollection<IDeviceDescription> DeviceDescriptions { get; }
    }
}
