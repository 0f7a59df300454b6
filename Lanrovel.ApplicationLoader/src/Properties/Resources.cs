namespace Lanrovel.ApplicationLoader.Properties
{
    /// <summary>
    /// The loader's own text beside the drive server's: the unit its download progress is shown in.
    /// </summary>
    internal static class Resources
    {
        internal static string DownloadControl_LabelPercent => " %";
    }
}
