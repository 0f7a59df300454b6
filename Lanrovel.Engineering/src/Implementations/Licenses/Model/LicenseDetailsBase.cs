using System;
using Lanrovel.Model.Licenses;

namespace Lanrovel.Implementations.Licenses.Model
{
    /// <summary>
    /// The data every licence holds: who it is for and when it was installed.
    /// </summary>
    internal abstract class LicenseDetailsBase : ILicenseInfo2
    {
        public DateTime InstallationDate { get; set; }

        public string UserName { get; set; }

        public string CompanyName { get; set; }
    }

    /// <summary>
    /// A registered licence: its number with the user and company it is for.
    /// </summary>
    internal class LicenseInfo2 : LicenseDetailsBase, ILicense
    {
        public string LicenseNumber { get; set; }

        public bool IsInstalledByLanrovelAdministration { get; set; }
    }
}
