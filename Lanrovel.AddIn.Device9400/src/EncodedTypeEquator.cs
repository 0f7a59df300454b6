/*
 * Classifies a context object by the prefix of the encoded type in its device description,
 * ignoring case.
 */
namespace Lanrovel.AddIn.Device9400
{
    using System;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// Tells 9400 devices (encoded type "E94...") and their power supply modules ("E94AP...") from
    /// the device description's encoded type.
    /// </summary>
    internal class EncodedTypeEquator
    {
        private const string Prefix9400 = "E94";
        private const string PrefixPowerSupplyModule = "E94AP";

        public bool Is9400(object context)
        {
            // A power supply module's prefix also begins with E94, so this returns true for those
            // modules too. Telling them apart needs Is9400PSModule.
            return EncodedTypeStartsWith(context, Prefix9400);
        }

        public bool Is9400PSModule(object context)
        {
            return EncodedTypeStartsWith(context, PrefixPowerSupplyModule);
        }

        private static bool EncodedTypeStartsWith(object context, string prefix)
        {
            var device = context as IDevice;
            if (device == null)
            {
                return false;
            }

            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            var encodedType = description?.Identity.EncodedType;
            // A context that is not a device, a missing description, or a null or empty encoded
            // type all give false.
            return !string.IsNullOrEmpty(encodedType) && encodedType.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
