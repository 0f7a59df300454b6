/*
 * Lists installed versions of a versioned program from one registry key, orders them newest first,
 * and builds a profile argument for launching each. The service-pack version comes from the
 * DisplayVersion registry value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;
using Microsoft.Win32;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class PlcDesigner : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "L-force PLC Designer"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        protected override IEnumerable<IExecutableInfo> AdjustVersions(IEnumerable<IExecutableInfo> executableInfos)
        {
            // Sorted newest first; for example, versions 3.0, 3.2 and 3.1 come out as 3.2, 3.1,
            // 3.0.
            var info = base.AdjustVersions(executableInfos).ToList();
            // Sort by latest
            info.Sort(CompareExecutableInfos);
            return info;
        }

        protected override string RegistryPath
        {
            get { return @"Lanrovel\PlcDesigner3.x"; }
        }

        public override string GetCommandLine(IExecutableInfo executableInfo)
        {
            // Entries without a registry key get no command line.
            if (executableInfo.RegistryKey == null)
            {
                return null;
            }

            string profile;
            object registryProfile = executableInfo.RegistryKey.GetValue("Profile");
            if (registryProfile != null)
            {
                profile = registryProfile.ToString();
            }
            else
            {
                // With no Profile value, the version picks the profile: 3.0.5 is below 3.1 and
                // gets the V3.0.0 profile, while 3.1 or later gets V3.1.0. The result has the form
                // --profile="name".
                profile = executableInfo.Version >= new Version(3, 1) ? "PLC Designer V3.1.0" : "PLC Designer V3.0.0";
            }
            return string.Format(CultureInfo.InvariantCulture, "--profile=\"{0}\"", profile);
        }

        #region Overrides of ProgramBase

        protected override string GetServicePackVersion(RegistryKey applicationRegistryKey)
        {
            string displayVersion = applicationRegistryKey.GetValue("DisplayVersion") as string;
            if (!string.IsNullOrEmpty(displayVersion))
            {
                return displayVersion;
            }
            return null;
        }

        #endregion

        private static int CompareExecutableInfos(IExecutableInfo executable1, IExecutableInfo executable2)
        {
            // Negating CompareTo reverses the natural order, giving descending versions.
            return executable1.Version.CompareTo(executable2.Version) * -1;
        }
    }
}
