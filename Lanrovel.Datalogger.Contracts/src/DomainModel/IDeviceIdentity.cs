/*
 * Describes a device's identity: its hardware type, firmware version and the identities of its
 * modules, plus a settable system name and a read-only PdbId.
 */
using System.Collections.Generic;

namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public interface IDeviceIdentity
    {
        string HardwareType { get; }
        string FirmwareVersion { get; }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        List<ModuleIdentity> ModuleIdentities { get; }

        bool ContainsModule(string moduleHardwareType);

        bool Equals(object value);

        string DeviceSystemName { get; set; }

        string PdbId { get; }
    }
}
