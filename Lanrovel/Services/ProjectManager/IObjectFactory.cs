/*
 * Declares the service that creates project elements: the project, its online and offline folders,
 * and devices, modules and applications, each made from its matching LXD type.
 */
using System.IO;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ProjectManager
{
    /// <summary>
    /// Creates the project's elements: the project and its folders, devices, modules and applications.
    /// </summary>
    [Service]
    public interface IObjectFactory
    {
        IProject CreateProject(string name);

        IOnlineFolder CreateOnlineFolder(string name);

        IOfflineFolder CreateOfflineFolder(string name, DirectoryInfo sourceDirectory);

        IDevice CreateDevice(LXDDevice lxdDevice);

        IDeviceModule CreateDeviceModule(LXDDeviceModuleBase lxdDeviceModule);

        IApplication CreateDeviceApplication(LXDApplication lxdApplication);

        /// <summary>
        /// Unlike CreateDevice, it takes no LXDDevice to build the device from.
        /// </summary>
        IUnidentifiedDevice CreateUnidentifiedDevice();
    }
}
