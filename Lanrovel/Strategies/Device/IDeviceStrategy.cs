using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// A strategy that works on one device; the device strategy manager hands it the device.
    /// </summary>
    public interface IDeviceStrategy
    {
        IDevice Device { get; set; }
    }
}
