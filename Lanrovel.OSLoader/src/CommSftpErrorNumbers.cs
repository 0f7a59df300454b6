namespace Lanrovel.OSLoader
{
    /// <summary>
    /// The error numbers of the SFTP connection and transfers, as they are logged.
    /// </summary>
    public enum CommSftpErrorNumbers
    {
        UnknownOrEmptyIpAddress = 1,
        WrongAuthenticationOrPassword = 2,
        StartSftpFailed = 3,
        OpenFileFailed = 4,
        ReadFileFailed = 5,
    }
}
