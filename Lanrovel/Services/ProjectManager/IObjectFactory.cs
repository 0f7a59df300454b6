using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ProjectManager
{
    /// <summary>
    /// Creates the project's elements.
    /// </summary>
    [Service]
    public interface IObjectFactory
    {
        IDevice CreateDevice(LXDDevice lxdDevice);

        IDeviceModule CreateDeviceModule(LXDDeviceModuleBase lxdDeviceModule);

        IApplication CreateDeviceApplication(LXDApplication lxdApplication);
    }
}
