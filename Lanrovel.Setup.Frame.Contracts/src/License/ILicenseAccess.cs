using System.Collections.Generic;

namespace Lanrovel.Setup.Frame.Contracts.License
{
    /// <summary>
    /// Provides access and verification operations to an license info.
    /// </summary>
    public interface ILicenseAccess
    {
        /// <summary>
        /// Indicates that a test license for the installer is registered and still valid.
        /// <returns><see cref="bool"/></returns>
        /// </summary>
        bool IsTestLicenseRegistered { get; }

        /// <summary>
        /// Gets the remaining test days of the registered test license. If no license is registered <c>0</c> is
        /// returned.
        /// <returns><see cref="int"/></returns>
        /// </summary>
        int RemainingTestDays { get; }

        /// <summary>
        /// Gets a value indicating whether this inctance is readonly.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Creates a new license info.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="companyName">The company name.</param>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="isTest">Indicates the test flag.</param>
        /// <returns>The new license info.</returns>
        ILicenseInfo CreateLicense(string userName, string companyName, string licenseNumber, bool isTest);

        /// <summary>
        /// Gets a describing label depending on the state of the specified license.
        /// </summary>
        /// <param name="info">The license info to determine the description for.</param>
        /// <returns>A suitable description.</returns>
        LicenseDescription GetLicenseDescription(ILicenseInfo info);

        /// <summary>
        /// Validates the specified license number.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        LicenseNumberValidationResult ValidateLicenseNumber(string licenseNumber);

        /// <summary>
        /// Determines whether the specified license is sufficient for the current set of setup package.
        /// </summary>
        /// <param name="license">The license info to determine the sufficiency for.</param>
        /// <returns><see cref="bool"/></returns>
        bool IsLicenseSufficientForPackages(ILicenseInfo license, IEnumerable<IPackage> packages);

        /// <summary>
        /// Reads the license file.
        /// </summary>
        /// <returns><see cref="ILicenseInfo"/></returns>
        ILicenseInfo Read();

        /// <summary>
        /// Registers the license info with the setup instance in the system file.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <returns>The registered license.</returns>
        ILicenseInfo Register(ILicenseInfo license);

        /// <summary>
        /// Removes the current license registration.
        /// </summary>
        void Remove();
    }
}
