/*
 * Works in both directions between project objects and their LXD data. GetLxd is overloaded by
 * argument type, so its return type follows the object passed: a device gives an LXDDevice and a
 * module gives an LXDDeviceModuleBase. The Create members go the other way and build description
 * objects from an LXD or an LDP.
 */
using System.Collections.Generic;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using LanrovelDocumentPackage;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Access to the LXD objects behind descriptions, devices, modules and applications.
    /// </summary>
    [Service]
    public interface ILxdDescriptionManager
    {
        LXD GetLxd(IDescription description);

        LDP GetLdp(IDescription description);

        LXDDevice GetLxd(IDevice device);

        LXDDeviceModuleBase GetLxd(IDeviceModule deviceModule);

        LXDApplication GetLxd(IApplication application);

        LXDElement GetLxdElement(IDescription description);

        IDescription CreateDescription(LXD lxd);

        /// <summary>
        /// The pattern and the target directory are plain strings here, not FileInfo or
        /// DirectoryInfo objects as in most of these services.
        /// </summary>
        IList<string> ExportDataFilesFromRelatedLDP(IDevice device, string dataFileNamePattern, string targetDirectory);

        IDeviceDescription CreateDeviceDescription(LDP ldp);

        IDeviceModuleDescription CreateDeviceModuleDescription(LDP ldp);

        /// <summary>
        /// Unlike CreateDeviceModuleDescription, this returns a collection, so one LDP can yield
        /// several passive module descriptions.
        /// </summary>
        ReadOnlyCollection<IDeviceModuleDescription> CreatePassiveDeviceModuleDescriptions(LDP ldp);

        IApplicationDescription CreateApplicationDescription(LDP ldp);
    }
}
