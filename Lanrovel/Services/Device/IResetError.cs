using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Resets a connected device's error through its function strategy.
    /// </summary>
    [Service]
    public interface IResetError
    {
        bool ResetError(IDevice device, int axis);

        int GetAxis(IDevice device);

        bool CanResetError(IDevice device);
    }
}
