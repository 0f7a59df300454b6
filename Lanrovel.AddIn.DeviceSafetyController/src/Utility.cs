/*
 * Classifies a context object as a safety controller, a safety I/O device or a second safety I/O
 * variant. Each check looks up the device's description and tests, ignoring case, how the
 * identity's encoded type starts. Every check returns false when the context is not an IDevice,
 * when no description manager is registered, when the device has no description, or when the
 * encoded type is null or empty.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Engineering;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    public static class Utility
    {
        /// <summary>
        /// All five prefixes are eight characters long and differ, so an encoded type starts with
        /// at most one of them.
        /// </summary>
        public const string EncodedTypeControllerPrefix = "43005153";
        public const string EncodedTypeIOPrefix = "43000402";
        public const string EncodedTypeIOSDI6Prefix = "43001000";
        public const string EncodedTypeIOSDI6_SDO4Prefix = "43001004";
        public const string EncodedTypeIOSDI8_SDO2Prefix = "43000802";

        public static bool IsSafetyController(object context)
        {
            var device = context as IDevice;
            if (null == device)
            {
                return false;
            }
            var descProvider = SystemManager.GetService<IDescriptionManager>();
            if (null == descProvider)
            {
                return false;
            }
            var description = descProvider.GetDescription(device);
            if (null == description)
            {
                return false;
            }
            var encodedType = description.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }
            // For example, an encoded type starting "43005153" in any letter case yields true; one
            // starting "43000402" yields false here but true in IsSafetyIO.
            return encodedType.StartsWith(EncodedTypeControllerPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSafetyIO(object context)
        {
            var device = context as IDevice;
            if (null == device)
            {
                return false;
            }

            if (SystemManager.GetService<IDescriptionManager>() == null)
                return false;

            // The service is fetched a second time for this lookup instead of reusing the result
            // of the check above.
            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);

            if (null == description)
            {
                return false;
            }
            var encodedType = description.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }
            return encodedType.StartsWith(EncodedTypeIOPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSafetyIOVarient2(object context)
        {
            var device = context as IDevice;
            if (null == device)
            {
                return false;
            }

            if (SystemManager.GetService<IDescriptionManager>() == null)
                return false;

            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);

            if (null == description)
            {
                return false;
            }
            var encodedType = description.Identity.EncodedType;
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }
            // Any of the three prefixes qualifies. An encoded type starting "43001004" matches the
            // second, while IsSafetyIO rejects it because its fifth character differs from
            // "43000402".
            return encodedType.StartsWith(EncodedTypeIOSDI6Prefix, StringComparison.OrdinalIgnoreCase)
                || encodedType.StartsWith(EncodedTypeIOSDI6_SDO4Prefix, StringComparison.OrdinalIgnoreCase)
                || encodedType.StartsWith(EncodedTypeIOSDI8_SDO2Prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
