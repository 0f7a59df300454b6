/*
 * Gathers the executable entries of three helper program objects into one list. VisiWinNet does no
 * registry scan of its own: its lookup overrides throw ApplicationException, and ExecutableInfos
 * concatenates the helpers' results. EasyUiDesigner, one of those helpers, finds the highest
 * version-named subkey under its registry key and stores the name in HighestInstalledVersion. Its
 * executable, display name and service-pack methods read that name, so the scan must run before
 * those reads return anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;
using Microsoft.Win32;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class VisiWinNet : ProgramBase, INavigatorProgram
    {
        /// <summary>
        /// Created once with this object and reused on every ExecutableInfos read.
        /// </summary>
        private readonly VisiWinNetSmart visiWinNetSmart = new VisiWinNetSmart();
        private readonly VisiWinNetProfessional visiWinNetProfessional = new VisiWinNetProfessional();
        private readonly EasyUiDesigner easyUiDesigner = new EasyUiDesigner();

        public override string Name
        {
            get { return "VisiWinNet"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                // Helpers returning null are skipped. When nothing is found, an empty collection
                // is returned, not null.
                List<IExecutableInfo> informationList = new List<IExecutableInfo>();
                var visiWinNetSmartInfo = visiWinNetSmart.ExecutableInfos;
                if (visiWinNetSmartInfo != null)
                {
                    informationList.AddRange(visiWinNetSmartInfo);
                }
                var visiWinNetProfessionalInfo = visiWinNetProfessional.ExecutableInfos;
                if (visiWinNetProfessionalInfo != null)
                {
                    informationList.AddRange(visiWinNetProfessionalInfo);
                }
                var easyUiDesignerInfo = easyUiDesigner.ExecutableInfos;
                if (easyUiDesignerInfo != null)
                {
                    informationList.AddRange(easyUiDesignerInfo);
                }
                return new ReadOnlyCollection<IExecutableInfo>(informationList);
            }
        }

        protected override string RegistryPath
        {
            get { return @"INOSOFT GmbH\VisiWin"; }
        }

        protected override FileInfo GetExecutableProgram(RegistryKey applicationRegistryKey)
        {
            // Throws if called; results come only from the helper objects combined in
            // ExecutableInfos.
            throw new ApplicationException("This method should not be used, because it is implemented at the classes VisiWinNetSmart or VisiWinNetProfessional");
        }

        public override bool UseNavigatorStartArgument
        {
            get { return false; }
        }

        protected override string GetServicePack(RegistryKey applicationRegistryKey)
        {
            throw new ApplicationException("This method should not be used, because it is implemented at the classes VisiWinNetSmart or VisiWinNetProfessional");
        }

        protected override string GetServicePackVersion(RegistryKey applicationRegistryKey)
        {
            throw new ApplicationException("This method should not be used, because it is implemented at the classes VisiWinNetSmart or VisiWinNetProfessional");
        }

        protected override string GetDisplayName(RegistryKey versionedKey, Version version)
        {
            throw new ApplicationException("This method should not be used, because it is implemented at the classes VisiWinNetSmart or VisiWinNetProfessional");
        }
    }

    /// <summary>
    /// Reads a program from subkeys named by version numbers under its registry key and uses the
    /// highest one.
    /// </summary>
    internal class EasyUiDesigner : ProgramBase
    {
        public override string Name
        {
            get { return "EasyUiDesigner"; }
        }

        protected override string GetDisplayName(RegistryKey versionedKey, Version version)
        {
            // Re-runs the scan against versionedKey, so the name shows the highest version subkey
            // name, for example 2.3.
            GetHighestInstalledVersion(versionedKey);
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "EASY UI Designer {0}", HighestInstalledVersion);
        }

        protected override string RegistryPath
        {
            get { return @"Lanrovel\EASYUIDesigner"; }
        }

        /// <summary>
        /// Set by GetHighestInstalledVersion and read by the service-pack methods; null until that
        /// scan has run, or when no subkey name parses as a version.
        /// </summary>
        private string HighestInstalledVersion { get; set; }

        protected override FileInfo GetExecutableProgram(RegistryKey applicationRegistryKey)
        {
            GetHighestInstalledVersion(applicationRegistryKey);
            if (string.IsNullOrEmpty(HighestInstalledVersion))
            {
                return null;
            }

            // Opens the highest version subkey and joins its Path value with the executable name;
            // the file's existence is not checked.
            RegistryKey versionKey = applicationRegistryKey.OpenSubKey(HighestInstalledVersion);
            if (versionKey != null)
            {
                var installDirectory = versionKey.GetValue("Path") as string;
                if (installDirectory != null)
                {
                    try
                    {
                        return new FileInfo(Path.Combine(installDirectory, "EASY.UI.Designer.exe"));
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        protected override string GetServicePack(RegistryKey applicationRegistryKey)
        {
            // Relies on an earlier scan by GetExecutableProgram or GetDisplayName; before any scan
            // it returns null.
            if (string.IsNullOrEmpty(HighestInstalledVersion))
            {
                return null;
            }

            RegistryKey versionKey = applicationRegistryKey.OpenSubKey(HighestInstalledVersion);
            if (versionKey != null)
            {
                var servicePack = versionKey.GetValue("ServicePack") as string;
                if (!string.IsNullOrEmpty(servicePack))
                {
                    // Removes every SP, so SP2 becomes 2.
                    return servicePack.Replace("SP", string.Empty);
                }
            }
            return null;
        }

        protected override string GetServicePackVersion(RegistryKey applicationRegistryKey)
        {
            if (string.IsNullOrEmpty(HighestInstalledVersion))
            {
                return null;
            }

            RegistryKey versionKey = applicationRegistryKey.OpenSubKey(HighestInstalledVersion);
            if (versionKey != null)
            {
                var version = versionKey.GetValue("CurrentVersion") as string;
                if (!string.IsNullOrEmpty(version))
                {
                    string servicePackVersion = GetServicePack(applicationRegistryKey);
                    if (!string.IsNullOrEmpty(servicePackVersion))
                    {
                        // Appends the service pack as an extra part: CurrentVersion 2.1 with
                        // ServicePack SP3 gives 2.1.3.
                        version = string.Format("{0}.{1}", version, servicePackVersion);
                    }
                    return version;
                }
            }

            return null;
        }

        private void GetHighestInstalledVersion(RegistryKey applicationRegistryKey)
        {
            // Cleared first, so a key with no version-named subkeys leaves null rather than a name
            // from an earlier scan.
            HighestInstalledVersion = null;
            KeyValuePair<Version, string> compareValue = new KeyValuePair<Version, string>(null, null);
            foreach (string subKeyName in applicationRegistryKey.GetSubKeyNames())
            {
                Version version;
                if (VersionTryParse(subKeyName, out version))
                {
                    // Subkey names that VersionTryParse rejects are ignored, so subkeys 1.0, 2.3
                    // and Settings give 2.3; among equal versions the first is kept.
                    if (compareValue.Key == null || version > compareValue.Key)
                    {
                        compareValue = new KeyValuePair<Version, string>(version, subKeyName);
                        HighestInstalledVersion = subKeyName;
                    }
                }
            }
        }
    }
}
