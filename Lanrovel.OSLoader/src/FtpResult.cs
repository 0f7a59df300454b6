namespace Lanrovel.OSLoader
{
    /// <summary>
    /// A file read from an FTP server: its bytes, or the error number and the text of the failure.
    /// </summary>
    public class FtpResult
    {
        public bool Success { get; set; }

        public byte[] DataBuffer { get; set; }

        public int ErrorNumber { get; set; }

        public string EthernetExceptionText { get; set; }
    }
}
