namespace Lanrovel.DriveServer
{
    /// <summary>
    /// The class numbers the drive server writes in front of its log lines (as the node manager's own lines, class 1).
    /// </summary>
    internal static class MyMessageClass
    {
        public const int DriveServer = 1;
    }
}
