using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// The device applications of the project's devices.
    /// </summary>
    [Service]
    public interface IDeviceApplicationManager
    {
        IDeviceApplicationPreview OpenPreview(FileInfo file);

        IEnumerable<IParameterValue> GetSafetyParameterValues(IDevice device);
    }
}
