/*
 * An immutable record that pairs a device module with a slot name and an integer offset. All three
 * are fixed by the constructor because the setters are private.
 */
namespace Lanrovel.Adapters.Communication.Simulation
{
    public class DeviceModuleSlot
    {
        public DorsaVo.LXDDeviceModule Module { get; private set; }
        public string SlotName { get; private set; }
        public int Offset { get; private set; }
        public DeviceModuleSlot(DorsaVo.LXDDeviceModule lxdModule, string slotName, int offset)
        {
            this.Module = lxdModule;
            this.SlotName = slotName;
            this.Offset = offset;
        }
    }
}
