using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The strategies a device or a device description names.
    /// </summary>
    [Service]
    public interface IDeviceStrategyManager
    {
        TStrategyType GetStrategy<TStrategyType>(IDevice device) where TStrategyType : class;

        TStrategyType GetStrategy<TStrategyType>(IDeviceDescription deviceDescription) where TStrategyType : class;
    }
}
