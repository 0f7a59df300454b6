namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Namespaces used by the server.
    /// </summary>
    public static class Namespaces
    {
        /// <summary>
        /// Namespace URI identifying the server's nodes; changing it changes node identity seen by
        /// clients.
        /// </summary>
        public const string DriveServer = "Lanrovel/OpcUaServer";
    }
}
