using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// Opens and builds device applications.
    /// </summary>
    [Service]
    public interface IDeviceApplicationBuilder
    {
        IDeviceApplication Open(FileInfo file);

        IParametersetBuilder ParametersetBuilder { get; }
    }
}
