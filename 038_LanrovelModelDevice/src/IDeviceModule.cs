using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// A module plugged into a slot of a device.
    /// </summary>
    public interface IDeviceModule : IProjectElement
    {
    }
}
