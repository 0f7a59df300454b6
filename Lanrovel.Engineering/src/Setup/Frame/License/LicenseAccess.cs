/*
 * Exposes license reading, validation and registration on top of a LicenseService that is started
 * when the object is created. Read merges the registered test license and the regular license into
 * one LicenseInfo whose State flags record which parts exist. CreateLicense builds such an info in
 * memory only, Register writes one through the service when it differs from the stored data and
 * returns a fresh Read, and GetLicenseDescription turns an info into display text. The test period
 * is fixed at 30 days.
 */
using System;
using Lanrovel.Implementations.Licenses;
using Lanrovel.Model.Licenses;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.Contracts.Exceptions;

namespace Lanrovel.Setup.Frame.License
{
    public class LicenseAccess : ILicenseAccess
    {
        private const int TestDays = 30;
        private readonly LicenseService manager;

        public LicenseAccess()
        {
            manager = new LicenseService();
            manager.StartUp();
        }

        public bool IsReadOnly => false;

        public bool IsTestLicenseRegistered => manager.IsTestLicenseRegistered;

        /// <summary>
        /// Reports the full 30 days while no test license is registered.
        /// </summary>
        public int RemainingTestDays => manager?.IsTestLicenseRegistered == true ? manager.RemainingTestDays : TestDays;

        public ILicenseInfo CreateLicense(
            string userName, string companyName, string licenseNumber, bool isTest)
        {
            // UserCompanyDefined needs both names non-blank; e.g. a user name with an empty
            // company leaves the flag out.
            var state = !string.IsNullOrWhiteSpace(companyName) && !string.IsNullOrWhiteSpace(userName) ? LicenseState.UserCompanyDefined : LicenseState.Empty;

            // Test licenses skip number validation and carry no license number.
            if (isTest)
                return new LicenseInfo
                {
                    CompanyName = companyName,
                    UserName = userName,
                    TestPeriod = TestDays,
                    State = state | LicenseState.Test
                };

            // Regular is added only for a number the service accepts; a rejected number is still
            // kept in the returned info.
            if (!string.IsNullOrWhiteSpace(licenseNumber) && manager.IsLicenseNumberValid(licenseNumber))
            {
                state |= LicenseState.Regular;
            }

            return new LicenseInfo
            {
                CompanyName = companyName,
                LicenseNumber = licenseNumber,
                UserName = userName,
                State = state,
                TestPeriod = TestDays
            };
        }

        public LicenseDescription GetLicenseDescription(ILicenseInfo info)
        {
            // Without UserCompanyDefined only the invalid type is returned, with no names.
            if (info == null || !info.State.HasFlag(LicenseState.UserCompanyDefined))
                return new LicenseDescription { Type = TextData.InvalidLicenseType };
            if (!info.State.HasFlag(LicenseState.Regular))
            {
                // Regular takes precedence over Test; the test text uses RemainingTestDays, e.g.
                // 30 when no test license is registered.
                var type = info.State.HasFlag(LicenseState.Test) ? string.Format(TextData.TestLicenceMask, RemainingTestDays) : TextData.EmptyLicenseType;
                return new LicenseDescription { Type = type, CompanyName = info.CompanyName, UserName = info.UserName };
            }

            // Level and type names come from a license object the service builds from the info's
            // number and names.
            var license = manager.CreateLicense(info.LicenseNumber, info.UserName, info.CompanyName);
            return new LicenseDescription
            {
                CompanyName = info.CompanyName,
                UserName = info.UserName,
                Level = manager.GetLicenseLevelName(manager.GetLicenseLevel(license)),
                Type = manager.GetLicenseTypeName(license)
            };
        }

        /// <summary>
        /// Only the UserCompanyDefined flag is checked; the packages are not consulted and a null
        /// license gives false.
        /// </summary>
        public bool IsLicenseSufficientForPackages(ILicenseInfo license, System.Collections.Generic.IEnumerable<IPackage> packages) => license?.State.HasFlag(LicenseState.UserCompanyDefined) == true;

        public ILicenseInfo Read()
        {
            const string empty = "";
            // Starts with empty strings and no flags, so an installation without any license reads
            // as empty info, not null.
            var info = new LicenseInfo
            {
                CompanyName = empty,
                UserName = empty,
                LicenseNumber = empty,
                LastStartDate = DateTime.MinValue
            };

            var trail = manager.RegisteredTestLicense;
            if (trail != null)
            {
                info.InstallationDate = trail.InstallationDate;
                info.State |= LicenseState.Test;
                info.LastStartDate = trail.LastStartDate;
                info.TestPeriod = trail.TestPeriod;
            }

            // Read after the test license, so the regular license's installation date replaces the
            // test one when both exist.
            var license = manager.ReadLicense();
            if (license != null)
            {
                info.IsReadonly = license.IsInstalledByLanrovelAdministration;
                info.CompanyName = license.CompanyName;
                info.InstallationDate = license.InstallationDate;
                info.LicenseNumber = license.LicenseNumber;
                info.UserName = license.UserName;
                // Regular depends here only on a non-blank stored number; the number is not
                // revalidated.
                if (!string.IsNullOrWhiteSpace(license.LicenseNumber))
                    info.State |= LicenseState.Regular;
            }

            if (!string.IsNullOrWhiteSpace(info.CompanyName) && !string.IsNullOrWhiteSpace(info.UserName))
            {
                info.State |= LicenseState.UserCompanyDefined;
            }

            return info;
        }

        public ILicenseInfo Register(ILicenseInfo license)
        {
            // Null or unchanged input returns the stored state without writing anything.
            var existent = Read();
            if (license == null || !LicenseHasChanged(existent, license))
                return existent;
            try
            {
                if (license.State.HasFlag(LicenseState.Test))
                {
                    // An already registered test license is kept, so registering again does not
                    // restart the test period.
                    if (manager.RegisteredTestLicense == null)
                    {
                        var trail = manager.CreateTestLicense(TestDays);
                        manager.RegisterTestLicense(trail);
                    }
                }

                // The number falls back to the stored one and then to "-"; e.g. a request with a
                // blank number keeps the stored number and updates only the names.
                var licNumber = "-";
                if (!string.IsNullOrWhiteSpace(license.LicenseNumber)) licNumber = license.LicenseNumber;
                else if (!string.IsNullOrWhiteSpace(existent.LicenseNumber)) licNumber = existent.LicenseNumber;

                var validLicNumber = manager.IsLicenseNumberValid(licNumber);

                manager.RegisterLicense(licNumber, license.UserName, license.CompanyName);

                // A rejected number is still registered together with the names first, and the
                // stored license is then removed.
                if (!validLicNumber)
                {
                    manager.RemoveLicense();
                }
            }
            catch (Exception e)
            {
                // Any service failure is wrapped, so callers see only RegisterLicenseException.
                throw new RegisterLicenseException(e);
            }
            // Re-read so the returned state reflects what the service actually holds.
            return Read();
        }

        public void Remove() => manager.RemoveLicense();

        public LicenseNumberValidationResult ValidateLicenseNumber(string licenseNumber)
        {
            // Whitespace-only numbers pass this check and go to the service.
            if (string.IsNullOrEmpty(licenseNumber))
            {
                return LicenseNumberValidationResult.Empty;
            }

            return manager.IsLicenseNumberValid(licenseNumber)
                ? LicenseNumberValidationResult.Valid
                : LicenseNumberValidationResult.Invalid;
        }

        /// <summary>
        /// Dates and IsReadonly are ignored; strings compare ordinally and case-sensitively.
        /// </summary>
        private bool LicenseHasChanged(ILicenseInfo a, ILicenseInfo b) => a.State != b.State || a.UserName != b.UserName || a.CompanyName != b.CompanyName || a.LicenseNumber != b.LicenseNumber;
    }
}
