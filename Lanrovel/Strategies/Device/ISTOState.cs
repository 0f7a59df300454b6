using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that reads the safe torque off state of its device.
    /// </summary>
    [Strategy]
    public interface ISTOState : IDeviceStrategy
    {
        bool HasSTOState { get; }

        ISTOStateResult ReadSTOState();
    }
}
