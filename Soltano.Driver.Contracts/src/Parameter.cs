/*
 * Identifies one value on a connection by index, subindex and data type, together with a numeric
 * connection handle.
 */
using System.Globalization;

namespace Soltano.Driver.Contracts
{
    public class Parameter
    {
        public string Id { get; }
        public uint HandleConnection { get; }
        public string Connection { get; }
        public ushort Index { get; }
        public byte SubIndex { get; }
        public ushort DataType { get; }

        public Parameter(string connection, uint connectionHandle, ushort index, byte subIndex, ushort dataType)
        {
            // The numbers appear in decimal: connection "c", index 0x2000, subindex 1 and type 7
            // give "c/pari8192s1d7". The handle is not part of Id.
            Id = string.Format(CultureInfo.InvariantCulture, "{0}/pari{1}s{2}d{3}", connection, index, subIndex, dataType);
            Connection = connection;
            HandleConnection = connectionHandle;
            Index = index;
            SubIndex = subIndex;
            DataType = dataType;
        }

    }
}
