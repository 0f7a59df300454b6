/*
 * Parses a binary controller logbook into a Logbook of LogbookItem entries and verifies its
 * checksum. The public ReadLogFile buffers the whole stream, rewinds it, and parses a fixed header
 * followed by each entry in turn. The entry layout is chosen by the file version and the entry
 * version. The stored header checksum is then compared with LogbookChecksum computed over the
 * buffered bytes, which needs the Logbook property set by the parse first. ReadParametersV1 is
 * protected so DataEventMonitorReader reads its parameters with the same layout.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Reads the log file from a device.
    /// </summary>
    public class Reader
    {
        /// <summary>
        /// Only used to format the unsupported-version message.
        /// </summary>
        private readonly CultureInfo regionalSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="Reader"/> class.
        /// </summary>
        public Reader(CultureInfo regionalSettings)
        {
            this.regionalSettings = regionalSettings;
        }

        /// <summary>
        /// Gets the logbook.
        /// </summary>
        public Logbook Logbook { get; private set; }

        /// <summary>
        /// Reads the log file.
        /// </summary>
        /// <param name="stream">The logbook stream.</param>
        /// <returns>The result of reading the log file.</returns>
        public Result ReadLogFile(Stream stream)
        {
            var reader = new BinaryReader(stream);
            // The bytes are captured for the checksum before parsing. This needs a seekable stream
            // whose Length fits an int, and Position is reset so parsing starts at the header.
            byte[] fileContent = reader.ReadBytes((int)stream.Length);
            stream.Position = 0;
            Result result = this.ReadLogFile(reader);
            // Closing the BinaryReader also closes the caller's stream.
            reader.Close();

            // A rejected header skips the checksum check and returns the parse result with its
            // messages.
            if (!result.Success)
            {
                return result;
            }

            if (!this.CheckChecksum(fileContent))
            {
                return new Result(false, Properties.Resources.InvalidChecksum);
            }

            return new Result(true, Properties.Resources.ReadLogBookSucceeded);
        }

        private bool CheckChecksum(byte[] buffer)
        {
            // Without a parsed logbook there is no stored checksum to compare against.
            if (this.Logbook == null)
            {
                return false;
            }

            // Log file version 1.
            if (this.Logbook.LogbookFileVersion == 0x00001000)
            {
                // Version 0x1000 computes the checksum with the first 8 bytes, the version and
                // stored checksum fields, left as zero.
                var calcBuffer = new byte[buffer.Length];
                System.Array.Copy(buffer, 8, calcBuffer, 8, buffer.Length - 8);
                uint calculatedChecksum = LogbookChecksum.CalculateChecksum(calcBuffer);
                if (this.Logbook.Checksum == calculatedChecksum)
                {
                    return true;
                }
            }

            // Log file version 2.
            if (this.Logbook.LogbookFileVersion == 0x00001001)
            {
                // Version 0x1001 keeps the version but zeroes bytes 4 to 7, where the stored
                // checksum sits, before computing.
                var buff = new byte[buffer.Length];
                buffer.CopyTo(buff, 0);
                buff[4] = 0x00;
                buff[5] = 0x00;
                buff[6] = 0x00;
                buff[7] = 0x00;
                uint calculatedChecksum = LogbookChecksum.CalculateChecksum(buff);
                if (this.Logbook.Checksum == calculatedChecksum)
                {
                    return true;
                }
            }

            // Any other file version, or a mismatch, fails the check.
            return false;
        }

        private Result ReadLogFile(BinaryReader reader)
        {
            uint logbookFileVersion = reader.ReadUInt32();
            // Versions above 0x1001 are rejected before anything else is read; the message gets
            // the found version and the highest supported one.
            if (logbookFileVersion > 0x00001001)
            {
                string message = string.Format(this.regionalSettings, Properties.Resources.InvalidLogbookVersion, logbookFileVersion, 0x00001001);
                return new Result(false, Properties.Resources.LogbookWrongFormat, message);
            }

            // Header layout: version and checksum (4 bytes each), then 4 padding bytes, a 4-byte
            // size and two 8-byte fields that are skipped, then the entry count and 4 more skipped
            // bytes. That makes 40 bytes before the first entry.
            this.Logbook = new Logbook(logbookFileVersion) { Checksum = reader.ReadUInt32() };

            // Skip padding.
            reader.ReadUInt32();

            // Logbook size.
            reader.ReadUInt32();
            reader.ReadUInt64();
            reader.ReadUInt64();

            // Number of entries.
            uint numberOfEntries = reader.ReadUInt32();
            reader.ReadUInt32();

            for (int i = 0; i < numberOfEntries; i++)
            {
                // Every entry consumes its bytes even when dropped, so the next entry starts in
                // the right place. Unsupported entry versions return null and are left out, so
                // Items can be shorter than the stored count.
                var item = this.ReadLogEntry(reader, logbookFileVersion);
                if (item != null)
                {
                    this.Logbook.AddItem(item);
                }
            }

            return new Result(true, null);
        }

        private LogbookItem ReadLogEntry(BinaryReader reader, uint fileVersion)
        {
            // Get length of the entry.
            ushort length = reader.ReadUInt16();

            // Get entry number
            uint entryNumber = reader.ReadUInt32();

            // A version of the log file entry.
            int entryVersion = 0;
            // Files before 0x1001 have no entry version byte and are always read as version 0.
            if (fileVersion >= 0x00001001)
            {
                entryVersion = reader.ReadByte();
            }

            // Backwards compatibility problem: LogEntries stored in flash from CMD CFG_FILE_APP_LOGBOOK_SETUP_WFLASH 
            // (7.00.xx) only supports entry version 0 and 1
            if (entryVersion > 1)
            {
                // Skips the rest of an unsupported entry using its stored length minus 3.
                reader.ReadBytes(length - 3);
                return null;
            }

            LogbookItem item = null;
            switch (entryVersion)
            {
                // Version text list log entry.
                case 0x00:
                    item = this.ReadLogLineV0(reader);
                    break;

                // Version data log entry.
                case 0x01:
                    item = this.ReadLogLineV1(reader);
                    break;
            }

            if (item != null)
            {
                // A 4-byte entry checksum follows the fields and parameters of both layouts; it is
                // stored but not verified.
                item.Checksum = reader.ReadUInt32();
                item.Length = length;
                item.EntryNumber = entryNumber;
            }

            return item;
        }

        private LogbookItem ReadLogLineV0(BinaryReader reader)
        {
            var logItem = new LogbookItem(this.Logbook) { EntryVersion = 0 };

            // Version 0 layout: layer (2), 4 reserved, time stamp low and high words (4 each),
            // severity (1), 2 reserved, event id (2), parameter count (1), then the parameters.
            logItem.Layer = reader.ReadUInt16();

            // Reserved
            reader.ReadUInt32();

            logItem.TimeStampLowWord = reader.ReadUInt32();
            logItem.TimeStampHighWord = reader.ReadUInt32();
            logItem.Severity = reader.ReadByte();

            //// Reserved
            reader.ReadUInt16();
            
            logItem.EventId = reader.ReadUInt16();
            byte numberOfParameters = reader.ReadByte();
            logItem.AddParameterRange(this.ReadParametersV0(reader, numberOfParameters));
            return logItem;
        }

        private LogbookItem ReadLogLineV1(BinaryReader reader)
        {
            var logItem = new LogbookItem(this.Logbook) { EntryVersion = 1 };

            // src/hmiserverAdd2logbook() writes 1 instead of 0 into byte 8
            reader.ReadByte();

            // Version 1 layout after one skipped byte: layer (1), text list id (2), 4 flag bytes,
            // then instance type id, event id and counter (2 each). Severity (1), 2 reserved, the
            // time stamp words (4 each) and the parameter count (1) follow, then the parameters.
            logItem.Layer = reader.ReadByte();
            logItem.TextListId = reader.ReadUInt16();

            // Flags
            reader.ReadUInt32();

            // Instance type.
            logItem.InstanceTypeId = reader.ReadUInt16();
            logItem.EventId = reader.ReadUInt16();
            logItem.EventCounter = reader.ReadUInt16();
            
            // Severity.
            logItem.Severity = reader.ReadByte();

            // Reserved.
            reader.ReadUInt16();

            logItem.TimeStampLowWord = reader.ReadUInt32();
            logItem.TimeStampHighWord = reader.ReadUInt32();

            byte numberOfParameters = reader.ReadByte();
            logItem.AddParameterRange(this.ReadParametersV1(reader, numberOfParameters));
            return logItem;
        }

        private IEnumerable<Parameter> ReadParametersV0(BinaryReader reader, byte numberOfParameters)
        {
            var parameters = new List<Parameter>();
            for (int i = 0; i < numberOfParameters; i++)
            {
                var parameter = new Parameter();
                // The type and length read here as chars are not stored. The byte after them gives
                // the value length, and DataType stays at its default.
                char type = reader.ReadChar();
                char lenght = reader.ReadChar();

                parameter.Length = reader.ReadByte();
                parameter.Value = reader.ReadBytes(parameter.Length);

                parameters.Add(parameter);
            }

            return parameters;
        }

        /// <summary>
        /// Reads the Parameters V1.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="numberOfParameters">Number of parameters.</param>
        /// <returns>Parameters.</returns>
        protected IEnumerable<Parameter> ReadParametersV1(BinaryReader reader, byte numberOfParameters)
        {
            var parameters = new List<Parameter>();
            for (int i = 0; i < numberOfParameters; i++)
            {
                var parameter = new Parameter();
                // Each V1 parameter is a 16-bit type code, a length byte and that many value
                // bytes. The code is cast to ParameterDataType as it stands, and ReadBytes returns
                // fewer bytes if the data ends early.
                ushort type = reader.ReadUInt16();

                try
                {
                    parameter.DataType = (ParameterDataType)type;
                }
                catch
                {
                    parameter.DataType = ParameterDataType.None;
                }

                parameter.Length = reader.ReadByte();
                parameter.Value = reader.ReadBytes(parameter.Length);
                parameters.Add(parameter);
            }

            return parameters;
        }
    }
}
