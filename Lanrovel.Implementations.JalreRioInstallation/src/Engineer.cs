/*
 * Lists installed versions of a program from two registry subkeys, HighLevel and StateLevel, and
 * chooses a default among them. ExecutableInfos runs the base scan once per subkey and points
 * currentRegistryPath at each in turn. RegistryPath and GetDisplayName read that field during the
 * scan, so every display name carries the level of its key. DefaultExecutable then finds entries
 * by searching those display names for the level word, which ties it to the format built in
 * GetDisplayName.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class Engineer : ProgramBase, INavigatorProgram
    {
        /// <summary>
        /// Shared scan state; ExecutableInfos switches it for each scan and sets it back to the
        /// HighLevel path at the end.
        /// </summary>
        private string currentRegistryPath = RegistryPathHighLevel;
        private const string RegistryPathHighLevel = @"Lanrovel\Engineer\HighLevel";
        private const string RegistryPathStateLevel = @"Lanrovel\Engineer\StateLevel";

        public override string Name
        {
            get { return "L-force Engineer"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        public override ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                List<IExecutableInfo> engineerList = new List<IExecutableInfo>();

                currentRegistryPath = RegistryPathHighLevel;
                var foundEngineer = base.ExecutableInfos;
                if (foundEngineer != null)
                {
                    engineerList.AddRange(foundEngineer);
                }

                currentRegistryPath = RegistryPathStateLevel;
                foundEngineer = base.ExecutableInfos;
                if (foundEngineer != null)
                {
                    engineerList.AddRange(base.ExecutableInfos);
                }

                // Reset to the default registry path
                currentRegistryPath = RegistryPathHighLevel;

                // Null instead of an empty collection when neither subkey yields anything;
                // GetHighestVersion checks for that.
                if (engineerList.Count == 0)
                {
                    return null;
                }
                return new ReadOnlyCollection<IExecutableInfo>(engineerList);
            }
        }

        /// <summary>
        /// Returns the highest HighLevel version, or the highest StateLevel
        /// version if no HighLevel version is installed.
        /// </summary>
        public override IExecutableInfo DefaultExecutable
        {
            get
            {
                // The level word is matched as a substring of the display name. For example,
                // HighLevel 3.1 and 3.2 plus StateLevel 4.0 give 3.2, because StateLevel is
                // searched only when no HighLevel entry exists.
                Model.ExecutableInfo foundExecutable = GetHighestVersion("HighLevel");
                if (foundExecutable != null)
                {
                    return foundExecutable;
                }
                return GetHighestVersion("StateLevel");
            }
        }

        private Model.ExecutableInfo GetHighestVersion(string name)
        {
            Model.ExecutableInfo highestVersion = null;
            // Recomputes the full two-path scan on each call. If that scan returns null, there
            // is no match.
            var executableInfos = ExecutableInfos;
            if (executableInfos == null)
            {
                return null;
            }
            foreach (Model.ExecutableInfo executableInfo in executableInfos)
            {
                if (executableInfo.DisplayName.Contains(name))
                {
                    // The strict comparison keeps the first of several equal versions.
                    if (highestVersion == null || executableInfo.Version > highestVersion.Version)
                    {
                        highestVersion = executableInfo;
                    }
                }
            }
            if (highestVersion != null)
            {
                return highestVersion;
            }
            return null;
        }

        protected override string GetDisplayName(Microsoft.Win32.RegistryKey versionedKey, Version version)
        {
            // Every display name is built as "Engineer major.minor level", for example 3.2 gives
            // "Engineer 3.2 HighLevel". The path level of the current scan is part of it.
            string level = currentRegistryPath == RegistryPathStateLevel ? "StateLevel" : "HighLevel";
            return string.Format(CultureInfo.InvariantCulture, "Engineer {0}.{1} {2}", version.Major, version.Minor, level);
        }

        protected override string RegistryPath
        {
            get { return currentRegistryPath; }
        }

        protected override FileInfo GetExecutableProgram(Microsoft.Win32.RegistryKey applicationRegistryKey)
        {
            // The Path value plus StartEngineer.exe is used only when the base lookup gives null;
            // the file's existence is not checked.
            var executableProgram = base.GetExecutableProgram(applicationRegistryKey);
            if (executableProgram == null)
            {
                var path = applicationRegistryKey.GetValue("Path") as string;
                if (path != null)
                {
                    return new FileInfo(Path.Combine(path, "StartEngineer.exe"));
                }
            }
            return executableProgram;
        }

        public override string AlternateProcess
        {
            get { return "AutomationSuite"; }
        }
    }
}
