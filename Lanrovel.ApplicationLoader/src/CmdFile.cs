/*
 * Reads a batch run's device list, either from a command file or from one -ethernet command line,
 * into parallel per-device arrays. Both constructors first fill the private line dictionaries and
 * then call Read, which builds every array from them, so index i of each array is the i-th device
 * line in file order. A missing text key becomes an empty string and a missing number key becomes
 * 0, except AP, which becomes 1. Check is true only when the whole input was read and every number
 * parsed; otherwise Error holds the exit code and some or all arrays stay null.
 */
namespace Lanrovel.ApplicationLoader
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The batch run's command file (*.cmd): one line a device, each line <c>Key=Value</c> pairs separated by
    /// <c>;</c>, the keys being this class's fields. BaudRate, ShowProcessing and ExitAfterDownload are the run's,
    /// wherever they stand; a line with any other key is a device's. A file that cannot be read is refused with
    /// <see cref="ReturnErrorId.BatchHandler_Run_NoCommandFile"/>, one with an unknown key or a number key whose
    /// value is no number with <see cref="ReturnErrorId.BatchHandler_Run_UnknowCommand"/>.
    /// </summary>
    internal class CmdFile
    {
        /// <summary>
        /// Keys are matched case-sensitively against these lists, so "baudrate=9600" counts as
        /// unknown and ends the read.
        /// </summary>
        private static readonly string[] RunKeys = { "BaudRate", "ShowProcessing", "ExitAfterDownload" };

        private static readonly string[] TextKeys =
        {
            "ServerName", "ServerAddressData", "NodeAddress", "ApplicationFileSet", "BinFile", "AddDataFile", "ParameterSetFile",
            "IP", "LoaderPassword", "FtpUser", "FtpPassword", "AuthenticateUser", "AuthenticatePassword"
        };

        private static readonly string[] NumberKeys = { "Sdo", "AP", "DuplicateParameterSet", "StartAfterDownload", "ControllerEnableAfterDownload" };

        /// <summary>
        /// Shared by all lines, so a run key given on several lines keeps the last value read.
        /// </summary>
        private readonly Dictionary<string, string> run = new Dictionary<string, string>();

        /// <summary>
        /// One dictionary per device line, in which a repeated key keeps its last value.
        /// </summary>
        private readonly List<Dictionary<string, string>> lines = new List<Dictionary<string, string>>();

        public CmdFile(FileInfo file)
        {
            string[] text;
            try
            {
                // Only IO and access errors are caught here; other exceptions from the path, such
                // as an invalid path format, reach the caller.
                text = File.ReadAllLines(file.FullName);
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                // Returning before Read leaves Check false and every array null, so callers must
                // test Check before using them.
                Error = (int)ReturnErrorId.BatchHandler_Run_NoCommandFile;
                return;
            }

            // Blank or whitespace-only lines are skipped and do not count as devices.
            foreach (var line in text.Where(line => line.Trim().Length > 0))
            {
                var device = new Dictionary<string, string>();
                foreach (var pair in line.Split(';').Where(pair => pair.Trim().Length > 0))
                {
                    var separator = pair.IndexOf('=');
                    // A pair without '=' is refused even when its text is a known key. The stored
                    // value is everything after the first '=', trimmed, so "IP=a=b" stores "a=b".
                    var key = separator < 0 ? pair.Trim() : pair.Substring(0, separator).Trim();
                    var known = separator >= 0 && (RunKeys.Contains(key) || TextKeys.Contains(key) || NumberKeys.Contains(key));
                    if (!known)
                    {
                        Error = (int)ReturnErrorId.BatchHandler_Run_UnknowCommand;
                        return;
                    }

                    (RunKeys.Contains(key) ? run : device)[key] = pair.Substring(separator + 1).Trim();
                }

                // A line holding only run keys, such as "BaudRate=500;ShowProcessing=1", adds no
                // device.
                if (device.Count > 0)
                {
                    lines.Add(device);
                }
            }

            Read();
        }

        /// <summary>
        /// The one device of a command line <c>-ethernet ip data-file [loader password]</c>: the data file
        /// downloaded over TCP/IP to the device at that address.
        /// </summary>
        public CmdFile(BatchLineParserResult batchLine)
        {
            // The address serves as both the server address and the IP. No run keys are set, so
            // BaudRate, ShowProcessing and ExitAfterDownload read as 0 and AP reads as 1. A null
            // value from the parsed line stays null in its array rather than becoming empty.
            lines.Add(new Dictionary<string, string>
            {
                { "ServerName", "EASY TCP/IP" }, { "ServerAddressData", batchLine.Connection }, { "IP", batchLine.Connection },
                { "ApplicationFileSet", batchLine.DataFile }, { "LoaderPassword", batchLine.LoaderPassword }
            });
            Read();
        }

        /// <summary>
        /// Whether the file was read; else <see cref="Error"/> is the code the run ends with.
        /// </summary>
        public bool Check { get; private set; }

        /// <summary>
        /// Stays 0 when the read succeeds.
        /// </summary>
        public int Error { get; private set; }

        public int NumberOfDevices => lines.Count;

        public int BaudRate { get; private set; }

        public int ShowProcessing { get; private set; }

        public int ExitAfterDownload { get; private set; }

        public string[] ServerName { get; private set; }

        public string[] ServerAddressData { get; private set; }

        public string[] NodeAddress { get; private set; }

        public string[] ApplicationFileSet { get; private set; }

        public string[] BinFile { get; private set; }

        public string[] AddDataFile { get; private set; }

        public string[] ParameterSetFile { get; private set; }

        public string[] IP { get; private set; }

        public string[] LoaderPassword { get; private set; }

        public string[] FtpUser { get; private set; }

        public string[] FtpPassword { get; private set; }

        public string[] AuthenticateUser { get; private set; }

        public string[] AuthenticatePassword { get; private set; }

        public int[] Sdo { get; private set; }

        /// <summary>
        /// The number of the application the project files are stored under (1 where the line names none).
        /// </summary>
        public int[] AP { get; private set; }

        public int[] DuplicateParameterSet { get; private set; }

        public int[] StartAfterDownload { get; private set; }

        public int[] ControllerEnableAfterDownload { get; private set; }

        private void Read()
        {
            // A key the line lacks gives an empty string, so every text array has one entry per
            // device.
            Func<string, string[]> texts = key => lines.Select(line => line.TryGetValue(key, out var value) ? value : string.Empty).ToArray();
            ServerName = texts("ServerName");
            ServerAddressData = texts("ServerAddressData");
            NodeAddress = texts("NodeAddress");
            ApplicationFileSet = texts("ApplicationFileSet");
            BinFile = texts("BinFile");
            AddDataFile = texts("AddDataFile");
            ParameterSetFile = texts("ParameterSetFile");
            IP = texts("IP");
            LoaderPassword = texts("LoaderPassword");
            FtpUser = texts("FtpUser");
            FtpPassword = texts("FtpPassword");
            AuthenticateUser = texts("AuthenticateUser");
            AuthenticatePassword = texts("AuthenticatePassword");

            try
            {
                // Present keys are parsed with the invariant culture and a leading sign is
                // accepted. An empty value such as "Sdo=" throws FormatException, and a value
                // beyond the int range throws OverflowException.
                Func<IDictionary<string, string>, string, int, int> number = (values, key, missing) =>
                    values.TryGetValue(key, out var value) ? int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture) : missing;
                BaudRate = number(run, "BaudRate", 0);
                ShowProcessing = number(run, "ShowProcessing", 0);
                ExitAfterDownload = number(run, "ExitAfterDownload", 0);
                Sdo = lines.Select(line => number(line, "Sdo", 0)).ToArray();
                AP = lines.Select(line => number(line, "AP", 1)).ToArray();
                DuplicateParameterSet = lines.Select(line => number(line, "DuplicateParameterSet", 0)).ToArray();
                StartAfterDownload = lines.Select(line => number(line, "StartAfterDownload", 0)).ToArray();
                ControllerEnableAfterDownload = lines.Select(line => number(line, "ControllerEnableAfterDownload", 0)).ToArray();
                // Reached only when every number parsed.
                Check = true;
            }
            catch (Exception exception) when (exception is FormatException || exception is OverflowException)
            {
                // The text arrays are already filled at this point, but the number arrays from the
                // failing one onward stay null.
                Error = (int)ReturnErrorId.BatchHandler_Run_UnknowCommand;
            }
        }
    }
}
