using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// A device module of the project, below the device whose slot holds it, named after the product
    /// its description names (else after its kind of module).
    /// </summary>
    internal class DeviceModule : ProjectElement, IDeviceModule
    {
        public DeviceModule(LXDDeviceModuleBase lxdDeviceModule)
            : base(lxdDeviceModule.Identity?.ProductName ?? lxdDeviceModule.ElementName)
        {
        }
    }
}
