using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.FunctionExtensions.ApplicationLogic
{
    /// <summary>
    /// Whether two encoded device types name compatible devices, for a kind of device.
    /// </summary>
    public interface IDeviceCompatibilityFunctionExtension : IFunctionStrategy
    {
        bool AreDevicesCompatible(string encodedType1, string encodedType2);
    }
}
