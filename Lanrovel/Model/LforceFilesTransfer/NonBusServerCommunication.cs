namespace Lanrovel.Model.LforceFilesTransfer
{
    /// <summary>
    /// The channel a device's project files are downloaded through.
    /// </summary>
    public enum NonBusServerCommunication
    {
        Unknown,
        None,
        BusServer,
        RemoteStation,
        Sd,
        Ethernet,
        FTP,
        EHOOS,
    }
}
