/*
 * Converts parameter values between boxed .NET numbers, byte buffers and text, with
 * ParameterDataType choosing the .NET type. GetValueType holds the type mapping shared by the text
 * conversions and validity checks, which use TypeDescriptor converters. The byte conversions use
 * BitConverter through their own switches. GetValueString turns any value, including arrays and
 * collections, into display text, with sized hex for integers.
 */
namespace Lanrovel.Safety.Common
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Globalization;

    using JetBrains.Annotations;

    using Lanrovel.Safety.Model;

    public static class Converter
    {
        #region Public Methods and Operators

        /// <summary>
        /// A null value returns null without looking at dataType. Otherwise the value must be boxed
        /// as exactly the type its case casts to, because unboxing another type (an int for Int16,
        /// say) throws InvalidCastException.
        /// </summary>
        public static byte[] ConvertToByteArray(ParameterDataType dataType, [CanBeNull] object value)
        {
            byte[] buffer = null;

            if (value != null)
            {
                switch (dataType)
                {
                    case ParameterDataType.Bool:
                        buffer = BitConverter.GetBytes((bool)value);
                        break;
                    case ParameterDataType.Int8:
                        // The byte is widened to short, so Int8 gives a two-byte buffer in machine
                        // byte order; on a little-endian machine 0x7F becomes {0x7F, 0x00}, and
                        // ConvertToObject reads back only the first byte.
                        buffer = BitConverter.GetBytes((short)(byte)value);
                        break;
                    case ParameterDataType.Int16:
                        buffer = BitConverter.GetBytes((short)value);
                        break;
                    case ParameterDataType.Int32:
                        buffer = BitConverter.GetBytes((int)value);
                        break;
                    case ParameterDataType.Int64:
                        buffer = BitConverter.GetBytes((long)value);
                        break;
                    case ParameterDataType.Uint16:
                        buffer = BitConverter.GetBytes((ushort)value);
                        break;
                    case ParameterDataType.Uint32:
                        buffer = BitConverter.GetBytes((uint)value);
                        break;
                    case ParameterDataType.Uint64:
                        buffer = BitConverter.GetBytes((ulong)value);
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            return buffer;
        }

        /// <summary>
        /// Reads from offset 0 in machine byte order, so the buffer must hold at least the type's
        /// size, and extra bytes are ignored; a null buffer returns null for any dataType.
        /// </summary>
        public static object ConvertToObject(ParameterDataType dataType, [CanBeNull] byte[] buffer)
        {
            object value = null;

            if (buffer != null)
            {
                switch (dataType)
                {
                    case ParameterDataType.Bool:
                        // Only the first byte counts, and any nonzero byte gives true.
                        value = BitConverter.ToBoolean(buffer, 0);
                        break;
                    case ParameterDataType.Int8:
                        value = buffer[0];
                        break;
                    case ParameterDataType.Int16:
                        value = BitConverter.ToInt16(buffer, 0);
                        break;
                    case ParameterDataType.Int32:
                        value = BitConverter.ToInt32(buffer, 0);
                        break;
                    case ParameterDataType.Int64:
                        value = BitConverter.ToInt64(buffer, 0);
                        break;
                    case ParameterDataType.Uint16:
                        value = BitConverter.ToUInt16(buffer, 0);
                        break;
                    case ParameterDataType.Uint32:
                        value = BitConverter.ToUInt32(buffer, 0);
                        break;
                    case ParameterDataType.Uint64:
                        value = BitConverter.ToUInt64(buffer, 0);
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            return value;
        }

        [JetBrains.Annotations.CanBeNull]
        [JetBrains.Annotations.Pure]
        public static object ConvertToObject(ParameterDataType dataType, string value)
        {
            // Text such as "42" for Int32 gives a boxed int 42; text the converter cannot parse
            // makes it throw, so CanConvert can be called first.
            return TypeDescriptor.GetConverter(GetValueType(dataType)).ConvertFrom(value);
        }

        public static TValueType Convert<TValueType>(string value)
        {
            return (TValueType)TypeDescriptor.GetConverter(typeof(TValueType)).ConvertFrom(value);
        }

        public static bool CanConvert(ParameterDataType dataType, string value)
        {
            return TypeDescriptor.GetConverter(GetValueType(dataType)).IsValid(value);
        }

        public static bool CanConvert(ParameterDataType dataType, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // The value is checked through its string form against the target type: an int 300
            // tested for Int8 gives false because "300" is outside byte range, while an int 5
            // gives true.
            return TypeDescriptor.GetConverter(GetValueType(dataType)).IsValid(value.ToString());
        }

        [JetBrains.Annotations.NotNull]
        public static Type GetValueType(ParameterDataType dataType)
        {
            switch (dataType)
            {
                case ParameterDataType.Bool:
                    return typeof(bool);
                case ParameterDataType.Int8:
                    return typeof(byte);
                case ParameterDataType.Int16:
                    return typeof(short);
                case ParameterDataType.Int32:
                    return typeof(int);
                case ParameterDataType.Int64:
                    return typeof(long);
                case ParameterDataType.Uint16:
                    return typeof(ushort);
                case ParameterDataType.Uint32:
                    return typeof(uint);
                case ParameterDataType.Uint64:
                    return typeof(ulong);
                default:
                    // An enum member with no case here throws, and the text conversions and
                    // CanConvert all pass through this method.
                    throw new NotImplementedException("Conversion of data type not implemented.");
            }
        }

        [JetBrains.Annotations.Pure]
        [JetBrains.Annotations.NotNull]
        public static string GetValueString([JetBrains.Annotations.CanBeNull] object value)
        {
            var s = "";
            var str = value as string;
            var bytes = value as byte[];
            var enumerable = value as IEnumerable;

            if (value == null)
            {
                s = "(null)";
            }
            else if (str != null)
            {
                // Strings are checked before the IEnumerable branch, so they are shown as they are
                // rather than character by character.
                s = str;
            }
            else if (value.GetType().IsValueType)
            {
                var format2 = "{0}";
                // Integers get fixed-width hex by size, so an int 255 shows as 0x000000FF and -1
                // as 0xFFFFFFFF; bool, floating-point, enums and other value types fall through to
                // plain {0}.
                if (value is byte)
                {
                    format2 = "0x{0:X2}";
                }
                else if (value is short || value is ushort)
                {
                    format2 = "0x{0:X4}";
                }
                else if (value is int || value is uint)
                {
                    format2 = "0x{0:X8}";
                }
                else if (value is long || value is ulong)
                {
                    format2 = "0x{0:X16}";
                }

                s = string.Format(CultureInfo.CurrentCulture, format2, value);
            }
            else if (bytes != null)
            {
                // Byte arrays are caught before the general IEnumerable branch and written as
                // two-digit hex with no separators, so {0x01, 0xAB} gives 01AB.
                s = "";
                foreach (var b in bytes)
                {
                    s += string.Format(CultureInfo.CurrentCulture, "{0:X2}", b);
                }
            }
            else if (enumerable != null)
            {
                s = "";
                foreach (var item in enumerable)
                {
                    // A comma is added only once s has text, so a list of ints 1 and 2 renders as
                    // 0x00000001,0x00000002, and nested collections flatten into the same list.
                    if (s.Length > 0)
                    {
                        s += ",";
                    }

                    s += GetValueString(item);
                }
            }
            else
            {
                s = string.Format(CultureInfo.CurrentCulture, "{0}", value);
            }

            return s;
        }

        #endregion
    }
}
