using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Resets a device's fault, on all axes or on one.
    /// </summary>
    [Service]
    public interface IResetError
    {
        bool CanResetError(IDevice device);

        int GetAxis(IDevice device);

        bool ResetError(IDevice device, int axis);
    }
}
