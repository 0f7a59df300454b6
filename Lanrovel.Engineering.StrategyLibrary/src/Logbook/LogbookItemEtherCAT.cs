/*
 * Parses one raw EtherCAT diagnosis message into a logbook entry and formats it for display. The
 * constructor stores the message and immediately runs the virtual Initialize. Initialize decodes
 * the header fields: error source, CiA 402 error code, type flags, text id and nanosecond
 * timestamp. It then decodes the variable parameter records that follow the header. Text ids are
 * resolved to localized strings through the reader's LXD description manager. Text, Values and
 * GetValue format the decoded fields on demand, and Text substitutes the parameters into the
 * message each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{

    #region Enum MessageType

    /// <summary>
    /// Numeric order matters: Initialize casts the low three flag bits straight to this enum, so
    /// Error, Warning and Information must stay at 0, 1 and 2.
    /// </summary>
    enum MessageType
    {
        [LocalizedDescriptionAttribute(typeof(Resources), "LogbookMessageTypeError")]
        Error,
        [LocalizedDescriptionAttribute(typeof(Resources), "LogbookMessageTypeWarning")]
        Warning,
        [LocalizedDescriptionAttribute(typeof(Resources), "LogbookMessageTypeInformation")]
        Information,
        [LocalizedDescriptionAttribute(typeof(Resources), "LogbookMessageTypeUnknown")]
        Unknown
    }

    #endregion

    #region Enum ErrorSource

    /// <summary>
    /// Initialize maps 0xE000, 0xE001 and 0xE002 in the first word onto the first three members by
    /// position; anything else becomes Unknown.
    /// </summary>
    enum ErrorSource
    {
        Device,
        Axis1,
        Axis2,
        Unknown
    }

    #endregion

    internal class LogbookItemEtherCAT : ILogbookItem, IComparable
    {
        /// <summary>
        /// Device the message came from; passed to the LXD description manager to find the text
        /// catalogue for text ids and string references.
        /// </summary>
        readonly IDevice context;
        readonly LogbookReaderEtherCAT logbookReader;

        /// <summary>
        /// Raw message bytes; kept after parsing because the parameter readers index into it and
        /// GetHashCode hashes it.
        /// </summary>
        private readonly byte[] diagnosisMessage; 

        private MessageType messageType;
        private ushort ds402ErrorCode;
        private ErrorSource errorSource;
        private ushort textId;
        private ulong timeStampNs;
        private string text;
        /// <summary>
        /// Parameter count declared in the flags; the parsed list can end up shorter when records
        /// are malformed or run past the end of the array, and NumberOfParameters reports the list,
        /// not this value.
        /// </summary>
        private int numberOfParameters;
        private List<MessageParameter> parameters;
        private readonly CultureInfo culture;

        public LogbookItemEtherCAT(LogbookReaderEtherCAT logbookReader, byte[] diagnosisMessage, IDevice context, CultureInfo culture)
        {
            this.logbookReader = logbookReader;
            this.context = context;
            this.diagnosisMessage = diagnosisMessage;
            this.culture = culture;
            // Decoding runs here, so every field is set before the first property read; a subclass
            // override of Initialize runs before that subclass's own constructor body.
            Initialize();
        }

        public string Text
        {
            get
            {
                // Substitution is redone on each read rather than cached.
                return ReplaceParameters(text);
            }
        }

        public uint? ErrorCode
        {
            get
            {
                if (Ds402ErrorCode >= 0)
                {
                    return Convert.ToUInt32(Ds402ErrorCode);
                }
                return null;
            }
        }

        public virtual ReadOnlyCollection<string> Values
        {
            get
            {
                // Column order is timestamp, message type name, source text, decimal error code,
                // expanded text; GetValue formats the error code in hex instead.
                return new ReadOnlyCollection<string>(new List<string>() { TimeStamp, this.MessageType.ToString(), GetErrorSourceText(this.ErrorSource),
                    Ds402ErrorCode.ToString(CultureSettings.RegionalSettings), this.Text });
            }
        }

        public override string ToString()
        {
            // Same device epoch as CalculateDateTime, but without conversion to local time or the
            // year check.
            DateTime dataTime = new DateTime(2000, 1, 1, 0, 0, 0, 0) + TimeSpan.FromMilliseconds(Nanoseconds / 1000000.0);

            return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4};{5};{6}",
                ErrorSource, MessageType, Nanoseconds, dataTime, TextId, Text, Ds402ErrorCode);
        }

        /// <summary>
        /// Any argument that is not a LogbookItemEtherCAT, null included, gives 1, placing this
        /// item after it.
        /// </summary>
        public int CompareTo(object value)
        {
            LogbookItemEtherCAT logbookItem = value as LogbookItemEtherCAT;

            if (logbookItem == null)
            {
                return 1;
            }
            
            // Comparing the other item to this one reverses the order, so a sort puts newer
            // timestamps first: this at 500 ns against another at 300 ns gives -1.
            return logbookItem.Nanoseconds.CompareTo(Nanoseconds);
        }

        public virtual string GetValue(string columnName)
        {
            // Keys must match the column names the logbook uses, spelled exactly as here; unknown
            // keys return null.
            switch (columnName)
            {
                case("TimeStamp"):
                    return TimeStamp;
                case ("MessageType"):
                    return this.MessageType.ToString();
                case ("Source"):
                    return GetErrorSourceText(this.ErrorSource);
                case ("CiA402ErroCode"):
                    // Hex without padding, e.g. 8976 gives 0x2310.
                    return string.Format(CultureInfo.InvariantCulture, "0x{0:X}", Ds402ErrorCode);
                case ("Text"):
                    return this.Text;
            }

            return null;
        }

        public override int GetHashCode()
        {
            return diagnosisMessage.GetHashCode();
        }

        public MessageType MessageType
        {
            get { return messageType; }
        }

        public int Ds402ErrorCode
        {
            get { return ds402ErrorCode; }
        }

        public ErrorSource ErrorSource
        {
            get { return errorSource; }
        }

        public ushort TextId
        {
            get { return textId; }
        }

        public ulong Nanoseconds
        {
            get { return timeStampNs; }
        }

        public string TimeStamp
        {
            get
            {
                return CalculateDateTime(Nanoseconds);
            }
        }

        public int NumberOfParameters
        {
            // Counts the parameters actually parsed, which may be fewer than the flags declared.
            get { return parameters != null ? parameters.Count : 0; }
        }

        public MessageParameter GetParameter(int index)
        {
            // An index past the end yields null, which ReplaceParameters turns into the
            // invalid-value text.
            if (parameters != null && parameters.Count > index)
            {
                return parameters[index];
            }

            return null;
        }

        /// <summary>
        /// Reads the header with BitConverter, so multi-byte fields follow host byte order: bytes
        /// 0-1 hold the source, 2-3 the error code, 4-5 the flags, 6-7 the text id and 8-15 the
        /// timestamp in nanoseconds. Parameter records start at byte 16. A message too short for
        /// the header makes these reads throw out of the constructor, because only the parameter
        /// loop catches exceptions.
        /// </summary>
        protected virtual void Initialize()
        {
            //
            // Ds 402 Error code
            //
            uint data = BitConverter.ToUInt32(diagnosisMessage, 0);

            // Diag-Data 0-1 Error source
            var unmaskedErrorSource = (data & 0xFFFF) - 0xE000;
            // The subtraction is unsigned, so a low word below 0xE000 wraps to a huge value and
            // lands in Unknown; 0xE001 gives 1, i.e. Axis1.
            if (unmaskedErrorSource <= 0x02)
            {
                this.errorSource = (ErrorSource)Enum.ToObject(typeof(ErrorSource), unmaskedErrorSource);
            }
            else
            {
                this.errorSource = ErrorSource.Unknown;
            }

            // Upper 16 bits of the first word, i.e. bytes 2-3.
            this.ds402ErrorCode = Convert.ToUInt16((data >> 16) & 0xFFFF);

            //
            // Diag-Data 2-3 FLAGS1
            //
            var flags1 = BitConverter.ToUInt16(diagnosisMessage, 4);

            // The low three bits select the type, and 3 to 7 become Unknown. Example: flags 0x0201
            // give Warning (1) and, from the high byte, two parameters.
            if ((flags1 & 0x7) <= 2)
            {
                this.messageType = (MessageType)Enum.ToObject(typeof(MessageType), flags1 & 0x7);
            }
            else
            {
                this.messageType = MessageType.Unknown;
            }

            this.numberOfParameters = (flags1 & 0xFF00) >> 8;

            // Diag-Data 6-7 Text reference
            this.textId = BitConverter.ToUInt16(diagnosisMessage, 6);
            // Text lookup needs the device's LXD; if it or a matching error entry is missing, the
            // text becomes the unknown-message resource formatted with the id.
            DorsaVo.LXDDevice lxdDevice = logbookReader.LxdDescriptionManager.GetLxd(context);
            this.text = GetErrorMessage(lxdDevice, textId) ?? string.Format(CultureInfo.InvariantCulture, Resources.LogbookUnknownMessage, textId);

            // Diag-Data 8-11 Timestamp
            this.timeStampNs = BitConverter.ToUInt64(diagnosisMessage, 8);

            // The first parameter record follows the 16-byte header.
            int index = 16;

            this.parameters = new List<MessageParameter>();
            for (int i = 0; i < numberOfParameters; i++)
            {
                // Stops once the cursor reaches the end, even if fewer parameters than declared
                // were read.
                if (index >= diagnosisMessage.Length)
                {
                    break;
                }

                try
                {
                    // Each record starts with a 2-byte flags word: the top nibble is the kind, and
                    // the low 12 bits carry a numeric type code or the string length.
                    var parameterFlags = BitConverter.ToUInt16(diagnosisMessage, index);
                    index += 2;
                    var parameterType = (parameterFlags & 0xF000) >> 12;

                    // Unhandled kinds, and numeric codes that ReadNumber rejects, add nothing and
                    // advance only past the flags word, so the next iteration reads the following
                    // bytes as a new flags word.
                    switch (parameterType)
                    {
                        case (0): //Numeric data types
                            var parameter = ReadNumber(parameterFlags, index);
                            if (parameter != null)
                            {
                                // Advances by the payload size (1, 2 or 4), not by the type code:
                                // code 3 (Integer16) moves 2 bytes.
                                index += parameter.Size;
                                parameters.Add(parameter);
                            }
                            break;
                        case (2): //ASCII-String
                            parameter = ReadAsciiString(parameterFlags, index);
                            if (parameter != null)
                            {
                                // ASCII decoding yields one char per byte, so the string length
                                // equals the number of bytes taken.
                                index += parameter.Size;
                                parameters.Add(parameter);
                            }
                            break;
                        case (4): //Reference to an Ds402 error number or a manufacturer specific ID 
                            // The payload is a 2-byte id resolved against the same LXD error list
                            // as the main text; the parameter is kept even when no text is found,
                            // with a null value that %s shows as invalid.
                            parameter = ReadStringReference(index);
                            if (parameter != null)
                            {
                                index += parameter.Size;
                                parameters.Add(parameter);
                            }
                            break;
                    }
                }
                catch (ArgumentException)
                {
                    // A read past the end ends parsing but keeps the parameters already read;
                    // BitConverter and GetString throw ArgumentException subtypes there.
                    break;
                }
                catch (IndexOutOfRangeException)
                {
                    // A single-byte value read directly from the array past its end.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the localized text of the first LXD error whose RID yields this id. Returns null
        /// when the LXD, its error list or a match is missing, and callers choose the fallback.
        /// </summary>
        private string GetErrorMessage(DorsaVo.LXDDevice lxdDevice, UInt16 id)
        {
            if (lxdDevice == null)
                return null;
            if (lxdDevice.ErrorList == null)
                return null;
            if (lxdDevice.ErrorList.Errors == null || lxdDevice.ErrorList.Errors.Count == 0)
                return null;
            foreach (var LXDError in lxdDevice.ErrorList.Errors)
            {
                var textId = GetTextId(LXDError.RID);
                if (textId != null && textId.Value == id)
                {
                    return LXDError.GetLocalizedCDATA(culture);
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the segment after the first underscore as a decimal UInt16, e.g. a RID of "ERR_42"
        /// gives 42; no underscore, a non-numeric segment or a value above 65535 gives null.
        /// </summary>
        private static UInt16? GetTextId(string rid)
        {
            var strings = rid.Split('_');
            UInt16 value;
            if (strings.Length > 1 && UInt16.TryParse(strings[1], out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// The low 12 bits are a type code from 2 to 7, not a byte count; codes outside that range
        /// return null and the caller skips the value.
        /// </summary>
        private MessageParameter ReadNumber(UInt16 parameterFlags, int byteIndex)
        {
            var size = parameterFlags & 0x0FFF;
            if (size < 2 || size > 7)
            {
                return null;
            }

            MessageParameter param = new MessageParameter();
            switch (size)
            {
                case (0x02): //Integer8
                    param.Type = MessageParameter.ParameterType.Integer8;
                    param.Value = diagnosisMessage[byteIndex];
                    return param;
                case (0x03): //Integer16
                    param.Type = MessageParameter.ParameterType.Integer16;
                    param.Value = BitConverter.ToInt16(diagnosisMessage, byteIndex);
                    return param;
                case (0x04): //Integer32
                    param.Type = MessageParameter.ParameterType.Integer32;
                    param.Value = BitConverter.ToInt32(diagnosisMessage, byteIndex);
                    return param;
                case (0x05): //Unsigned8
                    param.Type = MessageParameter.ParameterType.Unsigned8;
                    param.Value = diagnosisMessage[byteIndex];
                    return param;
                case (0x06): //Unsigned16
                    param.Type = MessageParameter.ParameterType.Unsigned16;
                    param.Value = BitConverter.ToUInt16(diagnosisMessage, byteIndex);
                    return param;
                case (0x07): //Unsigned32
                    param.Type = MessageParameter.ParameterType.Unsigned32;
                    param.Value = BitConverter.ToUInt32(diagnosisMessage, byteIndex);
                    return param;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The low 12 bits give the byte count; zero yields an empty string, which advances the
        /// cursor by nothing.
        /// </summary>
        private MessageParameter ReadAsciiString(UInt16 parameterFlags, int byteIndex)
        {
            int size = parameterFlags & 0x0FFF;

            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            return new MessageParameter() { Type = MessageParameter.ParameterType.AsciiString, Value = asciiEncoding.GetString(diagnosisMessage, byteIndex, size) };
        }

        private MessageParameter ReadStringReference(Int32 byteIndex)
        {
            UInt16 refId = BitConverter.ToUInt16(diagnosisMessage, byteIndex);
            var lxdDevice = logbookReader.LxdDescriptionManager.GetLxd(context);
            string errorMsg = GetErrorMessage(lxdDevice, refId);
            return new MessageParameter() { Type = MessageParameter.ParameterType.StringReference, Value = errorMsg };
        }
        
        /// <summary>
        /// Printf-like expansion: a '%' flags the next character, and each flagged character takes
        /// the next parameter in order. %d and %u print the value, with %u refusing signed integer
        /// types, and %s needs a non-null value. Other flagged characters are echoed with their
        /// '%', and a trailing '%' produces nothing. Example: "Axis %d at %s" with Integer16 5 and
        /// AsciiString "X" gives "Axis 5 at X". A missing parameter prints the invalid-value
        /// resource.
        /// </summary>
        private String ReplaceParameters(IEnumerable<char> value)
        {
            StringBuilder resultString = new StringBuilder();
            bool formatChar = false;
            int parameterIndex = 0;
            foreach (char currentChar in value)
            {
                if (currentChar == '%')
                {
                    formatChar = true;
                    continue;
                }

                if (formatChar == false)
                {
                    resultString.Append(currentChar);
                    continue;
                }

                // The index is consumed before the switch, so an unrecognized sequence such as %x
                // still shifts later parameters by one.
                var parameter = GetParameter(parameterIndex++);
                switch (currentChar)
                {
                    case ('d'):
                    case ('u'):
                        if (parameter == null)
                        {
                            resultString.Append(Resources.LogbookInvalidValue);
                            break;
                        }
                        else if (currentChar == 'u' && parameter.IsInteger)
                        {
                            resultString.Append(Resources.LogbookInvalidValue);
                            break;
                        }
                        resultString.Append(parameter.Value.ToString());
                        break;
                    case ('s'):
                        if (parameter == null || parameter.Value == null)
                        {
                            resultString.Append(Resources.LogbookInvalidValue);
                            break;
                        }
                        resultString.Append(parameter.Value.ToString());
                        break;
                    default:
                        resultString.Append("%");
                        resultString.Append(currentChar);
                        break;
                }
                formatChar = false;
            }
            return resultString.ToString();
        }

        /// <summary>
        /// Device time counts nanoseconds from 2000-01-01; it is converted to milliseconds as a
        /// double, shifted into local time and formatted with the current culture.
        /// </summary>
        protected virtual string CalculateDateTime(ulong nanoseconds)
        {
            DateTime zero = new DateTime(2000, 1, 1, 0, 0, 0); //start date on device
            DateTime reference = zero.AddMilliseconds(nanoseconds / 1000000.0); //ns to ms
            // The local shift happens before the year check, so an unset clock (0 ns) lands in
            // 2000 or late 1999 and reports Unknown.
            DateTime localTime = TimeZone.CurrentTimeZone.ToLocalTime(reference);

            //start date occurs when the machine was off
            if (localTime.Year <= 2000)
                return Resources.Unknown;

            return localTime.ToString(DateTimeFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// Unknown maps to an empty string; the axis labels are fixed English text, not resources.
        /// </summary>
        private static string GetErrorSourceText(ErrorSource errorSource)
        {
            switch (errorSource)
            {
                case ErrorSource.Device: return "Device";
                case ErrorSource.Axis1: return "Axis A";
                case ErrorSource.Axis2: return "Axis B";
            }

            return string.Empty;
        }
    }
}
