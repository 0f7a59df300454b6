namespace Lanrovel.Gui.MonitorView
{
    /// <summary>
    /// Where the value a monitor slot shows comes from: the project (offline), the device (online), or an error.
    /// </summary>
    public enum DisplayMode
    {
        Offline,

        Online,

        Error
    }
}
