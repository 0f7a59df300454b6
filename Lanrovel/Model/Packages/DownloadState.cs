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
        // The tray's name for the state that the download manager sets.
        NewPackagesAvailable = UpdateAvailable,
        Downloading,
        Locked
    }
}
