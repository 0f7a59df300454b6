/*
 * Checks that malformed license numbers are rejected and that a license created with one still
 * records user and company.
 */
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.License;
using Xunit;

namespace Lanrovel.Tests.Framework
{
    public class LicenseCheckTests
    {
        [Theory]
        [InlineData("ABCD-EFGH-IJKL-MNOP")]
        [InlineData("12345678")]
        [InlineData("10001234")]
        public void InvalidLicenseNumberIsRefused(string licenseNumber)
        {
            var access = new LicenseAccess();

            Assert.Equal(LicenseNumberValidationResult.Invalid, access.ValidateLicenseNumber(licenseNumber));
            // Creating the license does not fail on the invalid number; its state only reflects
            // that user and company are given.
            var license = access.CreateLicense("User", "Company", licenseNumber, false);
            Assert.Equal(LicenseState.UserCompanyDefined, license.State);
        }
    }
}
