namespace Lanrovel.Datalogger.Implementations.Adapters.HelperClasses
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Maps the datalogger's data type names to .NET types, and turns the raw bytes a data set
    /// file keeps for a curve back into an array of the values' type.
    /// </summary>
    public static class DataTypeConverter
    {
        private static readonly Dictionary<string, Type> SystemTypes = new Dictionary<string, Type>
        {
            { "Bool", typeof(bool) }, { "Bit", typeof(bool) }, { "Byte", typeof(byte) }, { "USInt", typeof(byte) },
            { "SInt", typeof(sbyte) }, { "Word", typeof(ushort) }, { "UInt", typeof(ushort) }, { "Int", typeof(short) },
            { "DWord", typeof(uint) }, { "UDInt", typeof(uint) }, { "Dint", typeof(int) }, { "Real", typeof(float) },
            { "Uint8", typeof(byte) }, { "Int8", typeof(sbyte) }, { "Int16", typeof(short) }, { "Uint16", typeof(ushort) },
            { "Int32", typeof(int) }, { "Uint32", typeof(uint) }, { "Float", typeof(float) }, { "Double", typeof(double) },
        };

        /// <summary>The .NET type of a data type name; null for a name without one.</summary>
        public static Type GetSystemMappedDataType(string dataType)
        {
            Type type;
            return dataType != null && SystemTypes.TryGetValue(dataType, out type) ? type : null;
        }

        /// <summary>The values of the given primitive type that the bytes hold, one after the other.</summary>
        public static Array ConvertArrayToSpecificType(IEnumerable<byte> values, Type type)
        {
            byte[] bytes = values == null ? new byte[0] : values.ToArray();
            if (type == typeof(bool))
            {
                // The data set's writer gives each value a slot of Marshal.SizeOf(bool) bytes, the value in its first.
                return bytes.Where((value, index) => index % Marshal.SizeOf(type) == 0).Select(value => value != 0).ToArray();
            }

            Array result = Array.CreateInstance(type, bytes.Length / Buffer.ByteLength(Array.CreateInstance(type, 1)));
            Buffer.BlockCopy(bytes, 0, result, 0, Buffer.ByteLength(result));
            return result;
        }
    }
}
