namespace Lanrovel.Strategies.Firmware
{
    /// <summary>
    /// Validates the command line of a batch firmware download for a product line.
    /// </summary>
    [Lanrovel.Engineering.Strategy]
    public interface ICommandLineParser
    {
        /// <summary>
        /// Checks the program's command line (the program, the batch switch, the batch's
        /// arguments); gives a <see cref="ReturnLevel"/>.
        /// </summary>
        int RunValidation(string[] args);

        /// <summary>
        /// What a valid command line gives: the firmware file, the connection, the device's address
        /// (or folder), the user and password where the connection needs them, and the log file.
        /// </summary>
        string LfwFile { get; }

        string CommunicationType { get; }

        string CommunicationDefine { get; }

        string FtpUser { get; }

        string FtpPassword { get; }

        string LogFile { get; }
    }
}
