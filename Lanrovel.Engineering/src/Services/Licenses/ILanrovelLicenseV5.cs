/*
 * Declares the license service contract and the LicenseNumberFormat enum that classifies license
 * numbers. The service covers four concerns: product title and text strings keyed by ProductState,
 * the registered full license (check, read, create, register, remove, and level and type lookup),
 * the trial license (create, register, key and remaining days), and the store set through
 * RegisterLicenseStore. License numbers are always passed without separators. The LicenseData
 * returned by EncryptLicenseNumber is the input IsLicenseValid takes, and the conversion-tag and
 * removal members share their names with those of ILicenseStore.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Licenses;

// ReSharper disable once CheckNamespace
namespace Lanrovel.Services.Licenses
{
    /// <summary>
    /// Enumeration of all file format types.
    /// </summary>
    internal enum LicenseNumberFormat
    {
        /// <summary>
        /// No file format.
        /// </summary>
        None,

        /// <summary>
        /// EASY file format.
        /// </summary>
        EASYFormat,

        /// <summary>
        /// Engineer file format.
        /// </summary>
        EngineerFormat,
    }

    /// <summary>
    /// Defines all functions for license handling.
    /// </summary>
    [ComponentInterface]
    internal interface ILicenseService
    {
        /// <summary>
        /// Gets the application title for the product.
        /// </summary>
        /// <param name="productTitle">The title of the product.</param>
        /// <param name="productVersion">The version of the product.</param>
        /// <param name="productState">The state of the product.</param>
        /// <returns>The application title.</returns>
        string GetApplicationTitle(string productTitle, Version productVersion, ProductState productState);

        /// <summary>
        /// Gets the application text for the product.
        /// </summary>
        /// <param name="productTitle">The title of the product.</param>
        /// <param name="productVersion">The version of the product.</param>
        /// <param name="productState">The state of the product.</param>
        /// <returns>The application text.</returns>
        string GetApplicationText(string productTitle, Version productVersion, ProductState productState);

        /// <summary>
        /// Gets the license description for the product state.
        /// </summary>
        /// <param name="productState">The state of the product.</param>
        /// <returns>The license description.</returns>
        string GetLicenseDescription(ProductState productState);

        #region Registered license validations

        /// <summary>
        /// Gets a value indicating whether this software product has a license registration.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this software product has a license registration; otherwise, <c>false</c>.
        /// </value>
        bool HasLicenseRegistration { get; }

        /// <summary>
        /// Determines whether the registered license has at least the given license level for the current product.
        /// </summary>
        /// <param name="level">The minimum license level.</param>
        /// <returns>
        ///   <c>true</c> if the registered license has at least the given license level; otherwise, <c>false</c>.
        /// </returns>
        bool HasLicense(LicenseLevel level);

        /// <summary>
        /// Reads the registered license.
        /// </summary>
        /// <returns>The registered license or null if no license has been registered.</returns>
        ILicense ReadLicense();

        /// <summary>
        /// Creates a license instance out from a license number.
        /// </summary>
        /// <param name="licenseNumber">License number without separators.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <returns>The created license.</returns>
        ILicense CreateLicense(string licenseNumber, string userName, string companyName);

        /// <summary>
        /// Registers the license.
        /// </summary>
        /// <param name="licenseNumber">License number without separators.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="companyName">Name of the company.</param>
        void RegisterLicense(string licenseNumber, string userName, string companyName);

        /// <summary>
        /// Registers the license.
        /// </summary>
        /// <param name="licenseNumber">License number without separators.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="installDate">The installation date.</param>
        void RegisterLicense(string licenseNumber, string userName, string companyName, DateTime installDate);

        /// <summary>
        /// Registers the license.
        /// </summary>
        /// <param name="licenseNumber">License number without separators.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <param name="installDate">The installation date.</param>
        void RegisterLicense(string licenseNumber, string userName, string companyName, DateTime installDate, bool isConverted);

        /// <summary>
        /// Takes no argument, like ILicenseStore.RemoveLicense, so it addresses the one registered
        /// license; HasLicenseRegistration and ReadLicense report the state afterwards.
        /// </summary>
        void RemoveLicense();

        /// <summary>
        /// Gets the license level.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <returns>License level of the license.</returns>
        LicenseLevel GetLicenseLevel(ILicense license);

        /// <summary>
        /// Takes a LicenseLevel value, and since aliases such as Admin, Standard and High all equal
        /// Advanced, and Free and Demo equal None, the returned name can depend only on the numeric
        /// level, never on which alias the caller wrote.
        /// </summary>
        string GetLicenseLevelName(LicenseLevel level);

        /// <summary>
        /// Returns a LicenseType, whose aliases EngineeringWorkstation, CompanyLicense,
        /// Distribution and Demo equal Single, Company, Buyout and None, so comparing the result
        /// against either name gives the same outcome.
        /// </summary>
        LicenseType GetLicenseType(ILicense license);

        /// <summary>
        /// Unlike GetLicenseLevelName, this takes the license itself rather than an enum value, so
        /// a caller holding only a LicenseType cannot use it.
        /// </summary>
        string GetLicenseTypeName(ILicense license);

        /// <summary>
        /// The result is one of None, EASYFormat or EngineerFormat; pass the number without
        /// separators, as the registration members take it.
        /// </summary>
        LicenseNumberFormat GetLicenseNumberFormat(string licenseNumber);

        /// <summary>
        /// Gives a plain yes or no for the same kind of input GetLicenseNumberFormat classifies, so
        /// it does not say which format matched.
        /// </summary>
        bool IsLicenseNumberValid(string licenseNumber);

        /// <summary>
        /// Creates the test license.
        /// </summary>
        /// <param name="testPeriod">The test period in days. Be aware that the first day is the installation date.</param>
        /// <returns>The test license.</returns>
        ITestLicense CreateTestLicense(int testPeriod);

        /// <summary>
        /// Creates the test license.
        /// </summary>
        /// <param name="testPeriod">The test period in days. Be aware that the first day is the installation date.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="companyName">Name of the company.</param>
        /// <returns>The test license.</returns>
        ITestLicense CreateTestLicense(int testPeriod, string userName, string companyName);

        /// <summary>
        /// Registers the test license.
        /// </summary>
        /// <param name="testLicense">The test license.</param>
        void RegisterTestLicense(ITestLicense testLicense);

        /// <summary>
        /// Gets the test license encrypted information.
        /// </summary>
        /// <param name="testLicense">The test license.</param>
        /// <returns>A string with encrypted test license informations.</returns>
        string GetTestLicenseKey(ITestLicense testLicense);

        /// <summary>
        /// Gets a value indicating whether a test license is registered.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if a test license is registered; otherwise, <c>false</c>.
        /// </value>
        bool IsTestLicenseRegistered { get; }

        /// <summary>
        /// Gets the registered test license.
        /// </summary>
        /// <value>The test license.</value>
        ITestLicense RegisteredTestLicense { get; }

        /// <summary>
        /// Gets the remaining test days.
        /// </summary>
        /// <value>The remaining test days.</value>
        int RemainingTestDays { get; }

        /// <summary>
        /// Gets the remaining test days from a test license.
        /// </summary>
        /// <param name="testLicense"></param>
        /// <returns>Remaining days are calculated from a test license</returns>
        int GetRemainingTestDaysFromLicense(ITestLicense testLicense);

        /// <summary>
        /// Registers a store to load the license information from.
        /// </summary>
        /// <param name="store">The store.</param>
        /// <remarks>If you want to register a new store you have to apply a license again</remarks>
        void RegisterLicenseStore(ILicenseStore store);
        #endregion

        /// <summary>
        /// Encrypts the license number.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <returns>Object with encrypted values for license level and type.</returns>
        LicenseData EncryptLicenseNumber(string licenseNumber);

        /// <summary>
        /// Determines whether the license is valid or not.
        /// </summary>
        /// <param name="licenseData">Object with encrypted values for license level and type.</param>
        /// <returns>license is valid or not</returns>
        bool IsLicenseValid(LicenseData licenseData);

        /// <summary>
        /// Typed as FileInfo, so callers can test Exists or open the file without building a path
        /// first.
        /// </summary>
        FileInfo SoftwareLicensingTermsFile { get; }

        /// <summary>
        /// Read-only here, mirroring ILicenseStore.LicenseTaggedAsConverted; on this interface the
        /// five-argument RegisterLicense with isConverted and ClearConversionTag are the other
        /// members touching the same tag.
        /// </summary>
        bool LicenseTaggedAsConverted { get; }

        /// <summary>
        /// Takes no value, unlike ILicenseStore.SetConversionTag(bool), so through this service the
        /// tag can only be cleared; the only member here that accepts a conversion flag is the
        /// five-argument RegisterLicense.
        /// </summary>
        void ClearConversionTag();
    }
}
