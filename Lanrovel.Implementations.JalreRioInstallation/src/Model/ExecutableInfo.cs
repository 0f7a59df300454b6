using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Model.JalreRioInstallation;
using Microsoft.Win32;

namespace Lanrovel.Implementations.JalreRioInstallation.Model
{
    /// <summary>
    /// One installed version of a tool, as its registry key gives it, or a web page with one
    /// address per language. Ordered by version.
    /// </summary>
    public class ExecutableInfo : IExecutableInfo
    {
        private readonly Dictionary<string, Uri> urls = new Dictionary<string, Uri>();
        private readonly Uri defaultUrl;

        /// <summary>
        /// A web page: the address is taken for every language without one of its own.
        /// </summary>
        public ExecutableInfo(Uri url)
        {
            this.defaultUrl = url;
        }

        public ExecutableInfo(string displayName, string name, Version version, FileInfo executablePath, RegistryKey registryKey,
            string servicePack, string servicePackVersion, string programGroupTitle)
        {
            this.DisplayName = displayName;
            this.Name = name;
            this.Version = version;
            this.ExecutablePath = executablePath;
            this.RegistryKey = registryKey;
            this.ServicePack = servicePack;
            this.ServicePackVersion = servicePackVersion;
            this.ProgramGroupTitle = programGroupTitle;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public FileInfo ExecutablePath { get; }

        public Version Version { get; set; }

        public RegistryKey RegistryKey { get; }

        public string ServicePack { get; }

        public string ServicePackVersion { get; }

        public string ProgramGroupTitle { get; }

        public void AddUrl(CultureInfo culture, Uri url)
        {
            this.urls[culture.TwoLetterISOLanguageName] = url;
        }

        /// <summary>
        /// The address of the culture's language, else the default one.
        /// </summary>
        public Uri GetUrl(CultureInfo culture)
        {
            return culture != null && this.urls.TryGetValue(culture.TwoLetterISOLanguageName, out var url) ? url : this.defaultUrl;
        }

        public int CompareTo(object obj)
        {
            return Comparer<Version>.Default.Compare(this.Version, (obj as IExecutableInfo)?.Version);
        }
    }
}
