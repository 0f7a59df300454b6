using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// A device application of the project, below its device.
    /// </summary>
    internal class Application : ProjectElement, IApplication
    {
        public Application(LXDApplication lxdApplication)
            : base(lxdApplication.ElementName)
        {
        }
    }
}
