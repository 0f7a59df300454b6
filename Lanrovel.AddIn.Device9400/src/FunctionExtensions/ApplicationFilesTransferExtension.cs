/*
 * Reports the device's application file transfer properties: it offers no application credit, and
 * asks for a Profinet name check only when one of the device's modules has a matching encoded
 * type.
 */
namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.Engineering;
    using Lanrovel.FunctionExtensions.LFilesTransfer;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// Application files transfer extension for the device.
    /// </summary>
    internal class ApplicationFilesTransferExtension : IApplicationFilesTransferExtension
    {
        public IDevice Device { get; set; }

        public object Context { get; set; }

        public bool HasApplicationCredit
        {
            get { return false; }
        }

        public uint AvailableApplicationCredit
        {
            get
            {
                return 0;
            }
        }

        /// <inheritdoc />
        public bool ProfinetNameCheckRequired
        {
            get
            {
                // Both services are looked up on every read of this property; without a module
                // manager, no name check is required.
                var lxdManager = SystemManager.GetService<ILxdDescriptionManager>();
                var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
                if (moduleManager == null)
                {
                    return false;
                }

                foreach (var module in moduleManager.GetDeviceModules(this.Device))
                {
                    var lxd = lxdManager.GetLxd(module);

                    var encodedType = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
                    // Matches an encoded type of at least eight characters that starts with "E94"
                    // in any letter case and has an upper-case "R" at index 7; the length test
                    // keeps Substring(7, 1) in range. The first matching module ends the search
                    // with true.
                    if (!string.IsNullOrEmpty(encodedType) && encodedType.Length >= 8 &&
                        encodedType.StartsWith("E94", System.StringComparison.OrdinalIgnoreCase) &&
                        string.CompareOrdinal("R", encodedType.Substring(7, 1)) == 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
