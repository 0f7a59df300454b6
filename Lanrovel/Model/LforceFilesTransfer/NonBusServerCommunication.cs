namespace Lanrovel.Model.LforceFilesTransfer
{
    /// <summary>
    /// The channel a device's project files are downloaded through.
    /// </summary>
    public enum NonBusServerCommunication
    {
        Unknown,
        None,
        Sd,
        Ethernet,

        // The application loader's and the drive server's names: the bus server's own connection (none other),
        // a remote station reached over FTP, a store (an SD card) at an IP address.
        BusServer = None,
        RemoteStation = Ethernet,
        FTP = Ethernet,
        EHOOS = Sd,
    }
}
