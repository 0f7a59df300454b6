/*
 * Migrates a license registration from the legacy store entries to a new license number. Convert
 * checks IsConversionRequired first. GetOldestLicense then picks the earliest-installed candidate
 * from the legacy licenses and the current registration. GetLicenseNumber looks that number up in
 * a TripleDES-encrypted file of "old;new" lines, and the mapped number is registered through the
 * license service as a converted registration. EncryptLicensesFile produces such a mapping file
 * from plain text with the same static key and IV that DecryptFile reads with, so the two must
 * always stay in step. The store is the registry store unless RegisterLicenseStore replaces it
 * before a conversion runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

using Lanrovel.Engineering;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.Licenses;
using Unity;

namespace Lanrovel.Implementations.Licenses
{ 
    [Lifetime]
    internal class LicenseConverter : ILicenseFileConverter
    {
        readonly ITraceLogger tracing;
        ILicenseStore licenseStore;
        ILicenseService licenseManager;
        /// <summary>
        /// Numbers in this list are skipped only while scanning the legacy licenses in
        /// GetOldestLicense; the current registration is never checked against it.
        /// </summary>
        readonly List<string> internalLanrovelLicenseNumbers = new List<string> { "10001234", "10004321", "51801589" };

        // Placeholder: supply the 24-byte TripleDES key.
        static readonly byte[] DESKey = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };

        // Placeholder: supply the 8-byte TripleDES initialization vector.
        static readonly byte[] DESVector = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseConverter"/> class.
        /// </summary>
        public LicenseConverter()
        {
            this.tracing = SystemManager.GetTracing(this);
            // Every store read in this class goes through this field, so a store set later through
            // RegisterLicenseStore is used for all following calls.
            this.licenseStore = new RegistryLicenseStore();
        }

        /// <summary>
        /// Gets or sets the <see cref="ILicenseService" /> used to retrieve the license informations.
        /// </summary>
        /// <remarks>
        /// This property will be injected by the dependency injection container.
        /// </remarks>
        [Dependency]
        public ILicenseService LicenseManager
        {
            get
            {
                // The service is resolved lazily: if the container has not set it yet,
                // InjectServices is asked to fill the [Dependency] property, and the field is
                // returned as it stands after that call.
                if (this.licenseManager == null)
                    SystemManager.InjectServices(this);
                return this.licenseManager;
            }
            set
            {
                this.licenseManager = value;
            }
        }

        /// <summary>
        /// Encrypts the licenses file to a new encrypted file with the new license number.
        /// </summary>
        /// <param name="licensesFile"></param>
        /// <param name="encryptedFile"></param>
        public void EncryptLicensesFile(FileInfo licensesFile, FileInfo encryptedFile)
        {
            tracing.EnterService(licensesFile, encryptedFile);

            // The whole input is read into one buffer sized from the file length, so the plain
            // file is held in memory in full before it is encrypted.
            FileStream input = licensesFile.Open(FileMode.Open, FileAccess.Read);
            FileStream output = encryptedFile.Open(FileMode.Create, FileAccess.Write);

            // Key and IV are the same static values DecryptFile uses; a file written here can be
            // read back by GetLicenseNumber only while both stay unchanged.
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider
            {
                Key = DESKey,
                IV = DESVector
            };

            ICryptoTransform encryptor = des.CreateEncryptor();
            // The crypto stream wraps the output file, so every byte written to it lands encrypted
            // in encryptedFile.
            CryptoStream crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write);

            byte[] inputBuffer = new byte[input.Length];


            // read the "old" license file
            input.Read(inputBuffer, 0, inputBuffer.Length);

            // encrypt it and save it as the new license file
            crypto.Write(inputBuffer, 0, inputBuffer.Length);
            // Closing the crypto stream writes the final padded block into the output before the
            // file streams are closed below.
            crypto.Close();

            input.Close();
            output.Close();

            tracing.LeaveService();
        }

        /// <summary>
        /// Converts the the licenses file from old to new format.
        /// </summary>
        /// <param name="licensesFile"></param>
        /// <remarks>
        /// The property <see cref="IsConversionRequired"/> should be checked before calling this method. 
        /// </remarks>
        public void Convert(FileInfo licensesFile)
        {
            tracing.EnterService(licensesFile);

            // When no conversion is required nothing is read or registered, so calling Convert
            // without checking first only produces trace output.
            if (IsConversionRequired)
            {
                tracing.Info("License number conversion required");

                ILicense oldestLicense = GetOldestLicense();
                if (oldestLicense != null)
                {
                    tracing.Info("Oldest license: {0}", oldestLicense);

                    // A null result means the old number was not valid or had no line in the
                    // mapping file; nothing is registered in that case.
                    string newLicenseNumber = GetLicenseNumber(licensesFile, oldestLicense.LicenseNumber);
                    tracing.Info("New license number: {0}", newLicenseNumber);

                    if (newLicenseNumber != null)
                    {
                        // An installation date of DateTime.MinValue is treated as missing and
                        // replaced by the current time, so the new registration always carries a
                        // usable date.
                        DateTime installationDate = oldestLicense.InstallationDate != DateTime.MinValue ? oldestLicense.InstallationDate : DateTime.Now;
                        // The last argument is the isConverted flag; in LicenseService it makes
                        // the store set its conversion tag after the license is written.
                        LicenseManager.RegisterLicense(newLicenseNumber, oldestLicense.UserName, oldestLicense.CompanyName, installationDate, true);
                    }
                }
            }

            tracing.LeaveService();
        }

        /// <summary>
        /// Gets the new license number for the input license number.
        /// </summary>
        /// <param name="licensesFile"></param>
        /// <param name="licenseNumber"></param>
        /// <returns>New license number</returns>
        /// <remarks>
        /// If there is no new license number for the input license number, the return value is null.
        /// </remarks>
        internal string GetLicenseNumber(FileInfo licensesFile, string licenseNumber)
        {
            tracing.EnterMethod(licensesFile, licenseNumber);

            string newLicenseNumber = null;

            // The mapping file is decrypted only for a number the service accepts as valid; for
            // any other number the result stays null.
            if (this.LicenseManager.IsLicenseNumberValid(licenseNumber))
            {
                string buffer = DecryptFile(licensesFile);
                // Only CRLF separates lines, and empty lines are dropped. Each line is read as
                // "old;new", so the line "X;Y" maps X to Y, and fields after the second are
                // ignored.
                string[] lines = buffer.Split(new string[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in lines)
                {
                    string[] tokens = line.Split(';');
                    // A line without a semicolon is skipped instead of failing the lookup.
                    if (tokens.Length < 2)
                        continue;
                    // Matching is ordinal and case-sensitive, and the first matching line wins.
                    if (String.CompareOrdinal(tokens[0], licenseNumber) == 0)
                    {
                        newLicenseNumber = tokens[1];
                        break;
                    }
                }
            }

            tracing.LeaveMethod(newLicenseNumber);
            return newLicenseNumber;
        }

        /// <summary>
        /// Gets the oldest license of the Engineer.
        /// </summary>
        /// <returns>Oldest Engineer license.</returns>
        /// <remarks>
        /// If no license could be found (no license stored or all licenses are from engineering/development), the return value is null.
        /// </remarks>
        internal ILicense GetOldestLicense()
        {
            tracing.EnterMethod();

            // Among the legacy licenses the earliest InstallationDate wins; on equal dates the
            // first one read is kept, because only a strictly earlier date replaces it.
            IEnumerable<ILicense> legacyLicenses = this.licenseStore.ReadLegacyLicenses();

            ILicense oldestLicense = null;
            foreach (ILicense license in legacyLicenses)
            {
                if (internalLanrovelLicenseNumbers.Contains(license.LicenseNumber))
                    continue;
                if (oldestLicense == null)
                    oldestLicense = license;
                else if (oldestLicense.InstallationDate > license.InstallationDate)
                    oldestLicense = license;
            }

            // The current registration competes only if its number is in EngineerFormat. It
            // replaces the legacy pick only when its date is strictly earlier, so a tie keeps the
            // legacy license.
            ILicense currentLicense = licenseStore.ReadLicense();
            if ((String.IsNullOrEmpty(currentLicense.LicenseNumber) == false) &&
                (this.LicenseManager.GetLicenseNumberFormat(currentLicense.LicenseNumber) == LicenseNumberFormat.EngineerFormat))
            {
                if (oldestLicense == null)
                    oldestLicense = currentLicense;
                else if (currentLicense.InstallationDate < oldestLicense.InstallationDate)
                    oldestLicense = currentLicense;
            }

            // Null is returned when every legacy license was filtered out or none exists and the
            // current number is not in EngineerFormat.
            tracing.LeaveMethod(oldestLicense);
            return oldestLicense;
        }

        /// <summary>
        /// Gets whether a license conversion is required.
        /// </summary>
        /// <value>Weather license conversion is required.</value>
        internal bool IsConversionRequired
        {
            get
            {
                // An EASYFormat current license at Ultimate level or higher never needs
                // conversion, whatever legacy entries exist.
                ILicense currentLicense = licenseStore.ReadLicense();
                if ((LicenseManager.GetLicenseNumberFormat(currentLicense.LicenseNumber) == LicenseNumberFormat.EASYFormat) &&
                    (LicenseManager.GetLicenseLevel(currentLicense) >= LicenseLevel.Ultimate))
                    return false;

                // Otherwise conversion is needed when any legacy license exists or the current
                // number is in EngineerFormat; the answer is false only when both are absent.
                IEnumerable<ILicense> legacyLicenses = this.licenseStore.ReadLegacyLicenses();
                if ((!legacyLicenses.Any()) && (licenseManager.GetLicenseNumberFormat(currentLicense.LicenseNumber) != LicenseNumberFormat.EngineerFormat))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Registers a license store.
        /// </summary>
        /// <param name="store">License store.</param>
        internal void RegisterLicenseStore(ILicenseStore store)
        {
            tracing.EnterMethod(store);

            // Later calls to IsConversionRequired, GetOldestLicense and Convert read from this
            // store instead of the registry store set in the constructor.
            this.licenseStore = store;

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Decrypts the whole file with the shared key and IV and returns its text. The decrypted
        /// stream is read as text, written into a memory stream and read back from its start, so
        /// the result is the decrypted text as StreamReader decodes it.
        /// </summary>
        private static string DecryptFile(FileInfo inputFile)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider
            {
                Key = DESKey,
                IV = DESVector
            };

            FileStream inputStream = inputFile.Open(FileMode.Open, FileAccess.Read);
            try
            {
                ICryptoTransform decryptor = des.CreateDecryptor();

                CryptoStream crypto = new CryptoStream(inputStream, decryptor, CryptoStreamMode.Read);

                using (MemoryStream outputStream = new MemoryStream())
                {
                    StreamWriter writer = new StreamWriter(outputStream);
                    writer.Write(new StreamReader(crypto).ReadToEnd());
                    writer.Flush();

                    // After Flush the memory stream sits at its end; without rewinding, the reader
                    // would return an empty string.
                    outputStream.Position = 0;
                    StreamReader reader = new StreamReader(outputStream);
                    string streamAsString = reader.ReadToEnd();
                    writer.Close();

                    return streamAsString;
                }
            }
            finally
            {
                // The input file is closed even when decryption throws, for example on bad padding
                // from a file written with a different key.
                inputStream.Close();
            }
        }
    }
}
