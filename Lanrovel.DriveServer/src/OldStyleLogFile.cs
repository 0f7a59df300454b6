/*
 * Appends plain-text lines to one log file and rolls the file over by size when it is opened. The
 * path constructor joins a folder with a fixed file name, creates the folder if needed and calls
 * OpenLogFile. OpenLogFile either truncates the file or, for an existing one, renames or deletes
 * it past the size limit and then writes a time banner. Each write method builds a pipe-separated
 * line of class id, severity, time, text and message id and passes it to the private WriteLogLine,
 * which drops it unless a path is set and a global log switch is on.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;

namespace Lanrovel.DriveServer
{
    internal class OldStyleLogFile
    {
        #region ~

        /// <summary>
        /// Default ~
        /// </summary>
        public OldStyleLogFile()
        {
            // With overwrite set, a later OpenLogFile always recreates the file empty and skips
            // the size check. Until OpenLogFile is called, logFilePath stays empty and every write
            // is discarded.
            tracing = SystemManager.GetTracing(this);
            overwrite = true;
            maxFileSize = 500;
            keepLogs = false;
        }
        /// <summary>
        /// Logfile Ctor
        /// </summary>
        /// <param name="logPath">The complete path including the logfile name for which to create or open</param>
        /// <param name="singleFileSize">The maximum permitted file size on which a new file should be created.</param>
        /// <param name="keepFullLogs">true, if full logs should be keeped; false if full log files should be overwritten</param>
        public OldStyleLogFile(string logPath, int singleFileSize, bool keepFullLogs)
        {
            tracing = SystemManager.GetTracing(this);

            // logPath is a folder; the file name is always the fixed constant.
            var theLogFile = Path.Combine(logPath, Osloaderlog);

            if (!Directory.Exists(logPath))
            {
                tracing.Info("Log folder needs to be created!");

                try
                {
                    Directory.CreateDirectory(logPath);
                }
                // ReSharper disable once RedundantCatchClause
                catch (Exception e)
                {
                    tracing.Exception(e);
                    // If the folder can't be created, the constructor returns before the fields
                    // below are set and before OpenLogFile runs, so logFilePath stays empty and
                    // all later writes are dropped.
                    return;
                }
            }

            // Existing files are appended to rather than recreated, subject to the size limit.
            overwrite = false;
            maxFileSize = singleFileSize;
            keepLogs = keepFullLogs;

            OpenLogFile(theLogFile);
        }
        #endregion

        #region Logging on basis of refacted function code

        public bool OpenLogFile(string logFileWithPath)
        {
            tracing.EnterMethod(logFileWithPath);
            // The path is stored before the checks so the separator written below can reach it. On
            // any failure it is cleared again, false is returned and LeaveMethod is not traced.
            logFilePath = logFileWithPath;
            try
            {
                if (File.Exists(logFileWithPath) && !overwrite)
                {
                    var fi = new FileInfo(logFileWithPath);

                    // maxFileSize is in kilobytes: with 500 the file is rolled over once it
                    // exceeds 512000 bytes. The size is checked only when the file is opened, not
                    // while writing.
                    if (fi.Length > (maxFileSize * 1024))
                    {
                        if (keepLogs)
                        {
                            #region open, create and clear old one
                            // Every ".log" in the name is replaced by "_" plus a second-resolution
                            // stamp, so EasyOpcUAServer.log becomes
                            // EasyOpcUAServer_dd_MM_yyyy_HH_mm_ss.log. A Move failure lands in the
                            // catch below.
                            var fileName = fi.Name.Replace(".log",
                                string.Format(CultureInfo.InvariantCulture, "_{0}.log",
                                    GetTimeStringFormat()));

                            if (fi.DirectoryName != null)
                            {
                                File.Move(logFileWithPath, Path.Combine(fi.DirectoryName, fileName));
                            }
                            #endregion
                        }
                        else
                        {
                            // Without keepLogs the full file is discarded.
                            File.Delete(logFileWithPath);
                        }
                    }

                    // The banner is written whether or not a rollover happened; after a rename or
                    // delete, the first append recreates the file.
                    Separator(GetTimeString());
                }
                else
                {
                    // A missing file, or any file when overwrite is set, is created or truncated
                    // to empty; no banner is written in this branch.
                    File.CreateText(logFileWithPath).Close();
                }
            }
            // ReSharper disable once RedundantCatchClause
            catch (Exception e)
            {
                tracing.Exception(e);
                logFilePath = string.Empty;
                return false;
            }

            tracing.LeaveMethod();

            return true;
        }

        public void Separator(string time)
        {
            WriteLogLine("");
            string s = " " + time + " ";
            // " time " is 25 characters including milliseconds, so PadLeft(39) adds 14 '+' before
            // it and PadRight(108) adds 69 after, giving a 108-character banner.
            WriteLogLine(s.PadLeft(39, '+').PadRight(108, '+'));
            WriteLogLine("");
        }
        public string InternalSeparator()
        {
            // Builds the same banner as Separator but without the blank lines around it, and
            // returns it even when nothing was written.
            string s = " " + GetTimeString() + " ";
            s = s.PadLeft(39, '+').PadRight(108, '+');
            WriteLogLine(s);

            return s;
        }
        public string WriteLogLineInternalError(int classId, string messageText, int messageId)
        {
            string time = GetTimeString();

            // GetMessageText ignores everything but messageText, so s is the given text unchanged;
            // 4 is the error quality code.
            string s = GetMessageText(4, messageText, messageId, "");

            // classId is written as four hex digits plus "h", e.g. 26 gives "001Ah". Only the
            // message text is returned, not the whole line.
            string log = string.Format("{0:X4}h| {1}| {2}| {3}| {4}",
            classId, "ERROR".PadRight(10, ' '), time, s, messageId);

            WriteLogLine(log);
            return s;
        }
        public string WriteLogLineInternalWarning(int classId, string messageText, int messageId = 0)
        {
            string time = GetTimeString();

            string s = GetMessageText(2, messageText, messageId, "");

            string log = String.Format("{0:X4}h| {1}| {2}| {3}| {4}",
            classId, "WARNING".PadRight(10, ' '), time, s, messageId);

            WriteLogLine(log);
            return s;

        }
        public string WriteLogLineInternalInfo(int classId, string messageText, int messageId = 0, string data = "")
        {
            string time = GetTimeString();

            string s = GetMessageText(16, messageText, messageId, data);

            // The trailing id is always 0 for info lines, whatever messageId was passed.
            string log = String.Format("{0:X4}h| {1}| {2}| {3}| {4}",
                classId, "INFO".PadRight(10, ' '), time, s, 0);

            WriteLogLine(log);
            return s;
        }
        public string WriteLogLine(int classId, int messageQuality, DateTime timeStamp, string messageText, int messageId, string data)
        {
            string messagetext = GetMessageText(messageQuality, messageText, messageId, data);
            string head;

            // Quality 16 gives INFO with the id forced to 0, 2 gives WARNING, 4 gives ERROR and 8
            // gives DEBUG. Any other value gives INFO and keeps the id.
            switch (messageQuality)
            {
                case 16:
                    {
                        head = "INFO";
                        messageId = 0;
                        break;
                    }
                case 2:
                    {
                        head = "WARNING";
                        break;
                    }
                case 4:
                    {
                        head = "ERROR";
                        break;
                    }
                case 8:
                    {
                        // Debug lines are suppressed unless DebugMessages is set; an empty string
                        // is returned and nothing is written.
                        if (!DebugMessages) { return ""; }

                        head = "DEBUG";
                        break;
                    }
                default:
                    {
                        head = "INFO";
                        break;
                    }
            }
            // Uses the caller's timestamp at second resolution, whereas the WriteLogLineInternal
            // methods use the current time with milliseconds.
            string time = String.Format(CultureInfo.InvariantCulture,
                          "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}",
                    timeStamp.Day, timeStamp.Month, timeStamp.Year, timeStamp.Hour, timeStamp.Minute, timeStamp.Second);

            string log = String.Format(CultureInfo.InvariantCulture, "{0:X4}h| {1}| {2}| {3}| {4}",
                classId, head.PadRight(10, ' '), time, messagetext, messageId);
            WriteLogLine(log);

            // Returns the whole formatted line, unlike the WriteLogLineInternal methods.
            return log;
        }
        public string WriteLogLine(IMessageHandler message)
        {
            string messageText = GetMessageText(message.MessageQuality, message.Message, message.MessageId, message.Data);
            // The header starts as INFO, so 16 and unknown qualities keep it; only 16 zeroes the
            // id.
            string head = "INFO";
            int messageId = message.MessageId;

            switch (message.MessageQuality)
            {
                case 2:
                    {
                        head = "WARNING";
                        break;
                    }
                case 4:
                    {
                        head = "ERROR";
                        break;
                    }
                case 8:
                    {
                        if (!DebugMessages) { return ""; }

                        head = "DEBUG";
                        break;
                    }
                case 16:
                    {
                        messageId = 0;
                        break;
                    }
            }
            string time = string.Format(CultureInfo.InvariantCulture, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}",
                    message.TimeStamp.Day, message.TimeStamp.Month, message.TimeStamp.Year, message.TimeStamp.Hour, message.TimeStamp.Minute, message.TimeStamp.Second);

            string log = string.Format(CultureInfo.InvariantCulture, "{0:X4}h| {1}| {2}| {3}| {4}",
                message.MessageClassId, head.PadRight(10, ' '), time, messageText, messageId);
            WriteLogLine(log);

            return log;
        }
        private void WriteLogLine(string text)
        {
            // Nothing is written before a successful OpenLogFile or after a failed one.
            if (string.IsNullOrEmpty(logFilePath)) { return; }
            // Both switches are toggled together by the logging item in the tray menu.
            if (!UnderlyingSystem.Log && !LiaBasedNodeManager.Log) { return; }
            try
            {
                // The file is opened, appended to and closed for each line, so no handle is held
                // between writes.
                var sw = File.AppendText(logFilePath);
                lock (sw)
                {
                    sw.WriteLine(text);
                    sw.Close();
                }
            }
            catch (IOException e)
            {
                // Only I/O, access and argument errors are traced and swallowed; other exceptions
                // reach the caller.
                tracing.Exception(e);
            }
            catch (UnauthorizedAccessException e)
            {
                tracing.Exception(e);
            }
            catch (ArgumentException e)
            {
                tracing.Exception(e);
            }
        }

        private static string GetMessageText(int quality, string defaultMessageText, int resourceId, string data)
        {
            // Returns the default text as is; quality, resource id and data are not used.
            return defaultMessageText;
        }
        private static string GetTimeString()
        {
            DateTime time = DateTime.Now;
            // Day.month.year with milliseconds, used in log lines and banners.
            string s = string.Format(CultureInfo.InvariantCulture, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2}.{6:D3}",
                                     time.Day, time.Month, time.Year, time.Hour, time.Minute, time.Second, time.Millisecond);
            return s;
        }
        private static string GetTimeStringFormat()
        {
            DateTime time = DateTime.Now;
            // Uses underscores instead of dots, colons and spaces so the stamp can go into a file
            // name.
            string s = string.Format(CultureInfo.InvariantCulture, "{0:D2}_{1:D2}_{2:D4}_{3:D2}_{4:D2}_{5:D2}",
                                     time.Day, time.Month, time.Year, time.Hour, time.Minute, time.Second);
            return s;
        }
        #endregion

        #region Variable definition
        /// <summary>
        /// Fixed log file name, joined to the folder passed to the path constructor.
        /// </summary>
        private const string Osloaderlog = "EasyOpcUAServer.log";
        private readonly bool overwrite;
        /// <summary>
        /// Rollover threshold in kilobytes.
        /// </summary>
        private readonly int maxFileSize;
        private readonly bool keepLogs;
        private readonly ITracing tracing;

        /// <summary>
        /// Off by default, so quality 8 messages are dropped.
        /// </summary>
        public bool DebugMessages { get; set; }
        string logFilePath = string.Empty;
        #endregion
    }
}
