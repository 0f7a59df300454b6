/*
 * Mutable data holder for ILicenseInfo that LicenseAccess fills; State combines flags such as
 * Test, Regular and UserCompanyDefined, and TestPeriod counts days.
 */
using System;
using Lanrovel.Setup.Frame.Contracts.License;

namespace Lanrovel.Setup.Frame.License
{
    internal class LicenseInfo : ILicenseInfo
    {
        public string CompanyName { get; set; }
        public DateTime InstallationDate { get; set; }
        public DateTime LastStartDate { get; set; }
        public string LicenseNumber { get; set; }
        public LicenseState State { get; set; }
        public int TestPeriod { get; set; }
        public string UserName { get; set; }
        public bool IsReadonly { get; set; }
    }
}
