/*
 * Parses one fixed-layout byte record of the device logbook and presents it as a logbook row. The
 * constructor keeps the buffer as RawData and calls Read, which takes the ring index from byte 0,
 * the counter from byte 5, a 32-bit error number from bytes 8-11 and a seconds timestamp from
 * bytes 12-15. Bit masks split the error number into type, subject and id, whose texts are looked
 * up in the LXD error list. Values then returns seven strings in the order of the columns of
 * LogbookDevice8400BaseLine. The reader uses EqualRawData to stop on a repeated record, and
 * ErrorId with Time to stop on an empty one.
 */
namespace Lanrovel.StrategyLibrary.Device8400.LogbookBaseLine
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Lanrovel.Engineering;
    using Lanrovel.Model.ServiceDataUpload;
    using Lanrovel.StrategyLibrary.Device8400;

    using DorsaVo;

    /// <summary>
    /// An item of the logbook.
    /// </summary>
    internal class LogbookItemDevice8400BaseLine : ILogbookItem, IComparable
    {
        #region Variables

        /// <summary>
        /// These four fields stay 0 until Read parses them, and keep any values Read already set
        /// when it fails partway.
        /// </summary>
        private byte u8InternalRingIndex = 0;
        private byte u8ErrorCounter = 0;
        private uint u32ErrorNumber = 0;
        private uint u32DeviceTimerStamp = 0;
        private uint lineNumber;

        // "SubjectMatter"
        private LXDErrorList lxdErrorList;
        /// <summary>
        /// The caller's array is stored, not a copy; later calls to Read change the parsed fields
        /// but never this reference.
        /// </summary>
        private byte[] rawData;

        /// <summary>
        /// Values 0x0A to 0x0F have no text of their own and all show as Strings.ErrorTypeUnknown
        /// in ErrorTypeText.
        /// </summary>
        public enum ErrorType // Bit 26-29
        {
            NoReaction = 0x00,
            PulseLock = 0x01,
            Trouble = 0x02,
            FastStop = 0x03,
            ArretWarning = 0x04,
            Warning = 0x05,
            Information = 0x06,
            PlcRestart = 0x07,
            PlcColdstart = 0x08,
            PlcStop = 0x09,
            Unknown = 0x0A,
            Unknown1 = 0x0B,
            Unknown2 = 0x0C,
            Unknown3 = 0x0D,
            Unknown4 = 0x0E,
            Unknown5 = 0x0F
        }

        #endregion

        // ----------------------------------------------------------
        #region Constructor
        // ----------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="LogbookItemDevice8400BaseLine"/> class.
        /// </summary>
        /// <param name="lineNumber">
        /// The line Number.
        /// </param>
        /// <param name="lxdErrorList">
        /// Error texts and descriptions.
        /// </param>
        /// <param name="buffer">
        /// Buffer with logbook item data.
        /// </param>
        public LogbookItemDevice8400BaseLine(uint lineNumber, LXDErrorList lxdErrorList, byte[] buffer)
        {
            this.lxdErrorList = lxdErrorList;
            this.rawData = buffer;
            // Read's return value is not checked, so an item built from a null or short buffer
            // still exists, with its fields at 0 or only partly set.
            this.lineNumber = lineNumber + 1;  // lineNumber begins from 0
            this.Read(buffer);
        }

        #endregion

        // ----------------------------------------------------------
        #region Property implementation
        // ----------------------------------------------------------
        
        /// <summary>
        /// Gets source data. This value is useful for comparing logbook items.
        /// </summary>
        /// <value>
        /// Buffer containing raw data.
        /// </value>
        public byte[] RawData
        {
            get { return this.rawData; }
        }

        /// <summary>
        /// this equality operator is important for not adding doublettes !!!
        /// </summary>
        /// <param name="data">
        /// data of an diagnostic line in the device logbook.
        /// </param>
        /// <returns>
        /// true in case of doublette.
        /// </returns>
        public bool EqualRawData(byte[] data)
        {
            // Two records are equal only when both are non-null, have the same length and match
            // byte for byte. A null on either side counts as different, so the reader's first
            // comparison, made when there is no previous record, never matches.
            bool equal = true;

            // If one or both diagnostics entry/entries is/are NULL then they are not equal
            if (this.RawData == null)
            {
                equal = false;
            }
            else
            {
                if (data == null)
                {
                    equal = false;
                }
                else
                {
                    if (this.RawData.Length == data.Length)
                    {
                        for (int i = 0; i < this.RawData.Length; i++)
                        {
                            if (this.RawData[i] != data[i])
                            {
                                equal = false;
                                break; // Stop checking when first difference is found
                            }
                        }
                    }
                    else
                    {
                        equal = false;
                    }
                }
            }

            return equal;
        }

        internal uint LineNumber
        {
            set
            {
                this.lineNumber = value;
            }

            get
            {
                return this.lineNumber;
            }
        }

        private ErrorType ErrorTyp
        {
            get
            {
                // The four bits 26-29 select the type. Example: error number 0x14030005 gives type
                // 5 (Warning), subject 3 and id 5.
                return (ErrorType)((this.u32ErrorNumber >> 26) & 0x0F);
            }
        }

        private uint ErrorSubject
        {
            get
            {
                // Subject is the ten bits 16-25, so it ranges from 0 to 1023.
                return (this.u32ErrorNumber >> 16) & 0x3FF;
            }
        }

        public uint ErrorId
        {
            get
            {
                return this.u32ErrorNumber & 0xFFFF;
            }
        }

        private uint ErrorResourceId
        {
            get
            {
                // Keeps the low 26 bits, that is subject and id together without the type. For
                // 0x14030005 this is 0x00030005, which ErrorText matches against the numbers in
                // the error list.
                return this.u32ErrorNumber & 0x03FFFFFF;
            }
        }

        private string ErrorTypeText
        {
            get
            {
                string result;
                switch (this.ErrorTyp)
                {
                    case ErrorType.NoReaction:
                        result = Strings.ErrorTypeNoReaction;
                        break;
                    case ErrorType.PulseLock:
                        result = Strings.ErrorTypePulseLock;
                        break;
                    case ErrorType.Trouble:
                        result = Strings.ErrorTypeTrouble;
                        break;
                    case ErrorType.FastStop:
                        result = Strings.ErrorTypeFastStop;
                        break;
                    case ErrorType.ArretWarning:
                        result = Strings.ErrorTypeArretWarning;
                        break;
                    case ErrorType.Warning:
                        result = Strings.ErrorTypeWarning;
                        break;
                    case ErrorType.Information:
                        result = Strings.ErrorTypeInformation;
                        break;
                    case ErrorType.PlcRestart:
                        result = Strings.ErrorTypePlcRestart;
                        break;
                    case ErrorType.PlcColdstart:
                        result = Strings.ErrorTypePlcColdstart;
                        break;
                    case ErrorType.PlcStop:
                        result = Strings.ErrorTypePlcStop;
                        break;
                    default:
                        result = Strings.ErrorTypeUnknown;
                        break;
                }

                return result;
            }
        }

        private string ErrorSubjectText
        {
            get
            {
                try
                {
                    // Returns the text of the first list entry whose number equals the subject
                    // alone, or Strings.Unknown when none does. It returns an empty string when
                    // the list, its Errors or a matching entry's CDATA is null.
                    foreach (LXDError error in this.lxdErrorList.Errors)
                    {
                        if (error != null && error.Number == (long)this.ErrorSubject)
                        {
                            return error.CDATA.ToString();
                        }
                    }

                    return Strings.Unknown;
                }
                catch (NullReferenceException)
                {
                    return string.Empty;
                }
                catch
                {
                    throw;
                }
            }
        }

        public string ErrorText
        {
            get
            {
                string str = string.Empty;

                try
                {
                    // Subjects 980 through 987 are not looked up; the text is just the id in
                    // decimal, so subject 981 with id 42 gives "42".
                    if (this.ErrorSubject >= 980 && this.ErrorSubject <= 987)
                    {
                        str = this.ErrorId.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Other subjects are looked up by the 26-bit resource id, not by the
                        // subject, so subject and id must both match an entry's number. No match
                        // gives Strings.Unknown, and a null list or CDATA gives an empty string.
                        foreach (LXDError error in this.lxdErrorList.Errors)
                        {
                            if (error != null && error.Number == this.ErrorResourceId)
                            {
                                return error.CDATA.ToString(CultureInfo.InvariantCulture);
                            }
                        }

                        str = Strings.Unknown;
                    }
                }
                catch (NullReferenceException)
                {
                    // If lxdErrorList is wrong, str will have an empty string as text..
                    return str;
                }
                catch
                {
                    throw;
                }

                return str;
            }
        }

        public string ErrorNumberDecimal
        {
            get
            {
                // Each part is zero-padded to at least 2, 4 and 5 digits, so type 5, subject 3 and
                // id 5 print as 05.0003.00005.
                return string.Format(CultureSettings.RegionalSettings, "{0:d2}.{1:d4}.{2:d5}", (byte)this.ErrorTyp, this.ErrorSubject, this.ErrorId);
            }
        }

        /// <summary>
        /// Gets how often a error description has happened.
        /// </summary>
        /// <value>Counter.</value>
        public int Counter
        {
            get
            {
                return this.u8ErrorCounter;
            }
        }

        private string TimeAsString
        {
            get
            {
                return GetTimeAsString(this.u32DeviceTimerStamp);
            }
        }

        internal static string GetTimeAsString(uint timeStamp_s)
        {
            // Splits seconds into hours, minutes and seconds without wrapping hours into days. For
            // example, 3725 seconds gives 00001.02.05, and 100000 hours or more print with more
            // than five hour digits.
            uint secs = timeStamp_s % 60;
            uint mins = (timeStamp_s / 60) % 60;
            uint hours = timeStamp_s / 3600;
            return string.Format(CultureSettings.RegionalSettings, "{0:d5}.{1:d2}.{2:d2}", hours, mins, secs);
        }

        public uint Time
        {
            get
            {
                return this.u32DeviceTimerStamp;
            }
        }

        internal UInt16 LogEntryId
        {
            get
            {
                // This is the ring index byte widened, so the id ranges from 0 to 255.
                return (UInt16)this.u8InternalRingIndex;
            }
        }

        public string GetValue(string columnName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Keeps object identity hashing. Equals is not overridden either, so Contains calls on
        /// collections of these items treat two items as equal only when they are the same
        /// instance.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
        public int CompareTo(object value)
        {
            // Returns 0 only when ErrorId, Time and ErrorTyp all match, and 1 otherwise, including
            // for null or another type. It never returns a negative value, so it tells equal from
            // unequal but gives no sort order, and it ignores subject and counter.
            if (value == null)
            {
                return 1;
            }

            LogbookItemDevice8400BaseLine sourceItem = value as LogbookItemDevice8400BaseLine;
            if (sourceItem == null)
            {
                return 1;
            }

            if (this.ErrorId == sourceItem.ErrorId
                && this.Time == sourceItem.Time
                && this.ErrorTyp == sourceItem.ErrorTyp)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public uint? ErrorCode
        {
            get { return (uint?)this.ErrorId; }
        }

        /// <summary>
        /// Gets all values that belongs to the columns listed in Columns.
        /// </summary>
        /// <returns>See description.</returns>
        public ReadOnlyCollection<string> Values
        {
            get
            {
                // The seven strings follow the column order of LogbookDevice8400BaseLine: line
                // number, counter, type text, subject text, error text, time and the formatted
                // error number.
                return new ReadOnlyCollection<string>(new List<string> 
                { 
                    this.lineNumber.ToString(CultureInfo.InvariantCulture), 
                    this.Counter.ToString(CultureInfo.InvariantCulture), 
                    this.ErrorTypeText, 
                    this.ErrorSubjectText, 
                    this.ErrorText, 
                    this.TimeAsString, 
                    this.ErrorNumberDecimal 
                });
            }
        }

        /// <summary>
        /// Gets the error text.
        /// </summary>
        public string Text
        {
            get
            {
                return this.ErrorText;
            }
        }

        /// <summary>
        /// Reads the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <returns>A value indicating whether the read operation was successful.</returns>
        public bool Read(byte[] buffer)
        {
            // Fills fields in byte order and returns false on a null buffer or any exception. A
            // buffer shorter than 16 bytes throws partway, and fields read before that point keep
            // their new values: a 10-byte buffer, for example, sets ring index and counter but
            // leaves error number and timestamp unchanged.
            try
            {
                if (buffer == null)
                {
                    return false;
                }

                int index = 0;

                // Byte 0, ring buffer index
                this.u8InternalRingIndex = buffer[index++];

                // Byte 1
                index++;

                // Byte 2
                index++;

                // Byte 3
                index++;

                // Byte 4
                index++;

                // Byte 5, read only the error cyrcel value
                this.u8ErrorCounter = buffer[index++];

                // Byte 6
                index++;

                // Byte 7
                index++;

                // Byte 8-11
                this.u32ErrorNumber = BitConverter.ToUInt32(buffer, index);
                // BitConverter uses the byte order of the running machine, so on little-endian
                // hosts these four bytes are read as little-endian.
                index += 4;

                // Byte 12-15 Time stamp in seconds
                this.u32DeviceTimerStamp = BitConverter.ToUInt32(buffer, index);
                index += 4;

                // Byte 16-19
                index += 4;

                // Bytes 16-19 are skipped without being read, so a 16-byte buffer already returns
                // true.
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
