/*
 * Stores one machine-wide licence as named values under a single local-machine registry key, and
 * reads earlier licences from the subkeys below that key. Every reader opens the key afresh and
 * disposes of it. Every writer creates the key if it is absent, so no key handle is kept between
 * calls. The main licence, the test-licence value and the conversion flag share that key, yet
 * removing the licence deletes only its four values and leaves the test value and the flag in
 * place. One private reader turns any key, main or legacy, into a licence object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Implementations.Licenses.Model;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.Licenses;
using Microsoft.Win32;

namespace Lanrovel.Implementations.Licenses
{
    /// <summary>
    /// Keeps the licence registration of the machine in the registry, where the licence upload reads it; licences of earlier
    /// versions lie in the subkeys of its "Legacy" key.
    /// </summary>
    internal class RegistryLicenseStore : ILicenseStore
    {
        private const string LicenseKeyPath = @"SOFTWARE\Lanrovel\Licenses";
        private const string LegacyKeyName = "Legacy";

        /// <summary>
        /// A registration counts as present once the UserName value exists, even when it is empty.
        /// That happens after writing a licence whose user name was null. A missing key yields
        /// false.
        /// </summary>
        public bool HasLicenseRegistration
        {
            get
            {
                using (var key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                    return key?.GetValue("UserName") != null;
            }
        }

        /// <summary>
        /// Without a registration the licence is empty, never null.
        /// </summary>
        public ILicense ReadLicense()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                return Read(key);
        }

        public ILicense ReadLegacyLicense()
        {
            // Returns the first legacy licence in the order the registry lists the subkeys, or
            // null when the Legacy key is missing or has no subkeys.
            foreach (var license in ReadLegacyLicenses())
                return license;
            return null;
        }

        public IEnumerable<ILicense> ReadLegacyLicenses()
        {
            var licenses = new List<ILicense>();
            using (var legacy = Registry.LocalMachine.OpenSubKey(LicenseKeyPath + @"\" + LegacyKeyName))
            {
                // Without a Legacy key the result is an empty list, not null.
                if (legacy == null)
                    return licenses;
                foreach (var name in legacy.GetSubKeyNames())
                {
                    // A subkey removed between listing and opening comes back as null and is read
                    // as an empty licence, so each listed name still adds one entry.
                    using (var key = legacy.OpenSubKey(name))
                        licenses.Add(Read(key));
                }
            }
            return licenses;
        }

        public void WriteLicense(ILicense license)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(LicenseKeyPath))
            {
                // Null fields are written as empty strings, because SetValue rejects null. Reading
                // them back therefore gives empty strings, not null.
                key.SetValue("UserName", license.UserName ?? string.Empty);
                key.SetValue("CompanyName", license.CompanyName ?? string.Empty);
                key.SetValue("LicenseNumber", license.LicenseNumber ?? string.Empty);
                // The round-trip format keeps the full ticks and the kind, which Read restores
                // through RoundtripKind; for example, a UTC value is written with a trailing Z and
                // read back as UTC.
                key.SetValue("InstallDate", license.InstallationDate.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        public void WriteTestLicense(ITestLicense testLicense)
        {
            WriteTestLicenseValue(testLicense.EncryptedValue);
        }

        public void RemoveLicense()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath, true))
            {
                if (key == null)
                    return;
                // DeleteValue with false skips values that are already gone instead of throwing,
                // so removing twice is harmless.
                foreach (var name in new[] { "UserName", "CompanyName", "LicenseNumber", "InstallDate" })
                    key.DeleteValue(name, false);
            }
        }

        public string ReadTestLicenseValue()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                return key?.GetValue("TestLicense") as string;
        }

        public void WriteTestLicenseValue(string value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(LicenseKeyPath))
                key.SetValue("TestLicense", value);
        }

        public bool LicenseTaggedAsConverted
        {
            get
            {
                using (var key = Registry.LocalMachine.OpenSubKey(LicenseKeyPath))
                    return Convert.ToInt32(key?.GetValue("Converted") ?? 0, CultureInfo.InvariantCulture) != 0;
            }
        }

        public void SetConversionTag(bool value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(LicenseKeyPath))
                key.SetValue("Converted", value ? 1 : 0, RegistryValueKind.DWord);
        }

        private static ILicense Read(RegistryKey key)
        {
            var license = new LicenseInfo2();
            // A missing key gives a licence with no field set.
            if (key == null)
                return license;
            license.UserName = key.GetValue("UserName") as string;
            license.CompanyName = key.GetValue("CompanyName") as string;
            license.LicenseNumber = key.GetValue("LicenseNumber") as string;
            DateTime date;
            // An absent or unparsable InstallDate leaves InstallationDate as the new licence
            // object has it.
            if (DateTime.TryParse(key.GetValue("InstallDate") as string, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
                license.InstallationDate = date;
            return license;
        }
    }
}
