using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// The application loaded into a device.
    /// </summary>
    public interface IApplication : IProjectElement
    {
    }
}
