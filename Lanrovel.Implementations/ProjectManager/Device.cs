using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// A device of the project, named after the product its description names.
    /// </summary>
    internal class Device : ProjectElement, IDevice
    {
        public Device(LXDDevice lxdDevice)
            : base(lxdDevice.Identity.ProductName)
        {
        }

        public string SystemName => this.Id;
    }
}
