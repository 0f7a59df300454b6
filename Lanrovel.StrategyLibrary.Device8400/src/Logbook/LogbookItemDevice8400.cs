/*
 * Decodes one raw 8400 logbook record into an item the logbook view can show. The constructor
 * stores the buffer and calls Read right away. Read takes the activity flag, counter, packed
 * 32-bit error number and timestamp from fixed offsets, then one 4-byte trace slot for each entry
 * that LogBookSetting describes. Properties split the error number into type, subject and id bit
 * fields and look up texts in the LXD error list. Values lays everything out in the column order
 * defined by LogbookDevice8400, followed by a source/value pair for each trace slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;
using DorsaVo;

namespace Lanrovel.StrategyLibrary.Device8400.Logbook
{
    internal class LogbookItemDevice8400 : Lanrovel.Model.ServiceDataUpload.ILogbookItem, IComparable
    {
        #region enum

        /// <summary>
        /// Indexed by the 4-bit type field of the error number. The sixteen members cover the
        /// values 0 to 15, so every possible field value casts to a named member, and 10 to 15 are
        /// shown as unknown.
        /// </summary>
        public enum ErrorType
        {
            NoReaction,
            PulseLock,
            Trouble,
            FastStop,
            ArretWarning,
            Warning,
            Information,
            PlcRestart,
            PlcColdstart,
            PlcStop,
            Unknown,
            Unknown1,
            Unknown2,
            Unknown3,
            Unknown4,
            Unknown5
        }

        #endregion

        #region global field

        /// <summary>
        /// Non-zero means the entry is active; see Active.
        /// </summary>
        private byte u8ErrorActivity;
        private byte u8ErrorCounter;
        /// <summary>
        /// Packed layout: bits 26–29 hold the type, bits 16–25 the subject and bits 0–15 the id. No
        /// getter reads bits 30–31.
        /// </summary>
        private uint u32ErrorNumber;
        /// <summary>
        /// Seconds, formatted for display by GetTimeAsString.
        /// </summary>
        private uint u32DeviceTimerStamp;
        private uint lineNumber;

        private LXDErrorList lxdErrorList;

        /// <summary>
        /// Assigned only at the end of a successful Read, and null before that.
        /// </summary>
        private TraceItem[] traceItems;
        /// <summary>
        /// Holds the same array reference that was passed to the constructor; EqualRawData compares
        /// against it.
        /// </summary>
        private byte[] rawData;

        #endregion

        #region Constructor

        /// <summary>
        /// Decoding happens here. A false result from Read, on a null buffer or a
        /// NullReferenceException, is ignored, which leaves the decoded fields at zero.
        /// </summary>
        public LogbookItemDevice8400(uint lineNumber, LXDErrorList lxdErrorList, LogBookSetting logbookSetting, byte[] buffer)
        {
            this.lxdErrorList = lxdErrorList;

            rawData = buffer;
            //Die Anzeige soll bei 1 anfangen
            this.lineNumber = lineNumber + 1;

            Read(logbookSetting, buffer);
        }

        #endregion Constructor

        #region Data from Parser

        public byte[] RawData {
            get { return rawData; }
        }

        /// <summary>
        /// True only when both arrays exist and match byte for byte. A null on either side, or on
        /// both, gives false, so the reader's first comparison against a null previous record never
        /// matches.
        /// </summary>
        public bool EqualRawData(byte[] data)
        {
            bool equal = true;
            if (RawData != null)
            {
                if (data != null)
                {
                    if (RawData.Length == data.Length)
                    {
                        for (int i = 0; i < RawData.Length; i++)
                        {
                            if (RawData[i] != data[i])
                            {
                                equal = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        equal = false;
                    }
                }
                else
                {
                    equal = false;
                }
            }
            else
            {
                equal = false;
            }
            return equal;
        }

        internal uint LineNumber
        {
            get { return lineNumber; }
        }

        /// <summary>
        /// Example: 0x0C0A0005 &gt;&gt; 26 is 3, and masking with 0x0F keeps 3, which gives
        /// FastStop.
        /// </summary>
        public ErrorType ErrorTyp
        {
            get
            {
                uint type = (u32ErrorNumber >> 26) & 0x0F;
                return (ErrorType)type;
            }
        }

        /// <summary>
        /// Ten bits: 0x0C0A0005 &gt;&gt; 16 is 0x0C0A, and masking with 0x3FF gives 0x00A (10).
        /// </summary>
        public uint ErrorSubject
        {
            get
            {
                return (u32ErrorNumber >> 16) & 0x03FF;
            }
        }

        /// <summary>
        /// The low 16 bits, for example 5 for 0x0C0A0005.
        /// </summary>
        public uint ErrorId
        {
            get
            {
                return u32ErrorNumber & 0xFFFF;
            }
        }

        /// <summary>
        /// The subject and id together (the low 26 bits), used as the number to look up for
        /// ErrorText. For example, 0x0C0A0005 gives 0x000A0005.
        /// </summary>
        public uint ErrorResourceId
        {
            get
            {
                return u32ErrorNumber & 0x03FFFFFF;
            }
        }

        public string ErrorTypeText {
            get
            {
                string ret;
                // Types 10 to 15 all fall through to the default branch.
                switch (ErrorTyp)
                {
                    case ErrorType.NoReaction:
                        ret = Strings.ErrorTypeNoReaction;
                        break;
                    case ErrorType.PulseLock:
                        ret = Strings.ErrorTypePulseLock;
                        break;
                    case ErrorType.Trouble:
                        ret = Strings.ErrorTypeTrouble;
                        break;
                    case ErrorType.FastStop:
                        ret = Strings.ErrorTypeFastStop;
                        break;
                    case ErrorType.ArretWarning:
                        ret = Strings.ErrorTypeArretWarning;
                        break;
                    case ErrorType.Warning:
                        ret = Strings.ErrorTypeWarning;
                        break;
                    case ErrorType.Information:
                        ret = Strings.ErrorTypeInformation;
                        break;
                    case ErrorType.PlcRestart:
                        ret = Strings.ErrorTypePlcRestart;
                        break;
                    case ErrorType.PlcColdstart:
                        ret = Strings.ErrorTypePlcColdstart;
                        break;
                    case ErrorType.PlcStop:
                        ret = Strings.ErrorTypePlcStop;
                        break;
                    default:
                        ret = Strings.ErrorTypeUnknown;
                        break;
                }
                return ret;
            }
        }

        /// <summary>
        /// Searches the LXD error list in order for an entry whose number equals the subject, and
        /// returns Strings.Unknown when none matches. A null list or null CDATA raises
        /// NullReferenceException, which becomes an empty string. Other exceptions propagate.
        /// </summary>
        public string ErrorSubjectText
        {
            get
            {
                try
                {
                    foreach (LXDError error in lxdErrorList.Errors)
                    {
                        if ((null != error) && (error.Number == ErrorSubject))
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
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private string ErrorText
        {
            get
            {
                string ret = string.Empty;

                try
                {
                    // Subjects 0x3D4 to 0x3DB inclusive (980–987) skip the lookup and show only
                    // the decimal id.
                    if (ErrorSubject >= 0x3D4 && ErrorSubject <= 0x3DB)
                    {
                        // Nur Nr. anzeigen bei Benutzerfehlern
                        ret = ErrorId.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Other subjects are matched on the full 26-bit resource id, not on the
                        // subject alone as ErrorSubjectText does.
                        foreach (LXDError error in lxdErrorList.Errors)
                        {
                            if (null != error && (error.Number ==
                                ErrorResourceId))
                            {
                                return error.CDATA.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        ret = Strings.Unknown;
                    }
                }
                catch (NullReferenceException)
                {
                    // Returns the empty string, because ret is only set after the loop or in the
                    // other branch, and neither has run when the loop throws.
                    return ret;
                }
                catch (Exception)
                {
                    throw;
                }
                return ret;
            }
        }

        /// <summary>
        /// Type, subject and id are padded to 2, 4 and 5 digits, so 0x0C0A0005 gives 03.0010.00005.
        /// </summary>
        public string ErrorNumberDecimal
        {
            get
            {
                return string.Format(CultureSettings.RegionalSettings, "{0:d2}.{1:d4}.{2:d5}", (uint)ErrorTyp, ErrorSubject, ErrorId);
            }
        }

        #endregion

        #region Device Data

        public bool Active
        {
            get
            {
                if (0 == u8ErrorActivity)
                {
                    return false;
                }
                return true;
            }
        }

        public int Counter
        {
            get { return u8ErrorCounter; }
        }

        public string TimeAsString {
            get { return GetTimeAsString(u32DeviceTimerStamp); }
        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds, and hours never wrap. For example, 3725
        /// gives 1 h, 2 min and 5 s, formatted as 00001.02.05.
        /// </summary>
        internal static string GetTimeAsString(uint timeStamp_s) {
            uint sek = timeStamp_s % 60;
            uint min = (timeStamp_s / 60) % 60;
            uint std = timeStamp_s / 3600;
            return string.Format(CultureSettings.RegionalSettings, "{0:d5}.{1:d2}.{2:d2}", std, min, sek);
        }

        public uint Time
        {
            get { return u32DeviceTimerStamp; }
        }

        /// <summary>
        /// Reads traceItems.Length directly, so it depends on a completed Read. Values emits two
        /// strings for each slot counted here.
        /// </summary>
        public int TraceItemCount
        {
            get
            {
                return traceItems.Length;
            }
        }

        #endregion

        #region ILogbookItem Memdiadata

        /// <summary>
        /// Returns an empty string for any column name; cell contents come from Values instead.
        /// </summary>
        public string GetValue(string columnName)
        {
            return string.Empty;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Returns 0 only when the id, timestamp and type all match, and 1 in every other case,
        /// including null and other types. It never returns a negative value, and it does not
        /// compare the subject.
        /// </summary>
        public int CompareTo(object value)
        {
            LogbookItemDevice8400 item = value as LogbookItemDevice8400;
            if (item == null) {
                return 1;
            }

            if (ErrorId == item.ErrorId && Time == item.Time && ErrorTyp == item.ErrorTyp)
            {
                return 0;
            }

            return 1;
        }

        #endregion ILogbookItem Memdiadata

        #region ILogbookItem Mitglieder

        /// <summary>
        /// Always has a value: the 16-bit id, not the full packed number.
        /// </summary>
        public uint? ErrorCode
        {
            get
            {
                return (uint?)ErrorId;
            }
        }

        /// <summary>
        /// The order matches the logbook's columns: line number, active mark, counter, type,
        /// subject, error text, time and decimal number, then a source and a value for each trace
        /// slot.
        /// </summary>
        public ReadOnlyCollection<string> Values
        {
            get
            {
                List<string> ret = new List<string>();
                ret.Add(lineNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                // Active entries get an "X" and inactive ones an empty cell.
                if (Active)
                    ret.Add("X");
                else
                    ret.Add("");
                ret.Add(this.Counter.ToString((IFormatProvider)CultureInfo.InvariantCulture));
                ret.Add(ErrorTypeText);
                ret.Add(ErrorSubjectText);
                ret.Add(ErrorText);
                ret.Add(TimeAsString);
                ret.Add(ErrorNumberDecimal);
                // A slot whose LogIndex is 0 gives an empty source and " - " as its value.
                for (int i = 0; i < TraceItemCount; i++)
                {
                    ret.Add(TraceItemExist(i) ? TraceItemSource(i) : string.Empty);
                    ret.Add(TraceItemExist(i) ? TraceItemValue(i) : " - ");
                }
                return new ReadOnlyCollection<string>(ret);
            }
        }

        public string Text {
            get { return ErrorText; }
        }
        #endregion

        #region Lesen des Logfile-Eintrags

        /// <summary>
        /// Record layout: bytes 0–3 version, byte 4 activity, byte 5 counter, bytes 6–7 skipped,
        /// bytes 8–11 error number, bytes 12–15 timestamp, bytes 16–19 tick count, then trace slots
        /// from byte 20. BitConverter reads in the byte order of the machine.
        /// </summary>
        public bool Read(LogBookSetting logbookSetting, byte[] buffer)
        {
            try
            {
                if (null == buffer)
                {
                    return false;
                }

                int offset = 0;

                //4 Byte Versionskennungen
                offset++;
                offset++;
                offset++;
                offset++;

                //1 byte Flags
                u8ErrorActivity = buffer[offset];
                offset++;

                u8ErrorCounter = buffer[offset];
                offset++;

                // Bytes 6 and 7 are skipped.
                offset += 2;

                //ErrorNumber (Type, Subject, Id)
                u32ErrorNumber = System.BitConverter.ToUInt32(buffer, offset);
                offset += 4;

                //Time
                u32DeviceTimerStamp = System.BitConverter.ToUInt32(buffer, offset);
                offset += 4;

                //4 byte TickCount
                offset += 4;
                ArrayList traceItemArray = new ArrayList();
                // Every trace slot takes exactly 4 bytes: an index byte, a skipped byte, then two
                // value bytes. Slot k therefore starts at byte 20 + 4k whatever its type.
                foreach (TraceItemType type in logbookSetting.TraceItemTypes)
                {
                    for (int i = 0; i < type.Count; i++)
                    {
                        TraceItem traceItem = new TraceItem();
                        traceItem.LogIndex = buffer[offset];
                        offset++;
                        offset++;

                        switch (type.DataType)
                        {
                            case "Normed100":
                                traceItem.TraceType = TraceType.Normed100;
                                traceItem.LogValue = System.BitConverter.ToUInt16(buffer, offset);
                                offset += 2;
                                break;
                            case "Bool":
                                traceItem.TraceType = TraceType.Bool;
                                traceItem.LogValue = buffer[offset];
                                offset++;
                                offset++;
                                break;
                            default:
                                // An unknown DataType stops decoding with
                                // ArgumentOutOfRangeException. That exception, like the errors
                                // from a buffer too short for the layout, is rethrown to the
                                // caller.
                                throw new ArgumentOutOfRangeException(type.DataType);
                        }
                        traceItem.Code = type.Code;
                        // SubCode counts from 1 within each type group, and Number counts from 0.
                        traceItem.SubCode = 1 + i;
                        traceItem.Number = i;
                        traceItemArray.Add(traceItem);
                    }
                }
                traceItems = (traceItemArray.ToArray(typeof(TraceItem)) as TraceItem[]);

                return true;
            }
            catch (NullReferenceException)
            {
                // A null logbookSetting, a null TraceItemTypes or a null entry in it ends up here
                // and gives false, leaving traceItems unassigned.
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A LogIndex of 0 marks an unused slot.
        /// </summary>
        private bool TraceItemExist(int index)
        {
            if (null == traceItems)
            {
                return false;
            }

            if (index >= traceItems.Length)
            {
                return false;
            }
            TraceItem item = traceItems[index];
            if (item.LogIndex == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A slot with TraceType value 0 shows true or false from the low byte. Normed100 reads the
        /// 16 bits as signed and scales 16384 to 100 %, truncating, so 8192 gives 50 % and 0xC000
        /// gives -100 %. Any other type gives an empty string.
        /// </summary>
        private string TraceItemValue(int index)
        {
            if (index >= traceItems.Length)
            {
                return "-";
            }
            string value = "";
            TraceItem item = traceItems[index];
            if ((int)item.TraceType == 0)
            {
                value = (item.LogValue & 0xFF) != 0 ? Strings.TextTrue : Strings.TextFalse;
            }
            else if (item.TraceType == TraceType.Normed100)
            {
                value = (((short)item.LogValue * 100) / 16384).ToString(CultureSettings.RegionalSettings) + " %";
            }
            return value;
        }

        /// <summary>
        /// Formats the slot's code and its 1-based subcode; for example, code 120 with subcode 2
        /// gives C00120:002.
        /// </summary>
        private string TraceItemSource(int index)
        {
            if (index >= traceItems.Length)
            {
                return string.Empty;
            }

            TraceItem item = traceItems[index];
            return string.Format(CultureInfo.InvariantCulture, "C{0:d5}:{1:d3}", (object)item.Code, (object)item.SubCode);
        }

        #endregion
    }

    /// <summary>
    /// A value copy of one decoded trace slot.
    /// </summary>
    public struct TraceItem
    {
        public ushort LogIndex { get; set; }

        public ushort LogValue { get; set; }

        public TraceType TraceType { get; set; }

        public int Code { get; set; }

        public int SubCode { get; set; }

        public int Number { get; set; }

        public static bool operator ==(TraceItem item1, TraceItem item2)
        {
            return item1.Equals(item2);
        }

        public static bool operator !=(TraceItem item1, TraceItem item2)
        {
            return !item1.Equals(item2);
        }

        /// <summary>
        /// ValueType.Equals compares all fields, and the == and != operators above both use it.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
