namespace Lanrovel.Model.Device
{
    /// <summary>
    /// Whether a project device is connected.
    /// </summary>
    public enum ConnectionState
    {
        Offline,
        Online,
    }
}
