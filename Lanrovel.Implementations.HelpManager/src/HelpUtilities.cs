namespace Lanrovel.Implementations.HelpManager.Utilities
{
    using System.Globalization;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;

    /// <summary>
    /// Contains common Help utilities.
    /// </summary>
    internal static class HelpUtilities
    {
        /// <summary>
        /// Gets the topic identifier from parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// The topic id.
        /// </returns>
        public static int GetTopicIdFromParameter(IParameter parameter)
        {
            var indexParameter = parameter as IIndexParameter;
            if (indexParameter != null)
            {
                // A non-empty TId overrides the index as the topic id.
                if (!string.IsNullOrEmpty(indexParameter.TId))
                {
                    // Throws FormatException when TId is set but not a whole number.
                    return int.Parse(indexParameter.TId, CultureInfo.InvariantCulture);
                }

                return indexParameter.Index;
            }

            var codeParameter = parameter as ICodeParameter;
            if (codeParameter != null)
            {
                return codeParameter.Code;
            }

            // Parameters that are neither index nor code parameters get topic 0, meaning no topic.
            return 0;
        }

        /// <summary>
        /// Gets the type of the enc.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>encoded type</returns>
        public static string GetEncodedType(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // Throws if there is no description, since Identity is read without a null check.
            var description = descriptionManager.GetDescription(device);

            return description.Identity.EncodedType;
        }

        /// <summary>
        /// Gets the type of the enc.
        /// </summary>
        /// <param name="deviceModule">The device module.</param>
        /// <returns>encoded type</returns>
        public static string GetEncodedType(IDeviceModule deviceModule)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            var description = descriptionManager.GetDescription(deviceModule);

            return description.Identity.EncodedType;
        }
    }
}
