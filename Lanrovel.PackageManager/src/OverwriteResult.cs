namespace Lanrovel.PackageManager
{
    /// <summary>
    /// Indicates how existing files are treated during import or export, or whether it has been canceled.
    /// </summary>
    public enum OverwriteResult
    {
        /// <summary>
        /// For Export and Import
        /// </summary>
        Yes = 0,

        /// <summary>
        /// For Export and Import
        /// </summary>
        No,

        /// <summary>
        /// For Export and Import
        /// </summary>
        YesAll,

        /// <summary>
        /// For Export and Import
        /// </summary>
        NoAll,

        /// <summary>
        /// For Export and Import
        /// </summary>
        Cancel
    }
}
