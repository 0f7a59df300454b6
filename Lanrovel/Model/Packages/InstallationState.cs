namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// Whether a package is installed and whether it may be installed, with the reason.
    /// </summary>
    public class InstallationState
    {
        public bool IsInstalled { get; set; }

        public bool IsInstallable { get; set; } = true;

        public string Message { get; set; }

        public IPackageManifest InstalledPackage { get; set; }

        public PackageCompareType PackageCompareType { get; set; }
    }
}
