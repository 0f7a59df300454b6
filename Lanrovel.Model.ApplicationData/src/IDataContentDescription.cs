/*
 * Read-only strings giving a version, a device type and the types of two module slots, a memory
 * module and a safety module.
 */
namespace Lanrovel.Model.ApplicationData
{
    using System;

    public interface IDataContentDescription
    {
        string Version { get; }

        string DeviceType { get; }
        string ModuleSlot1Type { get; }
        string ModuleSlot2Type { get; }
        string MemoryModuleType { get; }
        string SafetyModuleType { get; }
    }
}
