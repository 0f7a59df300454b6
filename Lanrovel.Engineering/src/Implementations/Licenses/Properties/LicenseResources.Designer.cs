namespace Lanrovel.Implementations.Licenses.Properties
{
    /// <summary>
    /// The texts of the licence service, read from LicenseResources.resx.
    /// </summary>
    internal static class LicenseResources
    {
        private static readonly global::System.Resources.ResourceManager ResourceManager =
            new global::System.Resources.ResourceManager("Lanrovel.Implementations.Licenses.Properties.LicenseResources", typeof(LicenseResources).Assembly);

        /// <summary>
        ///   Looks up a localized string similar to Unknown license type ({0}).
        /// </summary>
        internal static string UnknownLicenseType => ResourceManager.GetString("UnknownLicenseType");
    }
}
