namespace Soltano.Driver.Common
{
    /// <summary>
    /// System-level failures the drivers name in their log lines.
    /// </summary>
    public static class SoltanoSys
    {
        public const string XmlReadFailed = "xml read failed";
    }
}
