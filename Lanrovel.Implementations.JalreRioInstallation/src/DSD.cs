/*
 * Collects installed copies of a program from two registry locations: the program's own key,
 * scanned as versioned, and a 3.0 uninstall entry, scanned as unversioned. ExecutableInfos runs
 * the base class scan twice and switches the currentRegistryPath and versioned fields before each
 * run. RegistryPath, Versioned and GetDisplayName read those fields during the scan, so the
 * assignments must come before each base call. Afterwards, CorrectDsdVersions replaces each
 * entry's version with one read from a System.ini beside the executable, when that file holds one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class DSD : ProgramBase, INavigatorProgram
    {
        private const string RegistryPathDSD30 = @"Microsoft\Windows\CurrentVersion\Uninstall\{2A51AF78-27BE-4BA5-AF53-90846870AA57}";
        private const string RegistryPathDSD = @"Lanrovel\DSD";
        /// <summary>
        /// Starts at the program's own key; ExecutableInfos switches it for each scan and restores
        /// it when done.
        /// </summary>
        private string currentRegistryPath = RegistryPathDSD;
        /// <summary>
        /// Starts false; each ExecutableInfos call sets it for each scan and leaves it true.
        /// </summary>
        private bool versioned;

        public override string Name
        {
            get { return "Drive Solution Designer"; }
        }

        public override bool Versioned
        {
            get { return versioned; }
        }

        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                List<IExecutableInfo> dsdList = new List<IExecutableInfo>();

                // First scan covers the program's own registry key, reported as versioned.
                currentRegistryPath = RegistryPathDSD;
                versioned = true;
                var foundDsd = base.ExecutableInfos;
                if (foundDsd != null)
                {
                    dsdList.AddRange(foundDsd);
                }

                // Second scan covers the uninstall entry, reported as unversioned.
                currentRegistryPath = RegistryPathDSD30;
                versioned = false;
                foundDsd = base.ExecutableInfos;
                if (foundDsd != null)
                {
                    dsdList.AddRange(base.ExecutableInfos);
                }

                // Reset to the default registry path
                currentRegistryPath = RegistryPathDSD;
                versioned = true;

                // Returns null rather than an empty collection when neither scan finds anything.
                if (dsdList.Count == 0)
                {
                    return null;
                }
                // Runs once, after both scans, so entries from either location can have their
                // version replaced.
                CorrectDsdVersions(dsdList);
                return new ReadOnlyCollection<IExecutableInfo>(dsdList);
            }
        }

        protected override string GetDisplayName(Microsoft.Win32.RegistryKey versionedKey, Version version)
        {
            // Entries from the uninstall key are recognised by their key path and named with a
            // fixed 3.0 suffix, whatever version was read; all other keys use the base naming.
            if (versionedKey.ToString().Contains(RegistryPathDSD30))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} 3.0", Name);
            }
            else
            {
                return base.GetDisplayName(versionedKey, version);
            }
        }

        protected override string RegistryPath
        {
            get { return currentRegistryPath; }
        }

        protected override FileInfo GetExecutableProgram(Microsoft.Win32.RegistryKey applicationRegistryKey)
        {
            // The base lookup is tried first; InstallLocation, the value uninstall entries carry,
            // is read only when that gives null.
            FileInfo executableProgram = base.GetExecutableProgram(applicationRegistryKey);
            if (executableProgram != null)
            {
                return executableProgram;
            }

            var installLocation = applicationRegistryKey.GetValue("InstallLocation") as string;
            FileInfo executable;
            if (installLocation != null)
            {
                try
                {
                    // Invalid path characters make this throw, and the catch turns that into null;
                    // the file's existence is not checked.
                    executable = new FileInfo(Path.Combine(installLocation, "DSD.exe"));
                }
                catch (Exception)
                {
                    executable = null;
                }
            }
            else
            {
                return null;
            }
            return executable;
        }

        public override void WriteGlobalLanguage(System.Globalization.CultureInfo culture)
        {
        }

        /// <summary>
        /// Entries that are not Model.ExecutableInfo are skipped. Any exception while reading is
        /// swallowed, so the entry keeps whatever version it had by then.
        /// </summary>
        private void CorrectDsdVersions(IEnumerable<IExecutableInfo> dsdList)
        {
            foreach (IExecutableInfo executableInfo in dsdList)
            {
                Model.ExecutableInfo dsdExecutableInfo = executableInfo as Model.ExecutableInfo;
                if (dsdExecutableInfo != null)
                {
                    try
                    {
                        string installationPath = dsdExecutableInfo.ExecutablePath.DirectoryName;
                        if (!string.IsNullOrEmpty(installationPath))
                        {
                            // System.ini is looked for only in the executable's own directory.
                            FileInfo systemIni = new FileInfo(Path.Combine(installationPath, "System.ini"));
                            if (systemIni.Exists)
                            {
                                using (TextReader reader = new StreamReader(systemIni.FullName))
                                {
                                    string buffer;
                                    // Every appDataPath line is examined, so when several carry a
                                    // version, the last one wins.
                                    while ((buffer = reader.ReadLine()) != null)
                                    {
                                        // appDataPath=%ALLUSERSPROFILE%\Application Data\Lanrovel\DSD3.0\\3.1.1.35313
                                        if (buffer.Trim().StartsWith("appDataPath=", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Now fetch the version
                                            Regex regex = new Regex(@"V\d+\.\d+\.\d+\.\d+");
                                            var match = regex.Match(buffer);
                                            if (match.Success)
                                            {
                                                string version = match.Value;
                                                if (version.StartsWith("V", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // Strips the leading V so the Version constructor
                                                    // receives only digits and dots.
                                                    version = version.Substring(1);
                                                }
                                                dsdExecutableInfo.Version = new Version(version);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
