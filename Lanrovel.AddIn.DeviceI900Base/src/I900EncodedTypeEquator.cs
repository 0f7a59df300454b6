using Lanrovel.Services.Device;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;


namespace Lanrovel.AddIn.DeviceI900Base
{
    /// <summary>
    /// Provides methods for checking of i900 and i900 Extended Safety device types
    /// </summary>
    public static class I900EncodedTypeEquator
    {
        private static IDescriptionManager descriptionManager;
        private const string EncodedTypePrefixForI900 = "1900";
        /// <summary>
        /// This prefix begins with the i900 prefix, so every Extended Safety type also makes IsI900
        /// return true. Callers wanting to tell the two apart must test IsI900ExtendedSafety first.
        /// </summary>
        private const string EncodedTypePrefixForI900ExtendedSafety = "1900#11";

        /// <summary>
        /// Checks the passed context for i900 EncodedType
        /// </summary>
        /// <param name="context">Context to be checked</param>
        /// <returns>True if encoded type is identified as i900 for the passed context</returns>
        public static bool IsI900(this object context)
        {
            string encodedType = GetEncodedType(context);

            //Return false if the passed context is not valid
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }
            // The comparison ignores case, so "1900abc" and "1900ABC" both match.
            return encodedType.StartsWith(EncodedTypePrefixForI900, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks the passed context for i900 - Extended Safety EncodedType
        /// </summary>
        /// <param name="context">Context to be checked</param>
        /// <returns>True if encoded type is identified as i900 - Extended Safety for the passed context</returns>
        public static bool IsI900ExtendedSafety(this object context)
        {
            string encodedType = GetEncodedType(context);

            //Return false if the passed context is not valid
            if (string.IsNullOrEmpty(encodedType))
            {
                return false;
            }
            return encodedType.StartsWith(EncodedTypePrefixForI900ExtendedSafety, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the description manager service
        /// </summary>
        public static IDescriptionManager DescriptionManager
        {
            // The service is looked up on first access and cached. A null result is not cached, so
            // the lookup runs again on the next access.
            get { return descriptionManager ?? (descriptionManager = SystemManager.GetService<IDescriptionManager>()); }
        }

        private static string GetEncodedType(object context)
        {
            //Get the encoded type from context
            IDevice device = context as IDevice;
            string encodedType = null;
            if (device != null)
            {
                IDeviceDescription description = DescriptionManager.GetDescription(device);
                if (description != null && (description.Identity != null))
                    encodedType = description.Identity.EncodedType;
            }
            // If the context implements both interfaces, the application preview's encoded type
            // replaces the one read from the device description.
            IDeviceApplicationPreview deviceApp = context as IDeviceApplicationPreview;
            if (deviceApp != null)
                encodedType = deviceApp.EncodedType;

            // A null context, an unrecognised type, or a device without a description or identity
            // all yield null, which both public checks turn into false.
            return encodedType;
        }
    }
}
