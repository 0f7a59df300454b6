using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Device
{
    /// <summary>
    /// A device application; a project element below its device.
    /// </summary>
    public interface IApplication : IProjectElement
    {
    }
}
