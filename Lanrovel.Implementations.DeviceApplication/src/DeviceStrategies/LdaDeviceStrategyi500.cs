namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
    /// <summary>Device application strategy for the i500 device family.</summary>
    internal class LdaDeviceStrategyi500 : LdaDeviceStrategyBase
    {
    }
}
