/*
 * Decides which license a workstation holds and describes it for display. GetLicenseNumberFormat
 * sorts numbers into a 16-character grouped kind, an 8-digit kind, or none. The 8-digit kind is
 * checked arithmetically, the grouped kind is taken apart by NativeLicenseMethods, and the black
 * list overrides both. Registrations, test license values and the conversion tag all live in one
 * ILicenseStore, the registry store unless RegisterLicenseStore replaces it. Test license values
 * are decrypted with the user and company names of the stored registration, which WriteTestLicense
 * writes alongside them. HasLicense accepts any unexpired test license regardless of level, and
 * the title and description methods build on these results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;

using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Implementations.Licenses.Model;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.Licenses;
using Lanrovel.SystemManagement.Utilities;

namespace Lanrovel.Implementations.Licenses
{
    /// <summary>
    /// The license manager is responsible to check License values from Registry.
    /// </summary>
    /// <remarks>
    /// <see cref="ILicenseService"/>
    /// </remarks>
    [Lifetime]
    internal class LicenseService : ILicenseManager, IStartable
    {
        // Constants

        /// <summary>
        /// Defines the control value, which is stored in the license blob using BlowFish encryption algorithm.
        /// </summary>
        private const byte BlowFishControlValue = 90;

        /// <summary>
        /// Defines the version of the Blowfish Encryption that the License Blob is based upon
        /// </summary>
        private const byte LicenseVersionPcTools = 2;

        /// <summary>
        /// Returned by GetLicenseLevelName for the Ultimate level only.
        /// </summary>
        private const string UltimateLevelName = "PLC Designer 3.x / Engineer HighLevel 2.x";

        /// <summary>
        /// A file with this name next to the assembly makes both title methods return the bare
        /// product title; only the file's existence is checked.
        /// </summary>
        private const string SuppressVersionInfoFileName = "SuppressVersionInfo";

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseService"/> class.
        /// </summary>
        public LicenseService()
        {
            this.tracing = SystemManager.GetTracing(this);
            this.licenseStore = new RegistryLicenseStore();
            // The black list is created once here and is never replaced, while the store can be
            // swapped later through RegisterLicenseStore.
            this.blackList = new LicenseNumberRegistry();
        }

        /// <summary>
        /// Gets the application title for the specific product (product and license information).
        /// </summary>
        /// <param name="productTitle">The product title.</param>
        /// <param name="productVersion">The product version.</param>
        /// <param name="productState">State of the product.</param>
        /// <returns>A title text for the main window caption.</returns>
        public string GetApplicationTitle(string productTitle, Version productVersion, ProductState productState)
        {
            tracing.EnterService(productTitle, productVersion, productState);

            string result;
            // When suppressed, neither the version nor the license description is added.
            if (this.SuppressVersionInfo)
            {
                result = productTitle;
            }
            else
            { 
                StringBuilder appTitleBuffer = new StringBuilder(GetApplicationText(productTitle, productVersion, productState));
                string licenseDescription = GetLicenseDescription(productState);
                if (!string.IsNullOrEmpty(licenseDescription))
                    appTitleBuffer.AppendFormat(CultureInfo.InvariantCulture, " ({0})", licenseDescription);

                result = appTitleBuffer.ToString();
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Gets the description of the application (product and license information).
        /// </summary>
        /// <param name="productTitle">The product title.</param>
        /// <param name="productVersion">The product version.</param>
        /// <param name="productState">State of the product.</param>
        /// <returns>A description text of the product and license.</returns>
        public string GetApplicationText(string productTitle, Version productVersion, ProductState productState)
        {
            tracing.EnterService(productTitle, productVersion, productState);

            string result;
            if (this.SuppressVersionInfo)
            {
                result = productTitle;
            }
            else
            { 
                Version version = productVersion;
                try
                {
                    if ((productVersion != null) && (productState == ProductState.Product))
                    {
                        int buildVersion = productVersion.Build > 0 ? productVersion.Build : 0;
                        version = new Version(productVersion.Major, productVersion.Minor, buildVersion, 0);
                    }

                    var buffer = new StringBuilder(productTitle);
                    if (version != null)
                    {
                        buffer.AppendFormat(CultureInfo.InvariantCulture, " V{0}", version);
                        if (version.Build > 0)
                            buffer.AppendFormat(CultureInfo.InvariantCulture, " SP{0}", version.Build);
                    }

                    result = buffer.ToString();
                }
                catch
                {
                    // Any exception while formatting yields the title followed by " V-.-" instead
                    // of failing.
                    result = string.Format(CultureInfo.InvariantCulture, "{0} V-.-", productTitle);
                }
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Get the description of license state for specified product state.
        /// </summary>
        /// <param name="productState"></param>
        /// <returns>A description text for license state.</returns>
        public string GetLicenseDescription(ProductState productState)
        {
            tracing.EnterService(productState);

            string result;
            try
            {
                StringBuilder buffer = new StringBuilder();
                // Base license is not contained in display
                if (productState != ProductState.Product)
                {
                    // The state is written by its enum member name.
                    buffer.Append(productState);
                }

                // An expired test license stops here, so only the state name is shown, without any
                // license type name.
                if (this.IsTestLicenseRegistered && (this.RemainingTestDays == 0))
                {
                    result = buffer.ToString();
                }
                else
                {
                    ILicense license = ReadLicense();

                    LicenseType licenseType = this.GetLicenseType(license);
                    // Single, Company, Multiple and Buyout are never named in the description.
                    // Every other type, including None, goes to GetLicenseTypeName, which is how
                    // "Test license" or a Manufacturer name can appear.
                    if (licenseType != LicenseType.Single &&
                        licenseType != LicenseType.Company &&
                        licenseType != LicenseType.Multiple &&
                        licenseType != LicenseType.Buyout)
                    {
                        string licenseTypeName = this.GetLicenseTypeName(license);
                        if (!String.IsNullOrEmpty(licenseTypeName))
                        {
                            // " - " separates the state name from the type name only when both are
                            // present.
                            if (buffer.Length > 0)
                                buffer.Append(" - ");
                            buffer.Append(licenseTypeName);
                        }
                    }
                    result = buffer.ToString();
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a store read error or a failed cast in ReadLicense, yields
                // an empty description so the title can still be built.
                tracing.Exception(e);
                result = String.Empty;
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Gets whether a license registration exists.
        /// </summary>
        /// <value>Weather the license registration exists.</value>
        /// <remarks>This property returns the same value independent of install test license.</remarks>
        public bool HasLicenseRegistration
        {
            get
            {
                return licenseStore.HasLicenseRegistration;
            }
        }

        /// <summary>
        /// Checks if the specified license level is reached.
        /// </summary>
        /// <param name="level">The license level to check for.</param>
        /// <returns>True, if required license is registered.</returns>
        public bool HasLicense(LicenseLevel level)
        {
            tracing.EnterService(level);

            ILicense license = ReadLicense();

            bool result = false;
            // Levels are compared by their underlying enum values, so a higher level satisfies a
            // lower request. An unexpired test license grants every level; with 5 days left,
            // HasLicense(Ultimate) is true even when no valid number is registered.
            if (this.GetLicenseLevel(license) >= level)
            {
                result = true;
            }
            else if (this.IsTestLicenseRegistered && (this.RemainingTestDays > 0))
            {
                result = true;
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Reads the current license registration.
        /// </summary>
        /// <returns>License instance containing user, company and license number information.</returns>
        public ILicense ReadLicense()
        {
            tracing.EnterService();

            // The cast requires the store to return a LicenseInfo2; any other ILicense
            // implementation throws InvalidCastException here.
            LicenseInfo2 license = (LicenseInfo2)this.licenseStore.ReadLicense();

            tracing.LeaveService(license);
            return license;
        }

        /// <summary>
        /// Creates a license instance.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="companyName">The company name.</param>
        /// <returns>A newly created license instance.</returns>
        public ILicense CreateLicense(string licenseNumber, string userName, string companyName)
        {
            tracing.EnterService(licenseNumber, userName, companyName);

            // Only builds the object: nothing is validated or stored, and InstallationDate is not
            // set.
            LicenseInfo2 license = new LicenseInfo2 { LicenseNumber = licenseNumber, UserName = userName, CompanyName = companyName };

            tracing.LeaveService(license);
            return license;
        }

        /// <summary>
        /// Registers a license using the current date as installation date.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="companyName">The company name.</param>
        public void RegisterLicense(string licenseNumber, string userName, string companyName)
        {
            tracing.EnterService(licenseNumber, userName, companyName);

            // Passes the current time, and the four-argument overload in turn passes isConverted
            // as false.
            this.RegisterLicense(licenseNumber, userName, companyName, DateTime.Now);

            tracing.LeaveService();
        }

        /// <summary>
        /// Registers a license using the current date as installation date.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="companyName">The company name.</param>
        /// <param name="installDate">The installation date.</param>
        public void RegisterLicense(string licenseNumber, string userName, string companyName, DateTime installDate)
        {
            tracing.EnterService(licenseNumber, userName, companyName, installDate);

            this.RegisterLicense(licenseNumber, userName, companyName, installDate, false);

            tracing.LeaveService();
        }

        /// <summary>
        /// Registers a license using the current date as installation date.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="companyName">The company name.</param>
        /// <param name="installDate">The installation date.</param>
		/// <param name="isConverted">Indicates whether the registration has been converted</param>
		public void RegisterLicense(string licenseNumber, string userName, string companyName, DateTime installDate, bool isConverted)
        {
            tracing.EnterService(licenseNumber, userName, companyName, installDate);

            // Checks run in this order: null number, empty user, empty company, black-listed
            // number. Only null is rejected for the number, not an empty string.
            if (licenseNumber == null)
                throw new ArgumentNullException("licenseNumber");
            if (String.IsNullOrEmpty(userName))
                throw new ArgumentException("User name must not be null or empty.");
            if (String.IsNullOrEmpty(companyName))
                throw new ArgumentException("Company name must not be null or empty.");
            if (blackList.Contains(licenseNumber))
                throw new ArgumentException("License number is member of black list.");

            ILicense license = new LicenseInfo2
            {
                LicenseNumber = licenseNumber,
                UserName = userName,
                CompanyName = companyName,
                InstallationDate = installDate
            };

            // The license is written before the tag, so a failing WriteLicense leaves the tag
            // untouched; a false isConverted never clears a tag that is already set.
            this.licenseStore.WriteLicense(license);
            if (isConverted)
                this.licenseStore.SetConversionTag(true);

            tracing.LeaveService();
        }

        /// <summary>
        /// Removes the current license registration.
        /// </summary>
        public void RemoveLicense()
        {
            tracing.EnterService();

            this.licenseStore.RemoveLicense();

            tracing.LeaveService();
        }

        /// <summary>
        /// Gets the level of the specified license.
        /// </summary>
        /// <param name="license">The license registration information.</param>
        /// <returns>The license level.</returns>
        public LicenseLevel GetLicenseLevel(ILicense license)
        {
            tracing.EnterService(license);

            // A black-listed number gives None whatever its format, before any format check runs.
            LicenseLevel result = LicenseLevel.None;

            // Check if the license number is listed on black list
            if (this.blackList.Contains(license.LicenseNumber))
                return result;

            LicenseNumberFormat format = this.GetLicenseNumberFormat(license);
            if (format == LicenseNumberFormat.None)
            {
                result = LicenseLevel.None;
            }
            else if (format == LicenseNumberFormat.EngineerFormat)
            {
                // A number counts as Ultimate when it is at least 10001234 and differs from it by
                // a multiple of 8999. For example, 10010233 equals 10001234 + 8999 and qualifies,
                // 10001234 itself qualifies with a difference of 0, and 10010234 does not.
                long numb = Convert.ToInt64(license.LicenseNumber, CultureInfo.InvariantCulture);
                if ((numb >= 10001234) && ((numb - 10001234) % 8999 == 0))
                    result = LicenseLevel.Ultimate;
                else
                    result = LicenseLevel.None;
            }
            else
            {
                // Grouped numbers are decoded through EncryptLicenseNumber. Data that is not valid
                // leaves the level at None, and any exception from the native calls is traced and
                // also gives None.
                try
                {
                    LicenseData licenseData = EncryptLicenseNumber(license.LicenseNumber);
                    if (licenseData.IsValid)
                    {
                        if (Enum.IsDefined(typeof(LicenseLevel), Convert.ToInt32(licenseData.LicenseLevel)))
                            result = (LicenseLevel)(licenseData.LicenseLevel);
                        else
                        {
                            // Should not happen, but fallback to ultimate
                            result = LicenseLevel.Ultimate;
                        }
                    }
                }
                catch (Exception e)
                {
                    tracing.Exception(e);
                    result = LicenseLevel.None;
                }
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Gets the product title based on the specified license level.
        /// </summary>
        /// <param name="level">License level.</param>
        /// <returns>Product title.</returns>
        public string GetLicenseLevelName(LicenseLevel level)
        {
            tracing.EnterService(level);

            string result = null;
            // Base and Advanced are named from the enum member name after a fixed prefix, Ultimate
            // uses the constant, and None or any other level gives null.
            switch (level)
            {
                case LicenseLevel.Base:
                case LicenseLevel.Advanced:
                    result = String.Format(CultureInfo.InvariantCulture, "EASY {0}", level);
                    break;
                case LicenseLevel.Ultimate:
                    result = UltimateLevelName;
                    break;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Gets the license type.
        /// </summary>
        /// <param name="license">The license registration information.</param>
        /// <returns>License type.</returns>
        public LicenseType GetLicenseType(ILicense license)
        {
            tracing.EnterService(license);

            // Check if the license number is listed on black list
            if (this.blackList.Contains(license.LicenseNumber))
                return LicenseType.None;

            LicenseType type = LicenseType.None;
            LicenseNumberFormat format = this.GetLicenseNumberFormat(license);

            // Only the grouped format carries a type, so 8-digit, unrecognised and black-listed
            // numbers always report None. An exception while decoding also gives None.
            if (format == LicenseNumberFormat.EASYFormat)
            {
                try
                {
                    LicenseData licenseData = EncryptLicenseNumber(license.LicenseNumber);
                    if (licenseData.IsValid)
                    {
                        if (Enum.IsDefined(typeof(LicenseType), Convert.ToInt32(licenseData.LicenseType)))
                            type = (LicenseType)(licenseData.LicenseType);
                        else
                        {
                            // Should not happen but fallback to LicenseType.Other
                            type = LicenseType.Other;
                        }
                    }
                }
                catch (Exception e)
                {
                    tracing.Exception(e);
                    type = LicenseType.None;
                }
            }

            tracing.LeaveService(type);

            return type;
        }

        /// <summary>
        /// Gets the name of the license type.
        /// </summary>
        /// <param name="license">The license registration information.</param>
        /// <returns>License type name.</returns>
        public String GetLicenseTypeName(ILicense license)
        {
            tracing.EnterService(license);

            string name = null;

            // check if the license number is listed in black list
            if (this.blackList.Contains(license.LicenseNumber))
                return null;

            // "Test license" is used only when the number itself yields no level and a test
            // license is stored, expired or not; a number with a level hides the test license.
            if (this.GetLicenseLevel(license) == LicenseLevel.None && this.IsTestLicenseRegistered)
            {
                name = "Test license";
            }
            else
            {
                LicenseNumberFormat format = this.GetLicenseNumberFormat(license);
                if (format == LicenseNumberFormat.EASYFormat)
                {
                    // prepare license data
                    LicenseType licenseType = LicenseType.None;
                    // This repeats the decoding from GetLicenseType. licenseData is declared
                    // outside the try so the Other case can show the raw type byte through the
                    // resource format.
                    LicenseData licenseData = null;

                    try
                    {
                        licenseData = EncryptLicenseNumber(license.LicenseNumber);
                        if (licenseData.IsValid)
                        {
                            if (Enum.IsDefined(typeof(LicenseType), Convert.ToInt32(licenseData.LicenseType)))
                                licenseType = (LicenseType)(licenseData.LicenseType);
                            else
                            {
                                // Should not happen but fallback to LicenseType.Other
                                licenseType = LicenseType.Other;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        tracing.Exception(e);
                        licenseType = LicenseType.None;
                    }

                    // A Buyout license for company X gives "Buyout license / X". Any defined type
                    // without its own case, such as Single, gives its member name followed by "
                    // license". None leaves the name null.
                    switch (licenseType)
                    {
                        case LicenseType.None:
                            break;
                        case LicenseType.Buyout:
                            name = String.Format(CultureInfo.InvariantCulture, "Buyout license / {0}", license.CompanyName);
                            break;
                        case LicenseType.Manufacturer:
                            name = "Manufacturer license";
                            break;
                        case LicenseType.Other:
                            name = String.Format(CultureInfo.InvariantCulture, Properties.LicenseResources.UnknownLicenseType,
                                (licenseData != null) ? licenseData.LicenseType : 0);
                            break;
                        default:
                            name = String.Format(CultureInfo.InvariantCulture, "{0} license", licenseType);
                            break;
                    }
                }

                // Other license types are not known and will be not shown
            }

            tracing.LeaveService(name);

            return name;
        }

        /// <summary>
        /// Gets the license number format.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <returns>License number format.</returns>
        public LicenseNumberFormat GetLicenseNumberFormat(string licenseNumber)
        {
            tracing.EnterService(licenseNumber);

            LicenseNumberFormat result = LicenseNumberFormat.None;

            // Null or empty input is None without running any pattern.
            if (String.IsNullOrEmpty(licenseNumber))
            {
                tracing.LeaveService(result);
                return result;
            }

            // IsMatch searches anywhere in the string, so any text that contains four
            // dash-separated groups of four letters or digits counts as EASYFormat.
            var regex = new Regex("[0-9A-Za-z]{4}-[0-9A-Za-z]{4}-[0-9A-Za-z]{4}-[0-9A-Za-z]{4}");
            if (regex.IsMatch(licenseNumber))
            {
                result = LicenseNumberFormat.EASYFormat;
            }
            else
            {
                var numbersRegEx = new Regex("\\d{8}");
                // Only a string of exactly eight characters that matches eight digits is
                // EngineerFormat, for example "12345678"; nine digits fall through to the next
                // test.
                if ((licenseNumber.Length == 8) && (numbersRegEx.IsMatch(licenseNumber)))
                {
                    result = LicenseNumberFormat.EngineerFormat;
                }
                else
                {
                    // As a last test dashes are removed and any run of 16 letters or digits
                    // counts, so "ABCD1234EFGH5678" and "ABCD-1234EFGH-5678" are both EASYFormat.
                    licenseNumber = licenseNumber.Replace("-", "");
                    regex = new Regex("[0-9A-Za-z]{16}");
                    if (regex.IsMatch(licenseNumber))
                        result = LicenseNumberFormat.EASYFormat;
                }
            }

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Checks if the specified license number is valid.
        /// </summary>
        /// <param name="licenseNumber">The license number to check.</param>
        /// <returns>True, if the license number is valid.</returns>
        public bool IsLicenseNumberValid(string licenseNumber)
        {
            tracing.EnterService(licenseNumber);

            // An empty string counts as valid here without any further check.
            if (licenseNumber == string.Empty)
                return true;

            // Check if the license number is listed on black list
            if (this.blackList.Contains(licenseNumber))
            {
                tracing.LeaveService(false);
                return false;
            }

            ILicense license = new LicenseInfo2 { LicenseNumber = licenseNumber };
            // Valid means any level above None, so test licenses play no part. Grouped numbers
            // depend on the decoded data and 8-digit numbers on the arithmetic in GetLicenseLevel.
            bool result = this.GetLicenseLevel(license) != LicenseLevel.None;


            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Creates test license.
        /// </summary>
        /// <param name="testPeriod">The test period.</param>
        /// <returns>A newly created test license.</returns>
        public ITestLicense CreateTestLicense(int testPeriod)
        {
            tracing.EnterService(testPeriod);

            // Installation date and last start are both set to now. Nothing is stored until
            // RegisterTestLicense is called.
            TestLicense license = new TestLicense(DateTime.Now, testPeriod, DateTime.Now);

            tracing.LeaveService(license);
            return license;
        }

        /// <summary>
        /// Creates a test license.
        /// </summary>
        /// <param name="testPeriod">The test period.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="companyName">The company name.</param>
        /// <returns>A newly created test license.</returns>
        public ITestLicense CreateTestLicense(int testPeriod, string userName, string companyName)
        {
            tracing.EnterService(testPeriod);

            TestLicense license = new TestLicense(DateTime.Now, testPeriod, DateTime.Now, userName, companyName);

            tracing.LeaveService(license);
            return license;
        }

        /// <summary>
        /// Registers a test license.
        /// </summary>
        /// <param name="testLicense">The test license.</param>
        public void RegisterTestLicense(ITestLicense testLicense)
        {
            // A test license that is still running is never overwritten, so a second registration
            // cannot restart the period; a missing or expired one is replaced.
            tracing.EnterService();

            // LICENSE fall-back for installation in silent mode
            if (this.IsTestLicenseRegistered && (this.RemainingTestDays > 0))
            {
                tracing.LeaveService();
                return;
            }
            else
            {
                WriteTestLicense(testLicense);
            }

            tracing.LeaveService();
        }

        /// <summary>
        /// Gets the encrypted test license key.
        /// </summary>
        /// <param name="testLicense">The test license.</param>
        /// <returns>Encrypted test license key.</returns>
        public string GetTestLicenseKey(ITestLicense testLicense)
        {
            tracing.EnterService(testLicense);

            string result = testLicense.EncryptedValue;
            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Gets whether a test license is registered.
        /// </summary>
        public bool IsTestLicenseRegistered
        {
            get
            {
                tracing.EnterService();

                // The stored value is read and decrypted on each access, and a value that fails to
                // decrypt counts as not registered.
                tracing.LeaveService(this.RegisteredTestLicense != null);

                return (this.RegisteredTestLicense != null);
            }
        }

        /// <summary>
        /// Gets the registered test license.
        /// </summary>
        public ITestLicense RegisteredTestLicense
        {
            get
            {
                tracing.EnterService();

                ITestLicense license = ReadTestLicense();

                tracing.LeaveService(license);

                return license;
            }
        }

        /// <summary>
        /// Gets the remaining test days.
        /// </summary>
        public int RemainingTestDays
        {
            get
            {
                tracing.EnterService();

                // The test license is read fresh from the store on every access; nothing is
                // cached.
                ITestLicense license = ReadTestLicense();

                int remainingDays = GetRemainingTestDaysFromLicense(license);

                tracing.LeaveService(remainingDays);

                return remainingDays;
            }
        }

        /// <summary>
        /// Counts the test days left: 0 for null, 0 when the last start or installation date lies
        /// in the future, and otherwise the period minus whole elapsed days, never below 0. A
        /// 30-day period installed 10.5 days ago gives 30 − 10 = 20.
        /// </summary>
        public int GetRemainingTestDaysFromLicense(ITestLicense testLicense)
        {
            tracing.EnterService();

            int remainingDays = 0;

            if (testLicense != null)
            {
                if (DateTime.Compare(testLicense.LastStartDate, DateTime.Now) > 0 || DateTime.Compare(testLicense.InstallationDate, DateTime.Now) > 0)
                {
                    // System date was set back => Test license expired
                    remainingDays = 0;
                }
                else
                {
                    var days = DateTime.Now - testLicense.InstallationDate;
                    // TimeSpan.Days counts whole days only, so a partial day is not subtracted
                    // until it completes.
                    var remaining = testLicense.TestPeriod - days.Days;
                    remainingDays = remaining < 0 ? 0 : remaining;
                }
            }

            tracing.LeaveService(remainingDays);

            return remainingDays;
        }

        /// <summary>
        /// Registers a license store.
        /// </summary>
        /// <param name="store">License store.</param>
        public void RegisterLicenseStore(ILicenseStore store)
        {
            tracing.EnterService(store);

            // All later reads and writes go to the new store, including test license values and
            // the conversion tag; the black list is not affected.
            this.licenseStore = store;

            tracing.LeaveService();
        }

        /// <summary>
        /// Encrypts the specified license number.
        /// </summary>
        /// <param name="licenseNumber">The license number.</param>
        /// <returns>License data of the license number.</returns>
        public LicenseData EncryptLicenseNumber(string licenseNumber)
        {
            tracing.EnterService();

            // The four values are obtained by NativeLicenseMethods from the number string and
            // bundled into LicenseData. Exceptions are not caught here, which is why the level and
            // type methods wrap this call in try/catch.
            byte tool = NativeLicenseMethods.GetTool(licenseNumber);
            byte licenseType = NativeLicenseMethods.GetLicenseType(licenseNumber);
            byte licenseVersion = NativeLicenseMethods.GetLicenseVersion(licenseNumber);
            byte control = NativeLicenseMethods.GetControlByte(licenseNumber);

            var data = new LicenseData(tool, licenseType, licenseVersion, control);

            tracing.LeaveService(data);

            return data;
        }

        /// <summary>
        /// Validates the specified license data.
        /// </summary>
        /// <param name="licenseData">The license number data.</param>
        /// <returns>True, if license data is valid.</returns>
        public bool IsLicenseValid(LicenseData licenseData)
        {
            tracing.EnterService(licenseData);

            bool result = false;
            if (licenseData != null)
            {
                // All four conditions must hold: the control byte equals BlowFishControlValue, the
                // version equals LicenseVersionPcTools, and the level and type are not negative.
                // Null data is simply invalid.
                result = licenseData.ControlValue == BlowFishControlValue &&
                         licenseData.LicenseVersion == LicenseVersionPcTools &&
                         licenseData.LicenseLevel >= 0 &&
                         licenseData.LicenseType >= 0;
            }
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Returns the licensing terms RTF with the highest version for the current UI language, or
        /// null when none is found.
        /// </summary>
        public FileInfo SoftwareLicensingTermsFile
        {
            get
            {
                tracing.EnterService();

                FileInfo licensingTermsFile = null;
                try
                {
                    var userAppDataFolder = new DirectoryInfo(OEMSettings.CommonApplicationDataPath);
                    // The terms folder is a sibling of the common application data folder: its
                    // parent joined with "SoftwareLicensingTerms". A missing folder gives null.
                    var softwareLicensingTermsFolder = userAppDataFolder.Parent.Combine("SoftwareLicensingTerms");

                    if (!softwareLicensingTermsFolder.Exists)
                        return null;

                    CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                    // The two-letter code of the UI language picks the id from cultureMapping; an
                    // unmapped language falls back to the same id as the "en" entry.
                    string languageId = "044";

                    if (cultureMapping.ContainsKey(culture.TwoLetterISOLanguageName))
                        languageId = cultureMapping[culture.TwoLetterISOLanguageName];

                    string nameFilter = String.Format(CultureInfo.InvariantCulture, "lizenz_{0}_V*.rtf", languageId);
                    int latestVersion = 0;
                    // The highest numeric version after "V" wins, so of lizenz_044_V002.rtf and
                    // lizenz_044_V010.rtf the second is chosen. A non-numeric suffix is skipped,
                    // and version 0 is never chosen because only values above the starting 0
                    // replace it.
                    foreach (var fileInfo in softwareLicensingTermsFolder.GetFiles(nameFilter))
                    {
                        var fileName = Path.GetFileNameWithoutExtension(fileInfo.Name);
                        var fnParts = fileName.Split('_');

                        // minimum 3 parts: lizenz_044_V000
                        if (fnParts.Length < 3)
                            continue;

                        // 3rd part contains version and starts with an v
                        if (!fnParts[2].StartsWith("V", StringComparison.Ordinal))
                            continue;

                        int version;
                        if (int.TryParse(fnParts[2].Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out version))
                        {
                            if (version > latestVersion)
                            {
                                latestVersion = version;
                                licensingTermsFile = fileInfo;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any exception is traced and leaves whatever file was chosen so far, or null.
                    tracing.Exception(exc);
                }

                tracing.LeaveService(licensingTermsFile);
                return licensingTermsFile;
            }
        }

        /// <summary>
        /// Both directions go straight to the store. ClearConversionTag is the only public way to
        /// reset the tag; RegisterLicense sets it when isConverted is true.
        /// </summary>
        public bool LicenseTaggedAsConverted
        {
            get { return licenseStore.LicenseTaggedAsConverted; }
            private set { licenseStore.SetConversionTag(value); }
        }

        public void ClearConversionTag()
        {
            LicenseTaggedAsConverted = false;
        }

        public void StartUp()
        {
            // update install date of test license
            try
            {
                // A registered test license gets LastStartDate moved forward to now, never
                // backward. GetRemainingTestDaysFromLicense treats a future LastStartDate as a
                // clock set back and reports 0 days. Failures are traced so startup continues.
                if (this.IsTestLicenseRegistered)
                {
                    var testLicense = ReadTestLicense();
                    if (testLicense != null && DateTime.Now > testLicense.LastStartDate)
                        testLicense.LastStartDate = DateTime.Now;
                    WriteTestLicense(testLicense);
                }
            }
            catch (Exception exc)
            {
                tracing.Exception("Failed to update test license", exc);
            }
        }

        /// <summary>
        /// A null license or an empty number gives None before the string overload runs its
        /// patterns.
        /// </summary>
        private LicenseNumberFormat GetLicenseNumberFormat(ILicense license)
        {
            if (license == null || String.IsNullOrEmpty(license.LicenseNumber))
            {
                return LicenseNumberFormat.None;
            }

            return GetLicenseNumberFormat(license.LicenseNumber);
        }

        private ITestLicense ReadTestLicense()
        {
            tracing.EnterMethod();

            ITestLicense license = null;

            // An empty stored value means no test license. Decryption takes the user and company
            // names from the current registration, and any failure is traced and gives null.
            string value = licenseStore.ReadTestLicenseValue();
            if (!String.IsNullOrEmpty(value))
            {
                try
                {
                    ILicense legacyLicense = licenseStore.ReadLicense();

                    license = TestLicense.Decrypt(value, legacyLicense.UserName, legacyLicense.CompanyName);
                }
                catch (Exception exc)
                {
                    tracing.Exception(exc);
                }
            }

            tracing.LeaveMethod(license);
            return license;
        }

        private void WriteTestLicense(ITestLicense testLicense)
        {
            tracing.EnterMethod(testLicense);

            string value = this.GetTestLicenseKey(testLicense);
            this.licenseStore.WriteTestLicenseValue(value);

            // The main registration is overwritten with the test license's user, company and
            // installation date and no license number; ReadTestLicense later takes its names from
            // this registration.
            ILicense license = new LicenseInfo2
            {
                UserName = testLicense.UserName,
                CompanyName = testLicense.CompanyName,
                InstallationDate = testLicense.InstallationDate
            };
            this.licenseStore.WriteLicense(license);

            tracing.LeaveMethod();
        }

        private bool SuppressVersionInfo
        {
            get
            {
                try
                {
                    // Looks for the marker file in the folder of the assembly that holds this
                    // class. A null folder or any exception means not suppressed.
                    string dcLocation = GetType().Assembly.Location;
                    string dcFolder = Path.GetDirectoryName(dcLocation);
                    if (dcFolder == null) return false;
                    
                    DirectoryInfo dcStartupDir = new DirectoryInfo(dcFolder);
                    var suppressLicenseInfo = dcStartupDir.AddFileName(SuppressVersionInfoFileName);

                    return suppressLicenseInfo.Exists;
                }
                catch (Exception exc)
                {
                    tracing.Exception(exc);
                    return false;
                }
            }
        }
        #region Variables
        private readonly ITraceLogger tracing;
        private ILicenseStore licenseStore;
        /// <summary>
        /// Checked first by RegisterLicense, GetLicenseLevel, GetLicenseType, GetLicenseTypeName
        /// and IsLicenseNumberValid, so a listed number has no license level anywhere in this
        /// class.
        /// </summary>
        private readonly LicenseNumberRegistry blackList;
        private readonly Dictionary<string, string> cultureMapping = new Dictionary<string, string>
        {
            { "de", "049" },
            { "en", "044" },
            { "fr", "033" },
        };
        #endregion // Variables
    }
}
