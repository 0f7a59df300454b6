/*
 * Chooses a strategy by testing an encoded type string against fixed prefixes in a fixed order,
 * and returns a new instance for the first match or null if none match. The device overload looks
 * up the encoded type through a description manager that is cached in a static field, while the
 * preview overload reads the preview's own EncodedType. Both overloads share the same prefix order
 * and the same mapping, including two prefixes that lead to the same strategy.
 */
namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
    using System;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Services.Device;

    /// <summary>The device strategy factory.</summary>
    internal static class LdaDeviceStrategyFactory
    {
        /// <summary>
        /// Prefixes are matched at the start of the encoded type and without regard to case.
        /// </summary>
        private const string EncodedTypePrefix9400 = "E94";
        private const string EncodedTypePrefix8400 = "E84";
        private const string EncodedTypePrefixI500 = "IOFW5";
        private const string EncodedTypePrefixI500Alternate = "i500";
        private const string EncodedTypePrefixI700 = "690700";
        private const string EncodedTypePrefixI900 = "1900";

        /// <summary>The description manager.</summary>
        private static IDescriptionManager descriptionManager;

        /// <summary>Gets the strategy.</summary>
        /// <param name="device">The device.</param>
        /// <returns>The deviceapplication strategy.</returns>
        public static LdaDeviceStrategyBase GetStrategy(IDevice device)
        {
            // Checks run in this order and the first match wins, so an encoded type that starts
            // with more than one prefix gets the earlier strategy.
            if (IsTypeOf(device, EncodedTypePrefix9400))
            {
                return new LdaDeviceStrategy9400();
            }

            if (IsTypeOf(device, EncodedTypePrefix8400))
            {
                return new LdaDeviceStrategy8400();
            }

            // Either prefix selects LdaDeviceStrategyi500.
            if (IsTypeOf(device, EncodedTypePrefixI500) || IsTypeOf(device, EncodedTypePrefixI500Alternate))
            {
                return new LdaDeviceStrategyi500();
            }

            if (IsTypeOf(device, EncodedTypePrefixI700))
            {
                return new LdaDeviceStrategyi700();
            }

            if (IsTypeOf(device, EncodedTypePrefixI900))
            {
                return new LdaDeviceStrategyi900();
            }

            // Null covers an unmatched type as well as a null device, a missing description or an
            // empty encoded type.
            return null;
        }

        public static LdaDeviceStrategyBase GetStrategy(IDeviceApplicationPreview deviceApplicationPreview)
        {
            if (IsTypeOf(deviceApplicationPreview, EncodedTypePrefix9400))
            {
                return new LdaDeviceStrategy9400();
            }

            if (IsTypeOf(deviceApplicationPreview, EncodedTypePrefix8400))
            {
                return new LdaDeviceStrategy8400();
            }

            if (IsTypeOf(deviceApplicationPreview, EncodedTypePrefixI500) || IsTypeOf(deviceApplicationPreview, EncodedTypePrefixI500Alternate))
            {
                return new LdaDeviceStrategyi500();
            }

            if (IsTypeOf(deviceApplicationPreview, EncodedTypePrefixI700))
            {
                return new LdaDeviceStrategyi700();
            }

            if (IsTypeOf(deviceApplicationPreview, EncodedTypePrefixI900))
            {
                return new LdaDeviceStrategyi900();
            }

            return null;
        }

        /// <summary>
        /// Determines whether this instance is type of the specified encoded type prefix.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="encodedTypePrefix">The encoded type prefix.</param>
        /// <returns>True if the device is of type; otherwise; false.</returns>
        private static bool IsTypeOf(IDevice device, string encodedTypePrefix)
        {
            // Every failure path gives false, so GetStrategy falls through every prefix and
            // returns null.
            if (device == null)
            {
                return false;
            }

            var description = DescriptionManager.GetDescription(device);
            if (description == null)
            {
                return false;
            }

            var encodedType = description.Identity.EncodedType;

            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }

            // OrdinalIgnoreCase means "e84x" matches the prefix "E84".
            return encodedType.StartsWith(encodedTypePrefix, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsTypeOf(IDeviceApplicationPreview preview, string encodedTypePrefix)
        {
            if (preview == null)
            {
                return false;
            }

            // No description lookup here; the preview's EncodedType is used directly.
            return preview.EncodedType.StartsWith(encodedTypePrefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the description manager.
        /// </summary>
        /// <value>The description manager.</value>
        private static IDescriptionManager DescriptionManager
        {
            get
            {
                // The static cache is shared by all calls; the service is fetched the first time a
                // device overload needs it.
                return descriptionManager ?? (descriptionManager = SystemManager.GetService<IDescriptionManager>());
            }
        }
    }
}
