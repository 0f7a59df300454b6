/*
 * Describes one package manifest with its identity, version, names and content texts per culture,
 * display nodes, modules, properties, history, installation and file info. Read-only aggregates
 * change only through the dedicated methods, and a manifest is copied into another instance, read
 * from a stream and written to a stream or file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The description of a package: identity, version, content type, names, display nodes, modules, properties and history.
    /// </summary>
    public interface IPackageManifest
    {
        Guid Id { get; set; }

        Version Version { get; set; }

        string IdString { get; }

        string Name { get; set; }

        string Content { get; set; }

        string ContentForView { get; set; }

        string InstallStrategyName { get; set; }

        int ReleaseCode { get; set; }

        bool IsPrivate { get; set; }

        /// <summary>
        /// Read-only here; this interface changes the module list through AddModule, RemoveModule
        /// and ClearModules.
        /// </summary>
        Engineering.IReadOnlyCollection<IPackageModule> Modules { get; }

        IPropertyCollection Properties { get; }

        IPackageHistory PackageHistory { get; }

        /// <summary>
        /// There is no setter; SetInstallationInfo sets the installation time, source and installed
        /// size together.
        /// </summary>
        IPackageInstallationInfo InstallationInfo { get; }

        IPackageFileInfo FileInfo { get; }

        IEnumerable<CultureInfo> Cultures { get; }

        IDictionary<CultureInfo, string> ContentTexts { get; }

        Engineering.IReadOnlyCollection<string> InvariantDisplayNodes { get; }

        void AddModule(IPackageModule packageModule);

        void RemoveModule(IPackageModule packageModule);

        void ClearModules();

        void SetInstallationInfo(DateTime installationTime, string installationSource, long sizeOfInstalledFiles);

        /// <summary>
        /// Names, content texts and display nodes are read and set per culture, each through its
        /// own get and set pair.
        /// </summary>
        string GetCulturedName(CultureInfo culture);

        void SetCulturedName(CultureInfo culture, string name);

        string GetContentText(CultureInfo culture);

        void SetContentText(string text, CultureInfo culture);

        Engineering.IReadOnlyCollection<string> GetDisplayNodes(CultureInfo culture);

        void SetDisplayNodes(string[] displayNodes, CultureInfo culture);

        /// <summary>
        /// Copies this manifest into an instance the caller supplies instead of returning a new
        /// one.
        /// </summary>
        void CopyTo(IPackageManifest packageManifest);

        /// <summary>
        /// Reading takes only a stream, while writing takes either a stream or a file.
        /// </summary>
        void Read(Stream stream);

        void Write(Stream stream);

        void Write(FileInfo file);
    }
}
