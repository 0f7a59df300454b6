/*
 * Defines the public LicenseLevel and LicenseType enums, whose aliases share numeric values with
 * the base members, plus the internal license interfaces. Because an alias equals its base member,
 * comparisons and switches cannot tell them apart; for example Standard, High, ConfigCreation,
 * StarterFeature, EASY_Advanced and Admin are all Advanced. ITestLicense and ILicense both extend
 * ILicenseInfo2, so installation date, user and company are shared by trial and full licenses.
 */
using System;

namespace Lanrovel.Model.Licenses
{
    /// <summary>
    /// The base values rise in declaration order from None (0) to Ultimate (4), so a numeric
    /// comparison orders levels. For an aliased value, ToString or Enum.GetName may return any of
    /// the names sharing it.
    /// </summary>
    public enum LicenseLevel
    {
        None,

        Base,

        Advanced,

        Professional,

        Ultimate,

        // The names the main program and its add-ins use: free needs no licence, the online demo
        // any registered one, standard the level that lifts the device limit.
        Free = None,

        OnlineDemo = Base,

        Standard = Advanced,

        // The device tree's name for it (linking online and offline devices).
        High = Advanced,

        // The offline frame's name for the level that opens several device files at once, the level
        // that lifts the device limit.
        ConfigCreation = Advanced,

        // The drive server's and the application loader's name for it ("EASY Advanced or higher").
        StarterFeature = Advanced,

        EASY_Advanced = Advanced,

        // The licence dialog's names: the demo runs without a usable licence; the three levels it prints on the
        // certificate, in the order of the first levels above it.
        Demo = None,

        Admin = Advanced,

        Project = Professional,

        Unlimited = Ultimate,

        // The tool list's name for the first licensed level, which shows the Smart Motor tool.
        LForceEngineerLevel1 = Base
    }

    /// <summary>
    /// The base values run from None (0) to EASYStarterEnergy (10). Demo is None here just as Demo
    /// is None in LicenseLevel, and a switch cannot list both an alias and its base member.
    /// </summary>
    public enum LicenseType
    {
        None,

        Single,

        Multiple,

        Company,

        Buyout,

        Training,

        Manufacturer,

        Temporary,

        Project,

        Other,

        EASYStarterEnergy,

        // The licence dialog's names: one installation, every installation of one company (the licensing terms'
        // chapters 3.1 and 3.3 for the numbers 1 and 3), with sublicensing rights (chapter 3.4 for 4), and no
        // licence, the demo (no commercial use).
        EngineeringWorkstation = Single,

        CompanyLicense = Company,

        Distribution = Buyout,

        Demo = None
    }

    /// <summary>
    /// Defines a test license.
    /// </summary>
    internal interface ITestLicense : ILicenseInfo2
    {
        /// <summary>
        /// Gets the test period in days.
        /// </summary>
        /// <value>The test period.</value>
        int TestPeriod { get; }

        /// <summary>
        /// Gets or sets the last start date of the software.
        /// </summary>
        /// <value>The last start date of the software.</value>
        DateTime LastStartDate { get; set; }

        /// <summary>
        /// Gets the test license data for licensing purposes.
        /// </summary>
        /// <value>The encrypted value.</value>
        string EncryptedValue { get; }
    }

    /// <summary>
    /// Definition of a license base type.
    /// </summary>
    internal interface ILicenseInfo2
    {
        /// <summary>
        /// Gets the installation date.
        /// </summary>
        /// <value>The installation date.</value>
        DateTime InstallationDate { get; }

        /// <summary>
        /// Gets the name of the user where the license is valid.
        /// </summary>
        /// <value>The name of the user.</value>
        string UserName { get; }

        /// <summary>
        /// Gets the name of the company where the license is valid.
        /// </summary>
        /// <value>The name of the company.</value>
        string CompanyName { get; }
    }

    /// <summary>
    /// Defines a license.
    /// </summary>
    internal interface ILicense : ILicenseInfo2
    {
        /// <summary>
        /// Gets the serialnumber of the license.
        /// </summary>
        /// <value>The license number.</value>
        string LicenseNumber { get; }

        /// <summary>
        /// Determines whether the license is or will be installed by Lanrovel.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the license is installed by lanrovel; otherwise, <c>false</c>.
        /// </value>
        bool IsInstalledByLanrovelAdministration { get; }
    }
}
