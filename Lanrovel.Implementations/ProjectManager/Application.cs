using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// A device application of the project, below its device, named after the application its
    /// description identifies (else "Application").
    /// </summary>
    internal class Application : ProjectElement, IApplication
    {
        public Application(LXDApplication lxdApplication)
            : base(lxdApplication.ApplicationIdentity?.Name ?? lxdApplication.ElementName)
        {
        }
    }
}
