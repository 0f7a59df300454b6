namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// Whether new engineering tools are offered on the server.
    /// </summary>
    public enum ToolsState
    {
        None,
        UpToDate,
        UpdateAvailable,
        // The tray's name for the state that the download manager sets.
        NewVersionAvailable = UpdateAvailable,
        NotAvailable
    }
}
