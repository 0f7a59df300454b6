/*
 * Converts between parameter values and their LDA parameter value elements in both directions.
 * Create picks the element kind from the address type and fills its data type and text through
 * WriteValue. The Read overloads copy the address and decode the element through ReadValue, so a
 * value written by Create and read back comes out with the same CLR type. Numbers pass through
 * BitConverter and ToHex, and strings go into Cdata.
 */
using System;
using System.Globalization;
using System.Text;
using ElviLia.Model;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Implementations.DeviceApplicationBuilder
{
    /// <summary>
    /// Turns a parameter value into its LDA XML element and back: numbers as the hexadecimal text
    /// of their little-endian bytes, strings in the element's Cdata, as SetParameterValue writes them.
    /// </summary>
    internal static class BinaryLdaParameterValue
    {
        public static ParameterValue Read(LDACodeValue codeValue, LDAParameterValueBase.ParameterValueType valueType)
        {
            return new ParameterValue { Address = codeValue.Code, SubAddress = codeValue.SubCode, Value = ReadValue(codeValue) };
        }

        public static ParameterValue Read(LDAObjectValue objectValue, LDAParameterValueBase.ParameterValueType valueType)
        {
            return new ParameterValue { Address = objectValue.Index, SubAddress = objectValue.SubIndex, Value = ReadValue(objectValue) };
        }

        /// <summary>
        /// A binary address type gives a code element with Code and SubCode, and any other address
        /// type gives an object element with Index and SubIndex; both take the same Address and
        /// SubAddress.
        /// </summary>
        public static LDAParameterValueBase Create(LDAParameterValues parameterValues, ParameterValue parameterValue, LDAParameterValueBase.ParameterValueType valueType, AddressType addressType)
        {
            LDAParameterValueBase element;
            if (addressType == AddressType.Binary)
            {
                var codeValue = parameterValues.CreateChild<LDACodeValue>();
                codeValue.Code = parameterValue.Address;
                codeValue.SubCode = parameterValue.SubAddress;
                element = codeValue;
            }
            else
            {
                var objectValue = parameterValues.CreateChild<LDAObjectValue>();
                objectValue.Index = parameterValue.Address;
                objectValue.SubIndex = parameterValue.SubAddress;
                element = objectValue;
            }
            WriteValue(element, parameterValue.Value);
            return element;
        }

        private static void WriteValue(LDAParameterValueBase element, object value)
        {
            // Null is stored as a string element flagged IsNull, so it reads back as null whatever
            // type it replaced.
            if (value == null)
            {
                element.DataType = LDAParameterValueBase.DataTypeString;
                element.IsNull = true;
            }
            else if (value is string)
            {
                element.DataType = LDAParameterValueBase.DataTypeString;
                element.Cdata = (string)value;
            }
            else if (value is byte[])
            {
                element.DataType = LDAParameterValueBase.DataTypeArray;
                element.Text = ToHex((byte[])value);
            }
            else if (value is bool)
            {
                // Booleans are stored as the text "1" or "0", not as hex bytes.
                element.DataType = LDAParameterValueBase.DataTypeBoolean;
                element.Text = (bool)value ? "1" : "0";
            }
            else if (value is byte) Write(element, LDAParameterValueBase.DataTypeByte, new[] { (byte)value });
            else if (value is sbyte) Write(element, LDAParameterValueBase.DataTypeSByte, new[] { unchecked((byte)(sbyte)value) });
            else if (value is ushort) Write(element, LDAParameterValueBase.DataTypeUInt16, BitConverter.GetBytes((ushort)value));
            else if (value is short) Write(element, LDAParameterValueBase.DataTypeInt16, BitConverter.GetBytes((short)value));
            else if (value is uint) Write(element, LDAParameterValueBase.DataTypeUInt32, BitConverter.GetBytes((uint)value));
            else if (value is int) Write(element, LDAParameterValueBase.DataTypeInt32, BitConverter.GetBytes((int)value));
            else if (value is ulong) Write(element, LDAParameterValueBase.DataTypeUInt64, BitConverter.GetBytes((ulong)value));
            else if (value is long) Write(element, LDAParameterValueBase.DataTypeInt64, BitConverter.GetBytes((long)value));
            else if (value is float) Write(element, LDAParameterValueBase.DataTypeSingle, BitConverter.GetBytes((float)value));
            else if (value is double) Write(element, LDAParameterValueBase.DataTypeDouble, BitConverter.GetBytes((double)value));
            else if (value is DateTime) Write(element, LDAParameterValueBase.DataTypeDateTime, BitConverter.GetBytes(((DateTime)value).ToFileTimeUtc()));
            else throw new ApplicationException("Unknown value type!");
        }

        /// <summary>
        /// BitConverter gives the bytes in machine order, which is little-endian on the usual
        /// platforms: (ushort)258 gives 02 01, written as "0201", and (int)-1 gives "FFFFFFFF". The
        /// type checks above match the exact boxed type, so a decimal ends in the exception. A
        /// DateTime is stored as its UTC file time, an Int64, and reads back with Kind Utc.
        /// </summary>
        private static void Write(LDAParameterValueBase element, string dataType, byte[] bytes)
        {
            element.DataType = dataType;
            element.Text = ToHex(bytes);
        }

        private static object ReadValue(LDAParameterValueBase element)
        {
            // IsNull is checked before the text is parsed, so a null element needs no text.
            if (element.IsNull)
            {
                return null;
            }
            // The text is decoded for every type, strings and booleans included, so their Text
            // must be empty or valid hex, or parsing throws.
            byte[] bytes = FromHex(element.Text);
            switch (element.DataType)
            {
                case LDAParameterValueBase.DataTypeString: return element.Cdata;
                case LDAParameterValueBase.DataTypeArray: return bytes;
                // Only "1" is true; the decoded bytes are not used for booleans.
                case LDAParameterValueBase.DataTypeBoolean: return element.Text == "1";
                // Single-byte types take the first decoded byte: "7F" gives 127, and "FF" read as
                // SByte gives -1.
                case LDAParameterValueBase.DataTypeByte: return bytes[0];
                case LDAParameterValueBase.DataTypeSByte: return unchecked((sbyte)bytes[0]);
                case LDAParameterValueBase.DataTypeUInt16: return BitConverter.ToUInt16(bytes, 0);
                case LDAParameterValueBase.DataTypeInt16: return BitConverter.ToInt16(bytes, 0);
                case LDAParameterValueBase.DataTypeUInt32: return BitConverter.ToUInt32(bytes, 0);
                case LDAParameterValueBase.DataTypeInt32: return BitConverter.ToInt32(bytes, 0);
                case LDAParameterValueBase.DataTypeUInt64: return BitConverter.ToUInt64(bytes, 0);
                case LDAParameterValueBase.DataTypeInt64: return BitConverter.ToInt64(bytes, 0);
                case LDAParameterValueBase.DataTypeSingle: return BitConverter.ToSingle(bytes, 0);
                case LDAParameterValueBase.DataTypeDouble: return BitConverter.ToDouble(bytes, 0);
                case LDAParameterValueBase.DataTypeDateTime: return DateTime.FromFileTimeUtc(BitConverter.ToInt64(bytes, 0));
                default: throw new ApplicationException("Unknown value type!");
            }
        }

        /// <summary>
        /// Two upper case hex digits per byte: { 0x0A, 0xFF } gives "0AFF", and an empty array
        /// gives an empty string.
        /// </summary>
        private static string ToHex(byte[] bytes)
        {
            var text = new StringBuilder();
            foreach (byte b in bytes)
            {
                text.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads two digits per byte and drops an odd last digit, so "0AF" gives { 0x0A }. Null
        /// gives an empty array, and a non-hex pair throws FormatException.
        /// </summary>
        private static byte[] FromHex(string text)
        {
            text = text ?? string.Empty;
            var bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(text.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return bytes;
        }
    }
}
