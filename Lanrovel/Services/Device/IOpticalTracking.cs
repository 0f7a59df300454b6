using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Makes a connected device blink so that it can be found.
    /// </summary>
    [Service]
    public interface IOpticalTracking
    {
        bool HasOpticalTracking(IDevice device);

        object StartOpticalTracking(IDevice device, ushort trackTime);

        object StopOpticalTracking(IDevice device);
    }
}
