/*
 * Answers feature questions from the license level that the injected license service reports:
 * Advanced or higher allows any number of devices and saving offline devices, and anything below
 * allows one device and no saving. StartUp fills the [Dependency] service through InjectServices
 * only when the system manager is already initialised.
 */
using System;

using Lanrovel.Engineering;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.Licenses;
using Unity;

namespace Lanrovel.Implementations.Licenses
{
    [Lifetime]
    internal class LicenseFeatureSet : IDeviceLicenseOptions, ILicensedFeatures, IStartable
    {
        [Dependency]
        public ILicenseService LicenseManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Number of online devices depending by license level
        /// </summary>
        public int NumberOfAllowedDevices
        {
            // Int32.MaxValue serves as "no limit"; every level below Advanced gets exactly 1.
            get
            {
                // no online devices if only base license level
                if (LicenseManager.HasLicense(LicenseLevel.Advanced))
                    return Int32.MaxValue;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Does the application allow to save offline devices ?
        /// </summary>
        public bool CanSaveOfflineDevices
        {
            get
            {
                // Uses the same HasLicense check as NumberOfAllowedDevices, so the two answers
                // always change together.
                return LicenseManager.HasLicense(LicenseLevel.Advanced);
            }
        }

        /// <summary>
        /// Initializes the license coupling.
        /// </summary>
        public void StartUp()
        {
            // Try to inject the license manager service
            if (SystemManager.IsInitialized)
                SystemManager.InjectServices(this);
        }
    }
}
