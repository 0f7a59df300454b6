using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using System;

namespace Lanrovel.AddIn.DeviceI500Base
{
    /// <summary>
    /// Represents a class which checks if a device is i500 or not by using its encoded type.
    /// </summary>
    public static class I500EncodedTypeEquator
    {
        // Fields ---------------------------------------------------------------------------------------------------------------------

        private static IDescriptionManager descriptionManager;

        private const string EncodedTypePrefixFori510 = "IOFW50";
        private const string EncodedTypePrefixFori550 = "IOFW51";
        private const string EncodedTypePrefixFori510Protec = "IOFW54";
        private const string EncodedTypePrefixFori550Protec = "IOFW55";

        // Methods -----------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gets a boolean value indicating whether the specified context is the i500 or its Protec devices.
        /// </summary>
        /// <param name="context">The context to check.</param>
        /// <returns>True if the specified context is a i500 or its Protec device.</returns>
        public static bool Isi500(object context)
        {
            // Any context that is not an IDevice, including null, returns false without consulting
            // the description manager.
            var device = context as IDevice;
            if (device == null)
            {
                return false;
            }

            // A description can be missing for a valid device, and that case is treated as not an
            // i500 rather than as an error.
            var description = DescriptionManager.GetDescription(device);
            if (description == null)
            {
                return false;
            }

            // The match is by prefix only and ignores case, so "iofw50..." matches as well. The
            // first four prefixes cover both the standard and the Protec codes, so every device
            // for which Isi500Protec returns true also passes here. The literal "i500"
            // additionally accepts codes that begin with the family name itself. A null
            // EncodedType or Identity would throw rather than return false.
            return description.Identity.EncodedType.StartsWith(EncodedTypePrefixFori510, StringComparison.OrdinalIgnoreCase) ||
                   description.Identity.EncodedType.StartsWith(EncodedTypePrefixFori550, StringComparison.OrdinalIgnoreCase) ||
                   description.Identity.EncodedType.StartsWith(EncodedTypePrefixFori510Protec, StringComparison.OrdinalIgnoreCase) ||
                   description.Identity.EncodedType.StartsWith(EncodedTypePrefixFori550Protec, StringComparison.OrdinalIgnoreCase) ||
                   description.Identity.EncodedType.StartsWith("i500", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets a boolean value indicating whether the specified context is the i500 Protec device.
        /// </summary>
        /// <param name="context">The context to check.</param>
        /// <returns>True if the specified context is a i500 Protec device.</returns>
        public static bool Isi500Protec(object context)
        {
            var device = context as IDevice;
            if (device == null)
            {
                return false;
            }

            var description = DescriptionManager.GetDescription(device);
            if (description == null)
            {
                return false;
            }

            // Only the two Protec prefixes are checked here, so a device matching the plain "i500"
            // literal or a standard prefix returns false.
            return description.Identity.EncodedType.StartsWith(EncodedTypePrefixFori510Protec, StringComparison.OrdinalIgnoreCase)
                   || description.Identity.EncodedType.StartsWith(EncodedTypePrefixFori550Protec, StringComparison.OrdinalIgnoreCase);
        }

        // Properties ------------------------------------------------------------------------------

        /// <summary>
        /// Gets the <see cref="IDescriptionManager"/> instance.
        /// </summary>
        public static IDescriptionManager DescriptionManager => descriptionManager ?? (descriptionManager = Engineering.SystemManager.GetService<IDescriptionManager>());
    }
}
