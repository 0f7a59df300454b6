/*
 * Lookups link device, slot and module in both directions, so code holding one of them can reach
 * the others by chaining the calls.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The modules and slots of the project's devices.
    /// </summary>
    [Service]
    public interface IDeviceModuleManager
    {
        ReadOnlyCollection<IDeviceModule> GetDeviceModules(IDevice device);

        IDeviceModule GetDeviceModule(ISlot slot);

        ReadOnlyCollection<ISlot> GetSlots(IDevice device);

        ISlot GetSlot(IDevice device, string id);

        ISlot GetSlot(IDeviceModule deviceModule);

        IDevice GetDevice(IDeviceModule deviceModule);

        /// <summary>
        /// The description can come from ILxdDescriptionManager.CreateDeviceModuleDescription,
        /// which builds one from an LDP.
        /// </summary>
        IDeviceModule InsertDeviceModule(IDeviceModuleDescription description, ISlot slot);
    }
}
