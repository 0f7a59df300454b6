using System.Globalization;

namespace Lanrovel.Adapters.Communication.GDD.Contracts
{
    /// <summary>
    /// A parameter of a device a driver is connected to: a code or an index with its sub number,
    /// and the item data type the value is wanted in. Two ids are equal when their id strings are.
    /// </summary>
    public class ParameterId
    {
        private ParameterId(string connectionId, bool isIndex, int number, int subNumber, int dataType)
        {
            ConnectionId = connectionId;
            IsIndex = isIndex;
            Number = number;
            SubNumber = subNumber;
            DataType = dataType;
        }

        public string ConnectionId { get; }

        public bool IsIndex { get; }

        public int Number { get; }

        public int SubNumber { get; }

        public int DataType { get; }

        public string IdString => IsIndex
            ? string.Format(CultureInfo.InvariantCulture, "{0}/I{1:X4}:{2}", ConnectionId, Number, SubNumber)
            : string.Format(CultureInfo.InvariantCulture, "{0}/C{1}:{2}", ConnectionId, Number, SubNumber);

        public static ParameterId FromIndex(string connectionId, int index, int subIndex, int dataType) => new ParameterId(connectionId, true, index, subIndex, dataType);

        public static ParameterId FromCode(string connectionId, int code, int subCode, int dataType) => new ParameterId(connectionId, false, code, subCode, dataType);

        public override bool Equals(object obj) => obj is ParameterId other && other.IdString == IdString;

        public override int GetHashCode() => IdString.GetHashCode();

        public override string ToString() => IdString;

        public static bool operator ==(ParameterId left, ParameterId right) => Equals(left, right);

        public static bool operator !=(ParameterId left, ParameterId right) => !Equals(left, right);
    }
}
