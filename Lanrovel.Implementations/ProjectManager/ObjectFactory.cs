/*
 * Builds project-tree objects on request: each method only calls a constructor, passing the name,
 * source directory or LXD description straight through. Callers therefore need only the factory
 * interface, not the concrete internal classes. Nothing is inserted into a project here, so a new
 * object has no parent until it is inserted.
 */
using System.IO;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// Creates the project and its folders, and the project's devices, device modules and applications from
    /// their LXD descriptions.
    /// </summary>
    [Component]
    internal class ObjectFactory : IObjectFactory
    {
        public IProject CreateProject(string name) => new Project(name);

        public IOnlineFolder CreateOnlineFolder(string name) => new OnlineFolder(name);

        public IUnidentifiedDevice CreateUnidentifiedDevice() => new UnidentifiedDevice();

        public IOfflineFolder CreateOfflineFolder(string name, DirectoryInfo sourceDirectory) => new OfflineFolder(name, sourceDirectory);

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
