namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The state of the package download.
    /// </summary>
    public enum DownloadState
    {
        None,
        UpToDate,
        UpdateAvailable,
        NewPackagesAvailable,
        Downloading,
        Locked
    }
}
