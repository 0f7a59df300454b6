using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// A device module plugged into a slot of a device; a project element below its device.
    /// </summary>
    public interface IDeviceModule : IProjectElement
    {
    }
}
