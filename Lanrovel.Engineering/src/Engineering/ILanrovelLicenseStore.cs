/*
 * Declares the error flags for a license store's connections file and the contracts for storing
 * licenses, reading device limits and converting license files. ILicenseStore pairs reads with
 * writes: full licenses through ReadLicense and WriteLicense, test licenses either as an
 * ITestLicense or as a raw string, plus legacy reads and a conversion tag. ConnectionFileErrors
 * uses powers of two, so one value can report several failures at once, for example 2 | 4 = 6 for
 * a missing and a malformed file, and None (0) means no bit is set.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Licenses;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Enumeration of all possible license store errors.
    /// </summary>
    [System.Flags]
    internal enum ConnectionFileErrors
    {
        /// <summary>
        /// No error.
        /// </summary>
        None = 0,

        /// <summary>
        /// The connections file is not defined.
        /// </summary>
        ConnectionsFileNotDefined = 1,

        /// <summary>
        /// The connections file does not exist.
        /// </summary>
        ConnectionsFileNotExist = 2,

        /// <summary>
        /// The connection file has an invalid format.
        /// </summary>
        ConnectionsFileInvalidFormat = 4,

        /// <summary>
        /// The connection file has an error while loading.
        /// </summary>
        ConnectionsFileLoadingError = 8,

        /// <summary>
        /// The connection is invalid.
        /// </summary>
        ConnectionInvalid = 16
    }
}

namespace Lanrovel.Services.Licenses
{
    /// <summary>
    /// Definition of a license store.
    /// </summary>
    internal interface ILicenseStore
    {
        /// <summary>
        /// Determines whether a license is registered.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if a license is registered; otherwise, <c>false</c>.
        /// </value>
        bool HasLicenseRegistration { get; }

        /// <summary>
        /// Reads the license from the license store if anyone is registered.
        /// </summary>
        /// <returns>Instance of the license.</returns>
        ILicense ReadLicense();

        /// <summary>
        /// Gets the license state from a legacy license.
        /// </summary>
        /// <returns>License state.</returns>
        ILicense ReadLegacyLicense();

        /// <summary>
        /// Reads the legacy licenses from the license stores.
        /// </summary>
        /// <returns>Enumeration of legacy licenses.</returns>
        IEnumerable<ILicense> ReadLegacyLicenses();

        /// <summary>
        /// Writes the specified license into the license store.
        /// </summary>
        /// <param name="license">The license.</param>
        void WriteLicense(ILicense license);

        /// <summary>
        /// Writes the specified test license into license store.
        /// </summary>
        /// <param name="testLicense">The test license.</param>
        void WriteTestLicense(ITestLicense testLicense);

        /// <summary>
        /// Takes no argument, so it acts on the one registered license whose presence
        /// HasLicenseRegistration reports.
        /// </summary>
        void RemoveLicense();

        /// <summary>
        /// Gets the test license.
        /// </summary>
        /// <returns>The test license or null if no license value is stored.</returns>
        string ReadTestLicenseValue();

        /// <summary>
        /// Write side of ReadTestLicenseValue, which returns null when nothing is stored;
        /// WriteTestLicense takes a structured ITestLicense instead of this raw string.
        /// </summary>
        void WriteTestLicenseValue(string value);

        bool LicenseTaggedAsConverted { get; }

        /// <summary>
        /// Takes a bool, so the same call can set or clear the tag that LicenseTaggedAsConverted
        /// reports.
        /// </summary>
        void SetConversionTag(bool value);
    }

    /// <summary>
    /// Exposes only getters, a device count and a save flag, so callers can read these limits but
    /// never change them.
    /// </summary>
    [ComponentInterface]
    internal interface IDeviceLicenseOptions
    {
        int NumberOfAllowedDevices { get; }

        bool CanSaveOfflineDevices { get; }
    }

    /// <summary>
    /// Definition of an encrypted file system license.
    /// </summary>
    [ComponentInterface]
    internal interface ILicenseFileConverter
    {
        /// <summary>
        /// Encrypts the license file of an never version to an encrypted format of an 14 version.
        /// </summary>
        /// <param name="licensesFile">System file path of never license file.</param>
        /// <param name="encryptedFile">System file path of 14 version license file.</param>
        void EncryptLicensesFile(System.IO.FileInfo licensesFile, System.IO.FileInfo encryptedFile);

        /// <summary>
        /// Single-file form of the conversion; unlike EncryptLicensesFile it names no target file.
        /// </summary>
        void Convert(System.IO.FileInfo licensesFile);
    }
}
