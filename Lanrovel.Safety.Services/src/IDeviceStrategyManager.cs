/*
 * Picks a device strategy for the given device information.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Strategies;

namespace Lanrovel.Safety.Services
{
    public interface IDeviceStrategyManager
    {
        IDeviceStrategy GetStrategy(ISafetyDeviceInformation device);
    }
}
