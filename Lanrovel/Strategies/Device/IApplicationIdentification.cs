using Lanrovel.Engineering;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that identifies the application in its device; a device that has one supports applications.
    /// </summary>
    [Strategy]
    public interface IApplicationIdentification : IDeviceStrategy
    {
    }
}
