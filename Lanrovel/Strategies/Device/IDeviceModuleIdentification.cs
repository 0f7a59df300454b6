using Lanrovel.Engineering;
using System;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// Identifies the modules in the slots of an online device.
    /// </summary>
    [Strategy]
    public interface IDeviceModuleIdentification
    {
        IConnection Connection { get; set; }
        bool IsInUse(ISlotDescription slotDescription);
        bool IsCompatible(ISlotDescription slotDescription, IDeviceModuleDescription deviceModuleDescription);
        Version ReadOnlineModuleVersion(ISlotDescription slotDescription);
    }
}
