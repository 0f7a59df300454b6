/*
 * Shows a versioned entry that shares EasyStarter's registry key but reads its executable from its
 * own value name, and hides it unless the required license is present.
 */
using System;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.Licenses;
using Microsoft.Win32;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    public class SmartMotor : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "Smart Motor"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        public override bool Hide
        {
            get
            {
                if (base.Hide)
                {
                    return true;
                }
                var licenseManager = SystemManager.GetService<ILicenseManager>();
                // Asked on every read of Hide; without an LForceEngineerLevel1 license the entry
                // is hidden.
                return !licenseManager.HasLicense(LicenseLevel.LForceEngineerLevel1);
            }
        }
        protected override string GetDisplayName(RegistryKey versionedKey, Version version)
        {
            // Only major and minor appear, so version 2.5.3 displays as 2.5.
            return string.Format(CultureInfo.InvariantCulture, "Lanrovel Smart Motor {0}.{1}", version.Major, version.Minor);
        }

        protected override string RegistryPath
        {
            get { return @"Lanrovel\EASYStarter"; }
        }

        protected override string ExecutableValueName
        {
            get { return "ExePathSmartMotor"; }
        }
    }
}
