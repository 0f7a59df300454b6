/*
 * Base for registry-described programs: it turns registry keys into a sorted list of launchable
 * executables, one per installed major.minor version. ExecutableInfos reads SOFTWARE\RegistryPath
 * from both the local machine and current user hives and splits it into version subkeys through
 * GetVersionedKeys. For each subkey it reads the executable path, service pack and display name,
 * keeps only files that exist, and then collapses duplicates in AdjustVersions. Subclasses mostly
 * override Name, Versioned, RegistryPath, ExecutableValueName and GetCommandLine; Enabled and
 * DefaultExecutable are derived from the list. Nothing is cached, so every read queries the
 * registry again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.JalreRioInstallation.Model;
using Lanrovel.Model.JalreRioInstallation;
using Microsoft.Win32;
using System.Linq;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    public abstract class ProgramBase : IProgram
    {
        public abstract string Name { get; }

        protected virtual string ImageResourceName
        {
            get { return null; }
        }

        public virtual bool Versioned
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Defaults to Name. JalreRioInstallation.GetInstalledToolsList matches programs on this
        /// value.
        /// </summary>
        public virtual string Title
        {
            get { return this.Name; }
        }

        public virtual string Description
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Reads ExecutableInfos, and so the registry, up to twice per call. A null or empty list
        /// means disabled.
        /// </summary>
        public virtual bool Enabled
        {
            get { return this.ExecutableInfos != null && this.ExecutableInfos.Count > 0; }
        }

        public virtual bool Hide
        {
            get { return false; }
        }

        public virtual ReadOnlyCollection<IExecutableInfo> ExecutableInfos
        {
            get
            {
                // Without a registry path there is nothing to look up, and null reports the
                // program as not installed.
                if (this.RegistryPath == null)
                {
                    return null;
                }

                var applicationKeyPath = string.Format(CultureInfo.InvariantCulture, "SOFTWARE\\{0}", this.RegistryPath);
                // Version keys from the machine-wide hive are gathered first; current-user keys
                // are added to the same dictionary.
                var applicationKey = RegistryReader.GetKeyFromLocalMachine(applicationKeyPath, false, true);
                var versionedKeys = this.GetVersionedKeys(applicationKey);

                applicationKey = RegistryReader.GetKeyFromCurrentUser(applicationKeyPath, true);
                foreach (var key in this.GetVersionedKeys(applicationKey))
                {
                    versionedKeys.Add(key.Key, key.Value);
                }
                // An empty result is null rather than an empty list, and callers such as
                // GetInstalledToolsList rely on that null.
                if (versionedKeys.Count == 0)
                {
                    return null;
                }

                var executableInfos = new List<IExecutableInfo>();
                foreach (var versionedKey in versionedKeys)
                {
                    try
                    {
                        // Stays empty unless the program is an L-force Engineer variant, whose
                        // display name comes from the Programmgroup value.
                        var engineerDisplayName = string.Empty;
                        var displayName = this.GetDisplayName(versionedKey.Key, versionedKey.Value);
                        if (this.Name.Contains("L-force Engineer"))
                        {
                            engineerDisplayName = this.GetEngineerDisplayName(versionedKey.Key);
                        }
                        var executable = this.GetExecutableProgram(versionedKey.Key);
                        var servicePack = this.GetServicePack(versionedKey.Key);
                        // The version value is read only when a service pack name is present.
                        string ServicePackVersion = null;
                        if (!string.IsNullOrEmpty(servicePack))
                        {
                            ServicePackVersion = this.GetServicePackVersion(versionedKey.Key);
                        }
                        // Entries whose file is missing, or whose key has no path value, are
                        // dropped without notice.
                        if (executable != null && executable.Exists)
                        {
                            executableInfos.Add(new ExecutableInfo(displayName, this.Name, versionedKey.Value, executable, versionedKey.Key,
                                servicePack, ServicePackVersion, engineerDisplayName));
                        }
                    }
                    catch
                    {
                    }
                }

                // Keeps one entry per major.minor version and per executable path, then sorts the
                // result.
                executableInfos = new List<IExecutableInfo>(this.AdjustVersions(executableInfos));

                return new ReadOnlyCollection<IExecutableInfo>(executableInfos);
            }
        }

        private Dictionary<RegistryKey, Version> GetVersionedKeys(RegistryKey applicationKey)
        {
            var versionedKeys = new Dictionary<RegistryKey, Version>();
            if (applicationKey == null)
            {
                return versionedKeys;
            }

            if (this.Versioned)
            {
                var keyNames = applicationKey.GetSubKeyNames();
                foreach (var versionString in keyNames)
                {
                    var registryKey = applicationKey.OpenSubKey(versionString);
                    Version version;
                    if (registryKey != null && VersionTryParse(versionString, out version))
                    {
                        versionedKeys.Add(registryKey, version);
                    }
                }
            }
            else
            {
                versionedKeys.Add(applicationKey, new Version(0, 0));
            }
            return versionedKeys;
        }

        /// <summary>
        /// Picks the highest version; null if ExecutableInfos is null because nothing is
        /// installed.
        /// </summary>
        public virtual IExecutableInfo DefaultExecutable
        {
            // The strict comparison keeps the first of several entries with equal versions. Each
            // element is cast to ExecutableInfo during the loop.
            get
            {
                ExecutableInfo executable = null;
                foreach (ExecutableInfo info in this.ExecutableInfos ?? new ReadOnlyCollection<IExecutableInfo>())
                {
                    if (executable == null || info.Version > executable.Version)
                    {
                        executable = info;
                    }
                }

                if (executable != null)
                {
                    return executable;
                }
                return null;
            }
        }

        public event EventHandler<ProgramChangedEventArgs> InstallationChanged;
        public event EventHandler<ProgramChangedEventArgs> EnabledChanged;
        protected virtual IEnumerable<IExecutableInfo> AdjustVersions(IEnumerable<IExecutableInfo> executableInfos)
        {
            // Filling dictionary with version (hide the build number) as key and the executable path and the version as the value.
            var executables = new Dictionary<Version, IExecutableInfo>();
            foreach (var executableInfo in executableInfos)
            {
                // Hide the build number in the software versions
                var version = new Version(executableInfo.Version.Major, executableInfo.Version.Minor);

                if (executables.ContainsKey(version))
                {
                    if (executableInfo.Version > executables[version].Version)
                    {
                        executables[version] = executableInfo;
                    }
                }
                else
                {
                    executables.Add(version, executableInfo);
                }
            }

            // Filter out duplicate executable paths.
            var executableInfoList = new List<IExecutableInfo>(executables.Values);
            var executableInfosFiltered = new Dictionary<string, IExecutableInfo>();
            foreach (var executableInfo in executableInfoList)
            {
                if (executableInfosFiltered.ContainsKey(executableInfo.ExecutablePath.FullName))
                {
                    var executable = executableInfosFiltered[executableInfo.ExecutablePath.FullName];
                    if (executableInfo.Version > executable.Version)
                    {
                        executableInfosFiltered[executableInfo.ExecutablePath.FullName] = executableInfo;
                    }
                }
                else
                {
                    executableInfosFiltered.Add(executableInfo.ExecutablePath.FullName, executableInfo);
                }
            }

            var outputList = new List<IExecutableInfo>(executableInfosFiltered.Values);
            outputList.Sort();
            return outputList;
        }

        protected virtual string GetDisplayName(RegistryKey versionedKey, Version version)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}.{2}", this.Name, version.Major, version.Minor);
        }

        protected virtual string RegistryPath
        {
            get { return null; }
        }

        /// <summary>
        /// A missing or non-string value gives null. A malformed path makes FileInfo throw, and
        /// ExecutableInfos catches that per key.
        /// </summary>
        protected virtual FileInfo GetExecutableProgram(RegistryKey applicationRegistryKey)
        {
            var path = applicationRegistryKey.GetValue(this.ExecutableValueName) as string;
            if (!string.IsNullOrEmpty(path))
            {
                return new FileInfo(path);
            }
            return null;
        }

        protected virtual string ExecutableValueName
        {
            get { return "ExePath"; }
        }

        public virtual string GetCommandLine(IExecutableInfo executableInfo)
        {
            return null;
        }

        public virtual string AlternateProcess
        {
            get { return null; }
        }

        public virtual void WriteGlobalLanguage(CultureInfo culture)
        {
        }

        public virtual bool IsOnlineProgram
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// True by default, so StartExe puts "/navigator" in front of the program's arguments
        /// unless a subclass opts out.
        /// </summary>
        public virtual bool UseNavigatorStartArgument
        {
            get { return true; }
        }

        /// <summary>
        /// Converts Version's parse exceptions (bad format, missing minor part, negative or
        /// overflowing parts) into a false result with a null version.
        /// </summary>
        protected static bool VersionTryParse(string value, out Version version)
        {
            try
            {
                version = new Version(value);
                return true;
            }
            catch (Exception)
            {
                version = null;
            }
            return false;
        }
        protected void OnInstallationChanged(ProgramChangedEventArgs e)
        {
            // Copying the handler first means an unsubscribe between the null check and the call
            // cannot cause a null invocation.
            var evh = this.InstallationChanged;
            if (evh != null)
            {
                evh(this, e);
            }
        }
        protected void OnEnabledChanged(ProgramChangedEventArgs e)
        {
            var evh = this.EnabledChanged;
            if (evh != null)
            {
                evh(this, e);
            }
        }

        /// <summary>
        /// An empty string is reported as null, so callers test only for null or empty.
        /// </summary>
        protected virtual string GetServicePack(RegistryKey applicationRegistryKey)
        {
            var ServicePack = applicationRegistryKey.GetValue("ServicePack") as string;
            if (!string.IsNullOrEmpty(ServicePack))
            {
                return ServicePack;
            }
            return null;
        }

        /// <summary>
        /// Read from the VERSION value of the same key. ExecutableInfos calls this only when a
        /// service pack exists.
        /// </summary>
        protected virtual string GetServicePackVersion(RegistryKey applicationRegistryKey)
        {
            var ServicePackVersion = applicationRegistryKey.GetValue("VERSION") as string;
            if (!string.IsNullOrEmpty(ServicePackVersion))
            {
                return ServicePackVersion;
            }
            return null;
        }

        /// <summary>
        /// Keeps the last backslash-separated segment of Programmgroup: "A\B\C" gives "C". A
        /// missing or empty value gives null.
        /// </summary>
        protected virtual string GetEngineerDisplayName(RegistryKey applicationRegistryKey)
        {
            var engineerDisplayName = applicationRegistryKey.GetValue("Programmgroup") as string;
            if (!string.IsNullOrEmpty(engineerDisplayName))
            {
                return engineerDisplayName.Split('\\').Last();
            }
            return null;
        }
    }
}
