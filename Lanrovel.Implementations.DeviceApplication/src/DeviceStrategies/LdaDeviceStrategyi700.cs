namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
    /// <summary>Device application strategy for the i700 device family.</summary>
    internal class LdaDeviceStrategyi700 : LdaDeviceStrategyBase
    {
    }
}
