namespace Lanrovel.AddIn.DeviceIPC.Logbook
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;

    using DorsaVo;

    using Engineering;

    using Lanrovel.AddIn.DeviceIPC.FunctionExtensions;
    using Lanrovel.Engineering;
    using Lanrovel.FunctionExtensions.ServiceDataUpload;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.GciManager;
    using Lanrovel.Services.Communication;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.GciManager;

    using Unity;

    #endregion

    /// <summary>
    /// Reads the LOG file from the connected device and notifies about new messages.
    /// </summary>
    public class LogReader : BackgroundWorker
    {
        #region Constants

        /// <summary>
        /// Gets or sets the FileAddressTemplateLogExport.
        /// </summary>
        public const string FileAddressTemplateLogExport = "Adr=\"/Temp\" Name=\"{0}\" Type=\"Log\" Attr=\"RAM\"";

        #endregion

        #region Fields

        /// <summary>
        /// Current UI culture of the application.
        /// </summary>
        private readonly CultureInfo currentUICulture;

        /// <summary>
        /// Resource set for current UI culture with the logbook texts.
        /// </summary>
        private ResourceSet currentResourceSet;

        /// <summary>
        /// Reference to the connection manager.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// Reference to the communication service.
        /// </summary>
        private ICommunication communication;

        /// <summary>
        /// Reference to the GCI manager service.
        /// </summary>
        private IGciManager gciManager;

        /// <summary>
        /// Reference to the description manager.
        /// </summary>
        private IDescriptionManager descriptionManager;

        /// <summary>
        /// Reference to the LXD description manager.
        /// </summary>
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// Stores the last read logbook index.
        /// </summary>
        private uint lastReadIndex;

        /// <summary>
        /// XML Document with logbook descriptions.
        /// </summary>
        private XmlDocument logDescriptionsXml;

        /// <summary>
        /// C18 command instance.
        /// </summary>
        private readonly C18CommandIPC c18Command = new C18CommandIPC();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogReader"/> class. 
        /// </summary>
        /// <param name="device">The device.</param>
        public LogReader(IDevice device)
        {
            // Culture and resource set are captured once at construction, so messages and fallback
            // id texts keep the language active when the reader was created, even if the UI
            // culture changes later.
            this.currentUICulture = CultureInfo.CurrentUICulture;
            this.currentResourceSet = StringResources.ResourceManager.GetResourceSet(this.currentUICulture, true, true);

            this.Device = device;
            // The connection is resolved eagerly; ConnectionManager injects services on first
            // access if Unity has not set them yet.
            this.Connection = this.ConnectionManager.GetConnection(device);

            // Cancellation is only observed at the checkpoints in LogReader_DoWork; a running
            // export or upload is not interrupted.
            this.WorkerSupportsCancellation = true;
            this.DoWork += this.LogReader_DoWork;
            this.RunWorkerCompleted += this.LogReader_RunWorkerCompleted;
        }
        #endregion

        #region Events

        /// <summary>
        /// LogbookDataEventArgs notify the logbook entries ready.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;

        /// <summary>
        /// Occurs when logReader update the filter content.
        /// </summary>
        public event EventHandler<EventArgs> UpdateFilterContent;

        /// <summary>
        /// Occurs when logReader notify the message.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> ShowMessage;
        #endregion

        #region Interface

        /// <summary>
        /// Gets or sets a reference to the communication service.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                // Lazy injection: the first read of any dependency property fills all of them
                // through the container, so properties may be used before explicit injection.
                if (this.communication == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.communication;
            }

            set
            {
                this.communication = value;
            }
        }

        /// <summary>
        /// Gets or sets a reference to the connection manager service.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets a reference to the GCI manager.
        /// </summary>
        [Dependency]
        public IGciManager GciManager
        {
            get
            {
                if (this.gciManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.gciManager;
            }

            set
            {
                this.gciManager = value;
            }
        }

        /// <summary>
        /// Gets or sets a reference to the description manager.
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (this.descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.descriptionManager;
            }

            set
            {
                this.descriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets a reference to the LXD description manager.
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (this.lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.lxdDescriptionManager;
            }

            set
            {
                this.lxdDescriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets a reference to the device.
        /// </summary>
        private IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets a reference to the connection.
        /// </summary>
        private IConnection Connection { get; set; }

        /// <summary>
        /// Logbook descriptions XmlDocument.
        /// </summary>
        public XmlDocument LogDescriptionsXml
        {
            get
            {
                return this.logDescriptionsXml;
            }

            private set
            {
                this.logDescriptionsXml = value;
            }
        }

        /// <summary>
        /// Inserts the log entries and notifies that they are ready.
        /// </summary>
        /// <param name="logEntries">List of log entry.</param>
        private void InsertLogEntries(LogEntry[] logEntries)
        {
            List<string> stringlogEntries = new List<string>();
            // Clearing cached culture data makes the DateTime in each line use the current
            // regional settings when it is turned into text.
            this.currentUICulture.ClearCachedData();
            foreach (LogEntry logEntry in logEntries)
            {
                // Each entry becomes one semicolon-separated line, in the same column order as the
                // header from CreateHeaderText. Text containing ';' is not escaped, so such a line
                // has extra columns.
                stringlogEntries.Add(
                    string.Concat(
                        logEntry.Number, 
                        ";", 
                        logEntry.Time, 
                        ";",
                        logEntry.Message,
                        ";",
                        logEntry.ApplicationText, 
                        ";",
                        logEntry.Process,
                        ";",
                        logEntry.Facility,
                        ";",
                        logEntry.Severity));
            }

            LogbookDataEventArgs logbookDataEventArgs = new LogbookDataEventArgs
                                                            {
                                                                LogbookEntries =
                                                                    new ReadOnlyCollection
                                                                    <string>(stringlogEntries), 
                                                                LogEntries = logEntries
                                                            };
            if (this.LogbookEntriesReady != null)
            {
                this.LogbookEntriesReady(this, logbookDataEventArgs);
            }
        }

        /// <summary>
        /// Reads the start index of the logbook.
        /// </summary>
        private uint ReadStartIndex()
        {
            IResult<IConnection, IItemDefinition> itemDefinition = this.Communication.CreateItemDefinitionByCode(
                this.Connection, 
                54, 
                0, 
                ItemDataType.Unsigned32);
            // Any failure yields 0. For the last index this means "no new entries", since 0 is
            // never greater than lastReadIndex.
            if (itemDefinition.HasError)
            {
                return 0;
            }

            IResult<IItemDefinition, object> indexValue = this.Communication.Read(
                this.Connection.Channel, 
                itemDefinition.ResultObject);
            if (indexValue.HasError)
            {
                return 0;
            }

            // The unboxing cast assumes the read value is a boxed uint, matching
            // ItemDataType.Unsigned32; another boxed type would throw InvalidCastException.
            return (uint)indexValue.ResultObject;
        }

        /// <summary>
        /// Reads the last (end) index of the logbook.
        /// </summary>
        private uint ReadLastIndex()
        {
            IResult<IConnection, IItemDefinition> itemDefinition = this.Communication.CreateItemDefinitionByCode(
                this.Connection, 
                57, 
                0, 
                ItemDataType.Unsigned32);
            if (itemDefinition.HasError)
            {
                return 0;
            }

            IResult<IItemDefinition, object> indexValue = this.Communication.Read(
                this.Connection.Channel, 
                itemDefinition.ResultObject);
            if (indexValue.HasError)
            {
                return 0;
            }

            return (uint)indexValue.ResultObject;
        }

        /// <summary>
        /// Generates the log description xml.
        /// </summary>
        private void LoadLogDescriptions()
        {
            var deviceDescription = this.DescriptionManager.GetDescription(this.Device);
            string fileName = this.LxdDescriptionManager.GetLxd(deviceDescription).FileName;
            LanrovelDocumentPackage.LDP ldp = this.LxdDescriptionManager.GetLdp(deviceDescription);

            string exportFileName = "LogDescription.xml";
            // Only German gets its own description file; every other language falls back to the
            // default file.
            if (this.currentUICulture.TwoLetterISOLanguageName == "de")
            {
                exportFileName = "LogDescriptionde.xml";
            }

            // A fresh GUID subdirectory keeps exports from concurrent readers apart. Only the XML
            // file is deleted afterwards, not the directory.
            var dirInfo = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());
            ldp.ExportDataFiles(
                fileName, 
                new List<string>
                    {
                        exportFileName
                    }, 
                dirInfo.FullName);
            // The package is closed before the file is read, so the exported file does not depend
            // on the open package.
            ldp.Close();

            FileInfo logDescriptionFile = new FileInfo(Path.Combine(dirInfo.FullName, exportFileName));

            this.logDescriptionsXml = new XmlDocument();
            this.logDescriptionsXml.Load(logDescriptionFile.FullName);
            logDescriptionFile.Delete();
        }
        #endregion

        #region BackgroundWorker Methods

        /// <summary>
        /// Occurs when background work has been completed, has benn cancelled or has raised an exception.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LogReader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Entries are only published when the run was not cancelled and produced an array; a
            // null result from a failed upload publishes nothing. A failed run (its result then
            // throws) is reported as a failed upload is.
            if (e.Error != null)
            {
                SystemManager.GetTracing(this).Exception("Upload IPC logbook failed!", e.Error);
                this.NotifyShowMessage(this.currentResourceSet.GetString("ReadLogBookFailed"));
            }
            else if (!e.Cancelled)
            {
                LogEntry[] logEntries = e.Result as LogEntry[];
                if (logEntries != null)
                {
                    this.InsertLogEntries(logEntries);
                }
            }
        }


        /// <summary>
        /// Occurs when LogReader is doing work in the background via RunWorkerAsync.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LogReader_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = null;

            // Descriptions are loaded once per reader and reused on later runs; the filter content
            // is refreshed only after that first load.
            if (this.logDescriptionsXml == null)
            {
                this.LoadLogDescriptions();
                this.NotifyUpdateFilterContent();
            }

            if (this.CancellationPending)
            {
                e.Cancel = true;
            }

            uint lastIndex = this.ReadLastIndex();
            // Indices only count upward. An equal or lower device index, including 0 after a
            // failed read, skips the upload.
            if (lastIndex > this.lastReadIndex) // new logbookentries are available
            {
                uint startIndex = this.lastReadIndex + 1;

                // startIndex is 0 only when lastReadIndex is uint.MaxValue and adding 1 wraps
                // around; then the start is read from the device instead.
                if (startIndex == 0)
                {
                    startIndex = this.ReadStartIndex();
                }

                if (this.CancellationPending)
                {
                    e.Cancel = true;
                }

                e.Result = this.UploadLogFile(startIndex, lastIndex);
                if (this.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = null;
                }

                // The index is moved forward even when the upload failed or was cancelled, so
                // those entries are not requested again on the next run.
                this.lastReadIndex = lastIndex;
            }
        }

        private void NotifyUpdateFilterContent()
        {
            if (this.UpdateFilterContent != null)
            {
                this.UpdateFilterContent(this, new EventArgs());
            }
        }
        #endregion



        /// <summary>
        /// Retrieves the log file from the device.
        /// </summary>
        private LogEntry[] UploadLogFile(uint startIndex, uint lastIndex)
        {
            try
            {
                // A GUID file name keeps each export apart on the device. The same name is used in
                // the device path for the export and delete commands and in the GCI address for
                // the upload.
                string fileName = string.Format(CultureInfo.InvariantCulture, "{0}.log", Guid.NewGuid());
                string startIndexStr = startIndex.ToString(CultureInfo.InvariantCulture);
                string lastIndexStr = lastIndex.ToString(CultureInfo.InvariantCulture);
                string filePathName = @"\temp\" + fileName;

                this.NotifyShowMessage(this.currentResourceSet.GetString("ExportLogBook"));
                if (!this.c18Command.Execute(this.Device, 301, new[] { startIndexStr, lastIndexStr, filePathName }))
                {
                    this.NotifyShowMessage(this.currentResourceSet.GetString("ExportLogBookFailed"));
                    return null;
                }

                this.NotifyShowMessage(this.currentResourceSet.GetString("UploadLogBook"));
                IGciConnection gciConnection = this.GciManager.GetGciConnection(this.Device);
                string gciAddress = string.Format(CultureInfo.InvariantCulture, FileAddressTemplateLogExport, fileName);
                var logFileInfo = this.GciManager.GetFileSize(gciConnection, gciAddress);
                // The buffer has exactly the size the device reports, so ReadFile must not write
                // more than that size.
                byte[] buffer = new byte[logFileInfo.FileSize];
                BinaryWriter writer = new BinaryWriter(new MemoryStream(buffer));
                bool result = this.GciManager.ReadFile(gciConnection, gciAddress, writer);
                writer.Close();

                if (!result)
                {
                    this.NotifyShowMessage(this.currentResourceSet.GetString("UploadLogBookFailed"));
                    return null;
                }

                // The device transfer file is deleted as soon as the upload works. A failed delete
                // is only traced and does not stop decoding.
                if (!this.c18Command.Execute(this.Device, 303, new[] { filePathName }))
                {
                    SystemManager.GetTracing(this).Warn("Deleting logbook transfer file failed.");
                }

                this.NotifyShowMessage(this.currentResourceSet.GetString("AnalyzingLogBook"));
                BinaryReader binaryReader = new BinaryReader(new MemoryStream(buffer));

                if (!CheckChecksum(binaryReader))
                {
                    this.NotifyShowMessage(this.currentResourceSet.GetString("InvalidChecksum"));
                    binaryReader.Close();
                    return null;
                }

                // CheckChecksum leaves the stream part way through, so ReadLogFile must start
                // again at offset 0 because it reads the header from the magic word on.
                binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

                LogEntry[] logEntries = this.ReadLogFile(binaryReader);
                binaryReader.Close();
                this.NotifyShowMessage(this.currentResourceSet.GetString("ReadLogBookSucceeded"));

                return logEntries;
            }
            catch (Exception exception)
            {
                // Any exception, including malformed data from ReadLogFile, ends as a user message
                // and a null result, never as a worker error.
                SystemManager.GetTracing(this).Exception("Upload IPC logbook failed!", exception);
                this.NotifyShowMessage(this.currentResourceSet.GetString("ReadLogBookFailed"));
                return null;
            }
        }

        /// <summary>
        /// Notifies the show message.
        /// </summary>
        /// <param name="message">Message for the user</param>
        private void NotifyShowMessage(string message)
        {
            LogbookDataEventArgs notifyMessage = new LogbookDataEventArgs();
            notifyMessage.MessageText = message;
            if (this.ShowMessage != null)
            {
                this.ShowMessage(this, notifyMessage);
            }
        }

        /// <summary>
        /// Checks the checksum.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>
        ///   <c>true</c> if checksum is valid; otherwise, <c>false</c>.
        /// </returns>
        private static bool CheckChecksum(BinaryReader reader)
        {
            // Layout: magic word, stored CRC, then the checksummed data from offset 8 to the end
            // of the file.
            reader.ReadUInt32(); // magicWord
            uint checkSum = reader.ReadUInt32();
            int fileLength = (int)reader.BaseStream.Length;

            // The array covers the whole file but is filled from index 8, so the first 8 bytes
            // stay zero and are part of the CRC input. Example: a 100-byte file gives a CRC over 8
            // zero bytes followed by 92 file bytes.
            byte[] check = new byte[fileLength];
            reader.Read(check, 8, fileLength - 8);
            uint calcChecksum = Checksum.GetCRCChecksum(check);
            return checkSum == calcChecksum;
        }

        /// <summary>
        /// Reads the log file.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>Array of logentries.</returns>
        private LogEntry[] ReadLogFile(BinaryReader reader)
        {
            reader.ReadUInt32(); // magicWord
            reader.ReadUInt32(); // headerVersion
            reader.ReadUInt32(); // firmwareVersion
            reader.ReadUInt32(); // dataVersion
            reader.ReadUInt64(); // focusTime
            reader.ReadUInt64(); // baseTime
            uint entryCount = reader.ReadUInt32();
            reader.ReadUInt32(); // headerSize

            // Each entry takes at least one byte, so a count larger than the remaining bytes
            // cannot be valid; this stops a huge allocation from a corrupt header.
            long remainingBytes = reader.BaseStream.Length - reader.BaseStream.Position;
            if (entryCount > remainingBytes)
            {
                throw new InvalidDataException("Logbook entry count exceeds the size of the log file.");
            }

            LogEntry[] logEntries = new LogEntry[entryCount];
            for (int i = 0; i < entryCount; i++)
            {
                logEntries[i] = this.ReadLogEntry(reader);

                // The entry index, starting at 0, is reported in the ProgressPercentage slot. It
                // is a count, not a percentage.
                this.OnProgressChanged(new ProgressChangedEventArgs(i, null));
            }

            return logEntries;
        }

        /// <summary>
        /// Reads the log entry.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>Log entry.</returns>
        private LogEntry ReadLogEntry(BinaryReader reader)
        {
            // read the logentry header
            long currentPosition = reader.BaseStream.Position;
            // Entry header fields are read in this exact order and widths; changing one shifts
            // every field after it.
            ushort entrySize = reader.ReadUInt16();
            uint number = reader.ReadUInt32();
            ushort appId = reader.ReadUInt16();
            uint processId = reader.ReadUInt32();
            ulong date = reader.ReadUInt64();
            byte severity = reader.ReadByte();
            ushort facility = reader.ReadUInt16();
            ushort messageId = reader.ReadUInt16();
            byte messageDT = reader.ReadByte();

            // create the logentry
            LogEntry logEntry =
                new LogEntry(
                    number, 
                    DateTime.FromFileTimeUtc((long)date), 
                    ReadParameterString(this.GetMessageText(messageId), messageDT, reader), 
                    this.GetApplicationText(appId), 
                    string.Format(CultureInfo.InvariantCulture, "{0:x8}", processId),
                    this.GetFacilityText(facility), 
                    this.GetSeverityText(severity));

            // Jump to the beginning of the next entry
            reader.BaseStream.Seek(currentPosition + entrySize, SeekOrigin.Begin);

            return logEntry;
        }

        /// <summary>
        /// Reads the parameter string.
        /// </summary>
        /// <param name="formatString">The format string.</param>
        /// <param name="paraCount">The count of parameters.</param>
        /// <param name="reader">The reader.</param>
        /// <returns>Returns the message.</returns>
        private static string ReadParameterString(string formatString, ushort paraCount, BinaryReader reader)
        {
            string message = formatString;
            // Parameters are numbered from 1. A parameter with no matching placeholder reads no
            // bytes, and its data is then only passed over through the seek in ReadLogEntry.
            for (int paraIdx = 1; paraIdx <= paraCount; paraIdx++)
            {
                Placeholder placeholder = GetPlaceholder(formatString, paraIdx);
                if (placeholder != null)
                {
                    // Each parameter starts with two width-prefix bytes and one byte giving the
                    // size of its data.
                    char lengthHRA1 = Convert.ToChar(reader.ReadByte());
                    char lengthHRA2 = Convert.ToChar(reader.ReadByte());
                    byte size = reader.ReadByte();

                    // Example: the bytes "c","l" become "l","c", so the 'l' width can be tested on
                    // lengthHRA1 in either order.
                    if (lengthHRA2 == 'l' && lengthHRA1 != 'l')
                    {
                        // swap the prefix bytes for correct order
                        char c = lengthHRA2;
                        lengthHRA2 = lengthHRA1;
                        lengthHRA1 = c;
                    }

                    string replacementValue = null;
                    switch (placeholder.Type)
                    {
                        case 'd':
                        case 'i':
                        case 'o':
                            if (size == 4)
                            {
                                replacementValue = reader.ReadInt32().ToString();
                            }
                            else if (size == 2)
                            {
                                replacementValue = reader.ReadInt16().ToString();
                            }

                            break;
                        case 'x':
                        case 'X':
                            if (size == 4)
                            {
                                replacementValue = reader.ReadInt32().ToString("x", CultureInfo.InvariantCulture);
                            }
                            else if (size == 2)
                            {
                                replacementValue = reader.ReadInt16().ToString("x", CultureInfo.InvariantCulture);
                            }

                            break;
                        case 'u':
                            if (size == 4)
                            {
                                replacementValue = reader.ReadUInt32().ToString();
                            }
                            else if (size == 2)
                            {
                                replacementValue = reader.ReadUInt16().ToString();
                            }

                            break;
                        case 'C':
                        case 'c':
                            // lengthHRA1 == 0 && lengthHRA2 == 'c' binds first (&& before ||).
                            if (lengthHRA1 == 'l' || lengthHRA1 == 0 && lengthHRA2 == 'c')
                            {
                                // width specifier is l or lc for 2 byte character => read 2 bytes
                                if (size == 2)
                                {
                                    ushort hs = reader.ReadByte();
                                    // Two bytes make a little-endian UTF-16 unit: low byte first,
                                    // high byte second.
                                    char ch = Convert.ToChar((ushort)(reader.ReadByte() << 8) | hs);
                                    replacementValue = ch.ToString();
                                }
                            }
                            else
                            {
                                if (size == 1)
                                {
                                    replacementValue = reader.ReadByte().ToString();
                                }
                            }

                            break;
                        case 'S':
                        case 's':
                            if (lengthHRA1 == 'l' || lengthHRA1 == 0 && lengthHRA2 == 's')
                            {
                                // unicode string => 2 bytes per character
                                string stringV = string.Empty;
                                // size is a byte count, and each step of 2 reads one UTF-16 unit.
                                for (int i = 0; i < size; i += 2)
                                {
                                    stringV += Convert.ToChar(reader.ReadUInt16());
                                }

                                replacementValue = stringV;
                            }
                            else
                            {
                                // simple textstring => 1 byte per character
                                var stream = new byte[size];
                                for (int i = 0; i < size; i++)
                                {
                                    stream[i] = reader.ReadByte();
                                }

                                replacementValue = Encoding.UTF8.GetString(stream);
                            }

                            break;
                    }

                    if (replacementValue != null)
                    {
                        // Replace changes every copy of the placeholder text, so repeated uses of
                        // the same number are all filled from one value.
                        message = message.Replace(placeholder.Value, replacementValue);
                    }
                    else
                    {
                        // Types or sizes that were not decoded still use up their declared size,
                        // so the next parameter stays aligned.
                        for (int i = 0; i < size; i++)
                        {
                            reader.ReadByte();
                        }
                    }
                }
            }

            return message;
        }

        /// <summary>
        /// This function return a placeholder from a formatString e.g. %1!d!.
        /// Only one placeholder is in the formatString because every time a placeholder is replaced
        /// the formatString will be refreshed.
        /// </summary>
        /// <param name="formatString">string with one or more placeholder.</param>
        /// <param name="parameterNumber">Two placeholder can have the same number. But there the placeholder is always the same.</param>
        /// <returns>Placeholder.</returns>
        private static Placeholder GetPlaceholder(string formatString, int parameterNumber)
        {
            // Placeholder syntax in FormatString: parameter_no!Width Specifier(single char, optional)!Format Specifier
            // eg. %1!d!"This is a %1!i!.\r\n"
            Regex regex =
                new Regex(
                    string.Format(
                        CultureInfo.InvariantCulture, 
                        "%{0}![h | l | w ]?[c|C|d|i|o|u|x|X|e|E|f|g|G|a|A|n|p|s|S|Z]!", 
                        parameterNumber));
            Match match = regex.Match(formatString);
            if (match.Success)
            {
                try
                {
                    // The parameter number is parsed only as a check; the result is not used.
                    int indexBeginSpecifier = match.Value.IndexOf('!');
                    int parameterNumberParsed;
                    if (int.TryParse(
                        match.Value.Substring(1, indexBeginSpecifier - 1), 
                        NumberStyles.Integer, 
                        CultureInfo.InvariantCulture, 
                        out parameterNumberParsed))
                    {
                        char widthSpecifier = '\0';
                        // Example: in "%1!ld!" the first '!' is at index 2, and 6 - 2 = 4 > 3, so
                        // 'l' is the width. In "%1!d!" it gives 3, so there is no width.
                        if (match.Value.Length - indexBeginSpecifier > 3)
                        {
                            widthSpecifier = match.Value[indexBeginSpecifier + 1];
                        }

                        // The type is the letter before the closing '!', after the width where there is one.
                        char type = match.Value[match.Value.Length - 2];
                        return new Placeholder(widthSpecifier, type, match.Value);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

        #region Text Retrieval

        /// <summary>
        /// Gets the application text.
        /// </summary>
        /// <param name="applicationId">
        /// The application id.
        /// </param>
        /// <returns>
        /// string with text of the ID.
        /// </returns>
        private string GetApplicationText(ushort applicationId)
        {
            string query = string.Format(
                CultureInfo.InvariantCulture, 
                "LogDescription/ApplicationList/Application[@Number={0}]", 
                applicationId);

            XmlNodeList nodeList = this.logDescriptionsXml.SelectNodes(query);
            if (nodeList == null || nodeList.Count == 0)
            {
                // An id missing from the description file is shown as its number; the same
                // fallback is used for severity, facility and message.
                return applicationId.ToString(this.currentUICulture);
            }

            return nodeList[0].InnerText;
        }

        /// <summary>
        /// Gets the severity text from the loaded description file.
        /// </summary>
        /// <param name="severityId">
        /// The severity number (id).
        /// </param>
        /// <returns>
        /// string with text of the ID.
        /// </returns>
        private string GetSeverityText(byte severityId)
        {
            string query = string.Format(
                CultureInfo.InvariantCulture, 
                "LogDescription/SeverityList/Severity[@Number={0}]", 
                severityId);

            XmlNodeList nodeList = this.logDescriptionsXml.SelectNodes(query);
            if (nodeList == null || nodeList.Count == 0)
            {
                return severityId.ToString(this.currentUICulture);
            }

            return nodeList[0].InnerText;
        }

        /// <summary>
        /// Gets the facility text.
        /// </summary>
        /// <param name="facilityId">
        /// The facility id.
        /// </param>
        /// <returns>
        /// String with text of the ID.
        /// </returns>
        private string GetFacilityText(ushort facilityId)
        {
            string query = string.Format(
                CultureInfo.InvariantCulture, 
                "LogDescription/FacilityList/Facility[@Number={0}]", 
                facilityId);

            XmlNodeList nodeList = this.logDescriptionsXml.SelectNodes(query);
            if (nodeList == null || nodeList.Count == 0)
            {
                return facilityId.ToString(this.currentUICulture);
            }

            return nodeList[0].InnerText;
        }

        /// <summary>
        /// Gets the LogEntry source text from the loaded description file.
        /// </summary>
        /// <param name="messageId">The message ID.</param>
        /// <returns>string with text of the ID.</returns>
        private string GetMessageText(ushort messageId)
        {
            string query = string.Format(
                CultureInfo.InvariantCulture, 
                "LogDescription/MessageList/Message[@Number={0}]", 
                messageId);

            XmlNodeList nodeList = this.logDescriptionsXml.SelectNodes(query);
            if (nodeList == null || nodeList.Count == 0)
            {
                return messageId.ToString(this.currentUICulture);
            }

            return nodeList[0].InnerText;
        }

        #endregion

        #region Placeholder
        /// <summary>
        /// Temporary class to store placeholder information for text replacement.
        /// </summary>
        private class Placeholder
        {
            /// <summary>
            /// If a placeholder is found the class is instantiated and the characters and the position are transfered to this class.
            /// </summary>
            /// <param name="prefix">eg. h(running from HRA1 to HRAn), l(running from HRA1 to HRAn)</param>
            /// <param name="type">eg. d, i, o, u, x, X (dependent of the prefix)</param>
            /// <param name="value">the placeholder e.g. %1!i!</param>
            public Placeholder(char prefix, char type, string value)
            {
                this.Prefix = prefix;
                this.Type = type;
                this.Value = value;
            }

            /// <summary>
            /// Gets the prefix, which modify the type
            /// </summary>
            public char Prefix { get; private set; }

            /// <summary>
            /// Gets the type eg. d, i, o, u, x, X (but all type bytes but only the prefix bytes lead in any case modification of the type)
            /// </summary>
            public char Type { get; private set; }

            /// <summary>
            /// Gets the placeholder e.g %1!i!
            /// </summary>
            public string Value { get; private set; }
        }
        #endregion
    }
}
