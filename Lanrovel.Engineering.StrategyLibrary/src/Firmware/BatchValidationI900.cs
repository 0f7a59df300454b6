/*
 * Validates a command line for a firmware download, fills the parser's properties from it, and
 * returns a ReturnLevel as an int. Positions are read from the list returned by
 * BatchValidationCommon.CommandLineRaw. Index 2 is the LFW file, index 3 selects the transport,
 * and the meaning of later indices depends on that transport. The run succeeds only if the log
 * file position was reached. With exactly three entries,
 * BatchValidationCommon.HandleSpecialComands decides the outcome instead. The baud rates and the
 * additional data collections are fixed at 0 and null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Lanrovel.Strategies.Firmware;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    [StrategyComponent("ValidateI900CommandLine")]
    public class BatchValidationI900 : ICommandLineParser
    {
        private const string TargetDirDefine = "TargetDir=";
        /// <summary>
        /// Default user name applied at the start of each full validation; only the Controller_FTP
        /// form replaces it with the user from index 4.
        /// </summary>
        private const string SftpUser = "sftp";

        public string CommunicationType { get; private set; }
        public string LfwFile { get; private set; }
        public string CommunicationDefine { get; private set; }
        public int BaudRateBootstrap { get { return 0; } }
        public int BaudRateTransfer { get { return 0; } }

        public string FtpUser { get; set; }
        public string FtpPassword { get; set; }

        public string LogFile { get; private set; }
        public string ResultFile { get; private set; }
        public IDictionary<string, bool> NonDefaultArguments { get; private set; }
        public int ResetTimeout { get; set; }
        public ReadOnlyCollection<int> AdditionalIntData { get { return null; } }
        public ReadOnlyCollection<string> AdditionalStringData { get { return null; } }

        public int RunValidation(string[] args)
        {
            if (args == null)
                return (int)ReturnLevel.SyntaxError;
            var commandLine = BatchValidationCommon.CommandLineRaw(args);
            // Copied from BatchValidationCommon right after CommandLineRaw; index 3 checks it for
            // a "Controller" key.
            NonDefaultArguments = BatchValidationCommon.NonDefaultArguments;

            // Fewer than three entries cannot reach the LFW file at index 2.
            if (commandLine.Count < 3)
                return (int)ReturnLevel.SyntaxError;
            if (commandLine.Count == 3)
                return BatchValidationCommon.HandleSpecialComands(commandLine);
            // Defaults are set before parsing, so a line that omits the optional timeout still
            // gets 120 and non-FTP forms still carry the default user.
            ResultFile = null;
            CommunicationType = string.Empty;
            FtpUser = SftpUser;
            ResetTimeout = 120;
            bool fileDefFound = false;
            for (int i = 2; i < commandLine.Count; i++)
            {
                switch (i)
                {
                    case 2:
                        LfwFile = commandLine[2];
                        break;
                    case 3:
                        CommunicationDefine = commandLine[3];
                        if (string.IsNullOrEmpty(CommunicationDefine))
                            return (int)ReturnLevel.SyntaxError;
                        // An IP address selects "Controller" when the Controller flag is present,
                        // otherwise "SFTP". A TargetDir= value, with the prefix matched
                        // case-insensitively, keeps only the text after the prefix, so
                        // "TargetDir=X" becomes "X" with RemovableDataMedia. Anything else is a
                        // syntax error.
                        if (BatchValidationCommon.IsValidIp(CommunicationDefine))
                        {
                            CommunicationType = NonDefaultArguments.ContainsKey("Controller") ? "Controller" : "SFTP";
                        }
                        else if (CommunicationDefine.StartsWith(TargetDirDefine, System.StringComparison.OrdinalIgnoreCase))
                        {
                            CommunicationDefine = CommunicationDefine.Substring(TargetDirDefine.Length);
                            CommunicationType = "RemovableDataMedia";
                        }
                        else
                        {
                            return (int)ReturnLevel.SyntaxError;
                        }
                        break;
                    case 4:
                        switch (CommunicationType)
                        {
                            case "Controller":
                                // The Controller form is decided by the total count. Five entries
                                // mean SFTP to the controller, with the log file at index 4. Seven
                                // entries mean FTP, with the user at 4, the password at 5 and the
                                // log file at 6. Any other count fails.
                                switch (commandLine.Count)
                                {
                                    case 5:
                                        CommunicationType = "Controller_SFTP";
                                        LogFile = commandLine[4];
                                        fileDefFound = true;
                                        break;
                                    case 7:
                                        CommunicationType = "Controller_FTP";
                                        try
                                        {
                                            FtpUser = commandLine[4];
                                            if (string.IsNullOrEmpty(FtpUser))
                                                return (int)ReturnLevel.SyntaxError;
                                        }
                                        catch (System.FormatException)
                                        {
                                            return (int)ReturnLevel.SyntaxError;
                                        }
                                        // Both continue and break lead to the next index here,
                                        // because the for loop's increment runs either way.
                                        continue;
                                    default:
                                        return (int)ReturnLevel.SyntaxError;
                                }
                                break;
                            case "SFTP":
                            // For SFTP and removable media the log file is at index 4; only SFTP
                            // accepts a further entry at index 5.
                            case "RemovableDataMedia":
                                LogFile = commandLine[4];
                                fileDefFound = true;
                                continue;
                            default:
                                return (int)ReturnLevel.SyntaxError;
                        }
                        break;
                    case 5:
                        switch (CommunicationType)
                        {
                            case "Controller_FTP":
                                try
                                {
                                    FtpPassword = commandLine[5];
                                    if (string.IsNullOrEmpty(FtpPassword))
                                        return (int)ReturnLevel.SyntaxError;
                                }
                                catch (System.FormatException)
                                {
                                    return (int)ReturnLevel.SyntaxError;
                                }
                                break;
                            // Example: "300" sets ResetTimeout to 300, while an empty or
                            // non-numeric entry keeps the default of 120 without failing.
                            case "SFTP":
                                try
                                {
                                    string resetTimeout = commandLine[5];
                                    int resetTO;
                                    if (!string.IsNullOrEmpty(resetTimeout)
                                        && int.TryParse(resetTimeout, NumberStyles.Integer, CultureInfo.InvariantCulture, out resetTO))
                                    {
                                        ResetTimeout = resetTO;
                                    }
                                }
                                catch (System.Exception)
                                {
                                    return (int)ReturnLevel.SyntaxError;
                                }
                                break;
                            // Controller_SFTP and RemovableDataMedia allow no entry at index 5, so
                            // reaching it with either is a syntax error.
                            default:
                                return (int)ReturnLevel.SyntaxError;
                        }
                        break;
                    // Only the FTP controller form has an entry at index 6; an SFTP line with
                    // seven entries fails here.
                    case 6:
                        if (CommunicationType == "Controller_FTP")
                        {
                            LogFile = commandLine[6];
                            fileDefFound = true;
                        }
                        else
                        {
                            return (int)ReturnLevel.SyntaxError;
                        }
                        break;
                }
            }
            
            // fileDefFound is set only where a log file is stored. A line that stops before that
            // position, such as an IP address with nothing after it, therefore ends as a syntax
            // error.
            if (fileDefFound)
                return (int)ReturnLevel.NoError;
            return (int)ReturnLevel.SyntaxError;
        }
    }
}
