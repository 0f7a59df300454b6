using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// Creates the project's devices, device modules and applications from their LXD descriptions.
    /// </summary>
    [Component]
    internal class ObjectFactory : IObjectFactory
    {
        public IDevice CreateDevice(LXDDevice lxdDevice)
        {
            return new Device(lxdDevice);
        }

        public IDeviceModule CreateDeviceModule(LXDDeviceModuleBase lxdDeviceModule)
        {
            return new DeviceModule(lxdDeviceModule);
        }

        public IApplication CreateDeviceApplication(LXDApplication lxdApplication)
        {
            return new Application(lxdApplication);
        }
    }
}
