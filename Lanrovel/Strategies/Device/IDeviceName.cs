using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that reads and writes the name stored in its device.
    /// </summary>
    [Strategy]
    public interface IDeviceName : IDeviceStrategy
    {
        bool HasDeviceName { get; }

        IResult<IDevice, string> ReadDeviceName(ParameterValueDataSource? dataSource);

        IResult<IDevice, bool> WriteDeviceName(string deviceName);

        IParameter GetDeviceNameParameter();
    }
}
