namespace Lanrovel.DriveServer
{
    /// <summary>
    /// The class numbers of the certificate store's log lines.
    /// </summary>
    internal static class LogMessageType
    {
        public const int Message = 1;
    }
}
