namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// A connection of the TCI OPC server: a device reached through the configuration of a TP
    /// file, which the channel writes to the server before the connection is used.
    /// </summary>
    internal class TCIConnection : OpcConnection
    {
        public TCIConnection(OpcChannel channel, string connectionId)
            : base(channel, connectionId)
        {
        }

        /// <summary>
        /// The content of the TP file that configures the server for this connection; without
        /// one the server is left as it is.
        /// </summary>
        public string TPFContent { get; set; }
    }
}
