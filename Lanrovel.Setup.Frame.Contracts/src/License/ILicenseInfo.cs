using System;

namespace Lanrovel.Setup.Frame.Contracts.License
{
    /// <summary>
    /// Specifies the information of the license.
    /// </summary>
    public interface ILicenseInfo
    {
        /// <summary>
        /// Gets the company name.
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Gets the date of the installation (first time the license has been recognized).
        /// </summary>
        DateTime InstallationDate { get; }

        /// <summary>
        /// Gets the date of the last run of this product.
        /// </summary>
        DateTime LastStartDate { get; }

        /// <summary>
        /// Gets the license number.
        /// </summary>
        string LicenseNumber { get; }

        /// <summary>
        /// Gets the license state.
        /// </summary>
        LicenseState State { get; }

        /// <summary>
        /// Gets the test period in number of days.
        /// </summary>
        int TestPeriod { get; }

        /// <summary>
        /// Gets the user name.
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is readonly.
        /// </summary>
        bool IsReadonly { get; }
    }
}
