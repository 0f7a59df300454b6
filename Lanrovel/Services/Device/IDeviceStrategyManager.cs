using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Gives the strategy of a kind that fits a device.
    /// </summary>
    [Service]
    public interface IDeviceStrategyManager
    {
        T GetStrategy<T>(IDevice device) where T : class;
    }
}
