/*
 * Decides whether a context object is an i400 device by looking up its description and testing the
 * encoded type against two prefixes, ignoring case. The description manager is resolved on first
 * use and cached in a static field shared by all callers.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.Devicei400
{
    public static class I400EncodedTypeEquator
    {
        private static IDescriptionManager descriptionManager;

        private const string encodedTypePrefixFori400 = "IOFW52";

        public static bool Isi400(object context)
        {
            var encodedType = context as IDevice;

            if (encodedType == null)
            {
                return false;
            }

            var description = DescriptionManager.GetDescription(encodedType);
            // A device without a description counts as not i400 instead of throwing.
            if (description == null)
            {
                return false;
            }
            
            // Either prefix is enough; for example "I400-X" matches the second one because case is
            // ignored.
            return description.Identity.EncodedType.
                StartsWith(encodedTypePrefixFori400, StringComparison.OrdinalIgnoreCase) || 
                description.Identity.EncodedType.StartsWith("i400", StringComparison.OrdinalIgnoreCase);
        }

        public static IDescriptionManager DescriptionManager
        {
            get
            {
                // If the service lookup returns null, nothing is cached and the next call tries
                // again.
                return descriptionManager ?? (descriptionManager = Engineering.SystemManager.GetService<IDescriptionManager>());
            }
        }
    }
}
