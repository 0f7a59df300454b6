using Lanrovel.Engineering;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Strategies.Safety
{
    /// <summary>
    /// The device strategy that reads the version of the safety parameter set in its device.
    /// </summary>
    [Strategy]
    public interface ISafetyParametersetStrategy : IDeviceStrategy
    {
        int? ReadSafetyParametersetVersion();
    }
}
