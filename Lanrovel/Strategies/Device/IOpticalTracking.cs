using Lanrovel.Engineering;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that makes its device blink.
    /// </summary>
    [Strategy]
    public interface IOpticalTracking : IDeviceStrategy
    {
        bool HasOpticalTracking { get; }

        object StartOpticalTracking(ushort trackTime);

        object StopOpticalTracking();
    }
}
