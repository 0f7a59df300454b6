using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The device, module, slot and application descriptions the program knows.
    /// </summary>
    [Service]
    public interface IDescriptionManager
    {
        void LoadDescriptionIndex();

        ReadOnlyCollection<IDeviceDescription> DeviceDescriptions { get; }

        ReadOnlyCollection<IApplicationDescription> ApplicationDescriptions { get; }

        ReadOnlyCollection<IDeviceModuleDescription> GetDeviceModuleDescriptions(IDeviceDescription deviceDescription);

        ReadOnlyCollection<ISlotDescription> GetSlotDescriptions(IDeviceDescription deviceDescription);

        void ResolvePreview(IDescription description);
    }
}
