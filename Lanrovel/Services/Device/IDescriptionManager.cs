/*
 * After LoadDescriptionIndex, the device and application descriptions are listed. Each project
 * element is matched to its description, and per device description its module and slot
 * descriptions are listed.
 */
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Indexes the device, device module and application descriptions (.ldp) and gives the description of a project element.
    /// </summary>
    [Service]
    public interface IDescriptionManager
    {
        void LoadDescriptionIndex();

        ReadOnlyCollection<IDeviceDescription> DeviceDescriptions { get; }

        ReadOnlyCollection<IApplicationDescription> ApplicationDescriptions { get; }

        /// <summary>
        /// Overloaded for devices, device modules and applications, each giving the matching
        /// description type.
        /// </summary>
        IDeviceDescription GetDescription(IDevice device);

        IDeviceModuleDescription GetDescription(IDeviceModule deviceModule);

        IApplicationDescription GetDescription(IApplication application);

        ReadOnlyCollection<IDeviceModuleDescription> GetDeviceModuleDescriptions(IDeviceDescription deviceDescription);

        ReadOnlyCollection<ISlotDescription> GetSlotDescriptions(IDeviceDescription deviceDescription);

        /// <summary>
        /// Returns nothing, so its effect stays with the description passed in or with this
        /// manager.
        /// </summary>
        void ResolvePreview(IDescription description);

        /// <summary>
        /// Gives the file of any description, not only of a device description, despite the
        /// parameter name.
        /// </summary>
        FileInfo GetDescriptionFile(IDescription deviceDescription);
    }
}
