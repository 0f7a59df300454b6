using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Finds the device strategies that a device's description names.
    /// </summary>
    [Service]
    public interface IDeviceStrategyManager
    {
        TStrategyType GetStrategy<TStrategyType>(IDevice device) where TStrategyType : class;

        TStrategyType GetStrategy<TStrategyType>(IDevice device, string strategyName) where TStrategyType : class;

        TStrategyType GetStrategy<TStrategyType>(IDeviceDescription deviceDescription) where TStrategyType : class;
    }
}
