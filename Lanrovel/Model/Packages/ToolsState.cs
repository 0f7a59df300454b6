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
        NewVersionAvailable,
        NotAvailable
    }
}
